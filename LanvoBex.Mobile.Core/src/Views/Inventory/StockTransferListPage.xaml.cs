using LanvoBex.Mobile.Core.ViewModels.Inventory;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Inventory
{
    /// <summary>
    /// The van-sale stock transfers, day by day: search, filter, add, and open, copy, print or
    /// cancel a transfer.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StockTransferListPage : BasePage
    {
        private readonly StockTransferListViewModel _viewmodel;

        public StockTransferListPage()
        {
            InitializeComponent();
            _viewmodel = (StockTransferListViewModel)BindingContext;
            _viewmodel.SubscribeMessage();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await _viewmodel.InitializeAsync();
        }

        private void HandlePageUnloaded(object sender, System.EventArgs e)
        {
            _viewmodel.UnsubscribeMessage();
        }
    }
}
