/*
 * Backs the matched-coupon popup. Both commands close the popup without animation first. One then
 * reopens the scanner and leaves pending flags unconfirmed; the other confirms the flagged coupons
 * into ChooseList.
 */
using System.Windows.Input;
using LanvoBex.Mobile.Core.Helpers;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder
{
    public class MatchCouponListViewModel : ViewModelBase
    {
        private CouponControlViewModel _controlViewModel;
        public CouponControlViewModel ControlViewModel
        {
            get =>  _controlViewModel;
            set => SetProperty(ref _controlViewModel, value);
        }

        public ICommand ContinueScanCommand => new Command(() =>
        {
            NavigationHelper.PopPopupAsync(false);
            // If no control view model is set, the command only closes the popup.
            ControlViewModel?.OpenScanPage();
        });

        public ICommand ConfirmCommand => new Command(() =>
        {
            NavigationHelper.PopPopupAsync(false);
            ControlViewModel?.ConfirmChoose();
        });
    }
}
