/*
 * Drives a product-picking list for a bill, either in sales mode or as a modal gift-out list that
 * it opens on top of itself. On virtual bills, a search triggers one batch price lookup.
 * Submitting either returns from the modal list or moves forward to the bill confirmation page.
 * Favorite toggles are sent to the product service.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Core.Views.Purchase;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using Refit;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Purchase
{
    public sealed class ProductListViewModel : ProductListBaseViewModel
    {
        private OrderItemType _itemType = OrderItemType.Sales;

        public override OrderItemType ItemType
        {
            get { return _itemType; }
            set
            {
                _itemType = value;
                // Title, ShowAddGiftButton, Count and TotalPrice all depend on the item type, so
                // all are re-announced to keep bound views in step.
                RaisePropertyChanged(nameof(ItemType), nameof(Title), nameof(ShowAddGiftButton), nameof(Count), nameof(TotalPrice));
            }
        }

        public string Title => _itemType switch
        {
            OrderItemType.Sales => "选择产品",
            OrderItemType.GiftOut => "选择赠品",
            _ => string.Empty,
        };


        /// <summary>
        /// Opens a second, modal copy of this list in GiftOut mode with the same customer,
        /// distributor, branch and bill config; its SubmitAsync then only pops back here.
        /// </summary>
        public ICommand AddGiftCommand => new Command(async () =>
        {
            await NavigationHelper.PushPageAsync(new ProductListPage(IsLocal, CustomerId, DistributorId, BranchId, isModal: true, type: OrderItemType.GiftOut, backCallback: null, billConfig: BillConfig));
        });

        protected override async Task AfterSearchAsync(List<long> productIds, CancellationToken cancellationToken)
        {
            // Only virtual bills fetch prices after a search, in one call covering every found id.
            if (!IsVirtualBill)
            {
                return;
            }
            //统一去查询这些商品的价格
            await ProductService.GetProductPriceAsync(CustomerId, productIds, cancellationToken);
        }

        protected override async Task SubmitAsync()
        {
            try
            {
                // A modal list returns to its opener; otherwise the flow pushes the confirmation
                // page and then trims the navigation stack.
                if (IsModal)
                {
                    await NavigationHelper.PopPageAsync();
                }
                else
                {
                    await NavigationHelper.PushPageAsync(() => new SubmitConfirmPage(IsLocal, CustomerId, BillConfig, DistributorId));
                    NavigationHelper.RemovePageToRoot(1, 1);
                }

            }
            catch (Exception ex)
            {
                // Failures are tracked and swallowed, so the user stays on this page.
                ex.Track();
            }
        }

        private async void HandleProductSetFavoriteRequest(object sender, EventArgs args)
        {
            if (sender is not Mobile.Core.ViewModels.Common.ProductItemViewModel model)
            {
                return;
            }


            var para = new UserProductFavoritesCreateOrUpdateDto()
            {
                CompanyId = CurrentUserCompanyId,
                ProdId = model.Id,
                UserId = CurrentUserId
            };

            try
            {
                // Sends the opposite of the current state and flips the local flag only after the
                // call succeeds, so a failed request leaves the shown state unchanged and shows a
                // toast instead.
                await ProductService.SetFavoriteAsync(para, !model.IsFavorite);
                model.IsFavorite = !model.IsFavorite;

            }
            catch (Exception ex)
            {
                ex.Track();
                DialogService.Toast("请求处理失败", ToastPosition.Bottom);
            }
        }
        public override bool IsRequiredValidStock => false;
    }
}
