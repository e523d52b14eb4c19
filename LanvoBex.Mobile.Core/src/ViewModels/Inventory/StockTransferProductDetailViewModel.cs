/*
 * Product detail view model whose button opens the van-transfer add-cart popup for the current
 * product. The product is marked as selected while the popup is open, and the original selection
 * is restored if the popup closes without a submit.
 */
using System;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Views.Inventory;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;

namespace LanvoBex.Mobile.Core.ViewModels.Inventory
{
    /// <summary>
    /// 车销移库产品详情页面
    /// </summary>
    public class StockTransferProductDetailViewModel : ProductDetailViewModelBase
    {
        /// <summary>
        /// 仓库Id
        /// </summary>
        public long WarehouseId { get; set; }
        /// <summary>
        /// 客户Id
        /// </summary>
        public long DistributorId { get; set; }
        /// <summary>
        /// 公司Id
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 按钮文本
        /// </summary>
        public override string ButtonText => "添加移库";

        /// <summary>
        /// 添加到购物车命令
        /// </summary>
        public override ICommand BuyCommand =>
            new AsyncCommand(async () =>
            {
                // Remembers whether the product was selected before, so that a selection made only
                // for this popup can be undone.
                var originSelection = Item.IsSelected;
                if (!Item.IsSelected)
                {
                    // If selection is not allowed, the popup is not opened at all.
                    if (!Item.SelectCommand.CanExecute(null))
                    {
                        return;
                    }
                    Item.SelectCommand.Execute(null);
                }
                var page = new StockTransferProductAddCartPage(WarehouseId, DistributorId, CompanyId, Product);

                void OnPageSubmitted(object sender, EventArgs arg)
                {
                    // A submit makes the selection permanent, so the Disappeared handler will not
                    // undo it. The detail page then closes.
                    originSelection = true;
                    page.Submitted -= OnPageSubmitted;
                    this.ClosePageCommand?.Execute(null);
                }

                void OnPageDisappeared(object sender, EventArgs arg)
                {
                    // Runs when the popup is dismissed without a submit and the item was selected
                    // only for this popup. Executing the select command again toggles the
                    // selection back.
                    if (!originSelection)
                    {
                        Item.SelectCommand.Execute(null);
                    }
                    page.Disappeared -= OnPageDisappeared;
                }

                page.Submitted += OnPageSubmitted;
                page.Disappeared += OnPageDisappeared;
                await NavigationHelper.PushPopupAsync(page);
            });
    }
}
