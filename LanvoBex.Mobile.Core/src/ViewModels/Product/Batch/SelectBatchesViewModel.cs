/*
 * Lets the user edit a product's batch assignment on a copy of the product item, then commits it
 * back. Init keeps the caller's item and works on a clone with its cart frozen, so edits stay off
 * the real cart until submit. Adding batches opens the batch list popup for the clone. Submit
 * checks stock, unfreezes and updates the clone's cart, refreshes the order draft, closes the
 * page, and then pushes the clone's cart item back into the original item.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Views.Product.Batch;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;

namespace LanvoBex.Mobile.Core.ViewModels.Product.Batch
{
    public class SelectBatchesViewModel : ViewModelBase, IBillChecker
    {
        ProductItemViewModel _itemViewModel;
        ProductItemViewModel _originalItemViewModel;
        public SelectBatchesViewModel()
        {
        }

        public void Init(ProductItemViewModel itemModel)
        {
            _originalItemViewModel = itemModel;
            // All edits happen on this clone, so leaving the page without submitting leaves the
            // original item unchanged.
            this.ItemModel = itemModel.Clone();
            ItemModel.FreezeCart = true;
        }

        public ProductItemViewModel ItemModel
        {
            get => _itemViewModel;
            set => SetProperty(ref _itemViewModel, value);
        }


        public ICommand SubmitCommand => new AsyncCommand(async () =>
        {
            // A failed stock check returns before anything changes, and the clone stays frozen.
            if (!await CheckStockValid())
            {
                return;
            }
            ItemModel.FreezeCart = false;

            // The cart is updated only after unfreezing. The draft update that follows is not
            // awaited.
            await ItemModel.UpdateCartAsync(true);
            /** 更新草稿但不保存数据库 */
            BillDraftService.Current.UpdateSedoOrderDraftAsync(
                new List<CartItem> { ItemModel.CartItem },
                ItemModel._customerId,
                ItemModel._distributorId,
                ItemModel.CompanyId,
                ItemModel._orderType,
                ItemModel.BusinessLine,
                string.Empty,
                string.Empty,
                false,
                RequestCancellationTokenSource.Token
            );

            /** 关闭选择批次页面 */
            await NavigationHelper.PopPopupAsync();
            /** 没有调用 FireChangeNotification()，无法直接刷新，改为直接重新赋值 */
            /**
             * 其他解决方案：
             * 1. CartItem 作为订单条目 Model 层，不建议耦合 SelectBatchesPage 状态属性（CartItem 是依照 Pickup 商品接口的数据结构设计的）。
             * 2. 可使用 IMessagingCenter 实现反馈，但为求简单而直接使用数据传递。
             */
            _originalItemViewModel.CartItem = ItemModel.CartItem;
            // The original item takes the clone's cart item and is then told, through
            // BatchUpdated, that its batches changed.
            _originalItemViewModel.BatchUpdated?.Invoke(true);

            if (_originalItemViewModel.ActiveBatch != null)
            {
                // An active batch is re-activated by its position in the original item's batch
                // list.
                _originalItemViewModel.ActiveForBatch(_originalItemViewModel.Batches.IndexOf(_originalItemViewModel.ActiveBatch));
            }
        });

        public ICommand AddProductBatchCommand => new AsyncCommand(async () =>
        {
            var popup = new ProductBatchesPopup(ItemModel);
            var result = await popup.SelectAsync();

            if (result.Item1 == true) /** Confirm button is tapped */
            {
                // The returned batch records are applied to the clone only on confirm; any other
                // result leaves its batches as they were.
                ItemModel.UpdateBatchesFromBatchDto(result.Item2);
            }
        });

        protected async Task<bool> CheckStockValid()
        {
            // For non-returns, CheckBatchesOverflow reports failures through errorMessage. That
            // message is shown in an alert, and submit is blocked.
            if (IsNeedCheckStock && !ItemModel.Batches.CheckBatchesOverflow(out string errorMessage))
            {
                await DialogService.AlertAsync($"以下库存验证不通过,无法提交：\n{errorMessage}");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sale returns skip the stock check.
        /// </summary>
        public bool IsNeedCheckStock => !ItemModel.IsSaleReturn;
    }
}
