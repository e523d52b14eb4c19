/*
 * Hosts a web product-list page for one bill and answers the page's script: it loads categories,
 * products, prices, promotions, stock, bind rules and purchase-order data, and opens native
 * scanners, popups and detail pages. The page URL comes from BillConfig and the local/remote flag.
 * BillConfig and _orderItemType are the shared context for every call. _orderItemType scopes all
 * reads and writes to the shared CartService.Current cart. Purchase calls run as a chain:
 * QueryPurchaseClient stores a client code and unlocked price on a cart item, and
 * AutoMatchPurchaseOrder then fills or resets that item's purchase-order fields. Native code calls
 * back into the page through JsFunc script strings and through JsCallback delegates.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using Acr.UserDialogs;
using FFImageLoading;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Component.Enums;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Controls.HyBrid;
using LanvoBex.Mobile.Core.Converter;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Extensions.Bill;
using LanvoBex.Mobile.Core.Extensions.Service;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Helpers.Web;
using LanvoBex.Mobile.Core.Models.Sedo;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Core.ViewModels.Bills.Order;
using LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder;
using LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder.PurchaseOrder;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Product;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.Views.Bills.Common;
using LanvoBex.Mobile.Core.Views.Bills.SedoOrder;
using LanvoBex.Mobile.Core.Views.Bills.SedoOrder.PurchaseOrder;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.Product.Batch;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Models.Sedo.Bind;
using LanvoBex.Mobile.Data.Models.Sedo.Promotion;
using LanvoBex.Mobile.Data.Models.Sedo.PurchaseOrder;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Data.Request.Product;
using LanvoBex.Mobile.Data.Request.Sedos.Promotion;
using LanvoBex.Mobile.Data.Web.Request;
using LanvoBex.Mobile.Data.Web.Res;
using LanvoBex.Mobile.Service.Interfaces;
using Microsoft.AppCenter.Crashes;
using MvvmCross;
using Newtonsoft.Json;
using Plugin.Media;
using Quartz;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using PurchaseOrderDto = LanvoBex.Mobile.Data.Web.Res.PurchaseOrderDto;

namespace LanvoBex.Mobile.Core.ViewModels.Product.Web
{
    /// <summary>
    /// Class marked JsNativeClass. The methods marked JsInterface below are the entry points the
    /// hosted page calls, whether public or private.
    /// </summary>
    [JsNativeClass]
    public class ProductWebListViewModel : WebContentViewModel
    {
        /// <summary>
        /// Every product query, price, stock, favorite and hot-selling request in this class goes
        /// through this service.
        /// </summary>
        private IProductService _productService;
        
        /// <summary>
        /// Protected so derived list view models can reuse it for promotions, bind rules and
        /// purchase-order lookups.
        /// </summary>
        protected ISedoOrderService _sedoOrderService;
        
        /// <summary>
        /// Passed to every CartService call here, so this list only reads and writes cart items of
        /// this type.
        /// </summary>
        protected OrderItemType _orderItemType;

        /// <summary>
        /// Picks between the local and the remote list page in InitSource.
        /// </summary>
        private bool _isLocal;

        public bool IsLocal => _isLocal;

        IScanCodeService _scanCodeService;
   
        /// <summary>
        /// The fields and BillConfig are assigned before InitSource runs, because it reads _isLocal
        /// and BillConfig to build the URL. Init is started without being awaited, so construction
        /// does not wait for its prefetches. The scan service is resolved through Xamarin
        /// DependencyService; the other services come from GetService.
        /// </summary>
        public ProductWebListViewModel(BillConfig billConfig, OrderItemType orderItemType = OrderItemType.T_XSD, bool isLocal = true)
        {
            _isLocal = isLocal;
            BillConfig = billConfig;
            _orderItemType = orderItemType;

            _productService = GetService<IProductService>();
            _sedoOrderService = GetService<ISedoOrderService>();
            _scanCodeService = DependencyService.Get<IScanCodeService>();
            Source = InitSource();
            Init();
        }

        public bool AllowCrossOriginRequests => true;

        public BillConfig BillConfig { get; }

        /// <summary>
        /// Yields true for van-sale orders and null otherwise, never false. It is passed as the
        /// van-sale argument to the warehouse picker and to the default-warehouse lookup.
        /// </summary>
        public bool? IsVanSale => BillConfig.OrderType.IsVanSaleOrder() ? true : null;

        /// <summary>
        /// Builds the page URL from the chosen page and one opt query parameter that holds
        /// BillConfig's option object as JSON. Virtual so that subclasses can point at a different
        /// page.
        /// </summary>
        protected virtual WebViewSource InitSource()
        {
            var page = _isLocal ? ApiConstants.LocalProductListPageUrl : ApiConstants.ProductListPageUrl;
            // Escaping lets the whole JSON travel as a single query value.
            // LongToStringJsonConverter controls how long fields are written.
            var sourceOpt = Uri.EscapeDataString(JsonConvert.SerializeObject(BillConfig.ToOptParam(), new LongToStringJsonConverter()));
            var source = new ExtUrlWebViewSource()
            {
                Url = $"{page}?opt={sourceOpt}"
            };
            return source;
        }

        /// <summary>
        /// Starts two requests and returns without awaiting either one. The first fetches system
        /// parameters. The second fetches full-gift promotions for this company, customer and
        /// distributor, which the promotion lookups below read through
        /// ProductFullGiftHelper.Instance.
        /// </summary>
        [JsInterface]
        public async Task Init()
        {
            _ = SystemParamHelper.Instance.FetchParamAsync();
            _ = ProductFullGiftHelper.Instance.RequestFullGiftAsync(new PurchaseGiftRequestDto
            {
                CompanyId = BillConfig.CompanyId,
                CustomerId = BillConfig.CustomerId,
                DistributorId = BillConfig.DistributorId
            });
        }

        /// <summary>
        /// Starts the category request and a cache-only full-gift request together, but awaits only
        /// the category task. Returns null when the service yields null, and a null entry for each
        /// null line.
        /// </summary>
        [JsInterface]
        public async Task<List<FirstLevelCategoryDto>> GetProductCategories([JsParam] ProductLineQueryCondition condition)
        {
            var categoryTask = _productService.GetProductExtLinesAsync(condition);

            var promotionTask = ProductFullGiftHelper.Instance.RequestFullGiftAsync(new PurchaseGiftRequestDto
            {
                CompanyId = BillConfig.CompanyId,
                CustomerId = BillConfig.CustomerId,
                DistributorId = BillConfig.DistributorId
            }, CacheMode.CacheOnly);

           return (await categoryTask)?.Select(p => p?.ToCategoryDto())?.ToList();
        }

        /// <summary>
        /// Copies the page's line id and category ids into the catalog fields the service filters
        /// on, then loads one page of products. Each photo path is rewritten, and caching of
        /// hot-selling data for that page's ids is started without waiting. Returns null when the
        /// service gives no list.
        /// </summary>
        [JsInterface]
        public virtual Task<List<ProductDto>> GetProducts([JsParam] ProductQueryDto jsQueryDto)
        {
            jsQueryDto.FirstLevelCatalogId = jsQueryDto.ExtProdLineId;
            jsQueryDto.SecondLevelCatalogIds = jsQueryDto.ProdCategoryIds;

            // OnlyOnRanToCompletion means a faulted or cancelled service task cancels this
            // continuation. Reading task.Result in the next continuation then makes the returned
            // task fault instead of yielding a list.
            return _productService.GetProductsAsync(jsQueryDto, jsQueryDto.PageNumber, jsQueryDto.PageSize)
                .ContinueWith(task =>
                {
                    var list = task.Result.Item2;
                    if (list == null) return null;

                    return list.Select(p =>
                    {
                        // Example: "/mobile/api/p.png" becomes HOST_GARTEDOR +
                        // "/mobile/api/p.png", and an "http..." path is left as it is. Items are
                        // changed in place, and the same objects are returned.
                        p.PhotoPathUrl = PhotoPathConverter(p.PhotoPathUrl);
                        return p;
                    }).ToList();
                }, TaskContinuationOptions.OnlyOnRanToCompletion | TaskContinuationOptions.ExecuteSynchronously)
                .ContinueWith(task =>
                {
                    var ret = task.Result;
                    // When the page came back null, an empty id list is sent.
                    var productIds = ret?.Select(p => p.Id)?.ToList() ?? new List<long>();
                    // FireAndForget lets the product list reach the page before caching finishes.
                    _productService.CacheHotSellingProductsAsync(new HotSellingProdReqDto
                    {
                        CustomerId = BillConfig.CustomerId,
                        ProductIds = productIds,
                    }).FireAndForget();
                    return task.Result;
                });
        }

        /// <summary>
        /// 获取最近购买
        /// </summary>
        [JsInterface]
        public Task<List<ProductDto>> GetRecentlyProducts([JsParam] long customerId)
        {
            return _productService.GetRecentlyPurchaseAsync(customerId);
        }

        /// <summary>
        /// 跳转到扫描页面
        /// </summary>
        [JsInterface]
        public async Task OpenScanPage([JsCallback]Action<string> callback)
        {
            // The task completes as soon as scanning starts. The scanned text reaches the page
            // only through callback, once the scanner reports it.
            _scanCodeService.startScaning(result =>
            {
                callback?.Invoke(result);
            });
        }

        [JsInterface]
        public Task SetProductCollect([JsParam] ProductFavoriteJsDto dto)
        {
            // dto.IsCollect decides whether the product is set or cleared as a favorite.
            return _productService.SetFavoriteAsync(dto, dto.IsCollect).IgnoreExceptionAsync(true);
        }

        [JsInterface]
        public Task<List<long>> GetPromotionIds([JsParam] PromotionProductQueryDto dto)
        {
            // A missing company, distributor or customer id becomes 0 before the paged
            // promotion-id lookup.
            return ProductFullGiftHelper.Instance.PageIds(dto.CompanyId ?? default,
                dto.DistributorId ?? default,
                dto.CustomerId ?? default,
                dto.PageNumber,
                dto.PageSize);
        }

        [JsInterface]
        public Task<List<ProductWebInvertoryDto>> QueryProductInventory([JsParam] ProductStockWebQueryDto dto)
        {
            // With a null dto, zero ids and a null product list are sent to the service.
            return _productService.GetProductStockExtAsync(dto?.DistributorId ?? default,
                    dto?.CompanyId ?? default,
                    dto?.BranchId ?? default,
                    dto?.ProductIds,
                    dto?.WarehouseId)
                .ContinueWith(task =>
                {
                    var result = task.Result;
                    if (result == null) return null;

                    // Each tuple becomes product id, warehouse id and minimum quantity; a null
                    // quantity becomes 0.
                    return result.Select(res => new ProductWebInvertoryDto
                    {
                        ProductId = res.Item1,
                        WarehouseId = res.Item2,
                        InventoryMinQty = res.Item3 ?? 0,
                    }).ToList();
                })
                .IgnoreExceptionAsync();
        }

        [JsInterface]
        public int GetCurrencyDecimalLength()
        {
            return SystemParamHelper.CurrencyDecimalLength;
        }

        /// <summary>
        /// Runs on a thread-pool task and blocks that task on the price request, so the page awaits
        /// without holding the calling thread. Null or empty input returns an empty list without
        /// making a request.
        /// </summary>
        [JsInterface]
        public Task<List<ProductPriceTypesWebResDto>> GetPriceTypes([JsParam] List<ProductPriceTypesWebQueryDto> dto)
        {
            return Task.Factory.StartNew(() =>
            {
                if (dto == null || dto.Count == 0) return new List<ProductPriceTypesWebResDto>();
                var ids = dto.Select(item => item.ProductId).ToList();

                // RequestCancellationTokenSource ties this request to the view model's
                // cancellation.
                var task = _productService.GetProductPriceAsync(BillConfig.CustomerId, ids, RequestCancellationTokenSource.Token).IgnoreExceptionAsync();
                task.Wait();
                var priceResults = task.Result;
                // A null service result gives an empty list. A null Items gives an empty
                // UnitPrices. Each item is mapped to a unit price through Map and then ToDto.
                return priceResults?.Select(priceItem =>
                {
                    return new ProductPriceTypesWebResDto()
                    {
                        ProductId =priceItem.ProdId,
                        UnitPrices = priceItem.Items?.Select(item =>
                        {
                            var map = item.Map();
                            return map.ToDto();
                        }).ToList() ?? new List<ProductUnitPriceDto>()
                    };
                })?.ToList() ?? new List<ProductPriceTypesWebResDto>();

            }, TaskCreationOptions.PreferFairness);
        }

        /// <summary>
        /// Fetches and caches promotion plans for the requested products, drops plans that have
        /// batches, and groups the rest by product. Returns one entry per requested product, in
        /// request order. Products without plans get an empty UnitPrices list.
        /// </summary>
        [JsInterface]
        public async Task<List<ProductPriceTypesWebResDto>> GetPromotionPlans([JsParam] List<ProductPriceTypesWebQueryDto> dto)
        {
            var ids = dto.Select(item => item.ProductId).ToList();
            var task = _sedoOrderService.GetAndCachePromotionsAsync(new PromotionPlanMatchRequest
            {
                CustomerId = BillConfig.CustomerId,
                BillId = BillConfig.BillId ?? 0,
                DistributorId = BillConfig.DistributorId,
                ProductIds = ids
            });
            // dict is null when the service returns null, and every entry then keeps empty prices.
            var dict = await task.ContinueWith(task =>
            {
                var list = task.Result;
                if (list == null) return null;
                
                return list.Where(item => !item.IsExistBatch)//活动存在批次时，不需要获取挂在订单详情上，否者会影响订单的拆分逻辑
                        .GroupBy(item => item.ProductId)
                        .Select(item => item.ToList())
                        .ToDictionary(item => item.FirstOrDefault()?.ProductId ?? default);
            }, TaskContinuationOptions.ExecuteSynchronously).IgnoreExceptionAsync();

            var result = new List<ProductPriceTypesWebResDto>();
            foreach (var item in dto)
            {
                var target = new ProductPriceTypesWebResDto
                {
                    ProductId = item.ProductId,
                    UnitPrices = new List<ProductUnitPriceDto>()
                };
                if (dict != null && dict.TryGetValue(item.ProductId, out var plans))
                {
                    // Only the first plan's UnitId chooses the unit, and every plan of that
                    // product is then priced in that unit.
                    var plan = plans.FirstOrDefault();
                    var minUnitId = item.MinUnitId;
                    if (item.Units != null)
                    {
                        // Unit fallback order: the plan's unit, then the Big unit, then the
                        // Smallest unit, then the first unit. Example: plan UnitId 7 with units {5
                        // Big, 9 Smallest} finds no 7, so unit 5 is used.
                        var unit = item.Units.FirstOrDefault(u => u.UnitId == plan?.UnitId);
                        unit = unit ?? item.Units.FirstOrDefault(u => u.UnitType == UnitTypeEnum.Big);
                        unit = unit ?? item.Units.FirstOrDefault(u => u.UnitType == UnitTypeEnum.Smallest);
                        unit = unit ?? item.Units.FirstOrDefault();
                        // With an empty unit list there is no unit to price against, so the entry
                        // stays empty.
                        if (unit != null)
                        {
                            target.UnitPrices.AddRange(plans.Select(p => p.Map(unit.UnitType, unit.UnitId, minUnitId).ToDto()));
                        }
                    }
                }
                result.Add(target);
            }
            return result;
        }

        /// <summary>
        /// Writes this product into the cart first, so the batch popup starts from the current
        /// item. The callback fires only when BatchUpdated reports completion, and it passes the
        /// item's cart state as a model dto.
        /// </summary>
        [JsInterface]
        public async Task ChooseBatches([JsParam] ProductItemWebDto model, [JsCallback] Action<ProductModelDto> callback)
        {
            await UpdateProducts(new UpdateProductDto { Models = new List<ProductItemWebDto> { model } });
            var productItemModel = new ProductItemViewModel(BillConfig, model.Product, _orderItemType);
            productItemModel.BatchUpdated = isCompleted =>
            {
                if (isCompleted)
                   callback?.Invoke(productItemModel.CartItem.ToModelDto());
            };

            await NavigationHelper.PushPopupAsync(new ProductBatchesPopup(productItemModel));
        }

        [JsInterface]
        public int GetPartPromotionCount([JsParam] List<long> prodIds)
        {
            // A null list counts as zero.
            if (prodIds == null) return 0;
            // Counts an id when any one of the gift, special-price or full-reduction checks holds
            // for the current company, distributor and customer. A duplicate id is counted each
            // time it appears.
            return prodIds.Count(id =>
            {
                return ProductFullGiftHelper.Instance.IsGift(BillConfig.CompanyId, BillConfig.DistributorId, BillConfig.CustomerId, id) || 
                       ProductFullGiftHelper.Instance.IsSpecialPrice(BillConfig.CompanyId, BillConfig.DistributorId, BillConfig.CustomerId, id) ||
                       ProductFullGiftHelper.Instance.IsFullReduction(BillConfig.CompanyId, BillConfig.DistributorId, BillConfig.CustomerId, id);

            });
        }

        /// <summary>
        /// Runs on a thread-pool task. A null Models leaves the cart unchanged. Otherwise each
        /// model is converted to a CartItem, and all of them are written in one AddOrUpdateItems
        /// call for the bill's customer, distributor, channel, branch and company.
        /// </summary>
        [JsInterface]
        public Task UpdateProducts([JsParam] UpdateProductDto dto)
        {
            return Task.Factory.StartNew(() =>
            {
                if (dto.Models != null)
                {
                    // Grouping by ProductId keeps only the first cart item of each product, so the
                    // ToDictionary below never meets a duplicate key.
                    var cartItems = CartService.Current.GetAll(_orderItemType, SedoProductBindType.BatchOrSequence)
                        .GroupBy(item => item.ProductId).Select(g => g.FirstOrDefault()).ToList();
                    var oldItems = cartItems.ToDictionary(item => item.ProductId);
                    
                    if (dto.IsBatchUpdate)//前端commitBatch方法中有更新商品信息，切换订单类型时会传所有未刷新的商品
                    {
                        //处理已被删除的商品
                        foreach (var item in cartItems.Where(item => 
                                         dto.Models.All(m => m.Product.Id != item.ProductId && m.Model.AddtionalId != item.AdditionalId)).ToList())
                        {
                            // Passing the item's AdditionalId removes that one entry only.
                            CartService.Current.Remove(item.ProductId, _orderItemType, SedoProductBindType.BatchOrSequence, item.AdditionalId);
                        }
                    }

                    var newItems = new List<CartItem>();
                    foreach (var item in dto.Models)
                    {
                        if (oldItems.TryGetValue(item.Product.Id, out var oldValue))//选购规则发生更改时，把旧数据删除
                        {
                            // Because of the null-conditional access, a missing rule on both sides
                            // counts as unchanged, while a rule on only one side counts as a
                            // change.
                            if (oldValue.BindRule?.BindType != item.Model.BindRuleInfo?.BindType)
                            {
                                CartService.Current.Remove(oldValue.ProductId, _orderItemType, SedoProductBindType.BatchOrSequence, oldValue.AdditionalId);
                            }
                        }
                        // The conversion uses _orderItemType, so the new item lands in this list's
                        // cart scope.
                        var cartItem = item.ToCartItem(_orderItemType);
                        newItems.Add(cartItem);
                    }
                
                    CartService.Current.AddOrUpdateItems(newItems, BillConfig.CustomerId, BillConfig.DistributorId, _orderItemType,
                        BillConfig.ChannelTypeId, BillConfig.BranchId, BillConfig.CompanyId, true);
                    
                    
                }
            }, TaskCreationOptions.PreferFairness);
        }

        [JsInterface]
        public Task StartMic()
        {
            return PermissionHelper.CheckAudioRecordPermission(true, false);
        }

        /// <summary>
        /// Only exchange-goods and direct-sales orders get labels; other order types receive an
        /// empty dto. The promotion is looked up once. If it is missing, the method waits one
        /// second, tries once more, and returns an empty dto if it is still missing.
        /// </summary>
        [JsInterface]
        public async Task<ProductPromotionLabelDto> GetPromotionLabel([JsParam] long productId)
        {
            var dto = new ProductPromotionLabelDto();
            if (!BillConfig.OrderType.IsIncludeIn(OrderTypeEnum.ExchangeGood, OrderTypeEnum.DirectSales))
            {
                return dto;
            }
            
            var productPromotion = PurchaseGift(productId);
            if (productPromotion == null)//数据有可能未准备好，延迟1000ms重新获取。
            {
                await Task.Delay(1000);
                productPromotion = PurchaseGift(productId);
            }
            if (productPromotion == null)
            {
                return dto;
            }

            dto.IsFullReduction = productPromotion.IsFullReduction;
            dto.IsFullGift = productPromotion.IsGift;
            dto.IsSpecialPrice = productPromotion.IsSpecial;
            dto.FullReductionIds = productPromotion.FullReductionUnitIds;
            dto.FullGiftIds = productPromotion.GiftUnitIds;
            return dto;
        }

        /// <summary>
        /// Lookup keyed by the bill's company, distributor and customer plus the product id.
        /// </summary>
        public PurchaseGiftDto PurchaseGift(long productId) => ProductFullGiftHelper.Instance.PurchaseGift(BillConfig.CompanyId, BillConfig.DistributorId, BillConfig.CustomerId, productId);
        
        /// <summary>
        /// Asks which purchase client serves this product and unit. Only a ToB answer counts: its
        /// first detail's client code and price are stored on the matching cart item as
        /// PurchaseClientCode and UnlockPurchasePrice. Any other answer returns null. When a client
        /// is found and the total minimum quantity is positive, AutoMatchPurchaseOrder runs next
        /// with that client code.
        /// </summary>
        [JsInterface]
        public async Task<PurchaseOrderClientDto> QueryPurchaseClient([JsParam] PurchaseOrderClientReqDto req)
        {
            // This Push is paired with the Pop in finally, so the cart's fetching mark is released
            // even if the request throws.
            CartService.Current.PushFetchingPurchasePrice();
            // When the page sends a smart unit and quantity, they take precedence over the
            // minimum-unit values.
            var unitId = req.SmartUnitId ?? req.MinUnitId;
            var qty = req.SmartUnitQty ?? req.TotaMinlQty;
            
            try
            {
                var client = await _sedoOrderService.QueryPurchaseClientAsync(new PurchaseClientQueryDto
                {
                    DistributorId = BillConfig.DistributorId,
                    BranchId = BillConfig.BranchId,
                    CompanyId = BillConfig.CompanyId,
                    CustId = BillConfig.CustomerId,
                    SedoDetailList = new List<PurchasePriceDetailQueryDto>
                    {
                        new PurchasePriceDetailQueryDto
                        {
                            IsWelnoto = req.IsWelnoto,
                            ProdId = req.ProductId,
                            UnitId = unitId,
                            WareHouseId = req.WarehouseId,
                        }
                    }
                }).ContinueWith(task =>
                {
                    if (task.Result?.IsTob == true)
                    {
                        var detail = task.Result?.Details?.FirstOrDefault();
                        
                        var item = CartService.Current.Find(req.ProductId, _orderItemType, 
                            SedoProductBindType.BatchOrSequence, req.AdditionalId ?? default);
                        if (item != null)
                        {
                            item.PurchaseClientCode = detail?.OmsClientCode;
                            item.UnlockPurchasePrice = detail?.PurchasePrice ?? default;
                            // The continuation can run off the main thread, so the cart write is
                            // posted to the main thread. The returned pair does not wait for that
                            // write.
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                CartService.Current.AddOrUpdateItem(item,  BillConfig.CustomerId, BillConfig.DistributorId, _orderItemType, BillConfig.ChannelTypeId, BillConfig.BranchId, BillConfig.CompanyId, true);
                            });
                        }
                        // Anonymous pair that is read below as client.OmsClientCode and
                        // client.PurchasePrice.
                        return new { detail?.OmsClientCode, detail?.PurchasePrice };
                    }
                    return null;
                }).IgnoreExceptionAsync();
                
                if (client == null) return null;
                
                PurchaseOrderDto purchase = null;
                // A quantity of zero or less skips auto-matching, which leaves AutoMatch null.
                if (req.TotaMinlQty > 0)
                {
                    purchase = await AutoMatchPurchaseOrder(new PurchaseOrderReqDto
                    {
                        ProductId = req.ProductId,
                        MinUnitId = req.MinUnitId,
                        TotaMinlQty = req.TotaMinlQty,
                        ClientCode = client.OmsClientCode,
                        BindRuleCode = req.BindRuleCode,
                        AdditionalId = req.AdditionalId,
                        SmartUnitId = unitId,
                        SmartUnitQty = qty
                    });
                }
                // A missing purchase price is returned as 0.
                return new PurchaseOrderClientDto
                {
                    ClientCode = client.OmsClientCode,
                    PurchasePrice = client.PurchasePrice ?? 0,
                    AutoMatch = purchase
                };
            }
            finally
            {
                CartService.Current.PopFetchingPurchasePrice();
            }
        }

        /// <summary>
        /// Non-mall products only open an image preview, and only when the photo path is non-empty
        /// and not the placeholder text; no callback is made for them. Mall products open the
        /// detail page with a ProductArgument copied from BillConfig and _orderItemType.
        /// </summary>
        [JsInterface]
        public Task OpenDetailPage([JsParam] ProductDto productDto, [JsCallback] Action<ProductModelDto> callback)
        {
            if (!productDto.IsMall)
            {
                if (!string.IsNullOrEmpty(productDto.PhotoPathUrl) && !string.Equals(productDto.PhotoPathUrl, "IMAGE_PLACEHOLDER"))
                {
                    ImagePreviewPopup.Show(new PhotoPathConverter().Convert(productDto.PhotoPathUrl, typeof(string), null, CultureInfo.CurrentCulture)?.ToString());
                }
                return Task.CompletedTask;
            }
            
            return NavigationHelper.PushPageAsync(new ProductDetailPage<ProductDetailViewModel>(productDto.Id,
                new ProductItemViewModel(BillConfig, productDto, _orderItemType),
                viewModel =>
                {
                    viewModel.Argument = new ProductArgument
                    {
                        CompanyId = BillConfig.CompanyId,
                        DistributorId = BillConfig.DistributorId,
                        BranchId = BillConfig.BranchId,
                        CustomerId = BillConfig.CustomerId,
                        ProductId = productDto.Id,
                        BillType = BillConfig.BillType,
                        BusinessLine = BillConfig.BusinessLine,
                        BillId = BillConfig.BillId,
                        OrderType = BillConfig.OrderType,
                        OrderItemType = _orderItemType,
                        ChannelTypeId = BillConfig.ChannelTypeId,
                        IsPurchaseFifo = BillConfig.IsPurchaseFifo,
                        IsForceLockPriceOrder = BillConfig.IsForceLockPriceOrder,
                    };
                    viewModel.Module = BillConfig.OrderType.ToString();
                })
            {
                // When the detail page finishes with a purchase, the product's cart item is passed
                // back, or null if it is not in the cart. Without a purchase, null is passed back.
                BuyCallback = buying =>
                {
                    if (buying)
                    {
                        var item = CartService.Current.Find(productDto.Id, _orderItemType, SedoProductBindType.BatchOrSequence);
                        callback?.Invoke(item?.ToModelDto());
                    }
                    else
                    {
                        callback?.Invoke(null);
                    }
                },
            });
        }

        /// <summary>
        /// Only exchange-goods orders are matched; other order types return null without touching
        /// the cart. The service looks for a purchase order by product, client code, quantity,
        /// unit, rule, channel and business line. The result is written onto the product's cart
        /// item. Any exception during the call or the continuation returns null.
        /// </summary>
        [JsInterface]
        public async Task<PurchaseOrderDto> AutoMatchPurchaseOrder([JsParam] PurchaseOrderReqDto req)
        {
            if (BillConfig.OrderType != OrderTypeEnum.ExchangeGood)//换货
            {
                return null;
            }
            var unitId = req.SmartUnitId ?? req.MinUnitId;
            var qty = req.SmartUnitQty ?? req.TotaMinlQty;
            
            CartService.Current.PushFetchingPurchasePrice();
            
            try
            {
                var response = await _sedoOrderService.AutoMatchPurchasePriceAsync(new AutoMathPurchaseQueryDto
                {
                    DistributorId = BillConfig.DistributorId,
                    ProdId = req.ProductId,
                    ProductClientCode = req.ClientCode,
                    Qty = qty,
                    UnitId = unitId,
                    RuleCode = req.BindRuleCode,
                    ChannelTypeId = BillConfig.ChannelTypeId,
                    BusinessLineId = BillConfig.BusinessLine,
                }).ContinueWith(task =>
                {
                    // When a match is found, the order id, detail id, number and price come from
                    // it. Without a match, the order fields are reset and the price falls back to
                    // UnlockPurchasePrice, which QueryPurchaseClient stored.
                    var item = CartService.Current.Find(req.ProductId, _orderItemType, SedoProductBindType.BatchOrSequence, req.AdditionalId ?? default);
                    if (item != null && task.Result != null)
                    {
                        item.AutoMatchPurchaseOrderId = task.Result.BillId;
                        item.PurchaseOrderDetailId = task.Result.DetlId;
                        item.PurchasePrice = task.Result.Price;
                        item.PurchaseOrderId = task.Result.BillId;
                        item.PurchaseOrderDetailId = task.Result.DetlId;
                        item.PurchaseOrderNumber = task.Result.BillNo;
                    }
                    else if (item != null)
                    {
                        item.PurchaseOrderId = 0;
                        item.PurchaseOrderNumber = null;
                        item.PurchaseOrderDetailId = 0;
                        item.PurchasePrice = item.UnlockPurchasePrice;
                    }
                    
                    // Posted to the main thread, like the cart write in QueryPurchaseClient.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        CartService.Current.AddOrUpdateItem(item, BillConfig.CustomerId, BillConfig.DistributorId, _orderItemType, BillConfig.ChannelTypeId, BillConfig.BranchId, BillConfig.CompanyId, true);
                    });
                
                    return task.Result;
                }, TaskContinuationOptions.ExecuteSynchronously);

                
                // DetlId from the service becomes DetailId and Price becomes PurchasePrice.
                if (response != null)
                {
                    return new PurchaseOrderDto
                    {
                        BillId = response.BillId,
                        BillNo = response.BillNo,
                        DetailId = response.DetlId,
                        PurchasePrice = response.Price,
                    };
                }
                return null;
            }
            catch (Exception e)
            {
                return null;//智能匹配调用报错时直接忽略
            }
            finally
            {
                CartService.Current.PopFetchingPurchasePrice();
            }
        }

        /// <summary>
        /// Opens the purchase-order picker with the current order and the auto-matched id, and
        /// reports one of three outcomes. No result and no cancel gives IsValid false. Cancel gives
        /// IsValid and IsNoneSelection true. A pick gives IsValid true plus the chosen order.
        /// </summary>
        [JsInterface]
        public async Task<SelectPurchaseOrderDto> SelectPurchaseOrder([JsParam] SelectPurchaseOrderReqDto req)
        {
            // As in QueryPurchaseClient, the smart unit and quantity take precedence over the
            // minimum-unit values.
            var unitId = req.SmartUnitId ?? req.MinUnitId;
            var qty = req.SmartUnitQty ?? req.TotalMinQty;
            
            var task = await new SelectPurchaseOrderPopup(new PurchaseOrderArgument
            {
                DistributorId = BillConfig.DistributorId,
                SelectOrderId = req.BillId.GetValueOrDefault(),
                ProdId = req.ProductId.GetValueOrDefault(),
                ProductClientCode = req.ClientCode,
                RuleCode = req.BindRuleCode,
                Qty = qty,
                BusinessLine = BillConfig.BusinessLine,
                ChannelTypeId = BillConfig.ChannelTypeId,
                UnitId = unitId,
                IsFifo = BillConfig.IsPurchaseFifo,
                IsForceLockPriceOrder = BillConfig.IsForceLockPriceOrder,
                AutoMatchId = req.AutoMatchBillId.GetValueOrDefault()
            }).ExecuteAsync().IgnoreExceptionAsync();
            
            var response = new SelectPurchaseOrderDto();
            if (!task.IsCancel && task.ResultData == null) return response;
            
            response.IsValid = true;
            if (task.IsCancel)
            {
                response.IsNoneSelection = true;
                return response;
            }
                
            response.PurchaseOrder = new PurchaseOrderDto
            {
                BillId = task.ResultData.BillId,
                BillNo = task.ResultData.BillNo,
                DetailId = task.ResultData.DetlId,
                PurchasePrice = task.ResultData.Price,
            };
            return response;
        }

        [JsInterface]
        public bool IsBatchEnabled()
        {
            // Batches apply only to bills that are not sales returns, have batch mode on, and use
            // item type T_XSD or XC_XSD.
            return !BillConfig.IsSalesReturn && BillConfig.IsBatch &&
                   (_orderItemType == OrderItemType.T_XSD || _orderItemType == OrderItemType.XC_XSD);
        }

        protected override Task HookClose()
        {
            // Runs window.onPageClose() in the page while the view closes. With no script bridge
            // the task completes at once.
            return JsFunc?.Invoke("window.onPageClose()") ?? Task.CompletedTask;
        }

        #region 选择仓库

        /// <summary>
        /// Opens a warehouse picker filtered by the bill's distributor, company, branch and
        /// van-sale flag, with the current warehouse preselected (0 when there is none). The
        /// callback receives the chosen id and name, and the popup is closed afterwards.
        /// </summary>
        [JsInterface]
        public Task ChooseWarehouse([JsParam] ChooseWarehouseWebDto dto, [JsCallback] Action<ChooseWarehouseWebResDto> callback)
        {
            var page = new WarehousePickPage
            {
                SelectedId = dto.CurrWarehouseId ?? default
            };
            page.SetCondition(BillConfig.DistributorId, BillConfig.CompanyId, BillConfig.BranchId, IsVanSale);
            // A MinFactor of zero or below is passed as 1; for example, -2 becomes 1.
            page.SetProductInfo(dto.ProductId,
                dto.MinFactor <= 0 ? 1 : dto.MinFactor,
                dto.BaseUnitName, 0,
                0);

            page.SelectCallback = (DataPickResult result) =>
            {
                callback?.Invoke(new ChooseWarehouseWebResDto
                {
                    Id = result.Id,
                    Name = result.Name,
                });
                NavigationHelper.PopPopup(true);
            };
            return NavigationHelper.PushPopupAsync(page, false);
        }

        [JsInterface]
        public Task<List<ProductBindRuleDto>> GetBindRules([JsParam] List<long> prodIds)
        {
            // The request is limited to the bill's single distributor and branch.
            return _sedoOrderService.GetAndCacheBindRuleAsync(new ProductBindRuleRequestDto(new List<long>(){ BillConfig.DistributorId}, new List<long>(){BillConfig.BranchId}, prodIds)).IgnoreExceptionAsync();
        }

        [JsInterface]
        public Task<bool> IsToBWarehouse([JsParam] long warehouseId)
        {
            return _productService.IsWarehouseTobAsync(warehouseId);
        }

        [JsInterface]
        public Task<Models.Sedo.BindRuleInfo> QueryBindRule([JsParam] long prodId)
        {
            return _sedoOrderService.QueryBindRuleAsync(new BindRuleQuery
            {
                DistributorId = BillConfig.DistributorId, 
                BranchId = BillConfig.BranchId, 
                ProductId = prodId
            }).IgnoreExceptionAsync();
        }

        #endregion

        #region 已加入

        /// <summary>
        /// Returns one entry per cart item of this type, in cart order. Product details for all of
        /// them are loaded in one request whose page size equals the item count. Product stays null
        /// for any item whose id the lookup does not return.
        /// </summary>
        [JsInterface]
        public async Task<List<ProductItemWebDto>> GetSelected()
        {
            var cartItems = CartService.Current.GetAll(_orderItemType, SedoProductBindType.BatchOrSequence).ToList();
            var productIds = cartItems.Select(item => item.ProductId).ToList();

            //3331、3332指定仓库功能打开的时候，数量为0的情况，因为只传入了批次，产品未传入，所以要把产品的基本信息拼接过去。
            var products = await _productService.GetProductsAsync(new ProductQueryCondition
            {
                Ids = productIds
            }, 1, productIds.Count).ContinueWith(task =>
            {
                var prods = task.Result?.Item2;
                // The dictionary is null when the lookup yields no list, and every Product is then
                // null.
                return prods?.ToDictionary(prod => prod.Id);
            });
            
            return cartItems.Select(item =>
            {
                return new ProductItemWebDto()
                {
                    Product = products != null && products.TryGetValue(item.ProductId, out var prod) ? prod : null,
                    Model = item.ToModelDto()
                };
            }).ToList();
        }
        [JsInterface]
        public Task<List<ProductDistributedItemDto>> GetDistributeStdStatus([JsParam] List<long> productIds)
        {
            return _productService.GetDistributedAsync(BillConfig.CustomerId, productIds, RequestCancellationTokenSource.Token)
                .IgnoreExceptionAsync();
        }

        /// <summary>
        /// Enabled only when all of these hold: the branch check passes, the customer type id is in
        /// the listed set, the channel type is 1, the user is a business distributor, and
        /// StandardMarketId is positive. A null CustTypeId converts to a null string, which is not
        /// in the set.
        /// </summary>
        [JsInterface]
        public async Task<bool> IsDistributeStdEnabled()
        {
            //a.如果【客户】的“条码仓营销中心”为空，放开控制。
            //b.如果【客户】的“条码仓营销中心”有值，且【客户类型】 在【20003门店(客户类型配置)】中存在，且当前APP大区包含【客户】的“条码仓营销中心”，则控制开启。
            //c.如果【客户】的“条码仓营销中心”有值，且【客户类型】 在【20003门店(客户类型配置)】中存在，且当前APP大区不包含【客户】的“条码仓营销中心”，则放开控制。
            //d.如果【客户】的“条码仓营销中心”有值，且【客户类型】 不在【20003门店(客户类型配置)】中存在，则放开控制。
            var compositeEnabled = await GetService<IBaseDataService>().CheckBranchIsCompositeAsync(BillConfig.BranchId).IgnoreExceptionAsync();// 检测当前大区是否为
   
            var ret = compositeEnabled &&
                      new string[] { CpCustomerType.A, CpCustomerType.B, CpCustomerType.C,
                          CpCustomerType.L, CpCustomerType.WholeSaleInner, CpCustomerType.GrainOilShop,
                          CpCustomerType.FreshShop, CpCustomerType.ConvenienceShop, CpCustomerType.FarmersMarket }.Contains(BillConfig.CustTypeId?.ToString())
                      && BillConfig.ChannelTypeId == 1
                      && PreferenceService.IsBussinessDistributor
                      && BillConfig.StandardMarketId > 0;
            return ret;
        }

        [JsInterface]
        public Task<List<long>> GetDistributeStdIds()
        {
            // Filters by the bill's customer, channel, company, distributor, business line,
            // customer type, standard market and region.
            var condition = new ProductQueryCondition
            {
                ChannelTypeId = BillConfig.ChannelTypeId,
                CustId = BillConfig.CustomerId,
                CompanyId = BillConfig.CompanyId,
                DistributorId = BillConfig.DistributorId,
                BusinessLine = BillConfig.BusinessLine,
                CustTypeId = BillConfig.CustTypeId,
                StandardMarketId = BillConfig.StandardMarketId,
                RegionType = BillConfig.RegionType,
            };
            
            // Only the first page of 100 matching products is read, so at most 100 ids come back.
            return _productService.GetProductsAsync(condition, 1, 100).ContinueWith(task =>
            {
                var products = task.Result.Item2;
                return products.Select(p => p.Id).ToList();
            }, TaskContinuationOptions.ExecuteSynchronously).IgnoreExceptionAsync();
        }

        [JsInterface]
        private async Task<bool> IsMotivationProdsEnabled()
        {
            // Only exchange-goods, submit-fur-net and direct-sales orders can qualify.
            if (BillConfig?.OrderType != OrderTypeEnum.ExchangeGood 
                && BillConfig?.OrderType != OrderTypeEnum.SubmitFurNetItem
                && BillConfig?.OrderType != OrderTypeEnum.DirectSales)
            {
                return false;
            }

            // When the preference flag is unset, the user service is asked, and its answer is
            // saved and returned.
            if (!PreferenceService.IsCompositeFurNetExists)
            {
                var userService = GetService<IUserService>();
                var isCompositeFurNet = await userService.IsCompositeFurNetAsync().IgnoreExceptionAsync();
                PreferenceService.SaveIsCompositeFurNet(isCompositeFurNet);
                return isCompositeFurNet;
            }
            
            return PreferenceService.IsCompositeFurNetExists;
        }

        [JsInterface]
        private async Task<long[]> GetMotivationProdIds()
        {
            // With no BillConfig, customer id 0 is sent.
            var task = _productService.GetFetchSkuByCustIdAsync(new MotivationProdsReqDto
            {
                CustIds = new List<long> { BillConfig?.CustomerId ?? 0 }
            });
            // A null service result is mapped to null here, and that null is then replaced by an
            // empty array.
            return await task.ContinueWith(task =>
            {
                var result = task.Result;
                if (result == null) return null;

                return result.Select(r => r.ProdId).ToArray();
            }).IgnoreExceptionAsync() ?? Array.Empty<long>();
        }
    
        #endregion

        [JsInterface]
        public Task<ChooseWarehouseWebResDto> GetDefaultWarehouse()
        {
            // The default warehouse is looked up for the bill's company and distributor, and the
            // van-sale flag.
            return _productService.GetDefaultWareHouseAsync(GetService<IBaseDataService>(), BillConfig.CompanyId, 
                BillConfig.DistributorId, IsVanSale)
                .ContinueWith(task =>
            {
                return new ChooseWarehouseWebResDto
                {
                    Id = task.Result.Id,
                    Name = task.Result.Name,
                };
            }, TaskContinuationOptions.ExecuteSynchronously);
        }

        [JsInterface]
        public Task OpenSelectedPage()
        {
            // The list reports only that products were removed; which ones follows from the cart.
            var before = CartService.Current.Items.Where(item => item.ItemType == _orderItemType).Select(item => item.ProductId).Distinct().ToList();
            // After the list closes, the ids that were in the cart before and are gone now get
            // removed from the page. Example: before [1,2,3] and left [3] give ["1","2"] with
            // RemoveAll false; if nothing is left, RemoveAll is true.
            return NavigationHelper.PushPopupAsync(new SelectedProductsList(_orderItemType, false,
                () =>
                {
                    var left = CartService.Current.Items.Where(item => item.ItemType == _orderItemType).Select(item => item.ProductId).ToList();
                    var arg = (ProductIds: before.Except(left).ToList(), RemoveAll: left.Count == 0);
                    var idString = arg.ProductIds?.Select(id => id.ToString());
                    // Ids are serialized as JSON strings, for example ["1","2"].
                    var ids = idString != null ? JsonConvert.SerializeObject(idString) : "[]";//不能传null，因为是根据id移除的，传null页面会报错。
            
                    // The boolean is lower-cased so the script sees the literal true or false.
                    JsFunc.Invoke($"window.removeProductByIds({ids}, {arg.RemoveAll.ToString().ToLower()})");
                }));
        }

        [JsInterface]
        public bool IsPriceEditEnabled()
        {
            return SystemParamHelper.Instance.IsAllowMobileSetPrice; // 允许编辑价格
        }

        [JsInterface]
        public Task OpenPromotionPopup([JsParam] long prodId)
        {
            // Shows the promotion rules of one product for the bill's company, distributor and
            // customer.
            return NavigationHelper.PushPopupAsync(new PromotionRulePopup(new PromotionRuleViewModel.Arg
            {
                CompanyId = BillConfig.CompanyId,
                DistributorId = BillConfig.DistributorId,
                CustomerId = BillConfig.CustomerId,
                ProductId = prodId,
            }));
        }

        /// <summary>
        /// For products with a bind rule and targets, the quantity is rounded to a step every bound
        /// product can meet. Example: base ratio 4 and MinFactor 1 give 4, and a target ratio of 6
        /// gives 6, so the GCD is 2 and the step is 2. Quantity 5 with UnitFactor 1 is not a
        /// multiple of 2, so lcm is 2 and the result is ((int)(5/2)+1)*2 = 6. With IsMinus it is
        /// (2+0)*2 = 4.
        /// </summary>
        [JsInterface]
        public async Task<decimal> QtyByBindRule([JsParam] BindRuleCheckReqDto check)
        {
            var bRule = check.BindRule;
            if (bRule != null && bRule.BindType == SedoProductBindType.BindRule)
            {
                if (bRule.RuleRatio.BindTarget?.Count > 0)
                {
                    // This product's ratio in minimum units, truncated to an integer.
                    var minUnitratio = (int)((decimal)bRule.RuleRatio.ProductBaseRatio * check.MinFactor);
                    // The entered quantity converted to minimum units and rounded to
                    // QuantityDecimalLength.
                    var minQty = decimal.Round(check.Quantity * check.MinFactor / check.UnitFactor,SystemParamHelper.QuantityDecimalLength);

                    //关联目标商品的系数
                    var tasks = bRule.RuleRatio.BindTarget.Select(async t =>
                    {
                        // Each target's ratio uses its own MinFactor, or 1 when the lookup fails.
                        // All lookups start together, and the results are collected in target
                        // order.
                        var prodRes = await _productService.GetProductsAsync(new List<long> { t.ProductId }, false)
                            .IgnoreExceptionAsync();

                        return (int)((decimal)t.ProductBaseUnitQuantityRatio * (prodRes?.FirstOrDefault()?.MinFactor ?? 1));
                    }).ToList();

                    var ratios = new List<int> { minUnitratio };
                    foreach (var task in tasks)
                    {
                        ratios.Add(await task);
                    }

                    // The GCD is folded across this product's ratio and every target ratio, and
                    // this product's ratio is then divided by it.
                    var gcd = ratios[0];
                    for (int i = 0; i < ratios.Count - 1; i++)
                    {
                        gcd = MathUtil.GCD(gcd, ratios[i + 1]);
                    }

                    minUnitratio /= gcd;

                    // A quantity that is already a multiple of the step skips rounding, and the
                    // entered quantity is returned unchanged.
                    if (minQty % minUnitratio != 0)
                    {
                        var lcm = (decimal)MathUtil.LCM((int)check.MinFactor, minUnitratio) / check.MinFactor;
                        // Rounds down when IsMinus is set and up otherwise, then converts the
                        // result back to the entered unit by multiplying by UnitFactor.
                        return ((int)(minQty / (check.MinFactor * lcm)) + (check.IsMinus ? 0 : 1)) * lcm * check.UnitFactor;
                    }
                } 
            }
            
            return check.Quantity;
        }
        
        [JsInterface]
        public async Task ChangePriceType([JsParam] ChangePriceTypeReqDto dto, [JsCallback] Action<ProductUnitPriceDto> callback)
        {
            // Price types are listed in descending order, each labelled from PickPriceItems; a
            // type without a label gets an empty name.
            var pick = dto.PriceTypes?.OrderByDescending(item => item.PriceType).Select(item =>
            {
                PickPriceItems.TryGetValue(item.PriceType, out var name);
                return (name ?? "", item);
            }).ToList();
            // With fewer than two choices there is nothing to pick, and the callback is not
            // called.
            if (pick == null || pick.Count() <= 1) return;
            
            var result = await UserDialogs.Instance.ActionSheetAsync(null, "取消", null, null, pick.Select(p => p.Item1).ToArray());
            // Cancel matches no label, so item is the default tuple. That tuple, or a pick with an
            // empty label, ends the method without calling the callback.
            var item = pick.FirstOrDefault(p => string.Equals(p.Item1, result));
            if (string.IsNullOrEmpty(item.Item1)) return;
            
            callback?.Invoke(item.Item2);
        }

        [JsInterface]
        public bool IsCheckPurchasePriceEnabled()
        {
            return FunctionalAuthHelper.Instance.FindAuth(MoudleDefine.BillOrder.Bill.Function.PurchaseOrderPrice);
        }

        /// <summary>
        /// Reads locally stored past prices for the bill's customer, the product and the unit, and
        /// shows the newest three, ordered by bill time and then bill id. No matches show a toast.
        /// Any exception is tracked, and a failure toast is shown.
        /// </summary>
        [JsInterface]
        public async Task OpenPriceHistoryList([JsParam] HistoryPriceReqDto dto)
        {
            try
            {
                var localDataService = DependencyService.Resolve<ILocalDataService>();
                var result =
                    await localDataService.SearchAsync<Stores.Entity.HistoryPriceEntity>(t =>
                        t.CustId == BillConfig.CustomerId && t.ProdId == dto.ProductId && t.UnitId == dto.UnitId);
                if (result == null || !result.Any())
                {
                    DialogService.Toast("暂无历史售价");
                    return;
                }

                var items = result
                    .OrderByDescending(t => t.BillCreateTime)
                    .ThenByDescending(t => t.BillId)
                    .Take(3)
                    .Select(t => new ProductHistoryPriceItemModel(t.BillCreateTime, t.Price, t.Unit)).ToList();

                await NavigationHelper.PushPopupAsync(new ProductHistoryPricePopup(items));
            }
            catch (Exception e)
            {
                e.Track();
                DialogService.Toast("查询历史售价失败");
            }
        }
        
        #region 工具

        [JsInterface]
        public bool IsFromMotivationBill()
        {
            return BillConfig.IsFromMotivation;
        }
        
        [JsInterface]
        public Task<HotSellingProdResDto> FindHotSellingProd([JsParam] long prodId)
        {
            return _productService.FindHotSellingProductAsync(BillConfig.CustomerId, prodId);
        }

        #endregion
        private string PhotoPathConverter(string path)
        {
            // Absolute http(s) paths and null pass through unchanged. Paths under the app's API
            // prefix get the GARTEDOR host added. Any other path is resolved by ImageHelper.
            if (path == null || path.StartsWith("http"))
            {
                return path;
            }
            else if (path.StartsWith("/mobile/api/", StringComparison.OrdinalIgnoreCase))
            {
                return ApiConstants.HOST_GARTEDOR + path;
            }
            return ImageHelper.GetRemotePath(path);
        }
        
        /// <summary>
        /// Labels shown in ChangePriceType's action sheet. A price type missing here gets an empty
        /// label, so it cannot be chosen.
        /// </summary>
        static Dictionary<PriceType, string> PickPriceItems { get; } = new Dictionary<PriceType, string>
        {
            [PriceType.Promotion] = "促销价",
            [PriceType.PricePolicy] = "价策价格",
            [PriceType.History] = "历史价格",
            [PriceType.Custom] = "自定义价格"
        };
    }
}
