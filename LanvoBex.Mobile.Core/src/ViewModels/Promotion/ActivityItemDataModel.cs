/*
 * Bindable list entry for an activity. Name and Id are plain properties, and only IsSelected
 * raises change notification through SetProperty, so it can drive a selection mark.
 */
using System.Windows.Input;

namespace LanvoBex.Mobile.Core.ViewModels.Promotion
{
    public class ActivityItemDataModel : NotificationObject
    {
        #region Properties
        public string Name { get; set; }

        public long Id { get; set; }

        bool isSelected;

        public bool IsSelected
        {
            get => isSelected;
            set => SetProperty<bool>(ref isSelected, value);
        }

        public ICommand ActivitySelectedCommand { get; set; }
        #endregion
    }
}
