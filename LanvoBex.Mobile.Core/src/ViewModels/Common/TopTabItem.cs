/*
 * Top tab entry with a plain label and an IsSelected flag that raises change notifications.
 */
using LanvoBex.Mobile.Core.ViewModels;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class TopTabItem : NotificationObject
    {
        public string TabText { get; set; }

        private bool _isSelected;
        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }
    }
}
