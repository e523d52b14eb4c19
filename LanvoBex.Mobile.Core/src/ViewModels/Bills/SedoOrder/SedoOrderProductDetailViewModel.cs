/*
 * Product detail view model for sedo orders whose buy command opens a ProductModifyPage from the
 * Sales views as a popup, passing the customer, this product's Id, distributor, company, branch,
 * order type, item type and business line. These properties are read when the command runs, so
 * they must be set first. The item's select command runs first when the item is not yet selected.
 * A submit from the popup keeps that selection. Closing without a submit runs the select command
 * again, but only for an item that started unselected.
 */
using System;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Core.Views.Sales;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Sedo;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder
{
    public class SedoOrderProductDetailViewModel : ProductDetailViewModelBase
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
        /// 销售单据类型
        /// </summary>
        public OrderTypeEnum OrderType { get; set; }

        /// <summary>
        /// 业务线
        /// </summary>
        public BusinessLineEnum BusinessLine { get; set; }

        public OrderItemType OrderItemType { get; set; }

        #endregion

        //产品购买命令
        public override ICommand BuyCommand => new AsyncCommand(async () =>
        {
            // A fresh command is created on every read of BuyCommand, so this flag is per run and
            // captured by both handlers.
            var originSelection = Item.IsSelected;
            if (!Item.IsSelected)
            {
                Item.SelectCommand.Execute(null);
            }
            // The customer comes before Id here, unlike the purchase page; since most arguments
            // are long, a wrong order still compiles.
            var modifyPage = new ProductModifyPage(
                CustomerId,
                Id,
                DistributorId,
                CompanyId,
                BranchId,
                OrderType,
                OrderItemType,
                BusinessLine);
            // After a submit, the disappear handler treats the item as already selected and skips
            // the second select call.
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
            // The handlers are registered before the push, so the page's events reach them.
            await NavigationHelper.PushPopupAsync(modifyPage);
        });
    }
}
