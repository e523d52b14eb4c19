/*
 * Shows the recipients of one coupon: the constructor hands the coupon id and type to the view
 * model that the XAML sets as binding context, and a search runs once the page has loaded.
 */
using LanvoBex.Mobile.Core.Seedwork;
using LanvoBex.Mobile.Core.ViewModels.Promotion;
using System;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Promotion
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [StatusBar("#fff", StatusBarStyle.DarkContent)]
    public partial class CouponRecipientPage : ContentPage
    {
        public CouponRecipientViewModel Viewmodel { get; }

        public CouponRecipientPage(long couponId, string couponType)
        {
            InitializeComponent();
            // The view model exists only after InitializeComponent has run; the cast throws if the
            // binding context is another type.
            Viewmodel = (CouponRecipientViewModel)BindingContext;
            Viewmodel.CouponId = couponId;
            Viewmodel.CouponType = couponType;
        }

        private void OnPageLoaded(object sender, EventArgs e)
        {
            // The search uses the coupon id and type that the constructor set, and passes no
            // command parameter.
            Viewmodel.SearchCommand.Execute(null);
        }
    }
}
