/*
 * Passes a coupon's id, type and optional maximum into the view model built by the page's markup,
 * then runs that view model's search when the load handler fires, with a white status bar and dark
 * content.
 */
using LanvoBex.Mobile.Core.ViewModels.Promotion;
using System;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Promotion
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CouponIssuePage : ContentPage, IHasStatusBarEffect
    {
        public CouponIssuePage(long couponId, string couponType, decimal? maximum)
        {
            InitializeComponent();

            // This must follow InitializeComponent, which sets BindingContext; if it is not a
            // CouponIssueViewModel, the cast throws InvalidCastException.
            Viewmodel = (CouponIssueViewModel)BindingContext;
            Viewmodel.CouponId = couponId;
            Viewmodel.CouponType = couponType;
            Viewmodel.Limitation = maximum;
        }

        public CouponIssueViewModel Viewmodel { get; }

        private void OnPageLoaded(object sender, EventArgs e)
        {
            // Passes null because the search needs no parameter.
            Viewmodel.SearchCommand.Execute(null);
        }

        public Color StatusBarColor => Color.White;

        public StatusBarStyle StatusBarStyle => StatusBarStyle.DarkContent;
    }
}
