/*
 * Serves a JS-driven AI ordering web page: methods marked as JS interfaces return products,
 * customer info, delivery addresses, delivery methods and warehouses, and save the page's order
 * into the cart and the order draft. Customer data comes from one of two sources chosen by
 * business line, and each source's request is kept in a task field so GetCustomerInfo and
 * GetDeliveryAddresses share one fetch per instance. Save first rebuilds the cart from the page's
 * details, then updates BillConfig and the draft, then navigates. After the cart is rebuilt,
 * background work fetches promotions and bind rules, and AmendCartItemAsync adjusts items stocked
 * in ToB warehouses: step rounding, purchase client lookup and purchase order matching.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Extensions.Bill;
using LanvoBex.Mobile.Core.Extensions.Service;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Helpers.Web;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Core.Views.Sales;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Product;
using LanvoBex.Mobile.Data.Shared.Customer;
using LanvoBex.Mobile.Data.Web.Request;
using LanvoBex.Mobile.Data.Web.Res;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.AppService;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Views.Customer;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Models.Sedo.PurchaseOrder;


namespace LanvoBex.Mobile.Core.ViewModels.Product.Web
{
    /// <summary>
    /// AI 订货商品列表（继承自 ProductWebListViewModel，补充客户信息、收货地址、配送方式等 JS 接口）
    /// </summary>
    [JsNativeClass]
    public class AIOrderProductViewModel : ProductWebListViewModel
    {
        /// <summary>
        /// Customer service obtained through DependencyService, used when IsLocal is true.
        /// </summary>
        private readonly Lazy<ICustomerService> _customerService = new Lazy<ICustomerService>(
            DependencyService.Get<ICustomerService>());

        /// <summary>
        /// Customer service built directly as a remote implementation, used when IsLocal is false.
        /// </summary>
        private readonly Lazy<ICustomerService> _remoteCustomerService
            = new Lazy<ICustomerService>(new CustomerService());

        private readonly Lazy<IBaseDataService> _baseDataService = new Lazy<IBaseDataService>(
            DependencyService.Get<IBaseDataService>());

        private readonly Lazy<IProductService> _productService = new Lazy<IProductService>(
            DependencyService.Get<IProductService>());

        public AIOrderProductViewModel(
            BillConfig billConfig,
            OrderItemType orderItemType = OrderItemType.ProductSale,
            bool isLocal = true)
            : base(billConfig, orderItemType, isLocal)
        {
        }

        /// <summary>
        /// Chooses between the two customer services on every read, so GetFbCustomerDetail and
        /// GetCpCustomer use whichever matches IsLocal when their request is first created.
        /// </summary>
        public ICustomerService CustomerService
        {
            get
            {
                if (!IsLocal) return _remoteCustomerService.Value;
                return _customerService.Value;
            }
        }

        /// <summary>
        /// 查询商品列表（按 Id 查询时忽略分页）
        /// </summary>
        [JsInterface]
        public override async Task<System.Collections.Generic.List<LanvoBex.Mobile.Data.Models.Product.ProductDto>> GetProducts(
            [JsParam] ProductQueryDto jsQueryDto)
        {
            // A null query from the page becomes an empty one. IgnorePage is true only when Ids
            // has at least one entry; null Ids compare as false, so a query without Ids stays
            // paged.
            jsQueryDto ??= new ProductQueryDto();
            jsQueryDto.IgnorePage = jsQueryDto.Ids?.Count > 0;

            var products = await base.GetProducts(jsQueryDto);
            // Stock is looked up only for result sets of 1 to 20 products. The lookup is started
            // but not awaited, so the products return before stock data arrives.
            if (products is { Count: > 0 and <= 20 })
            {
                QueryProductInventory(new ProductStockWebQueryDto
                {
                    BranchId = BillConfig.BranchId,
                    CompanyId = BillConfig.CompanyId,
                    DistributorId = BillConfig.DistributorId,
                    ProductIds = [.. products.Select(p => p.Id)],
                    WarehouseId = null,
                }).ConfigureAwait(false);
            }

            return products;
        }

        // ─────────────────────────────────────────────
        // 新增 JS 接口
        // ─────────────────────────────────────────────

        /// <summary>
        /// 获取订单客户信息
        /// </summary>
        [JsInterface]
        public async Task<AiOrderCustomerInfoResDto> GetCustomerInfo()
        {
            AiOrderCustomerInfoResDto dto;
            // FB customers come from the full customer detail; every other business line uses the
            // CP customer record.
            if (BillConfig.BusinessLine == BusinessLineEnum.FB)
            {
                // The continuation runs only when the fetch completes, so a failed fetch surfaces
                // here as a cancelled task rather than the original exception. Coordinates fall
                // back to 0 when the customer has no address info.
                dto = await GetFbCustomerDetail(BillConfig.CustomerId).ContinueWith(task => new AiOrderCustomerInfoResDto
                {
                    DistributionId = task.Result.DistributorId,
                    BranchId = task.Result.CompBranchId,
                    BranchName = task.Result.CompBranchInfo?.Name,
                    CompanyId = task.Result.CompanyId,
                    CustomerAddress = task.Result.GetCustomerAddressInfo()?.Address,
                    CustomerLatitude = task.Result.GetCustomerAddressInfo()?.Latitude ?? 0d,
                    CustomerLongitude = task.Result.GetCustomerAddressInfo()?.Longitude ?? 0d,
                    CustomerCode = task.Result.Code,
                    CustomerId = task.Result.Id,
                    CustomerName = task.Result.Name,
                }, TaskContinuationOptions.OnlyOnRanToCompletion | TaskContinuationOptions.ExecuteSynchronously);
            }
            else
            {
                // Same mapping from the CP record, whose address and coordinates are flat fields
                // on the record itself.
                dto = await GetCpCustomer(BillConfig.CustomerId).ContinueWith(task => new AiOrderCustomerInfoResDto
                {
                    DistributionId = task.Result.DistributorId,
                    BranchId = task.Result.BranchId,
                    BranchName = task.Result.BranchName,
                    CompanyId = task.Result.CompanyId,
                    CustomerAddress = task.Result.Address,
                    CustomerLatitude = task.Result.Latitude,
                    CustomerLongitude = task.Result.Longitude,
                    CustomerCode = task.Result.Code,
                    CustomerId = task.Result.Id,
                    CustomerName = task.Result.Name,
                }, TaskContinuationOptions.OnlyOnRanToCompletion | TaskContinuationOptions.ExecuteSynchronously);
            }

            // When the mapping left CompanyName empty, the name is looked up in the local company
            // store by CompanyId; an unknown company leaves it null.
            if (string.IsNullOrEmpty(dto.CompanyName))
            {
                var companyEntity = await StoreRoom.Default.GetService<CompanyAppService>().FindByIdAsync(dto.CompanyId);
                dto.CompanyName = companyEntity?.Name;
            }

            return dto;
        }

        /// <summary>
        /// 获取客户收货地址列表
        /// </summary>
        [JsInterface]
        public Task<System.Collections.Generic.List<AIOrderCustomerAddressDto>> GetDeliveryAddresses()
        {
            // Reuses the cached FB customer detail request, so calling this after GetCustomerInfo
            // sends no second request.
            if (BillConfig.BusinessLine == BusinessLineEnum.FB)
            {
                return GetFbCustomerDetail(BillConfig.CustomerId).ContinueWith(task => task.Result.GetAllDeliveryInfo().Select(addr => new AIOrderCustomerAddressDto
                {
                    Id = addr.Id,
                    Address = addr.Address,
                    ContactTel = addr.ContactTel,
                    CustContactor = addr.CustContactor,
                    CustId = addr.CustId,
                    RegionId = addr.RegionId,
                }).ToList() ?? new(), TaskContinuationOptions.OnlyOnRanToCompletion | TaskContinuationOptions.ExecuteSynchronously);
            }

            // A CP customer with no CustAddress list yields an empty list. Telephone and Contactor
            // are renamed to the fields the page expects.
            return GetCpCustomer(BillConfig.CustomerId).ContinueWith(task => task.Result.CustAddress?.Select(addr => new AIOrderCustomerAddressDto
            {
                Id = addr.Id,
                Address = addr.Address,
                ContactTel = addr.Telephone,
                CustContactor = addr.Contactor,
                CustId = addr.CustId,
                RegionId = addr.RegionId,
            }).ToList() ?? new(), TaskContinuationOptions.OnlyOnRanToCompletion | TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>
        /// 获取配送方式列表
        /// </summary>
        [JsInterface]
        public Task<System.Collections.Generic.List<LanvoBex.Mobile.Data.Models.Delivery.DeliveryTypeDto>> GetDeliveryMethods()
        {
            // Delivery types are not filtered by customer or distributor.
            return _baseDataService.Value.GetDeliveryTypesAsync();
        }

        /// <summary>
        /// 获取仓库列表
        /// </summary>
        [JsInterface]
        public Task<System.Collections.Generic.List<LanvoBex.Mobile.Data.Models.Product.WareHouseDto>> GetWarehouses()
        {
            // Warehouses are scoped to the bill's distributor.
            return _productService.Value.GetWarehousesAsync(BillConfig.DistributorId);
        }

        // ─────────────────────────────────────────────
        // AI 订货保存
        // ─────────────────────────────────────────────

        /// <summary>
        /// AI 订货保存订单
        /// </summary>
        [JsInterface]
        public async Task Save([JsParam] AiOrderSaveBillReqDto dto)
        {
            // A null dto and an empty detail list are rejected alike, before the cart is changed.
            if (dto?.Details == null || dto.Details.Count == 0)
                throw new ArgumentNullException(nameof(dto), "保存参数/明细不能为空");

            // The cart is rebuilt on a pool thread and awaited, so the draft update below reads
            // the rebuilt cart. Removal compares barcode-bound cart entries against the new
            // details by ProductId and AdditionalId together. For example, a cart entry for
            // product 5 with AdditionalId 1 is removed when the details hold product 5 only with
            // AdditionalId 2. Grouping by ProductId means only the first cart entry of each
            // product is checked.
            await Task.Factory.StartNew(() =>
            {
                // 先清除购物车中不在此次保存列表的明细
                foreach (var itemToRemove in CartService.Current.GetAll(_orderItemType, SedoProductBindType.Barcode)
                             .GroupBy(item => item.ProductId)
                             .Select(g => g.FirstOrDefault())
                             .Where(item => dto.Details.All(m => m.Product.Id != item.ProductId || m.AdditionalId != item.AdditionalId))
                             .ToList())
                {
                    // AI下单比较特殊，试过其他方案无法返回buyType参数，当做条码匹配处理
                    CartService.Current.Remove(itemToRemove.ProductId, _orderItemType, SedoProductBindType.Barcode, itemToRemove.AdditionalId);
                }

                // Every detail is converted to a cart item and written in one batch call rather
                // than item by item.
                var cartItems = new List<CartItem>();
                foreach (var item in dto.Details)
                {
                    var cartItem = item.ToCartItem(_orderItemType);
                    cartItems.Add(cartItem);
                }

                // 批量添加
                CartService.Current.AddOrUpdateItems(cartItems, BillConfig.CustomerId, BillConfig.DistributorId, _orderItemType, BillConfig.ChannelTypeId, BillConfig.BranchId, BillConfig.CompanyId, true);
                // Promotion, bind rule and ToB amendments run in the background; Save does not
                // wait for them.
                AmendCartItemsFromAiOrderAsync(cartItems).FireAndForget();
            }, TaskCreationOptions.PreferFairness);

            // The top page is captured before the draft update and navigation, and it decides
            // below whether to pop or to push.
            var navigation = NavigationHelper.GetNavigation(false);
            // 获取导航栈最后一个（即当前页面）
            var lastPage = navigation.NavigationStack[^1];
            // The saved dto is applied to BillConfig first, so the draft and the confirm page use
            // the new values.
            BillConfig.ApplyFromAiSaveDto(dto);
            // The draft is written from the whole cart after the rebuild. It is awaited through
            // IgnoreExceptionAsync so that navigation still follows.
            await BillDraftService.Current
                .UpdateSedoOrderDraftAsync(
                    CartService.Current.Items,
                    BillConfig.CustomerId,
                    BillConfig.DistributorId,
                    BillConfig.CompanyId,
                    BillConfig.OrderType,
                    BillConfig.BusinessLine,
                    BillConfig.SaleType,
                    BillConfig.BillType
                ).IgnoreExceptionAsync();


            // 仅销售订单保存后跳转确认页
            if (BillConfig.OrderType == OrderTypeEnum.BillSale)
            {
                // When the confirm page is already on top, it is popped. Otherwise a confirm page
                // is pushed with the updated config, and RemovePageToRoot is called afterwards.
                if (lastPage is SubmitConfirmPage)
                {
                    NavigationHelper.PopPageAsync(animated: true).FireAndForget();
                }
                else
                {
                    await NavigationHelper.PushPageAsync<SubmitConfirmPage>(SubmitConfirmPage.WithConfig(IsLocal, BillConfig));
                    NavigationHelper.RemovePageToRoot();
                }
            }
        }

        /// <summary>
        /// ToB 仓库商品同步绑规步长、匹配采购客户并自动匹配采购单，其余商品清除采购信息
        /// </summary>
        private async Task AmendCartItemAsync(List<CartItem> items)
        {
            // Items without a positive WarehouseId are left as they are, and nothing runs when no
            // item has one.
            var itemsWithWarehouse = items?.Where(item => item.WarehouseId > 0).ToList();
            if (itemsWithWarehouse is not { Count: > 0 })
                return;

            // 对所有含仓库信息的明细批量查询 ToB 标记
            var isToBWarehouses = await Task.WhenAll(
                items.Where(item => item.WarehouseId > 0)
                     .Select(item => item.WarehouseId)
                     .Distinct()
                     .ToList()
                     .Select(async id => (id, flag: await IsToBWarehouse(id))));
            // ToB flags are fetched in parallel, one per distinct warehouse id. An item counts as
            // ToB only when its warehouse's flag is true.
            var isToBCartItems = itemsWithWarehouse.Where(item => isToBWarehouses.Any(w => w.id == item.WarehouseId && w.flag)).ToList();
            // Warehouse items outside ToB warehouses lose all purchase data: rule, client, prices
            // and order ids are cleared, and the unit factor returns to 1.
            foreach (var cartItemToReset in itemsWithWarehouse.Except(isToBCartItems).ToList())
            {
                cartItemToReset.BindRule = null;
                cartItemToReset.IsNonePickPurchase = false;
                cartItemToReset.PurchaseClientCode = null;
                cartItemToReset.UnlockPurchasePrice = 0;
                cartItemToReset.PurchaseOrderId = 0L;
                cartItemToReset.PurchaseOrderNumber = null;
                cartItemToReset.PurchasePrice = 0;

                cartItemToReset.PurchaseOrderDetailId = 0L;
                cartItemToReset.AutoMatchPurchaseOrderId = 0L;
                cartItemToReset.PurchaseUnitFactor = 1m;
            }

            if (!isToBCartItems.Any())
                return;

            // ToB 商品逐个查询绑规并同步步长（复用通用绑规流程）
            foreach (var cartItem in isToBCartItems)
            {
                // Items whose product has no bind rule keep their quantities and still take part
                // in the purchase client query below.
                var rule = await QueryBindRule(cartItem.ProductId);
                if (rule == null)
                    continue;

                cartItem.BindRule = rule;
                var step = await cartItem.GetProductMinQuantityStepLength();
                foreach (var unit in cartItem.Units)
                {
                    if (unit.Quantity <= 0)
                        continue;

                    // Each unit's quantity in minimum units is rounded up to a multiple of the
                    // step, then converted back to unit count, rounding up. For example,
                    // MinUnitQuantity 6, Quantity 3 and step 8 give a total of 18, which rounds to
                    // 24, so Quantity becomes 4. With MinUnitQuantity 10, Quantity 1 and step 4,
                    // the total of 10 rounds to 12, and 12/10 rounds up to Quantity 2.
                    var total = unit.MinUnitQuantity * unit.Quantity;
                    if (total % step != 0)
                    {
                        total = (int)(total / step) * step + step;
                    }

                    if (total % unit.MinUnitQuantity != 0)
                    {
                        unit.Quantity = (int)(total / unit.MinUnitQuantity) + 1;
                    }
                    else
                    {
                        unit.Quantity = total / unit.MinUnitQuantity;
                    }
                }
            }

            // One query covers all ToB items. The unit sent is the purchase unit when it has a
            // positive id; otherwise it is the minimum unit.
            var clients = await _sedoOrderService.QueryPurchaseClientAsync(new PurchaseClientQueryDto
            {
                DistributorId = BillConfig.DistributorId,
                BranchId = BillConfig.BranchId,
                CompanyId = BillConfig.CompanyId,
                CustId = BillConfig.CustomerId,
                SedoDetailList = [.. isToBCartItems.Select(item =>
                {
                    var unit = item.GetPurchaseUnitId();
                    return new PurchasePriceDetailQueryDto
                    {
                        IsWelnoto = item.IsWelnoto,
                        ProdId = item.ProductId,
                        UnitId = unit.unitId > 0 ? unit.unitId : item.MinUnitId,
                        WareHouseId = item.WarehouseId,
                    };
                })]
            }).ContinueWith(task =>
            {
                // When the response is marked ToB, every ToB item gets the first detail's client
                // code and price, whichever product that detail belongs to. The cart is then
                // written again on the main thread.
                if (task.Result?.IsTob == true)
                {
                    var first = task.Result?.Details?.FirstOrDefault();
                    foreach (var item in isToBCartItems)
                    {
                        item.PurchaseClientCode = first?.OmsClientCode;
                        item.UnlockPurchasePrice = first?.PurchasePrice ?? 0;
                    }
                    // 在主线程更新购物车中 ToB 商品的采购客户与价格
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        CartService.Current.AddOrUpdateItems(isToBCartItems, BillConfig.CustomerId, BillConfig.DistributorId, _orderItemType, BillConfig.ChannelTypeId, BillConfig.BranchId, BillConfig.CompanyId, true);
                    });
                }

                // Results become (product id, client code, price) tuples. A ProdId that does not
                // parse gets a distinct key near long.MinValue, offset by its row index, so it is
                // unlikely to match a cart ProductId.
                return task.Result?.Details?.Select((r, index) =>
                {
                    return (long.TryParse(r.ProdId, out var prodId) ? prodId : long.MinValue + index, r.OmsClientCode, r.PurchasePrice);
                }).ToList() ?? [];
            }, TaskContinuationOptions.OnlyOnRanToCompletion | TaskContinuationOptions.ExecuteSynchronously);

            // Without client rows no purchase order is matched, though the client codes and prices
            // set above remain.
            if (clients is not { Count: > 0 })
                return;

            foreach (var cartItem in isToBCartItems)
            {
                // When no row matches, FirstOrDefault yields a default tuple whose null code skips
                // the item.
                var clientCode = clients.FirstOrDefault(c => c.Item1 == cartItem.ProductId).Item2;
                if (!string.IsNullOrEmpty(clientCode))
                {
                    var unitId = cartItem.GetPurchaseUnitId();
                    // Matching starts for each item that has a client code, sending its bind rule
                    // code, purchase unit and total minimum quantity. The match requests are not
                    // awaited.
                    AutoMatchPurchaseOrder(new PurchaseOrderReqDto
                    {
                        AdditionalId = cartItem.AdditionalId,
                        BindRuleCode = cartItem.BindRule?.RuleRatio?.RuleCode,
                        MinUnitId = cartItem.MinUnitId,
                        ClientCode = clientCode,
                        ProductId = cartItem.ProductId,
                        SmartUnitId = unitId.unitId,
                        SmartUnitQty = unitId.unitQty,
                        TotaMinlQty = cartItem.TotalMinQuantity,
                    }).FireAndForget();
                }
            }
        }

        /// <summary>
        /// 复用 AI 下单返回数据更新购物车
        /// </summary>
        private Task AmendCartItemsFromAiOrderAsync(List<CartItem> cartItems)
        {
            // Only sales bills of product-sale items with at least one cart item are amended; any
            // other case returns an already completed task.
            if (BillConfig.OrderType != OrderTypeEnum.BillSale || _orderItemType != OrderItemType.ProductSale || cartItems == null || cartItems.Count == 0)
                return Task.CompletedTask;

            // Promotion caching, bind rule loading and the ToB amendment all start together and
            // are not awaited. The returned task finishes once they have started, not when they
            // finish.
            return Task.Factory.StartNew(() =>
            {
                var productIds = cartItems.Select(item => item.ProductId).ToList();

                _sedoOrderService.GetAndCachePromotionsAsync(new PromotionPlanMatchRequest
                {
                    CustomerId = BillConfig.CustomerId,
                    ProductIds = productIds,
                    DistributorId = BillConfig.DistributorId
                }).FireAndForget();

                GetBindRules(productIds).FireAndForget();

                AmendCartItemAsync(cartItems).FireAndForget();
            }, TaskCreationOptions.PreferFairness);
        }

        /// <summary>
        /// 获取客户详情（复用同一请求任务）
        /// </summary>
        private async Task<CustomerDetailDto> GetFbCustomerDetail(long customerId)
        {
            // The first call stores the request task, and later calls await that same task. The
            // customerId therefore matters only when no task is stored yet.
            _customerDetailTask ??= CustomerService.RequestCustomerDetail(customerId, false);
            try
            {
                await _customerDetailTask;
                return _customerDetailTask.Result;
            }
            catch (Exception)
            {
                // A failed request is dropped so the next call sends a new one, and the failure is
                // rethrown to the caller.
                _customerDetailTask = null;
                throw;
            }
        }

        private async Task<CustomerCpDto> GetCpCustomer(long customerId)
        {
            // Same sharing as the FB detail: one CP customer request per instance, cleared and
            // rethrown on failure.
            _cpCustomerTask ??= CustomerService.GetCpCustomerAsync(customerId);
            try
            {
                await _cpCustomerTask;
                return _cpCustomerTask.Result;
            }
            catch (Exception)
            {
                _cpCustomerTask = null;
                throw;
            }
        }

        /// <summary>
        /// Shared FB customer detail request; null until first requested or after a failure.
        /// </summary>
        private Task<CustomerDetailDto> _customerDetailTask;

        /// <summary>
        /// Shared CP customer request; null until first requested or after a failure.
        /// </summary>
        private Task<CustomerCpDto> _cpCustomerTask;

        /// <summary>
        /// The web view loads the AI order page URL from ApiConstants.
        /// </summary>
        protected override WebViewSource InitSource() => new UrlWebViewSource
        {
            Url = ApiConstants.AIOrderPageUrl
        };
    }
}
