using System;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Sedo;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Sales
{
    /// <summary>
    /// Edits the units (quantities, prices) of one product line of a delivery order.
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

        /// <param name="sedoExt">The order the delivery was picked from; the line's units come from the cart either way.</param>
        public ProductModifyPage(long customerId, long productId, long distributorId, long companyId, long branchId,
            OrderTypeEnum orderType, OrderItemType itemType, BusinessLineEnum businessLine, bool isSaleReturn = false,
            bool isNeedCheckStock = true, long? channelTypeId = null, bool isDistributorBatch = false,
            SedoExtModel sedoExt = null, long? billId = null, long fullGiftId = 0,
            SedoProductBindType bindType = SedoProductBindType.NoBind)
        {
            var viewModel = new ProductModifyViewModel(customerId, productId, distributorId, companyId, branchId,
                orderType, businessLine, itemType, isSaleReturn, isNeedCheckStock, billId, channelTypeId, fullGiftId,
                isDistributorBatch, bindType)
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
