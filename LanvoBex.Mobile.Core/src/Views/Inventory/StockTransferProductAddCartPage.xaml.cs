using System;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Inventory;
using LanvoBex.Mobile.Data.Models.Product;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Inventory
{
    /// <summary>
    /// Popup that puts one product of the source warehouse into the stock-transfer cart, with a
    /// quantity per unit. Submitted fires when the quantities are taken, then the popup closes.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StockTransferProductAddCartPage : PopupPage
    {
        private readonly StockTransferProductAddCartViewModel _viewmodel;

        public event EventHandler Submitted;

        /// <summary>
        /// Raised once the popup has left the screen, submitted or not.
        /// </summary>
        public event EventHandler Disappeared;

        public StockTransferProductAddCartPage(long warehouseId, long distributorId, long companyId, ProductDto product)
        {
            InitializeComponent();
            BindingContext = _viewmodel = new StockTransferProductAddCartViewModel
            {
                Id = product?.Id ?? 0,
                WarehouseId = warehouseId,
                DistributorId = distributorId,
                CompanyId = companyId,
                Product = product,
            };
            _viewmodel.SubmitAction = async () =>
            {
                Submitted?.Invoke(this, EventArgs.Empty);
                await NavigationHelper.PopPopupAsync();
            };
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            Disappeared?.Invoke(this, EventArgs.Empty);
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (_viewmodel.Units.Count == 0)
            {
                await _viewmodel.InitializeAsync();
            }
        }
    }
}
