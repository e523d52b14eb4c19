using LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder
{
    /// <summary>
    /// The coupons matched for the bill by scanning, to tick and confirm or to scan on.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MatchCouponListPopup : PopupPage
    {
        public MatchCouponListPopup(CouponControlViewModel controlViewModel)
        {
            InitializeComponent();
            BindingContext = new MatchCouponListViewModel { ControlViewModel = controlViewModel };
        }
    }
}
