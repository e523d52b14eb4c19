using System;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Purchase;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Sedo;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Purchase
{
    /// <summary>
    /// Edits the units (quantities, prices) of one product line of a sale order.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductModifyPage : PopupPage
    {
        /// <summary>
        /// Raised after the edited line has been written to the cart.
        /// </summary>
        public event EventHandler Submitted;

        /// <summary>
        /// Raised when the popup has closed, submitted or not.
        /// </summary>
        public event EventHandler Disappeared;

        public ProductModifyPage(long productId, long distributorId, long companyId, long branchId, long customerId,
            BusinessLineEnum businessLine, OrderItemType itemType, bool isSaleReturn = false, bool isNeedCheckStock = true,
            long? billId = null, long? channelTypeId = null)
        {
            var viewModel = new ProductModifyViewModel(customerId, productId, distributorId, companyId, branchId,
                OrderTypeEnum.SaleOrder, businessLine, itemType, isSaleReturn, isNeedCheckStock, billId, channelTypeId)
            {
                SubmitAction = OnSubmitted
            };
            BindingContext = viewModel;
            InitializeComponent();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            Disappeared?.Invoke(this, EventArgs.Empty);
        }

        private async void OnSubmitted()
        {
            Submitted?.Invoke(this, EventArgs.Empty);
            await NavigationHelper.PopPopupAsync();
        }
    }
}
