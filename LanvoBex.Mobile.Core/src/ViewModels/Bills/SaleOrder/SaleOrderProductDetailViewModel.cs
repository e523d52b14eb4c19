/*
 * Product detail view model for sale orders whose buy command opens a ProductModifyPage from the
 * Purchase views as a popup, passing this product's Id with the customer, distributor, company,
 * branch, business line and item type set on this object. These values are read only when the
 * command runs, so they must be set before then. The item's select command runs first when the
 * item is not already selected. If the popup closes without a submit, the select command runs
 * again for an item that started unselected.
 */
using System;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Core.Views.Purchase;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Sedo;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.SaleOrder
{
    /// <summary>
    /// 销售单据产品详情ViewModel
    /// </summary>
    public class SaleOrderProductDetailViewModel : ProductDetailViewModelBase
    {
        #region properties

        /// <summary>
        /// 客户 Id
        /// </summary>
        public long CustomerId { get; set; }

        /// <summary>
        /// 经销商 Id
        /// </summary>
        public long DistributorId { get; set; }

        /// <summary>
        /// 企业Id
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 门店 Id
        /// </summary>
        public long BranchId { get; set; }
        
        /// <summary>
        /// 业务线
        /// </summary>
        public BusinessLineEnum BusinessLine { get; set; }

        public OrderItemType OrderItemType { get; set; }

        #endregion
        
        //产品购买命令
        public override ICommand BuyCommand => new AsyncCommand(async () =>
        {
            // BuyCommand builds a new command on each read, so this captured flag belongs to one
            // run and is shared with both handlers below.
            var originSelection = Item.IsSelected;
            if (!Item.IsSelected)
            {
                Item.SelectCommand.Execute(null);
            }

            // These IDs are all long, so a swapped argument still compiles; this page takes Id
            // first, unlike the sales page.
            var modifyPage = new ProductModifyPage(
                Id,
                DistributorId,
                CompanyId,
                BranchId,
                CustomerId,
                BusinessLine,
                OrderItemType);
            // A submit marks the item as originally selected, so closing afterwards leaves the
            // selection alone.
            modifyPage.Submitted += (sender, args) =>
            {
                originSelection = true;
            };
            modifyPage.Disappeared += (sender, args) =>
            {
                if (!originSelection)
                {
                    Item.SelectCommand.Execute(null);
                }
            };
            // Both handlers are attached before the popup is shown, so its events are not missed.
            await NavigationHelper.PushPopupAsync(modifyPage);
        });
    }
}
