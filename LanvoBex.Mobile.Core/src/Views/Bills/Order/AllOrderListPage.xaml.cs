/*
 * Shows an order list backed by an OnlineOrderListViewModel, which becomes the binding context
 * before the XAML loads. The tab view model and landscape control are passed on to that view
 * model, so callers configure the page through it.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Core.ViewModels.Bills.Order;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.Order
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AllOrderListPage : ContentView
    {
        public AllOrderListPage(TabViewModel tabViewModel)
        {
            ViewModel = new OnlineOrderListViewModel();
            BindingContext = ViewModel;
            InitializeComponent();
            ViewModel.TabViewModel = tabViewModel;
            // Content is given the same binding context explicitly, so its bindings resolve to the
            // view model.
            Content.BindingContext = BindingContext;
        }

        public OrderListViewModel ViewModel { get; set; }
        public ILandscapeControl LandscapeControl
        {
            set
            {
                // Write-only: setting this only forwards the value to the view model.
                ViewModel.LandscapeControl = value;
            }
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
        }
    }
}
