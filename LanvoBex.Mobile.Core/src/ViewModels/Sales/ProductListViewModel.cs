/*
 * Drives a product-picking screen for an order and builds on a shared product-list base. Setting
 * ItemType switches the screen between products and gifts and refreshes every binding that depends
 * on it. The gift command opens another instance of the same page for gifts. Submitting either
 * closes a modal list or moves on to the confirm page, and favourite toggles and price lookups go
 * through ProductService.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Views.Sales;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Sales
{
    public class ProductListViewModel : ProductListBaseViewModel
    {
        private OrderItemType _itemType = OrderItemType.商品;
        public override OrderItemType ItemType
        {
            get => _itemType;
            set
            {
                _itemType = value;
                // Title, ShowAddGiftButton, Count and TotalPrice depend on ItemType, so they are
                // raised together to keep their bindings from showing stale values.
                RaisePropertyChanged(nameof(ItemType), nameof(Title), nameof(ShowAddGiftButton), nameof(Count), nameof(TotalPrice));
            }
        }

        public string Title
        {
            get
            {
                switch (ItemType)
                {
                    case OrderItemType.商品:
                        return "选择产品";
                    case OrderItemType.赠品:
                        return "选择赠品";
                    // Any value other than the two listed gets the same title as OrderItemType.商品.
                    default:
                        return "选择产品";
                }
            }
        }

        /// <summary>
        /// A new Command is built each time this property is read.
        /// </summary>
        public ICommand AddGiftCommand => new Command(async () =>
        {
            // The pushed page is opened for OrderItemType.赠品 with this page's IsLocal and
            // BillConfig.
            await NavigationHelper.PushPageAsync<Page>(() => new ProductListPage(IsLocal, true, OrderItemType.赠品, BillConfig));
        });

        protected override async Task AfterSearchAsync(List<long> productIds, CancellationToken cancellationToken)
        {
            // Prices are fetched after a search only for virtual bills, and every other bill skips
            // the call.
            if (!IsVirtualBill)
                return;

            await ProductService.GetProductPriceAsync(CustomerId, productIds, cancellationToken);
        }

        protected override async Task SubmitAsync()
        {
            try
            {
                if (IsModal)
                {
                    await NavigationHelper.PopPageAsync();
                }
                else
                {
                    await NavigationHelper.PushPageAsync(() => SubmitConfirmPage.WithConfig(IsLocal, BillConfig), true);
                    NavigationHelper.RemovePageToRoot(1);
                }
            }
            catch (Exception e)
            {
                // Navigation errors are tracked and swallowed, so callers never see them.
                e.Track();
            }
        }

        private async void HandleProductSetFavoriteRequest(object sender, EventArgs args)
        {
            // As an async void event handler it must catch its own errors, and it ignores any
            // sender that is not a ProductItemViewModel.
            if (!(sender is ProductItemViewModel model))
                return;

            var favorite = new UserProductFavoritesCreateOrUpdateDto()
            {
                CompanyId = CurrentUserCompanyId,
                ProdId = model.Id,
                UserId = CurrentUserId
            };

            try
            {
                // The server is sent the negated flag, and the local flag flips only after that
                // call succeeds, so a failure leaves the item unchanged and shows a toast.
                await ProductService.SetFavoriteAsync(favorite, !model.IsFavorite);
                model.IsFavorite = !model.IsFavorite;
            }
            catch (Exception e)
            {
                e.Track();
                DialogService.Toast("请求处理失败");
            }
        }

        /// <summary>A delivery bill's list, whichever value its bill type's name has.</summary>
        protected override bool IsSaleOrderList => false;

        /// <summary>
        /// Stock must be valid only when OrderType is one of these two values.
        /// </summary>
        public override bool IsRequiredValidStock => OrderType.IsIncludeIn(OrderTypeEnum.外卖, OrderTypeEnum.拼桌点餐);
    }
}
