/*
 * Takes a customer id, hands it to the view model that the XAML sets as binding context, and runs
 * that view model's search when the page loads, with a white status bar and dark content.
 */
using LanvoBex.Mobile.Core.ViewModels.Promotion;
using System;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Promotion
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CouponInvalidPage : ContentPage, IHasStatusBarEffect
    {
        public CouponInvalidPage(long customerId = 0)
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the binding context; the cast throws
            // if it is not a CouponInvalidViewModel.
            Viewmodel = (CouponInvalidViewModel)BindingContext;
            Viewmodel.CustomerId = customerId;
        }

        public Color StatusBarColor => Color.White;
        public StatusBarStyle StatusBarStyle => StatusBarStyle.DarkContent;
        public CouponInvalidViewModel Viewmodel { get; }

        void OnPageLoaded(object sender, EventArgs e)
        {
            // Runs the search with a null parameter once the page is loaded, after the constructor
            // has set CustomerId.
            Viewmodel.SearchCommand.Execute(null);
        }
    }
}
