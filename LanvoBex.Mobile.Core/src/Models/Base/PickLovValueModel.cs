/*
 * Selectable code and name entry for a list-of-values picker; only IsSelected raises change
 * notifications.
 */
using System;
namespace LanvoBex.Mobile.Core.Models.Base
{
    public class PickLovValueModel : NotificationObject
    {
        bool _isSelected;

        public string Code { get; set; }
        public string TypeCode { get; set; }
        public string Name { get; set; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }
    }
}
