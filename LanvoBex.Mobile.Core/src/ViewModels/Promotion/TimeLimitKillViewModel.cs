using System.Windows.Input;
using LanvoBex.Mobile.Data.Enums;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Promotion
{
    /// <summary>
    /// Parent screen of the time-limited offers: Status is the selected top tab ("0" on sale now,
    /// "1" starting soon), each tab with its own slots and products.
    /// </summary>
    public class TimeLimitKillViewModel : ViewModelBase
    {
        private int _status;
        public int Status { get => _status; set => SetProperty(ref _status, value); }

        public TimeLimitKillTabViewModel FQTabViewModel { get; }

        public TimeLimitKillTabViewModel WillStartTabViewModel { get; }

        public TimeLimitKillViewModel()
        {
            FQTabViewModel = new TimeLimitKillTabViewModel(this, PromotionStatus.Activity);
            WillStartTabViewModel = new TimeLimitKillTabViewModel(this, PromotionStatus.WillStart);
        }

        /// <summary>
        /// The parameter is the tab's number as text, "0" or "1".
        /// </summary>
        public ICommand TopTableClickCommand => new Command<string>(status => Status = int.Parse(status));
    }
}
