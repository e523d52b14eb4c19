/*
 * Describes one tab of the form. It tracks selection and fill state with change notification and
 * passes taps by index to a callback that its owner supplies.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.InformationCollection.SaleStandards.SubViewModels
{
    public class TabItemViewModel : NotificationObject
    {
        private bool _isSelected;
        private bool _isFillComplete;

        public int Index { get; set; }

        public long ProductLineId { get; set; }

        public string Name { get; set; } = string.Empty;

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public bool ISFillComplete
        {
            get => _isFillComplete;
            set => SetProperty(ref _isFillComplete, value);
        }

        public Action<int> ClickAction { get; set; }

        public ICommand JumpNextTabCommand { get; set; }

        /// <summary>
        /// Calls the assigned ClickAction with this tab's Index. Each read of the property builds a
        /// new Command.
        /// </summary>
        public ICommand ClickCommand => new Command(
            () =>
            {
                ClickAction.Invoke(Index);
            }
            );

        /// <summary>
        /// Returns false when Name is null instead of throwing.
        /// </summary>
        public bool IsOilRiceProdLine => Name?.Contains("油－小包装") ?? false;
    }
}
