/*
 * Turns the product list into a picker. The constructor switches on pick-only mode and
 * search-as-you-type, and Initialize fills the cart with the products whose ids were passed in
 * before the base list loads. SubmitAsync hands the cart's contents to a caller-supplied callback
 * instead of submitting an order. PickIds must be set before Initialize and PickResultAction
 * before SubmitAsync. The cart is reset before loading and after a successful pick.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Request.Product;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Sales;

namespace LanvoBex.Mobile.Core.ViewModels.Bills
{
    /// <summary>
    /// 产品下拉选择页
    /// </summary>
    public class PickOnlyProductListViewModel : ProductListViewModel
    {
        public PickOnlyProductListViewModel()
        {
            IsPickOnly = true;
            IsTextChangeSearchEnabled = true;
        }

        public Action<List<PickProductDto>> PickResultAction { get; set; }

        public List<long> PickIds { get; set; }

        protected override IProductService InitProductService()
        {
            return new ProductService();
        }

        public override async Task Initialize()
        {
            await InitCartAsync();

            await base.Initialize();
        }

        protected override ProductQueryCondition GenerateQueryCondition(bool searchGlobal, int pageNumber, string barCode = null)
        {
            var condition = base.GenerateQueryCondition(searchGlobal, pageNumber, barCode);
            // Setting IsValid to null replaces whatever value the base condition assigned to it.
            condition.IsValid = null;

             return condition;
        }

        async Task InitCartAsync()
        {
            //初始化购物车
            Cart.Reset(ItemType);

            if (PickIds != null && PickIds.Any())
            {
                var products =
                    await ProductService.GetProductsAsync(PickIds).IgnoreExceptionAsync(true);
                // When the lookup yields null, nothing is added and the cart starts empty.
                if (products != null)
                    foreach (var product in products)
                    {
                        CartService.Current.AddOrUpdateItem(CartItem.FromProduct(product, ItemType),
                            CustomerId, DistributorId,ItemType,BillConfig?.ChannelTypeId);
                    }
            }
        }

        protected override Task SubmitAsync()
        {
            // Outside pick-only mode, or without a callback, nothing happens and the task
            // completes at once.
            if (IsPickOnly && PickResultAction != null)
            {
                var items = Cart.GetAll(ItemType).ToArray();
                if (!items.Any())
                {
                    DialogService.Toast("您未选择任何产品");
                    return Task.CompletedTask;
                }
                var pickItems = items.Select(item => new PickProductDto
                {
                    Id = item.ProductId,
                    Code = item.ProductCode,
                    MinBarCode = item.BarCode,
                    SapCode = item.SapCode,
                    Name = item.ProductName,
                    PhotoUrl = item.PhotoPath ?? ""
                }).ToList();

                PickResultAction(pickItems);
                // The cart is cleared only after the callback returns, so a callback that throws
                // leaves the selection in place.
                Cart.Reset(ItemType);
                return Task.CompletedTask;
            }

            return Task.CompletedTask;
        }
    }
}
