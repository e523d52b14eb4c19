/*
 * Shows coupons through a view model taken from the XAML binding context, hands it the customer id
 * and name, starts its initialization on page load, and requests a white status bar with dark
 * content.
 */
using System;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Promotion
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CouponListPage : ContentPage, IHasStatusBarEffect
    {
        public CouponListPage(long customerId = 0, string customerName = null)
        {
            InitializeComponent();

            // Must run after InitializeComponent, which builds the binding context; a null context
            // makes the next line throw.
            Viewmodel = (ViewModels.Promotion.CouponListViewModel)this.BindingContext;
            Viewmodel.CustomerId = customerId;
            Viewmodel.CustomerName = customerName;
        }

        public ViewModels.Promotion.CouponListViewModel Viewmodel { get; }
        private void OnPageLoaded(object sender, EventArgs e)
        {
            Viewmodel.InitializeAsync();
        }

        public Color StatusBarColor => Color.White;

        public StatusBarStyle StatusBarStyle => StatusBarStyle.DarkContent;
    }
}
