/*
 * Extension methods that fill and read the shared CartService.Current cart. They rebuild its items
 * from saved sales bills, sales orders, stock transfers and online orders, add full-gift lines,
 * store per-unit quantity and price limits for picked orders, and turn cart items back into bill
 * detail DTOs. Each rebuild follows the same path: reset the cart, fetch the products for the
 * detail lines' ids, group the lines into CartItems by product and item type, match each line to a
 * unit by id or name, and pass the list to cart.Initialize. The sales bill and sales order
 * rebuilds store constraints on the cart right after the reset, because FindStandardConstraint
 * reads them later in the same method.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Product;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Bill;
using LanvoBex.Mobile.Data.Models.Inventory;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Data.Request.Product;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Stores.Common;
using LanvoBex.Mobile.Stores.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Request.Sedos.Batch;
using LanvoBex.Mobile.Data.Request.Sedos.Promotion;
using LanvoBex.Mobile.Core.Models.Sedo;
using LanvoBex.Mobile.Core.Extensions.Service;

namespace LanvoBex.Mobile.Core.Extensions
{
    /// <summary>
    /// Cart扩展类
    /// </summary>
    public static class CartExtension
    {
        /// <summary>
        /// 销售单
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public static async Task ConstraintProductsAsync(this SeDoEditRetDto order)
        {
            // Builds the constraints on a worker thread with isReturn set to true, so each unit's
            // upper limit is the line's remaining quantity. The dictionary is keyed by (product
            // id, item type), and the grouping in GenerateProductStandardConstraint keeps those
            // keys unique.
            var constraints = await Task.Run(()
                    => GenerateProductStandardConstraint(order, true)?
                        .ToDictionary(r => (r.ProductId, r.OrderItemType)))
                .ConfigureAwait(true);
            // ConfigureAwait(true) resumes on the captured context, so the cart-wide constraint
            // table is replaced there and not on the worker thread.
            CartService.Current.ProductStandardConstraints =
                new ReadOnlyDictionary<(long ProductId, OrderItemType OrderItemType), ProductStandardConstraint>(
                    constraints);
        }

        /// <summary>
        /// 全场赠应用到购物车里面进行独立显示
        /// </summary>
        /// <param name="fullGiftDto"></param>
        /// <param name="customerId"></param>
        /// <param name="distributorId"></param>
        /// <param name="companyId"></param>
        /// <param name="branchId"></param>
        /// <param name="channelTypeId"></param>
        /// <param name="orderType"></param>
        public static async Task AddToCart(this FullGiftDto fullGiftDto, long customerId, long distributorId, long companyId, long branchId, long? channelTypeId, OrderTypeEnum orderType)
        {
            // A null or empty gift list clears the existing full-gift lines and stops. This
            // happens before the order-type check, so it applies to every order type.
            if (fullGiftDto == null || fullGiftDto.Gifts == null || !fullGiftDto.Gifts.Any())
            {
                // Removes every cart line whose item type is FullGift, so no gift from an earlier
                // calculation stays in the cart.
                CartService.Current.RemoveBy(OrderItemType.FullGift);
                return;
            }
            // Apart from that clearing, full gifts are only added to the cart for the SalesBill
            // and MissSale order types, as tested by IsIncludeIn.
            if (!orderType.IsIncludeIn(OrderTypeEnum.SalesBill, OrderTypeEnum.MissSale)) return;

            var gifts = fullGiftDto?.Gifts ?? new List<GiftInfo>();
            var productService = DependencyService.Get<IProductService>();
            var warehouseService = DependencyService.Get<IBaseDataService>();

            //应用到购物车
            //step1,获取所有商品信息，并生成虚拟购物车项
            var productIds = gifts.Select(gift => gift.ProductId).Distinct().ToList();
            // Requests the products as one page whose size equals the number of distinct ids. The
            // ContinueWith keys the returned list by product id so the gift loop can look each
            // product up.
            var products = await productService
                .GetProductsAsync(new ProductQueryCondition { Ids = productIds }, 1, productIds.Count)
                .ContinueWith(task => task.Result.Item2.ToDictionary(r => r.Id))
                .IgnoreExceptionAsync(true);


            // Holds the reused or newly built gift lines, which are pushed into the cart together
            // at the end.
            var cartItems = new List<CartItem>();

            //按顺序存放
            var ids = productIds.ToDictionary(l => l);


            //获取默认仓库，和库存
            var warehouse = await productService.GetDefaultWareHouseAsync(warehouseService, companyId, distributorId, orderType == OrderTypeEnum.MissSale)
                .IgnoreExceptionAsync(true);
            // Maps product id to a (product id, usable quantity) tuple. It stays null when there
            // is no default warehouse or when the stock call yields nothing.
            Dictionary<long, Tuple<long, decimal>> stockDic = null;
            if (warehouse != null)
            {
                //车销单
                if (orderType == OrderTypeEnum.MissSale)
                {
                    // For MissSale orders the stock comes from the van-sale query, and each
                    // entry's UsableQty becomes the tuple's quantity.
                    stockDic = await productService.GetVanSaleStockAsync(distributorId, companyId, warehouse.Id, productIds)
                                                        .ContinueWith(task => task.Result.Select(r => new Tuple<long, decimal>(r.Key, r.Value.UsableQty)).ToDictionary(r => r.Item1))
                                                        .IgnoreExceptionAsync(true);
                }
                else
                {
                    // For other orders the extended stock query is used; the tuple's third item is
                    // the quantity, and a null quantity becomes 0.
                    stockDic = await productService.GetProductStockExtAsync(distributorId, companyId, branchId, productIds, warehouse.Id)
                                .ContinueWith(task => task.Result?.Select(r => new Tuple<long, decimal>(r.Item1, r.Item3.GetValueOrDefault())).ToDictionary(r => r.Item1))
                                .IgnoreExceptionAsync(true);
                }
            }

            // An empty dictionary stands in for missing stock, so the lookup in the loop needs no
            // null check and reports 0 stock.
            if (stockDic == null)
            {
                stockDic = new Dictionary<long, Tuple<long, decimal>>();
            }

            // Gifts whose product was not returned by the product query are skipped and produce no
            // cart line.
            foreach (var gift in gifts)
            {
                if (products.TryGetValue(gift.ProductId, out var product))
                {
                    // ids starts out mapping each product id to itself, so the batch numbers for a
                    // product count up from its id. Example: product 500 given twice gets batch
                    // 501, then batch 502.
                    var batch = ids[gift.ProductId] + 1;
                    // Remove and then TryAdd put the new batch number back as the value, so the
                    // next gift for the same product continues from it.
                    ids.Remove(gift.ProductId);
                    ids.TryAdd(gift.ProductId, batch);

                    // Reuses an existing full-gift line with the same product, Common bind type
                    // and batch, so state already on that line is kept.
                    var cart = CartService.Current.Find(gift.ProductId, OrderItemType.FullGift, SedoProductBindType.Common, batch);
                    if (cart == null)
                    {
                        // A new line is built from the product as a FullGift item with this batch
                        // number. Warehouse and stock are filled in only when a default warehouse
                        // was found.
                        cart = CartItem.FromProduct(product, OrderItemType.FullGift, false, batch);
                        if (warehouse != null)
                        {
                            cart.WarehouseId = warehouse.Id;
                            cart.WarehouseName = warehouse.Name;
                            // A product that is missing from the stock dictionary gets a stock of
                            // 0.
                            cart.Stock = stockDic.TryGetValue(gift.ProductId, out var stock) ? stock.Item2 : 0;
                            // This check skips the division when MinFactor is zero or negative.
                            // Example: stock 48 and MinFactor 12 give a BaseUnitStock of 4.
                            if (product.MinFactor > 0)
                            {
                                cart.BaseUnitStock = cart.Stock / product.MinFactor;
                            }
                        }
                    }

                    cartItems.Add(cart);

                    // Only the unit whose id matches the gift's unit gets the gift quantity. Other
                    // units keep whatever quantity they already had.
                    foreach (var unit in cart.Units)
                    {
                        if (unit.UnitId == gift.UnitId)
                        {
                            unit.Quantity = gift.Quantity;
                        }
                    }
                }
            }

            // Clears all old full-gift lines before adding the new set, so gifts that no longer
            // apply drop out and none are doubled.
            CartService.Current.RemoveBy(OrderItemType.FullGift);
            CartService.Current.AddOrUpdateItems(cartItems, customerId, distributorId, OrderItemType.FullGift, channelTypeId, true);
        }

        /// <summary>
        /// 获取全场赠id
        /// </summary>
        /// <param name="cartItem"></param>
        /// <returns></returns>
        public static long FullGiftId(this CartItem cartItem)
        {
            // Lines that are not full gifts have no full-gift id and return 0.
            if (cartItem.ItemType != OrderItemType.FullGift)
            {
                return 0;
            }

            //查找购物车里面最大的FullGiftId
            var lastBatch = 0L;
            // Guards the Max call, which would throw on an empty sequence.
            if (CartService.Current.Items.Any())
            {
                // Takes the highest FullGiftId among full-gift lines for the same product. Every
                // other line counts as 0.
                lastBatch = CartService.Current.Items.Max(item => item != null && item.ItemType == OrderItemType.FullGift && item.ProductId == cartItem.ProductId ? item.FullGiftId : 0);
            }
            if (lastBatch == 0)
            {
                // With no earlier full-gift line for this product, the id is the product id plus
                // one, the same numbering that AddToCart uses for its batches.
                return cartItem.ProductId + 1;
            }
            // Example: product 500 already has lines with ids 501 and 502, so the next id is 503.
            return lastBatch + 1;
        }

        /// <summary>
        /// 初始化轻巡单基本信息
        /// </summary>
        /// <param name="cartItems"></param>
        /// <param name="customerId"></param>
        /// <param name="distributorId"></param>
        /// <param name="billId"></param>
        /// <returns></returns>
        private static Task InitBasicInfosAsync(this List<CartItem> cartItems, long customerId, long distributorId, long billId)
        {
            // An empty list returns a completed task, and no promotion or price request is made.
            if (cartItems.Count <= 0)
            {
                return Task.CompletedTask;
            }

            var sedoService = DependencyService.Get<ISedoOrderService>();
            var productService = DependencyService.Get<IProductService>();
            // The work runs on a thread pool thread, so Task.WaitAll blocks that worker and not
            // the caller. Both requests run at the same time.
            return Task.Run(() =>
             {
                 var productIds = cartItems.Select(c => c.ProductId).ToList();
                 // Asks for the promotion plans that match this bill, customer, distributor and
                 // set of products. Passing a bill id of 0 is how the caller handles drafts and
                 // copies.
                 var getBasicInfosTask = sedoService.GetAndCachePromotionsAsync(new PromotionPlanMatchRequest { BillId = billId, CustomerId = customerId, ProductIds = productIds, DistributorId = distributorId })
                                                       .IgnoreExceptionAsync(true);
                 var getProductPriceTask = productService.GetProductPriceAsync(customerId, productIds, default)
                                                         .IgnoreExceptionAsync(true);
                 Task.WaitAll(getBasicInfosTask, getProductPriceTask);

                 using (var enumerator = cartItems.GetEnumerator())
                 {
                     while (enumerator.MoveNext())
                     {
                         var cart = enumerator.Current;

                         // Only the first promotion entry for the product is used.
                         var promotion = getBasicInfosTask.Result?.FirstOrDefault(item => item.ProductId == cart.ProductId);
                         decimal lockedQuantity = 0;
                         if (promotion != null)
                         {
                             // Adds up the min-unit quantity of each unit whose price, rounded to
                             // the currency precision, equals the promotion's price for that unit
                             // type. Example: PriceOfMinUnit 2 and MinUnitQuantity 12 give 24. A
                             // unit priced 24.00 with MinUnitQuantity 12 and Quantity 3 adds 36.
                             lockedQuantity = cart.Units.Sum(u => Math.Round(promotion.PriceOfMinUnit * promotion.MinUnitQuantity(u.UnitType), SystemParamHelper.CurrencyDecimalLength)
                                                                         == Math.Round(u.Price, SystemParamHelper.CurrencyDecimalLength)
                                                                         ? u.MinUnitQuantity * u.Quantity
                                                                         : 0);
                         }
                         // Finds the id of the unit with type Small. The promotion price entry for
                         // every unit is mapped against this unit.
                         long smallestUnitId = cart.Units.FirstOrDefault(u => u.UnitType == UnitTypeEnum.Small).UnitId;
                         foreach (var unit in cart.Units)
                         {
                             // Collects this unit's price options: the promotion entry first, then
                             // the base prices.
                             var assortedPriceItems = new List<ProductUnitPriceItem>();

                             // Picks this product's price entries for the current unit id and maps
                             // each one to a ProductUnitPriceItem. It is null when the price call
                             // gave no result.
                             var basePrice = getProductPriceTask?.Result?
                                                                .FirstOrDefault(s => s.ProdId == cart.ProductId)?
                                                                .Items?
                                                                .Where(item => item.ProdUnitId == unit.UnitId)
                                                                .Select(item => item.Map())
                                                                .ToList();

                             if (promotion != null)
                             {
                                 assortedPriceItems.Add(promotion.Map(unit.UnitType, unit.UnitId, smallestUnitId));
                             }
                             if (basePrice != null)
                             {
                                 assortedPriceItems.AddRange(basePrice);
                             }

                             // The state starts at None, and the two calls below add flags to it
                             // through ref: one from the unit's current price, one from the locked
                             // promotional quantity.
                             var state = PriceQuantityState.None;
                             assortedPriceItems.SetPriceState(ref state, unit.Price);
                             assortedPriceItems.SetIsInLimitQuantityState(ref state, lockedQuantity);

                             // Writes the price options and the state straight onto the cart
                             // units, which are the same objects passed in by the caller.
                             unit.PriceItems = assortedPriceItems;
                             unit.PriceQuantityState = state;
                         }
                     }
                 }
             });
        }

        /// <summary>
        /// 更新购物车数据(自提单)
        /// </summary>
        /// <param name="order"></param>
        public static async Task UpdateCurrentCartAsync(this StockTransferInfoDto order, List<long> skipProductIds)
        {
            // Works on the shared cart instance, so everything shown on the cart screens is
            // replaced.
            var cart = CartService.Current;
            var productService = DependencyService.Get<IProductService>();

            // Reset runs before the empty check, so an order with no details leaves an empty cart.
            cart.Reset();
            if (order.Details == null || order.Details.Count == 0) return;

            // Fetches products for all detail lines, skipped ones included. The skip filter is
            // applied only when the lines are grouped.
            var productIds = order.Details.Select(t => t.ProdId).ToList();
            var allProducts = await productService.GetProductsAsync(new ProductQueryCondition() { Ids = productIds }, 1, productIds.Count);

            // A null skip list skips nothing. The lines are grouped by product so that several
            // lines for one product become a single cart item.
            var grouped = order.Details
                                .Where(detail => skipProductIds?.Contains(detail.ProdId) != true)
                                .GroupBy(detail => detail.ProdId)
                                .Select(g => new { ProductId = g.Key, Detail = g.ToList() });

            var cartItems = new List<(CartItem, OrderItemType)>();
            foreach (var item in grouped)
            {
                var product = allProducts?.Item2?.FirstOrDefault(t => t.Id == item.ProductId);
                // Products that the query did not return are left out of the cart.
                if (product == null) continue;

                // Every line from a stock transfer becomes a BargainArrival item, whatever the
                // detail says.
                var cartItem = CartItem.FromProduct(product, OrderItemType.BargainArrival, false);

                // Remarks are joined with ';' after removing duplicates. A null remark becomes an
                // empty string, so the remarks "a", null, "a" give "a;".
                var remarks = item.Detail.Select(x => $"{x.Remark}").Distinct();
                cartItem.Remark = string.Join(';', remarks);

                foreach (var detail in item.Detail)
                {
                    // Each line is matched to a unit by id or by name. Lines with no matching unit
                    // are dropped. When several lines match the same unit, the last one wins.
                    var unit = cartItem.Units.FirstOrDefault(u => u.UnitId == detail.UnitId || u.UnitName == detail.UnitName);
                    if (unit != null)
                    {
                        unit.OrderItemId = detail.Id;
                        unit.Quantity = detail.Quantity;
                    }
                }

                cartItems.Add((cartItem, cartItem.ItemType));
            }

            // Hands the rebuilt items, each paired with its item type, to the cart in one call.
            cart.Initialize(cartItems);
        }


        /// <summary>
        /// 使用随便那个类更新购物车(轻便单主表详情子表详情少)
        /// </summary>
        /// <param name="detailItems">子表详情</param>
        /// <param name="skipProductIds">指定不更新商品列表</param>
        /// <returns></returns>
        public static async Task UpdateCurrentCartAsync<T>(this List<T> detailItems, List<long> skipProductIds = null) where T : IStockTransferDetailDto
        {
            // Replacing a null skip list with an empty one lets the filter below call Contains
            // without a null check.
            if (skipProductIds == null)
            {
                skipProductIds = new List<long>();
            }
            var cart = CartService.Current;
            var productService = DependencyService.Get<IProductService>();

            // As in the StockTransferInfoDto overload, the cart is cleared before the empty check.
            cart.Reset();
            if (detailItems == null || detailItems.Count == 0) return;

            var productIds = detailItems.Select(t => t.ProdId).ToList();
            // The page size equals the number of detail lines, so one page covers every requested
            // id.
            var allProducts = await productService.GetProductsAsync(new ProductQueryCondition() { Ids = productIds }, 1, productIds.Count);

            // Lines for skipped products are left out before grouping, one group per product id.
            var grouped = detailItems
                                .Where(detail => !skipProductIds.Contains(detail.ProdId))
                                .GroupBy(detail => detail.ProdId)
                                .Select(g => new { ProductId = g.Key, Detail = g.ToList() });

            var cartItems = new List<(CartItem, OrderItemType)>();
            foreach (var item in grouped)
            {
                var product = allProducts?.Item2?.FirstOrDefault(t => t.Id == item.ProductId);
                if (product == null) continue;

                // These items are also typed BargainArrival, and only the quantity and order item
                // id are taken from each line.
                var cartItem = CartItem.FromProduct(product, OrderItemType.BargainArrival, false);

                var remarks = item.Detail.Select(x => $"{x.Remark}").Distinct();
                cartItem.Remark = string.Join(';', remarks);

                foreach (var detail in item.Detail)
                {
                    // Matching by unit id or unit name lets lines that carry only one of the two
                    // find their unit.
                    var unit = cartItem.Units.FirstOrDefault(u => u.UnitId == detail.UnitId || u.UnitName == detail.UnitName);
                    if (unit != null)
                    {
                        unit.OrderItemId = detail.Id;
                        unit.Quantity = detail.Quantity;
                    }
                }
                cartItems.Add((cartItem, cartItem.ItemType));
            }

            // Replaces the cart contents with the rebuilt list.
            cart.Initialize(cartItems);
        }


        /// <summary>
        /// 计算全场赠
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        [Obsolete("没有任何作用")]
        private static Task ComputeFullGiftAsync(this SeDoEditRetDto order)
        {
            // Completes immediately, so awaiting it adds no work.
            return Task.CompletedTask;
        }


        /// <summary>
        /// 从线上订单详情更新购物车
        /// </summary>
        /// <param name="order"></param>
        public static async Task UpdateCurrentCartAsync(this SubsidiaryOrderInfoDto order)
        {
            var cart = CartService.Current;
            var productService = DependencyService.Get<IProductService>();

            cart.Reset();
            // Null details leave the cart empty after the reset. An empty list still goes through
            // the product query.
            if (order.Details == null) return;

            //从线上商城获取订单，无法获取仓库信息，还是需要手动选择仓库后再获取库存信息
            var productIds = order.Details.Select(t => t.ProdId).ToList();
            // Loads the product data for every online-order line.
            var allProducts = await productService.GetProductsAsync(new ProductQueryCondition() { Ids = productIds }, 1, productIds.Count);

            // Groups by product and item type, so the same product ordered as a regular item and
            // as another item type stays on separate lines.
            var grouped = order.Details
                                .GroupBy(detail => new { detail.ProdId, detail.ItemType })
                                .Select(g => new { ProductId = g.Key.ProdId, ItemType = g.Key.ItemType, Detail = g.ToList() });

            var cartItems = new List<(CartItem, OrderItemType)>();
            foreach (var item in grouped)
            {
                var product = allProducts?.Item2?.FirstOrDefault(t => t.Id == item.ProductId);
                if (product == null) continue;

                // The item type stored on the online detail is cast straight to OrderItemType.
                var cartItem = CartItem.FromProduct(product, (OrderItemType)item.ItemType, false);
                // Clears any warehouse and stock that FromProduct may have filled in. Stock is
                // loaded later, once a warehouse is chosen.
                cartItem.WarehouseId = 0;
                cartItem.WarehouseName = null;
                cartItem.Stock = 0;
                cartItem.BaseUnitStock = 0;

                var remarks = item.Detail.Select(x => $"{x.Remark}").Distinct();
                cartItem.Remark = string.Join(';', remarks);

                foreach (var detail in item.Detail)
                {
                    var unit = cartItem.Units.FirstOrDefault(u => u.UnitId == detail.UnitId || u.UnitName == detail.UnitName);
                    if (unit != null)
                    {
                        unit.OrderItemId = detail.Id;
                        // The online line's price, quantity and discount are kept, and the price
                        // type is set to Offline for every matched unit.
                        unit.Price = detail.Price;
                        unit.Quantity = detail.Quantity;
                        unit.Discounts = detail.DiscountAmount;
                        unit.PriceType = PriceType.Offline;
                    }

                }

                cartItems.Add((cartItem, cartItem.ItemType));
            }

            cart.Initialize(cartItems);
        }

        /// <summary>
        /// 将购物车转换为销售订单详情
        /// </summary>
        /// <param name="cartItem"></param>
        /// <returns></returns>
        public static IEnumerable<SeDoDetlCreateOrUpdateDto> ToSedoDetail(
            this CartItem cartItem,
            long? billId = null)
        {
            // A null cart item yields an empty list, not null.
            if (cartItem == null)
            {
                return new List<SeDoDetlCreateOrUpdateDto>();
            }

            //将特价底数汇总
            var sumSpecials = cartItem.Batches.SelectMany(batch => batch.SpecialList
                                                                    .Select(special => new { batch.IsDefault, batch.ShipperCode, BatchNo = batch.BatchNo, special }))
                                                                    .GroupBy(special => new { special.special.UnitId });

            // The projection is deferred, so the cart item is read when the result is enumerated
            // and not when this method returns.
            return cartItem.Units.Select(u => {
                var quantity = u.Quantity;
                // Picks the special entries that belong to this unit, if there are any.
                var special = sumSpecials?.FirstOrDefault(s => s.Key.UnitId == u.UnitId);

                List<BillDetailBatchDto> billDetailBatchDtos = null;
                if (special != null && special.Any())
                {
                    // Only when none of the unit's entries come from the default batch are batch
                    // details sent and the quantity replaced by the sum of the special quantities.
                    // Example: batches holding 2 and 3 give a quantity of 5.
                    if (!special.Any(s => s.IsDefault))
                    {
                        billDetailBatchDtos = special.Select(s => new BillDetailBatchDto { BaseUnitQty = s.special.BaseQty, MinUnitQty = s.special.MinQty, BatchNo = s.BatchNo, ShipperCode = s.ShipperCode })
                                                     .ToList();
                        quantity = special.Sum(s => s.special.Qty);
                    }
                }

                // Every unit's DTO carries the cart item's OrderItemId. ExtItemType, when set,
                // replaces ItemType as the item type id, and RuleType falls back to its default
                // when there is no bind rule.
                return new SeDoDetlCreateOrUpdateDto
                {
                    Id = cartItem.OrderItemId,
                    BillId = billId,
                    Amount = u.Amount,
                    Price = u.Price,
                    Quantity = quantity,
                    DiscountAmount = u.Discounts,
                    PriceType = u.PriceType.ToString(),
                    ItemTypeId = (long)(cartItem.ExtItemType ?? cartItem.ItemType),
                    UnitId = u.UnitId,
                    WareHouseId = cartItem.WarehouseId,
                    WareHouseName = cartItem.WarehouseName,
                    ProdId = cartItem.ProductId,
                    UsableQty = cartItem.Stock,
                    ProdCode = cartItem.ProductCode,
                    Remark = cartItem.Remark,
                    BindType = cartItem.BindRule?.BindType,
                    RuleCode = cartItem.BindRule?.RuleRatio?.RuleCode,
                    RuleType = cartItem.BindRule?.RuleRatio?.RuleType ?? default,
                    BatchDetails = billDetailBatchDtos
                };
            });
        }

        /// <summary>
        /// 将购物车转换为销售订单详情
        /// </summary>
        /// <param name="cartItem"></param>
        /// <returns></returns>
        public static IEnumerable<SaleOrderDetlCreateOrUpdateDto> ToSaleOrderDetail(
            this CartItem cartItem,
            long? billId = null)
        {
            // A null cart item yields an empty sequence.
            if (cartItem == null)
            {
                return new List<SaleOrderDetlCreateOrUpdateDto>();
            }

            // One DTO per unit, read lazily as above. A null bill id becomes 0, and no batch or
            // bind-rule data is sent for sales orders.
            return cartItem.Units.Select(u => new SaleOrderDetlCreateOrUpdateDto
            {
                Id = cartItem.OrderItemId,
                BillId = billId ?? 0,
                Amount = u.Amount,
                Price = u.Price,
                Quantity = u.Quantity,
                DiscountAmount = u.Discounts,
                UnitId = u.UnitId,
                PriceType = u.PriceType.ToString(),
                ItemTypeId = (long)cartItem.ItemType,
                WareHouseId = cartItem.WarehouseId,
                WareHouseName = cartItem.WarehouseName,
                ProdId = cartItem.ProductId,
                ProdCode = cartItem.ProductCode,
                Remark = cartItem.Remark
            });
        }

        #region BindType

        /// <summary>
        /// 是否是特定商品
        /// </summary>
        /// <param name="self"></param>
        /// <param name="productId"></param>
        /// <param name="itemType"></param>
        /// <returns></returns>
        public static bool IsSame(this CartItem self, long productId, OrderItemType itemType)
        {
            // Both item types pass through ConvertTypeIfNormal before the comparison, so types
            // that method maps to the same value count as the same item.
            return self.ProductId == productId && self.ItemType.ConvertTypeIfNormal() == itemType.ConvertTypeIfNormal();
        }

        #endregion

        #region 销售订单

        /// <summary>
        /// 销售订单
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public static async Task ConstraintProducts(this SaleOrderEditRetDto order)
        {
            // Builds the sales-order constraints on a worker thread from the lines' remaining
            // quantities, keyed by (product id, item type), and stores them on the shared cart
            // once the await resumes.
            var constraints = await Task.Run(()
                    => GenerateProductStandardConstraint(order)?
                        .ToDictionary(r => (r.ProductId, r.OrderItemType)))
                .ConfigureAwait(true);
            CartService.Current.ProductStandardConstraints =
                new ReadOnlyDictionary<(long ProductId, OrderItemType OrderItemType), ProductStandardConstraint>(
                    constraints);
        }

        /// <summary>
        /// 销售订单
        /// </summary>
        /// <param name="order"></param>
        /// <param name="isSedoPick"></param>
        /// <returns></returns>
        public static async Task UpdateCurrentCartAsync(this SaleOrderEditRetDto order, bool isSedoPick = false, bool isFromDraft = false)
        {
            // Rebuilds the shared cart from a sales order. When isFromDraft is false, the queried
            // stock has this order's own quantity added back.
            var cart = CartService.Current;
            var productService = DependencyService.Get<IProductService>();
            var warehouseService = DependencyService.Get<IBaseDataService>();

            // The cart is reset before the constraints are stored, so the constraint table set
            // below is the one that FindStandardConstraint reads.
            cart.Reset();
            // When picking, full gifts are requested for the order's distinct products, and then
            // the remaining-quantity constraints are stored on the cart.
            if (isSedoPick)
            {
                await ProductFullGiftHelper.Instance
                                .RequestFullGiftAsync(new PurchaseGiftRequestDto
                                {
                                    CompanyId = order.CompanyId,
                                    CustomerId = order.CustId,
                                    DistributorId = order.DistributorId,
                                    ProductIds = order.SaleOrderDetls?.Select(o => o.ProdId).Distinct().ToList()
                                })
                                .IgnoreExceptionAsync(true);

                await order.ConstraintProducts();
            }
            // With no detail lines the cart stays empty, but any constraints stored above are
            // kept.
            if (order.SaleOrderDetls == null) return;

            var productIds = order.SaleOrderDetls.Select(t => t.ProdId).ToList();
            // Loads the products for all lines in one page.
            var allProducts = await productService.GetProductsAsync(new ProductQueryCondition() { Ids = productIds }, 1, productIds.Count);

            // Groups lines by product and item type, one cart item per group.
            var grouped = order.SaleOrderDetls
                                .GroupBy(detail => new { detail.ProdId, detail.ItemTypeId })
                                .Select(g => new { ProductId = g.Key.ProdId, ItemType = g.Key.ItemTypeId, Detail = g.ToList() });

            var cartItems = new List<(CartItem, OrderItemType)>();
            foreach (var item in grouped)
            {
                var product = allProducts?.Item2?.FirstOrDefault(t => t.Id == item.ProductId);
                if (product == null) continue;

                // Checks the group's first line only. If its warehouse no longer exists, the id
                // and name are replaced with the default warehouse, and those values are read just
                // below.
                await AssertValidWarehouseAsync(item.Detail[0], order.DistributorId, order.CompanyId, OrderTypeEnum.SalesOrder, warehouseService, productService);

                var standConstraint = cart.FindStandardConstraint(item.Detail[0].ProdId, (OrderItemType)item.Detail[0].ItemTypeId);
                // While picking, groups without a constraint are skipped. These are the groups
                // with no line that has remaining quantity.
                if (isSedoPick && standConstraint == null) continue;

                var cartItem = CartItem.FromProduct(product, (OrderItemType)item.Detail[0].ItemTypeId, false);
                cartItem.WarehouseId = item.Detail[0].WareHouseId;
                cartItem.WarehouseName = item.Detail[0].WareHouseName;
                // Temporary stock value that drops any fraction through the int cast. It is
                // replaced below once the warehouse stock has been queried.
                cartItem.Stock = (decimal)(int)(item.Detail[0].UsableQty ?? default);
                cartItem.BaseUnitStock = (item.Detail[0].UsableQty ?? default) / product.MinFactor;

                var remarks = item.Detail.Select(x => $"{x.Remark}").Distinct();
                cartItem.Remark = string.Join(';', remarks);

                // Maps unit id to its constraint, so each line can find its limit.
                var constraints = standConstraint?.UnitConstraints?.ToDictionary(c => c.UnitId);

                foreach (var detail in item.Detail)
                {
                    // Regular product lines with a zero amount get price × quantity − discount.
                    // Example: price 5, quantity 4 and discount 2 give 18.
                    if (detail.Amount == 0 && detail.ItemTypeId == (long)OrderItemType.Products)
                    {
                        detail.Amount = detail.Price * detail.Quantity - detail.DiscountAmount;
                    }

                    var unit = cartItem.Units.FirstOrDefault(u => u.UnitId == detail.UnitId || u.UnitName == detail.UnitName);
                    if (unit != null)
                    {
                        // A constrained unit gets its price locked and its quantity set to the
                        // remaining upper limit, or 0 when there is no limit. The line's own price
                        // and quantity are ignored.
                        if (constraints != null && constraints.TryGetValue(detail.UnitId, out var constraint))
                        {
                            unit.LockPrice(constraint.LockedPrice);
                            unit.Quantity = constraint.QuantityUpperLimit ?? default;
                        }
                        else
                        {
                            unit.Price = detail.Price;
                            unit.Quantity = detail.Quantity;
                        }

                        unit.OrderItemId = detail.Id;
                        unit.Discounts = detail.DiscountAmount;
                        // The price type is parsed ignoring case. Text that does not parse becomes
                        // Offline.
                        unit.PriceType = Enum.TryParse<PriceType>(detail.PriceType, true, out var t) ? t : PriceType.Offline;
                    }
                }

                // Queries the warehouse stock for this product. The last argument, false, selects
                // the same stock query as for non-after-sale orders below.
                var totalStock = await productService.GetProductStockAsync(order.DistributorId, order.CompanyId, order.CompBranchId, cartItem.ProductId, cartItem.WarehouseId, false)
                                                    .IgnoreExceptionAsync(true);
                // Outside drafts, the item's total min-unit quantity is added to the queried stock
                // before it is converted.
                if (!isFromDraft)
                {
                    totalStock += cartItem.TotalMinQuantity;
                }
                // Converts min units into base units. Example: queried stock 100 plus 20 in the
                // cart, with MinFactor 12, gives 120 / 12 = 10. Stock and BaseUnitStock both get
                // this value.
                totalStock /= cartItem.MinFactor;
                cartItem.Stock = totalStock;
                cartItem.BaseUnitStock = totalStock;

                cartItems.Add((cartItem, cartItem.ItemType));
            }

            cart.Initialize(cartItems);
        }

        /// <summary>
        /// 生成商品标准换算
        /// </summary>
        /// <param name="order">轻批单编辑数据</param>
        /// <returns>商品标准换算列表</returns>
        public static List<ProductStandardConstraint> GenerateProductStandardConstraint(this SaleOrderEditRetDto order)
        {
            // A null order or a null detail list gives null, not an empty list.
            if (order == null)
            {
                return null;
            }

            var details = order.SaleOrderDetls;
            if (details == null)
            {
                return null;
            }

            // Only lines with remaining quantity above zero count. Each (product, item type) group
            // becomes one constraint, whose units are capped at RemainQty and locked at the line
            // price. Example: a line with price 8 and RemainQty 5 allows at most 5 at the price 8.
            return details
                .Where(detail => detail.RemainQty > default(decimal))
                .GroupBy(detail => (detail.ProdId, detail.ItemTypeId))
                .Select(group => new ProductStandardConstraint
                {
                    ProductId = group.Key.ProdId,
                    OrderItemType = (OrderItemType)group.Key.ItemTypeId,
                    UnitConstraints = group
                        .Select(detail => new UnitConstraint
                        {
                            UnitId = detail.UnitId,
                            ProductId = group.Key.ProdId,
                            QuantityUpperLimit = detail.RemainQty,
                            LockedPrice = detail.Price
                        })
                        .ToList()
                })
                .ToList();
        }

        /// <summary>
        /// 生成商品标准换算
        /// </summary>
        /// <param name="order">轻批单编辑数据</param>
        /// <param name="isReturn">是否是退单标识</param>
        /// <returns>商品标准换算列表</returns>
        public static List<ProductStandardConstraint> GenerateProductStandardConstraint(this SeDoEditRetDto order, bool isReturn)
        {
            // Same null handling as the sales order version.
            if (order == null)
            {
                return null;
            }

            var details = order.SeDoDetls;
            if (details == null)
            {
                return null;
            }

            // Lines with no positive remaining quantity are dropped. For returns the cap is the
            // remaining quantity, with null as 0; otherwise it is the line's original quantity.
            return details
                .Where(detail => detail.RemainQty > default(decimal))
                .GroupBy(detail => (detail.ProdId, detail.ItemTypeId))
                .Select(group => new ProductStandardConstraint
                {
                    ProductId = group.Key.ProdId,
                    OrderItemType = (OrderItemType)group.Key.ItemTypeId,
                    UnitConstraints = group
                        .Select(detail => new UnitConstraint
                        {
                            UnitId = detail.UnitId,
                            ProductId = group.Key.ProdId,
                            QuantityUpperLimit = isReturn ? (detail.RemainQty ?? 0) : detail.Quantity,
                            LockedPrice = detail.Price
                        })
                        .ToList()
                })
                .ToList();
        }
        /// <summary>
        /// 销售订单
        /// </summary>
        /// <param name="order"></param>
        /// <param name="isCopy"></param>
        /// <param name="fromDraft"></param>
        /// <param name="isPickSedo"></param>
        /// <param name="lockPrice"></param>
        /// <returns></returns>
        public static async Task UpdateCurrentCartAsync(this SeDoEditRetDto order, bool isCopy = false,
            bool fromDraft = false, bool isPickSedo = false, bool lockPrice = false)
        {
            // Distinct product ids, or null when the bill has no detail list. The same list is
            // used for the full-gift request and for the product query.
            var productIds = order.SeDoDetls?
                .Select(t => t.ProdId)
                .Distinct(new Compare<long>((x, y) => x == y))
                .ToList();
            // The full-gift request is awaited without IgnoreExceptionAsync, so a failure here
            // stops the rebuild before the cart is reset.
            await ProductFullGiftHelper.Instance
                            .RequestFullGiftAsync(new PurchaseGiftRequestDto
                            {
                                CompanyId = order.CompanyId,
                                DistributorId = order.DistributorId,
                                CustomerId = order.CustId,
                                ProductIds = productIds
                            });
            await order.ComputeFullGiftAsync();

            var cart = CartService.Current;
            var productService = DependencyService.Get<IProductService>();
            var warehouseService = DependencyService.Get<IBaseDataService>();

            // The cart is reset before constraints are applied and items rebuilt. When the detail
            // list is null, the cart is left empty.
            cart.Reset();
            if (order.SeDoDetls != null)
            {
                // Constraints come only from a picked bill that is not a draft. In every other
                // case FindStandardConstraint finds whatever the cart holds after Reset.
                if (!fromDraft && isPickSedo)
                {
                    await order.ConstraintProductsAsync();
                }

                // The page size equals the number of distinct product ids, and only the product
                // list is kept.
                var products = (await productService.GetProductsAsync(new ProductQueryCondition { Ids = productIds }, 1, productIds.Count)).Item2;

                //全场赠明细转换为全场赠类型
                for (int i = 0; i < order.SeDoDetls.Count; i++)
                {
                    var item = order.SeDoDetls[i];
                    if (item.DetailExt != null && item.DetailExt.PromotionType == SedoPromotionType.FullGift)
                    {
                        item.ItemTypeId = (long)OrderItemType.FullGift;
                    }
                }

                //按规则编码分组排序
                order.SeDoDetls = order.SeDoDetls
                    .GroupBy(detail => detail.RuleCode)
                    .SelectMany(detail => detail.OrderBy(d => (int)(d.BindType ?? SedoProductBindType.Common)))
                    .ToList();

                //按规则分组商品
                var data = order.SeDoDetls
                    .GroupBy(detail => new { detail.ProdId, detail.ItemTypeId, detail.BindType })
                    .Select(g => new
                    {
                        ProductId = g.Key.ProdId,
                        ItemType = g.Key.ItemTypeId,
                        BindType = g.Key.BindType,
                        Detail = g.ToList()
                    });

                //采购按计价换算对应库存
                var pickDetails = data?.Where(p => p.Detail.Any(d => d.DetailExt != null))
                    .Select(p => new
                    {
                        p.ProductId,
                        p.ItemType,
                        Purchase = p.Detail.FirstOrDefault(d => d.DetailExt != null)?.DetailExt
                    }).ToList();

                // Only lines that already carry batch details need batch stock from the server.
                var pickUpOrders = order.SeDoDetls.Where(det
                    => det.BatchDetails != null && det.BatchDetails.Any());
                var produtIds = pickUpOrders.GroupBy(det => det.ProdId).ToList();

                var allBatchDetails = new Dictionary<long, ProductBatchResultDto>();
                // Queries batch stock once per product, using the warehouse of the product's first
                // batched line. Only the first result of each query is kept.
                foreach (var detailProdIds in produtIds)
                {
                    if (allBatchDetails.ContainsKey(detailProdIds.Key) || !produtIds.Any())
                    {
                        continue;
                    }

                    var request = new ProductBatchRequestDto()
                    {
                        CompanyId = order.CompanyId,
                        DistributorId = order.DistributorId,
                        ProdIds = new List<long>() { detailProdIds.Key },
                        WareHouseIds = new List<long>() { detailProdIds.FirstOrDefault().WareHouseId }
                    };
                    var batchDetail = await productService.QueryProductBatchesAsync(request).ContinueWith(task =>
                    {
                        var results = task.Result;
                        if (results == null)
                        {
                            return null;
                        }

                        return results.FirstOrDefault();
                    }).IgnoreExceptionAsync(true);
                    if (batchDetail != null)
                    {
                        allBatchDetails.TryAdd(detailProdIds.Key, batchDetail);
                    }
                }
                var cartItems = new List<(CartItem, OrderItemType)>();
                foreach (var detail in data)
                {
                    var product = products?.FirstOrDefault(p => p.Id == detail.ProductId);
                    if (product == null) continue;

                    // The group's first line is checked and may be switched to the default
                    // warehouse before its warehouse is copied to the cart item.
                    await AssertValidWarehouseAsync(detail.Detail[0], order.DistributorId, order.CompanyId, OrderTypeEnum.SalesBill, warehouseService, productService);

                    var standConstraint = CartService.Current.FindStandardConstraint(detail.Detail[0].ProdId, (OrderItemType)detail.Detail[0].ItemTypeId);
                    // A picked, non-draft bill leaves out products that have no remaining-quantity
                    // constraint.
                    if (!fromDraft && isPickSedo && standConstraint == null) continue;
                    var cartItem = CartItem.FromProduct(product, (OrderItemType)detail.Detail[0].ItemTypeId, false);

                    //采购条件
                    var purchase = pickDetails?.FirstOrDefault(p => p.ProductId == detail.ProductId && p.ItemType == detail.ItemType)
                        ?.Purchase;
                    // Applies the purchase-order extension of the matching product and item type;
                    // it is null when the group has none.
                    cartItem.ApplyPurchase(purchase);
                    cartItem.PurchasePrice = detail.Detail[0].PurchasePrice;

                    cartItem.WarehouseId = detail.Detail[0].WareHouseId;
                    cartItem.WarehouseName = detail.Detail[0].WareHouseName;
                    // Temporary stock values taken from the saved line. When the item has units
                    // they are replaced after the stock query below.
                    cartItem.Stock = (decimal)(int)(detail.Detail[0].UsableQty ?? default);
                    cartItem.BaseUnitStock = (detail.Detail[0].UsableQty ?? default) / product.MinFactor;
                    cartItem.Remark = string.Join(';', detail.Detail.Select(item => $"{item.Remark}").Distinct());

                    var constraints = standConstraint?.UnitConstraints?.ToDictionary(c => c.UnitId);

                    // The first line with a bind type other than Common sets the cart item's bind
                    // rule. The base ratio starts at 1 and is recalculated for Add rules.
                    var firstRule = detail.Detail.FirstOrDefault(item => item.BindType.HasValue && !item.BindType.Value.IsIn(SedoProductBindType.Common));
                    if (firstRule != null)
                    {
                        cartItem.BindRule = new BindRuleInfo
                        {
                            BindType = firstRule.BindType.Value,
                            ProductId = cartItem.ProductId,
                            RuleRatio = new BindRuleRatio
                            {
                                RuleType = firstRule.RuleType,
                                RuleCode = firstRule.RuleCode,
                                ProductBaseRatio = 1
                            }
                        };

                        if (firstRule.BindType == SedoProductBindType.Add)
                        {
                            // The targets of an Add rule are groups that have a Price-bound line
                            // for their own product under the same rule code.
                            var bindTargets = data.Where(target => target.Detail.Any(d => d.RuleCode == firstRule.RuleCode && d.ProdId == target.ProductId && d.BindType == SedoProductBindType.Price)).ToList();
                            if (bindTargets.Any())
                            {
                                cartItem.BindRule.RuleRatio.BindTarget = bindTargets
                                .Select(t => new BindTargetInfo
                                {
                                    ProductId = t.ProductId,
                                    RuleInfo = new BindRuleInfo
                                    {
                                        ProductId = t.ProductId,
                                        BindType = SedoProductBindType.Price,
                                        RuleRatio = new BindRuleRatio
                                        {
                                            RuleType = firstRule.RuleType,
                                            RuleCode = firstRule.RuleCode,
                                            ProductBaseRatio = 1
                                        }
                                    }
                                })
                                .ToList();

                                //主从商品副单位换算
                                var lastUnitFactor = cartItem.BindRule;
                                var targets = cartItem.BindRule.RuleRatio.BindTarget;
                                //按顺序存储副单位
                                var ratios = new List<int> { (int)cartItem.MinFactor };
                                // Collects ratios in order: the main product's MinFactor first,
                                // then each target's MinFactor, or 1 when the target product was
                                // not loaded, each cast to int.
                                ratios.AddRange(bindTargets.Select(t =>
                                {
                                    var assortProduct = products.FirstOrDefault(p => p.Id == t.ProductId);
                                    return (int)(assortProduct?.MinFactor ?? 1);
                                }));

                                var totalMinUnit = 1;
                                for (int i = 0; i < ratios.Count - 1; i++)
                                {
                                    // Each pass folds the next ratio into totalMinUnit, so the
                                    // result is the LCM of all ratios. Example: ratios {6, 4} give
                                    // LCM 12, so the main product gets ratio 12/6 = 2 and the
                                    // target gets 12/4 = 3. With a single ratio the loop does not
                                    // run and totalMinUnit stays 1.
                                    totalMinUnit = MathUtil.LCM(MathUtil.LCM(totalMinUnit, ratios[i]), ratios[i + 1]);
                                }

                                // Target ratios in the same order as targets, so index i of one
                                // list matches index i of the other.
                                var remainingConversion = ratios.Skip(1).ToList();

                                //主单位
                                lastUnitFactor.RuleRatio.ProductBaseRatio = totalMinUnit / ratios[0];

                                //副单位
                                for (int i = 0; i < targets.Count; i++)
                                {
                                    // Each target's base ratio is the common multiple divided by
                                    // that target's MinFactor.
                                    targets[i].RuleInfo.RuleRatio.ProductBaseRatio = totalMinUnit / remainingConversion[i];
                                }
                            }
                        }
                    }

                    // Lines with no matching unit are skipped.
                    foreach (var item in detail.Detail)
                    {
                        var unit = cartItem.Units.FirstOrDefault(u => u.UnitId == item.UnitId || u.UnitName == item.UnitName);
                        if (unit == null) continue;

                        // Uses the constraint only for picked bills. Other lines keep their saved
                        // quantity, and their price is locked only when lockPrice is set.
                        if (isPickSedo && constraints != null && constraints.TryGetValue(item.UnitId, out var constraint))
                        {
                            unit.LockPrice(constraint.LockedPrice);
                            unit.Quantity = constraint.QuantityUpperLimit ?? default;
                        }
                        else
                        {
                            if (lockPrice)
                            {
                                unit.LockPrice(item.Price);
                            }
                            else
                            {
                                unit.Price = item.Price;
                            }

                            unit.Quantity = item.Quantity;
                        }

                        unit.OrderItemId = item.Id;
                        unit.Discounts = item.DiscountAmount;
                        // An unparseable price type falls back to Offline.
                        unit.PriceType = Enum.TryParse<PriceType>(item.PriceType, true, out var t) ? t : PriceType.Offline;
                    }

                    // Stock is queried only for items that have at least one unit.
                    if (cartItem.Units.Any())
                    {
                        //是否售后商城来源的订单
                        var isAftsal = order.SourceSysTypeId == ((long)SourceSysTypeEnum.VanSale).ToString();

                        var stock = await productService.GetProductStockAsync(order.DistributorId, order.CompanyId, order.CompBranchId,
                            cartItem.ProductId, cartItem.WarehouseId, isAftsal)
                            .IgnoreExceptionAsync(true);

                        //售后单来源且非草稿、非复制时加回本单占用的库存
                        if (isAftsal && !fromDraft && !isCopy)
                        {
                            stock += cartItem.TotalMinQuantity;
                        }

                        // Converts the min-unit stock to base units, and Stock and BaseUnitStock
                        // both get this value.
                        stock /= cartItem.MinFactor;
                        cartItem.Stock = stock;
                        cartItem.BaseUnitStock = stock;
                    }

                    //生成批次
                    var batchs = detail.Detail
                                .Where(item => item.BatchDetails != null)
                                .SelectMany(item => item.BatchDetails.Select(batch => new { item.UnitId, batch })).GroupBy(batch => batch.batch.BatchNo).ToList();

                    if (batchs.Count > 0)
                    {
                        var batches = new List<ProductBatch>();
                        foreach (var batch in batchs)
                        {
                            var batchDetail = batch.FirstOrDefault();
                            if (batchDetail == null)
                            {
                                continue;
                            }

                            // The batch is built from the first detail in the group, and each
                            // unit's special quantity is then filled in from its own detail.
                            var newBatch = ProductBatch.CreateWidthBachDetail(cartItem, batchDetail.batch);
                            foreach (var item in batch)
                            {
                                var special = newBatch.SpecialList.FirstOrDefault(s => s.UnitId == item.UnitId);
                                // Converts min units to the special's unit. Example: 24 min units
                                // with a MinUnitFactor of 12 give 2.
                                special.Qty = item.batch.MinUnitQty / special.MinUnitFactor;
                            }

                            // Takes stock data from the batch query made earlier, matching on
                            // batch number.
                            if (allBatchDetails.TryGetValue(detail.ProductId, out var stock))
                            {
                                var stockBatch = stock.BatchItems?.FirstOrDefault(c => c.BatchNo == newBatch.BatchNo);
                                if (stockBatch != null)
                                {
                                    newBatch.StockQty = stockBatch.StockQty;
                                    newBatch.StockUnitName = stockBatch.UnitName;
                                    // Converts the batch stock from min units into base units
                                    // using the item's MinFactor.
                                    newBatch.BaseStockQty = stockBatch.StockQty / cartItem.MinFactor;
                                    newBatch.ShipperCode = stockBatch.ShipperCode;
                                }
                            }

                            batches.Add(newBatch);
                        }
                        if (batches.Any())
                        {
                            // The rebuilt batches replace any batches that FromProduct created.
                            cartItem.Batches.Clear();
                            cartItem.Batches.AddRange(batches);

                            // Each unit's current special comes from the first batch.
                            // AllSpecialQuantity adds up that unit's special quantities across all
                            // batches.
                            var firstBatch = cartItem.Batches[0];
                            foreach (var unit in cartItem.Units)
                            {
                                var special = firstBatch.SpecialList?.FirstOrDefault(item => item.UnitId == unit.UnitId);
                                unit.CurrentSpecial = special;

                                var ls = cartItem.Batches.Where(batch => batch.SpecialList != null)
                                .SelectMany(batch => batch.SpecialList.Where(s => s.UnitId == unit.UnitId)).ToArray();
                                var allQty = ls.Any() ? ls.Sum(s => s.Qty) : 0;
                                unit.AllSpecialQuantity = allQty;
                            }
                        }
                    }

                    cartItems.Add((cartItem, cartItem.ItemType));
                }

                // The returned task is discarded, so promotion and price state is filled onto
                // these units in the background after Initialize has run. A draft or a copy passes
                // a bill id of 0.
                _ = cartItems.Select(c => c.Item1).ToList()
                    .InitBasicInfosAsync(order.CustId, order.DistributorId, !fromDraft && !isCopy ? order.Id : 0);

                // Loads the rebuilt items into the shared cart.
                cart.Initialize(cartItems);
            }
        }

        /// <summary>
        /// 修改购物车中的数据
        /// </summary>
        /// <param name="cartItem"></param>
        /// <param name="customerId"></param>
        /// <param name="distributorId"></param>
        /// <param name="product"></param>
        public static void AddOrUpdate(this CartItem cartItem, long customerId, long distributorId, BaseProductItemModel product, bool updateUnits = true)
        {
            // The input model is copied onto the cart item before the cart stores it, so the cart
            // receives the updated fields.
            cartItem.With(product, updateUnits);

            // The item type and channel are taken from the input model. updateUnits is passed on
            // as well.
            CartService.Current.AddOrUpdateItem(cartItem, customerId, distributorId,
                product.OrderItemType, product.ChannelTypeId, updateUnits);
        }

        /// <summary>
        /// 将输入模型更新到购物车数据
        /// </summary>
        /// <param name="cartItem"></param>
        /// <param name="product"></param>
        public static void With(this CartItem cartItem, BaseProductItemModel product, bool updateUnits = true)
        {
            // Copies the stock, warehouse, remark, mall flag and purchase-order fields straight
            // from the input model.
            cartItem.Stock = product.Stock;
            cartItem.WarehouseId = product.WarehouseId;
            cartItem.WarehouseName = product.WarehouseName;
            cartItem.Remark = product.Remark;
            cartItem.IsMall = product.IsMall;
            cartItem.PurchaseOrderId = product.PurchaseOrderId;
            cartItem.PurchaseOrderDetailId = product.PurcahseOrderDetailId;
            cartItem.PurchaseClientCode = product.PurchaseClientCode;
            cartItem.PurchaseOrderNumber = product.PurchaseOrderNumber;
            cartItem.PurchasePrice = product.PurchasePrice;
            cartItem.IsNonePickPurchase = product.IsNonePickPurchase;

            // Writes each wrapper's edited quantity into the special it wraps, so the batches
            // stored below carry the new quantities.
            foreach (var bw in product.Batches)
            {
                if (bw.SpecialList != null && bw.SpecialList.Any())
                {
                    foreach (var spe in bw.SpecialList)
                    {
                        spe.Special.Qty = spe.Qty;
                    }
                }
            }
            // The cart item now holds the unwrapped batch objects.
            cartItem.Batches = product.Batches.Select(b => b.Batch).ToList();

            // With updateUnits false, the cart item's units are left as they were.
            if (updateUnits)
            {
                foreach (var unit in product.Units)
                {
                    // The indexer is keyed by unit id, so each input unit replaces or adds the
                    // cart unit with that id.
                    cartItem[unit.Id] = unit.TocartItemUnit();
                }
            }
        }

        /// <summary>
        /// Converts an input unit into a new cart unit, or returns null for a null input.
        /// </summary>
        private static CartItemUnit TocartItemUnit(this ProductUnitViewModel unit)
        {
            if (unit == null)
            {
                return null;
            }

            // The price items and the state set by InitBasicInfosAsync are copied along, and the
            // wrapper's special is unwrapped.
            var cartUnit = new CartItemUnit
            {
                UnitType = unit.UnitType,
                Factor = unit.Factor,
                UnitId = unit.Id,
                UnitName = unit.Name,
                Price = unit.Price,
                Quantity = unit.Quantity,
                PriceType = unit.PriceType,
                Discounts = unit.Discounts,
                MinFactor = unit.MinFactor,
                AuxFactor = unit.AuxFactor,
                WightFactor = unit.WightFactor,
                MinUnitName = unit.MinUnitName,
                PriceItems = unit.PriceItems,
                PriceQuantityState = unit.CurrentState,
                CurrentSpecial = unit.CurrentSpecial?.Special,
                AllSpecialQuantity = unit.AllSpecialQuantity
            };
            return cartUnit;
        }

        /// <summary>
        /// 获取前台模型
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="oderType"></param>
        /// <returns></returns>
        public static ProductUnitViewModel ToProductUnit(this CartItemUnit unit, OrderTypeEnum oderType, bool isFromCart, OrderItemType itemType)
        {
            // A null cart unit gives a null view model.
            if (unit == null)
            {
                return null;
            }
            // Copies price, quantity and factors, and sets the order type, cart origin flag and
            // item type from the arguments. Price items and price state are not copied.
            return new ProductUnitViewModel
            {
                UnitType = unit.UnitType,
                Factor = unit.Factor,
                Id = unit.UnitId,
                Name = unit.UnitName,
                Price = unit.Price,
                Quantity = unit.Quantity,
                PriceType = unit.PriceType,
                Discounts = unit.Discounts,
                MinFactor = unit.MinFactor,
                AuxFactor = unit.AuxFactor,
                WightFactor = unit.WightFactor,
                MinUnitName = unit.MinUnitName,
                IsFromCart = isFromCart,
                OrderType = oderType,
                IsPriceLocked = unit.IsPriceLocked,
                OrderItemType = itemType
            };
        }

        /// <summary>
        /// 将省批次信息更新到输入模型
        /// </summary>
        public static List<BatchWarpeper> UpdateBatches(
            this BaseProductItemModel cartItem,
            List<ProductBatchDto> batchDtos,
            List<BatchWarpeper> oldBatches,
            bool updateCart)
        {
            // With no batch data, the old list is replaced in place by the single default batch,
            // unless the default batch is already in it.
            if (batchDtos == null || batchDtos.Count <= 0)
            {
                if (oldBatches.All(old => old.Batch != cartItem.CartItem.DefaultBatch))
                {
                    oldBatches.Clear();
                    oldBatches.Add(new BatchWarpeper(cartItem, cartItem.CartItem.DefaultBatch));
                }
            }
            else
            {
                //移除不存在的批次
                oldBatches = oldBatches.Where(batch => batchDtos?.Any(dto => dto.BatchNo == batch.BatchNo) == true).ToList();

                foreach (var batchDto in batchDtos)
                {
                    var matched = oldBatches.FirstOrDefault(batch => batch.BatchNo == batchDto.BatchNo);
                    if (matched != null)
                    {
                        // A batch that already exists keeps its object and gets fresh stock. Base
                        // stock is the stock divided by the model's MinUnitFactor.
                        matched.Batch.StockQty = batchDto.StockQty;
                        matched.Batch.StockUnitName = batchDto.UnitName;
                        matched.Batch.BaseStockQty = batchDto.StockQty / cartItem.MinUnitFactor;
                        matched.Batch.ShipperCode = batchDto.ShipperCode;
                    }
                    else
                    {
                        // A batch number that is new gets a new ProductBatch built on the cart
                        // item.
                        oldBatches.Add(new BatchWarpeper(cartItem, ProductBatch.CreateWithBatch(cartItem.CartItem, batchDto)));
                    }
                }
            }

            // Writes the resulting batches to the cart item only when asked. Otherwise they are
            // only returned.
            if (updateCart)
            {
                cartItem.CartItem.Batches = oldBatches.Select(batch => batch.Batch).ToList();
            }

            return oldBatches;
        }

        /// <summary>
        /// 确保购物车存在有效的仓库信息
        /// </summary>
        /// <param name="warehouseDto"></param>
        /// <returns></returns>
        public static async Task AssertValidWarehouseAsync(this IWarehouseDto warehouseDto, long distributionId, long compId, OrderTypeEnum orderType, IBaseDataService baseDataService, IProductService productService)
        {
            // A warehouse id of 0 means none is set, and nothing is checked.
            if (warehouseDto.WareHouseId == 0)
            {
                return;
            }
            // If the stored warehouse cannot be found, the default warehouse for the company and
            // distributor replaces it. When there is no default either, the id becomes 0 and the
            // name null.
            var warehouse = await productService.GetWarehouseAsync(warehouseDto.WareHouseId);
            if (warehouse == null)
            {
                warehouse = await productService.GetDefaultWareHouseAsync(baseDataService, compId, distributionId, null);
                warehouseDto.WareHouseId = warehouse?.Id ?? 0;
                warehouseDto.WareHouseName = warehouse?.Name;
            }
        }

        #endregion

        /// <summary>
        /// 将购物车信息转换为采购单中间数据
        /// </summary>
        /// <param name="cartItem"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static SedoPurchaseOrderDto ToPurchaseOrderDto(this CartItem cartItem, CartItemUnit unit)
        {
            //未选择采购单
            if (cartItem.PurchaseOrderId <= 0 && string.IsNullOrEmpty(cartItem.PurchaseClientCode) && cartItem.ItemType != OrderItemType.FullGift) return null;

            //返回采购单
            return new SedoPurchaseOrderDto
            {
                PoId = cartItem.PurchaseOrderId, //销售订单记录采购单单据为PoId
                PoBillNo = cartItem.PurchaseOrderNumber, //采购单单据号
                ProductClientCode = cartItem.PurchaseClientCode, //采购单产品对应客户码
                PoDetailId = cartItem.PurchaseOrderDetailId, //采购单详情
                UseQty = cartItem.PurchaseOrderId <= 0 ? default : unit.Quantity, //采购单消耗使用数量
                UseUnitId = cartItem.PurchaseOrderId <= 0 ? 0 : unit.UnitId, //采购单消耗使用单位ID
                UseUnitName = cartItem.PurchaseOrderId <= 0 ? null : unit.UnitName,//采购单消耗使用单位名称
                PurchasePrice = cartItem.PurchasePrice,
                PromotionType = cartItem.ItemType == (OrderItemType.FullGift) ? SedoPromotionType.FullGift : SedoPromotionType.StockOrder, //是否是全场赠标志
            };
        }
    }
}
