using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.Product;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;
using Xunit;

namespace CoreTests
{
    /// <summary>
    /// Full gifts (满赠) of a bill: the gift the server computes reaches a consumer-goods bill's
    /// cart, and a bill carrying it can be submitted.
    /// </summary>
    [Collection("XamarinForms")]
    public class FullGiftJobTests
    {
        static FullGiftJobTests()
        {
            Phone.Prepare();
        }

        /// <summary>The server knows the gift (精制食盐400g, in 袋) and has no default warehouse.</summary>
        private class Salt : ProductService
        {
            public override Task<Tuple<long, List<ProductDto>>> GetProductsAsync(ProductQueryCondition condition, int index, int pageSize = 20, CancellationToken cancellationToken = default) =>
                Task.FromResult(Tuple.Create(1L, new List<ProductDto>
                {
                    new ProductDto { Id = 60006, Name = "精制食盐400g", MinFactor = 1, Units = new List<ProductUnitItemDto> { new ProductUnitItemDto { ProdId = 60006, UnitId = 1, UnitName = "袋", UnitFactor = 1, UnitType = UnitTypeEnum.MinUnit } } },
                }));

            public override Task<WareHouseDto> GetDefaultWareHouseAsync(IBaseDataService baseDataService, long compId, long distributionId, bool? isVanSale = null) =>
                Task.FromResult<WareHouseDto>(null);
        }

        /// <summary>创建消费品提单 (OrderTypeEnum.CP) files a sales bill: the full gift it reaches is put in its cart.</summary>
        [Fact]
        public async Task A_consumer_goods_bill_gets_its_full_gift()
        {
            DependencyService.RegisterSingleton<IProductService>(new Salt());
            CartService.Current.Reset();
            try
            {
                var gifts = new FullGiftDto { Gifts = new List<GiftInfo> { new GiftInfo { ProductId = 60006, UnitId = 1, UnitName = "袋", Quantity = 2 } } };

                await gifts.AddToCart(1400102, 1400001, 1400001, 1400001, 3, OrderTypeEnum.CP);

                var gift = Assert.Single(CartService.Current.GetAll(OrderItemType.FullGift));
                Assert.Equal(("精制食盐400g", 2m), (gift.ProductName, gift[1].Quantity));
            }
            finally
            {
                CartService.Current.Reset();
            }
        }

        /// <summary>A full-gift line comes at no price: the submit check asks only for its quantity.</summary>
        [Fact]
        public void A_full_gift_line_passes_the_submit_check_without_a_price()
        {
            var gift = new CartItem { ProductId = 60006, ProductName = "精制食盐400g", ItemType = OrderItemType.FullGift, WarehouseId = 7 };
            gift[1] = new CartItemUnit { UnitId = 1, UnitName = "袋", UnitType = UnitTypeEnum.MinUnit, MinFactor = 1, Quantity = 2 };

            Assert.Null(gift.CheckSpecialValid(true));
            gift[1].Quantity = 0;
            Assert.Equal("请确保至少有一个单位数量大于0", gift.CheckSpecialValid(true));
        }
    }
}
