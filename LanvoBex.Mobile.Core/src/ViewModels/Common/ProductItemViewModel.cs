/*
 * Holds one product line of an order: its units and quantities, price offers, stock and warehouse,
 * a single-product promotion price tier and, for sales purchase orders, the matched purchase order
 * and purchase price. The list-page and bill-config constructors copy customer, distributor,
 * company and branch context and then start InitAsync. The overrides InitWithProductDto and
 * AfterInit then reach InitPrice, which gives every unit its change callbacks, price fetcher and
 * usable-stock function. Unit quantity and price edits return through OnUnitItemChanged, which
 * re-evaluates the promotion match, starts a purchase-order query and pushes the line to the cart
 * with UpdateCart. Stock is kept in min units and divided by the min factor for display, and a
 * bill's own quantity is added back while its warehouse is used.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Extensions.Service;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Bills;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Core.ViewModels.Sales;
using LanvoBex.Mobile.Core.Views.Bills;
using LanvoBex.Mobile.Core.Views.Bills.SedoOrder.PurchaseOrder;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Inventory;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Models.Sedo.PurchaseOrder;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.CommunityToolkit.ObjectModel;
using LanvoBex.Mobile.Data.Models.Bill;
using LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder.PurchaseOrder;
using LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    /// <summary>
    /// 商品维度的单位以及数量数据，并在单品下选账期
    /// </summary>
    public class ProductItemViewModel : BaseProductItemModel
    {
        /// <summary>
        /// 当前能选择的账期
        /// </summary>
        private SedoExtModel _sedoExtModel;

        /// <summary>
        /// 起订对象的源信息
        /// </summary>
        private TaskCompletionSource<IEnumerable<PickOrderLimit>> _pickOrderLimitSource;
        /// <summary>
        /// Used for the purchase-client lookup, automatic purchase-order matching and the
        /// per-product promotion lookup.
        /// </summary>
        private ISedoOrderService _sedoOrderService;

        /// <summary>
        /// 商品的促销信息
        /// </summary>
        private PromotionUnitWrapper _promotionSpecial;

        /// <summary>
        /// Set when QueryPurchaseOrderInfoAsync is called while a request is running. The running
        /// call clears it at its end and queries once more, so any number of calls made during one
        /// request collapse into a single follow-up query.
        /// </summary>
        private bool _isBackpressurePurchaseOrderRequest;
        /// <summary>
        /// True from just before the first network call of QueryPurchaseOrderInfoAsync until the
        /// matching step finishes.
        /// </summary>
        private bool _isRunningPurchaseOrderRequest;
        /// <summary>
        /// 是否正在检查数量，废弃检查数量方法重入
        /// </summary>
        private bool _isCheckingQuantity;
        /// <summary>
        /// Price items for all units of the product, fetched once per instance. An empty list is
        /// stored when the fetch yields nothing, so a failed fetch is not retried.
        /// </summary>
        private List<UnitPriceItem> _unitPriceItemsCache;
        /// <summary>
        /// Lets only one CheckBindRule run at a time, so focus loss and button presses cannot round
        /// the same quantity concurrently.
        /// </summary>
        private SemaphoreSlim _checkBindSlim = new SemaphoreSlim(1, 1);

        /// <summary>
        ///  构造商品维度商品
        /// </summary>
        internal ProductItemViewModel() : base()
        {
            // Clone uses this constructor, so a clone does not subscribe to the promotion event.
            _sedoOrderService = GetService<ISedoOrderService>();
        }

        /// <summary>
        /// 构造商品维度商品（含商品类型）
        /// </summary>
        /// <param name="orderType"></param>
        /// <param name="orderItemType"></param>
        internal ProductItemViewModel(OrderTypeEnum orderType, OrderItemType orderItemType) : base(orderType, orderItemType)
        {
            _sedoOrderService = GetService<ISedoOrderService>();
            // Pairs with UnRegisterEvents, which Dispose calls.
            RegisterEvents();
        }

        /// <summary>
        /// 构造商品维度的商品列表页商品
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="dto"></param>
        public ProductItemViewModel(ProductListBaseViewModel parent, ProductDto dto) : this(parent.OrderType, parent.ItemType)
        {
            IsListItem = true;
            _customerId = parent.CustomerId;
            _distributorId = parent.DistributorId;
            _companyId = parent.CompanyId;
            _branchId = parent.BranchId;
            // A null or zero bill id means the item does not come from an existing bill.
            IsFromBill = parent.BillId is not null && parent.BillId != 0;
            BillId = parent.BillId;
            IsPickOnly = parent.IsPickOnly;
            IsSaleReturn = parent.IsSalesReturn;
            // Without a bill config the batch flag is false and the business line falls back to
            // Daliy.
            IsDistributorBatch = (parent.BillConfig?.IsBatch)??false;
            ChannelTypeId = parent.BillConfig?.ChannelTypeId;
            BusinessLine = parent.BillConfig?.BusinessLine ?? BusinessLineEnum.Daliy;

            // InitAsync is not awaited, so the constructor returns before initialization
            // completes.
            InitAsync(dto.Id, dto);
        }

        /// <summary>
        /// 构造网页商品列表的商品（由单据配置代替列表页）
        /// </summary>
        public ProductItemViewModel(BillConfig billConfig, ProductDto dto, OrderItemType orderItemType) : this(billConfig.OrderType, orderItemType)
        {
            IsListItem = true;
            _customerId = billConfig.CustomerId;
            _distributorId = billConfig.DistributorId;
            _companyId = billConfig.CompanyId;
            _branchId = billConfig.BranchId;
            IsFromBill = billConfig.BillId is not null && billConfig.BillId != 0;
            BillId = billConfig.BillId;
            IsSaleReturn = billConfig.IsSalesReturn;
            IsDistributorBatch = billConfig.IsBatch;
            ChannelTypeId = billConfig.ChannelTypeId;
            BusinessLine = billConfig.BusinessLine;

            // Same unawaited start as the list-page constructor. IsPickOnly is not set here and
            // keeps its default.
            InitAsync(dto.Id, dto);
        }

        /// <summary>
        /// Told when the batches picked for the product were submitted (true).
        /// </summary>
        public Action<bool> BatchUpdated { get; set; }



        public ProductItemViewModel Clone()
        {
            // Context fields are copied here. CloneWith then copies the rest of the state from
            // this instance.
            var clone = new ProductItemViewModel()
            {
                IsListItem = IsListItem,
                _customerId = _customerId,
                _distributorId = _distributorId,
                _companyId = _companyId,
                _branchId = _branchId,
                IsFromBill = IsFromBill,
                BillId = BillId,
                IsPickOnly = IsPickOnly,
                IsSaleReturn = IsSaleReturn,
                ChannelTypeId = ChannelTypeId,
                BusinessLine = BusinessLine,
                IsDistributorBatch = IsDistributorBatch,

                Main = Main,
                _orderType = _orderType,
                _orderItemType = _orderItemType
            };
            clone.CloneWith(this);
            return clone;
        }
        public string ShowProductName
        {
            get
            {
                // Falls back to Name when SimpleName is null or empty.
                return string.IsNullOrEmpty(SimpleName) ? Name : SimpleName;
            }
        }

        /// <summary>
        /// 从商品单位列表计算得出（单位价格*数量*（多单位下）汇率）
        /// 行物料明细提交不用检查是否价格浮动
        /// </summary>
        public decimal TotalPrice
        {
            get
            {
                // Only SedoBooking items have a total: price times AllSpecialQuantity summed over
                // units. For example, units priced 10 and 60 with quantities 3 and 1 give 90.
                // Every other item type reports zero.
                switch (OrderItemType)
                {
                    case OrderItemType.SedoBooking:
                        return Units.Sum(u => u.Price * u.AllSpecialQuantity);
                    case OrderItemType.PointExchangeWithMoney:
                    case OrderItemType.PointExchange:
                    default:
                        return decimal.Zero;
                }
            }
        }
        /// <summary>
        /// 当前SKU使用的促销信息
        /// </summary>
        public PromotionUnitWrapper PromotionSpecial
        {
            get => _promotionSpecial;
            set
            {
                SetProperty(ref _promotionSpecial, value);
                // IsPromotionUnitValid is derived from this property, so bindings are told it
                // changed as well.
                RaisePropertyChanged(nameof(IsPromotionUnitValid));
            }
        }

        /// <summary>
        /// 当前单品使用的促销价档是否有效
        /// </summary>
        public bool IsPromotionUnitValid
        {
            get
            {
                var promotion = PromotionSpecial;
                return promotion is not null && promotion.IsValid;
            }
        }

      

        /// <summary>   
        /// 未审批出库单
        /// </summary>
        public bool IsVirtualBill
        {
            get
            {
                return OrderType == OrderTypeEnum.VL;
            }
        }
        /// <summary>
        /// 是否是单据详情的商品
        /// </summary>
        internal bool IsFromBill { get; set; }


        /// <summary>
        /// 原始单据ID
        /// </summary>
        public long? BillId { get; set; }

        /// <summary>
        /// 最少的计量单位留存量（与MinStock不同，包含被占用的库存）
        /// </summary>
        public decimal MinStock { get; set; }
        /// <summary>
        /// 总数量（以辅单位——售卖出去的数量）
        /// </summary>
        public decimal TotalQuantity
        {
            get
            {
                // Each unit's quantity is divided by its Factor, and a Factor of zero or less
                // counts as 1. For example, 24 of a factor-12 unit plus 2 of a factor-1 unit gives
                // 2 + 2 = 4.
                return Units.Sum(u => u.AllSpecialQuantity / (u.Factor > 0 ? u.Factor : 1));
            }
        }

        /// <summary>
        /// 最少单位计算的数量
        /// </summary>
        public decimal TotalMinQuantity
        {
            get
            {
                // Example: 2 of a unit with MinUnitQuantity 12 plus 3 of a unit with
                // MinUnitQuantity 1 gives 27 min units.
                return Units.Sum(u => u.MinUnitQuantity * u.AllSpecialQuantity);
            }
        }

        /// <summary>
        /// 原始单据已出库库存（初始化默认仓库的时候要先减掉）
        /// 只有当原始单据是现销出库单的情况下接受填充
        /// </summary>
        internal decimal HasUsedByOrderStock { get; private set; }

        public bool? IsVanSale
        {
            // Returns null rather than false for other order types, and this value is passed as
            // the van-sale filter to the stock and warehouse queries.
            get { return OrderType.IsVanSaleOrder() ? (bool?)true : null; }
        }

        /// <summary>
        /// Warehouse of the original bill line. SetProductStock adds HasUsedByOrderStock back only
        /// while WarehouseId equals this.
        /// </summary>
        private long OriginalWarehouseId { get; set; }

        public bool IsPickOnly { get; set; }

        /// <summary>
        /// 选择仓库的委托
        /// </summary>
        public ICommand ChooseWarehouseCommand
        {
            // Creates a new AsyncCommand each time the property is read.
            get => new AsyncCommand(OnChooseWarehouse);
        }

        /// <summary>
        /// 选择销售采购单
        /// </summary>
        public ICommand SelectPurchaseOrderCommand
        {
            get => new AsyncCommand(async () =>
            {
                // The popup is seeded with the current order, client code, bind rule code and the
                // quantity in min units. That quantity uses Quantity, not AllSpecialQuantity.
                var result = await new SelectPurchaseOrderPopup(new PurchaseOrderArgument()
                {
                    DistributorId = _distributorId,
                    SelectOrderId = PurchaseOrderId,
                    ProdId = Id,
                    ProductClientCode = PurchaseClientCode,
                    RuleCode = BindRule?.RuleRatio.RuleCode,
                    Qty = Units.Sum(u => u.MinUnitQuantity * u.Quantity),
                    BusinessLine = BusinessLine,
                    ChannelTypeId = ChannelTypeId,
                    UnitId = Units.FirstOrDefault(u => u.UnitType == UnitTypeEnum.Min)?.Id ?? 0
                }).ExecuteAsync()
                .IgnoreExceptionAsync();
                // A cancelled or failed popup leaves result null. That resets the order fields to
                // zero or null and sets IsNonePickPurchase, which makes later automatic matching
                // fall back to the unlocked price.
                PurchaseOrderId = result?.ResultData?.BillId ?? 0;
                PurchaseOrderNumber = result?.ResultData?.BillNo;
                PurcahseOrderDetailId = result?.ResultData?.DetlId ?? 0;
                PurchasePrice = result?.ResultData?.Price??0;

                IsNonePickPurchase = result?.ResultData is null;

                // Pushes the chosen order and price to the cart.
                UpdateCart(false);
            });
        }



        /// <summary>
        /// 初始化的时候查询该商品可用的采购单
        /// </summary>
        /// <returns></returns>
        public async Task QueryPurchaseOrderInfoAsync()
        {
            //有绑定规则的情况下不需要查询采购单
            if (BindType == SedoProductBindType.Target)
            {
                // Target-bound products are skipped.
                return;
            }
            //非销售采购单不需要执行
            if (OrderType != OrderTypeEnum.SO)
            {
                return;
            }
            //非该品牌商品不执行查询
            if (!IsWelnoto)
            {
                return;
            }

            //没有仓库的情况下,不执行查询
            if (WarehouseId <= 0)
            {
                // Purchase lookup depends on the warehouse and the min unit, so missing either
                // clears the stored purchase info.
                ClearPurchaseInfo(true);
                return;
            }
            var unitId = Units.FirstOrDefault(u => u.UnitType == UnitTypeEnum.Min)?.Id;
            if (unitId is null || unitId <= 0)
            {
                ClearPurchaseInfo(true);
                return;
            }
            //本单位转换到最小单位的数量
            var totalQty = Units.Sum(u => u.AllSpecialQuantity * u.MinUnitQuantity);

            // Example: 2 boxes with MinUnitQuantity 12 plus 3 pieces gives totalQty 27, which is
            // sent as the match quantity. A zero or negative total only clears the info.
            if (totalQty <= decimal.Zero)
            {
                ClearPurchaseInfo(false);
                return;
            }

            // These guards come after the clearing checks, so a call that only clears info still
            // takes effect while a request is running.
            if (_isBackpressurePurchaseOrderRequest)
            {
                return;
            }
            if (_isRunningPurchaseOrderRequest)
            {
                _isBackpressurePurchaseOrderRequest = true;
                return;
            }

            // Set before the first await, so a call that re-enters during the request sees it.
            _isRunningPurchaseOrderRequest = true;

            if (string.IsNullOrEmpty(PurchaseClientCode))
            {
                // The client code is looked up only while it is empty and is then kept. It takes
                // the first detail's code and price only when the response is marked IsTob;
                // otherwise both stay null.
                var result = await _sedoOrderService.QueryPurchaseClientAsync(new PurchaseClientQueryDto()
                {
                    DistributorId = _distributorId,
                    BranchId = _branchId,
                    CompanyId = _companyId,
                    CustId = _customerId,
                    SedoDetailList = new List<PurchasePriceDetailQueryDto>
                    {
                        new()
                        {
                            IsWelnoto = IsWelnoto,
                            ProdId = Id,
                            UnitId = (long)unitId,
                            WareHouseId = WarehouseId
                        }
                    }
                }, RequestCancellationTokenSource.Token)
                    .ContinueWith(task =>
                    {
                        if (task.Result?.IsTob ?? false)
                        {
                            var item = task.Result?.Details?.FirstOrDefault();
                            return new { OmsClientCode = item?.OmsClientCode, PurchasePrice = item?.PurchasePrice };
                        }
                        return null;
                    })
                    .IgnoreExceptionAsync();
                PurchaseClientCode = result?.OmsClientCode;
                UnlockPurchasePrice = result?.PurchasePrice;

            }

            // With no client code, the matching step is skipped and the purchase fields keep their
            // values.
            if (!string.IsNullOrEmpty(PurchaseClientCode))
            {
                // Matching runs with CancellationToken.None, so cancelling
                // RequestCancellationTokenSource stops the client lookup but not this call.
                var result = IsNonePickPurchase ? null : await _sedoOrderService.AutoMatchPurchasePriceAsync(new AutoMathPurchaseQueryDto()
                {
                    DistributorId = _distributorId,
                    ProdId = Id,
                    ProductClientCode = PurchaseClientCode,
                    Qty = totalQty,
                    UnitId = (long)unitId,
                    RuleCode = BindRule?.RuleRatio.RuleCode,
                    ChannelTypeId = ChannelTypeId,
                    BusinessLineId = BusinessLine,
                }, CancellationToken.None)
                    .IgnoreExceptionAsync();
                if (result is not null)
                {
                    PurchaseOrderId = result.BillId;
                    PurchaseOrderNumber = result.BillNo;
                    PurcahseOrderDetailId = result.DetlId;
                    PurchasePrice = result.Price;
                    UpdateCart(false);
                }
                else
                {
                    ClearPurchaseInfo(false);
                    // With no match, or after an empty popup pick, the price falls back to the one
                    // from the client lookup, or 0.
                    PurchasePrice = UnlockPurchasePrice ?? 0;
                    UpdateCart(false);
                }
            }
            // Reached only after both awaits, so a call that arrived in between is run once here.
            _isRunningPurchaseOrderRequest = false;

            if (_isBackpressurePurchaseOrderRequest)
            {
                _isBackpressurePurchaseOrderRequest = false;
                // ReSharper disable once FireAndForgetAsyncIsOnlyCultureOfAsyncMethodWithNoArguments
                QueryPurchaseOrderInfoAsync();
            }
        }

        /// <summary>
        /// Because the purchase lookup uses WarehouseId, a warehouse change clears and re-queries
        /// it. The exception is a locked cart line that already carries an order number, which is
        /// kept.
        /// </summary>
        protected override void OnWarehouseChanged()
        {
            base.OnWarehouseChanged();
            if (IsCartForbidden && !string.IsNullOrEmpty(CartItem.PurchaseOrderNumber))
            {
                return;
            }

            ClearPurchaseInfo(true);
            QueryPurchaseOrderInfoAsync();
        }



        /// <summary>
        /// 绑定事件
        /// </summary>
        void RegisterEvents()
        {
            // Only the constructor that takes an order type subscribes.
            EventBus.Current.PurchaseGiftPromotionUpdate += OnProductGiftPromotionUpdate;
        }

        /// <summary>
        /// 卸载事件
        /// </summary>
        void UnRegisterEvents()
        {
            EventBus.Current.PurchaseGiftPromotionUpdate -= OnProductGiftPromotionUpdate;
        }
        
        /// <summary>
        /// Re-applies the promotion tier to the units and recomputes their state after a
        /// gift-promotion update.
        /// </summary>
        void OnProductGiftPromotionUpdate(object sender, EventArgs empty)
        {
            FetchPromotionSpecialToUnits();
            SetCurrentStateWithQuantity(PromotionSpecial?.PromotionPlanMatchResultDto);
        }
        /// <summary>
        /// 商品相关的初始化
        /// </summary>
        /// <param name="productDto"></param>
        protected override void InitWithProductDto(ProductDto productDto)
        {
            base.InitWithProductDto(productDto);
            // A locked cart line with an existing purchase order number keeps it instead of being
            // re-queried.
            if (IsCartForbidden && !string.IsNullOrEmpty(CartItem.PurchaseOrderNumber))
            {
                return;
            }
            QueryPurchaseOrderInfoAsync();
        }

        /// <summary>
        /// 被购物车激活的时候
        /// </summary>
        /// <param name="cartItem"></param>
        protected override void AfterInit(CartItem cartItem)
        {
            // For a non-return item loaded from an SA bill, the line's own min-unit quantity is
            // recorded as stock the bill already used, along with the bill's warehouse. The stock
            // queries then add it back.
            if (!IsSaleReturn && IsFromBill)
            {
                if (OrderType == OrderTypeEnum.SA)
                {
                    HasUsedByOrderStock = TotalMinQuantity;
                    OriginalWarehouseId = cartItem.WarehouseId;
                }
            }
            // Runs before the early return, so virtual-bill and pick-only items still get their
            // unit callbacks.
            InitPrice(cartItem);
            if (IsVirtualBill || IsPickOnly)
            {
                return;
            }
            // Not awaited; the summed stock loads alongside the warehouse setup below.
            SumStock();
            //整体退单的销售开单添加商品的时候，接受从外部传参（加载单据带入库的）
            if (cartItem.WarehouseId != 0)
            {
                // Takes the warehouse carried by the cart item when it has one, then loads that
                // warehouse's stock.
                WarehouseId = cartItem.WarehouseId;
                WarehouseName = cartItem.WarehouseName;
                SetProductStock();
            }
            else
            {
                // With no warehouse on the cart item, the default warehouse is loaded instead
                // (also unawaited).
                DefaultWarehouse();
            }
        }

        /// <summary>
        /// 设置商品库存
        /// </summary>
        /// <returns></returns>
        internal async Task SumStock()
        {
            var stock = await _productService.GetProductSumStockAsync(_distributorId, _companyId, _branchId, Id, onlyVanSale: IsVanSale)
                .IgnoreExceptionAsync();
            // The bill's used stock is added back and the sum is converted from min units. For
            // example, 100 + 24 with MinUnitFactor 12 gives about 10.33.
            stock = stock + HasUsedByOrderStock;
            stock = stock / MinUnitFactor;
            SumAStock = stock;
        }

        /// <summary>
        /// 初始化仓库
        /// </summary>
        /// <returns></returns>
        async Task DefaultWarehouse()
        {
            if (IsVirtualBill || IsPickOnly)
            {
                return;
            }
            var warehouse = await _productService.GetDefaultWareHouseAsync(GetService<IBaseDataService>(), _companyId, _distributorId, IsVanSale)
                .IgnoreExceptionAsync();

            // With no default warehouse the id becomes 0, which the purchase query treats as no
            // warehouse.
            WarehouseId = warehouse?.Id ?? 0;
            WarehouseName = warehouse?.Name;

            UpdateCart(true);
            SetProductStock();
        }

        protected override async Task QueryBindAsync()
        {
            // After the base bind lookup, every unit gets the product's target-bound flag.
            await base.QueryBindAsync();
            //销售采购单模式下单品监管多品直接修改单品的绑定类型
            foreach (var unit in Units)
            {
                unit.IsTargetBoundType = IsTargetBoundType;
            }
        }
        /// <summary>
        /// 初始化价格（根据当前单位）
        /// </summary>
        void InitPrice(CartItem product)
        {
            // One unit factor, built from the cart item's unit names and factors, is shared by all
            // units.
            var unitFactor = ProductUnitHelper.GetUnitFactor(product.BaseUnit, product.AuxFactor, product.AuxUnitName, product.MinFactor, product.MinUnitName);
            Units.ForEach(u =>
            {
                u.UnitFactor = unitFactor;
                u.ChangeAction = OnUnitItemChanged;
                u.QuantityFocusChanged = QuantityFocusChanged;
                // Button changes go to CheckBindRule, as focus loss does.
                u.ModifyButtonChanged = CheckBindRule;
                if (IsVirtualBill || IsPickOnly)
                {
                    // Virtual-bill and pick-only units get no price fetcher and no usable-stock
                    // function.
                    u.InitFunc(null, null);
                    return;
                }
                u.InitFunc(FetchPriceAsync, GetUsableMinStock);
            });
            if (IsVirtualBill || IsPickOnly)
            {
                return;
            }
            // Promotion and purchase lookups apply only to normal items.
            FetchPromotionSpecialToUnits();
            SetCurrentStateWithQuantity(PromotionSpecial?.PromotionPlanMatchResultDto);
            if (IsCartForbidden && !string.IsNullOrEmpty(CartItem.PurchaseOrderNumber))
            {
                return;
            }
            QueryPurchaseOrderInfoAsync();

        }

        /// <summary>
        /// The bind-ratio rounding runs only when the quantity field loses focus, not on each
        /// keystroke.
        /// </summary>
        void QuantityFocusChanged(ProductUnitViewModel unit, bool focus)
        {
            if (!focus)
            {
                CheckBindRule(unit);
            }
        }
       

        /// <summary>
        /// Rounds the unit quantity so its min-unit count fits the single-product bind ratio.
        /// Example: ProductBaseRatio 5 with MinFactor 12 gives 60, and a target giving 36 makes the
        /// GCD 12, so the step is 5. With Quantity 2, Factor 1 and MinFactor 12, minQty is 24,
        /// which is not a multiple of 5. Then ratio = LCM(12,5)/12 = 5 and mul = 0, so Quantity
        /// becomes 5, or 0 when minus.
        /// </summary>
        async void CheckBindRule(ProductUnitViewModel unit, bool minus = false)
        {
            await _checkBindSlim.WaitAsync();
            if (BindRule is { BindType: SedoProductBindType.Single })
            {
                if (BindRule.RuleRatio.BindTarget?.Count > 0)
                {
                    // The cast to int truncates fractional ratios.
                    int minUnitratio = (int)(BindRule.RuleRatio.ProductBaseRatio * unit.MinFactor);
                    var minQty = decimal.Round(unit.Quantity * unit.MinFactor / unit.Factor, SystemParamHelper.QuantityDecimalLength);
                    // All target product lookups start at once and are awaited in order. A failed
                    // lookup uses min factor 1.
                    var tasks = BindRule.RuleRatio.BindTarget.Select(async t =>
                    {
                        var dt = await _productService.GetProductsAsync(new List<long> { t.ProductId }).IgnoreExceptionAsync();
                        var unitRatio = (int)(t.ProductBaseUnitQuantityRatio * (dt?.FirstOrDefault()?.MinFactor ?? 1M));
                        return unitRatio;
                    }).ToList();
                    var ratios = new List<int> { minUnitratio };
                    foreach (var task in tasks)
                    {
                        ratios.Add(await task);
                    }
                   
                    // GCD of this product's ratio and every target ratio, used to reduce this
                    // product's ratio.
                    var common = ratios[0];
                    for (int i = 0; i < ratios.Count - 1; i++)
                    {
                        common = MathUtil.GCD(common, ratios[i + 1]);
                    }
                   
                    minUnitratio = minUnitratio / common;
                    if (minQty % minUnitratio != 0)
                    {
                        var ratio = (decimal)MathUtil.LCM((int)unit.MinFactor, minUnitratio)/ unit.MinFactor;
                        var mul = (int)(minQty / (unit.MinFactor * ratio));
                        // Without minus the quantity rounds up to the next allowed multiple; with
                        // minus it rounds down.
                        unit.Quantity = (mul + (minus ? 0 : 1)) * ratio * unit.Factor;
                    }
                    UpdateCart(true);
                }
            }
           // Releases the gate so the next queued check can run.
           _checkBindSlim.Release();
        }

        /// <summary>
        /// 将商品的促销活动更新到商品单位中
        /// </summary>
        private void FetchPromotionSpecialToUnits()
        {
            // Maps the promotion tier onto each unit. Outside the cart it always counts as
            // matched. From the cart, the total min quantity must lie between MinQuantityOfMinUnit
            // and RemainQuantity. For example, with min 24 and remaining 100, a total of 27
            // matches.
            var promotionSpecial = GetPromotionSpecial();
            if (promotionSpecial is not null && promotionSpecial.IsValid())
            {
                var minUnitId = Units.FirstOrDefault(u => u.UnitType == UnitTypeEnum.Min)?.Id;
                //只在最后编辑的状态起作用
                var totalMinQuantity = decimal.Round(Units.Sum(u => u.MinUnitQuantity * u.Quantity), SystemParamHelper.QuantityDecimalLength);
                bool isMatch = !IsFromCart || (decimal.Round(promotionSpecial.RemainQuantity(), SystemParamHelper.QuantityDecimalLength) >= totalMinQuantity &&
                     decimal.Round(promotionSpecial.MinQuantityOfMinUnit, SystemParamHelper.QuantityDecimalLength) <= totalMinQuantity);
                foreach (var unit in Units)
                {
                    unit.SetPromotionItem(promotionSpecial.Map(unit.UnitType, unit.Id, minUnitId), isMatch);
                }
            }
        }

        /// <summary>
        /// 获取商品的促销信息
        /// </summary>
        /// <returns></returns>
        PromotionPlanMatchResultDto GetPromotionSpecial()
        {
            // Items of type 临期QRCode get no promotion.
            if (_orderItemType == OrderItemType.临期QRCode)
            {
                return null;
            }
            //已经有促销档不获取新的促销档
            if (PromotionSpecial is not null)
            {
                // The first tier found is kept for the item's lifetime, so later calls do not look
                // it up again.
                return PromotionSpecial.PromotionPlanMatchResultDto;
            }
            var promotionSpecial = _sedoOrderService.FindPromotionByRequest(Id, _customerId, _distributorId, BillId);
            if (promotionSpecial is null)
            {
                return null;
            }
            // Stored through the property, so IsPromotionUnitValid is raised too.
            PromotionSpecial = new PromotionUnitWrapper(promotionSpecial);
            return PromotionSpecial.PromotionPlanMatchResultDto;
        }

        /// <summary>
        /// 状态发生改变的时候
        /// </summary>
        protected virtual async void OnUnitItemChanged(ProductUnitViewModel unit, ChangeType changeType)
        {
            // Quantity edits re-check whether the total still falls inside the promotion window
            // and switch the tier price on or off to match.
            if (changeType == ChangeType.Quantity)
            {
                // While set, Price changes reported through this same callback skip the price
                // branch, so the price-type switching below cannot re-enter it.
                _isCheckingQuantity = true;
                //计算之前的状态
                var promotionSpecial = GetPromotionSpecial();
                SetCurrentStateWithQuantity(promotionSpecial);
                if (promotionSpecial is not null)
                {
                    //续换提价档
                    var totalQuantity = decimal.Round(Units.Sum(u => u.MinUnitQuantity * u.AllSpecialQuantity), SystemParamHelper.QuantityDecimalLength);
                    //是否满足折扣条件（条件要实时检查数量，又不能影响价档）
                    bool isMatch = decimal.Round(promotionSpecial.RemainQuantity(), SystemParamHelper.QuantityDecimalLength) >= totalQuantity &&
                        decimal.Round(promotionSpecial.MinQuantityOfMinUnit, SystemParamHelper.QuantityDecimalLength) <= totalQuantity;
                    foreach (var unitItem in Units)
                    {
                        // Example: with RemainQuantity 100 and a minimum of 24, a total of 27
                        // enables the tier, and a total of 120 disables it.
                        unitItem.SwitchPriceTypeActiveAsync(PriceType.ItemSpecial, isMatch);
                        // Units whose price type disagrees with the match result are reset to
                        // their default price type.
                        if ((!isMatch && unitItem.PriceType == PriceType.ItemSpecial) ||
                            (isMatch && unitItem.PriceType != PriceType.ItemSpecial))
                        {
                            unitItem.DefaultPriceType(false);
                        }

                    }
                }
                // The purchase query started after this is not awaited; its own flags absorb
                // overlapping calls.
                _isCheckingQuantity = false;
                //检查采购价格（数量变化的时候）
                QueryPurchaseOrderInfoAsync();

                UpdateTotalQuantity();
            }
            else if (changeType == ChangeType.Price && !_isCheckingQuantity)
            {
                // A price edit counts only units whose price equals the tier price. For example,
                // PriceOfMinUnit 2 for a 12-piece box gives 24, so a box priced 24 counts its
                // min-unit quantity.
                var promotion = GetPromotionSpecial();
                if (promotion is not null)
                {
                    //计算当前单位（非“提价档”）提价的数量
                    var totalQuantity = Units.Sum(u =>
                      decimal.Round(promotion.PriceOfMinUnit * promotion.MinUnitQuantity(u.UnitType), SystemParamHelper.CurrencyDecimalLength) == decimal.Round(u.Price,SystemParamHelper.CurrencyDecimalLength) ?
                      u.MinUnitQuantity * u.AllSpecialQuantity : 0);
                    //条件要实时检查数量，validCount用于检查数量同样适用
                    totalQuantity = decimal.Round(totalQuantity, SystemParamHelper.QuantityDecimalLength);
                    var match = decimal.Round(promotion.RemainQuantity(), SystemParamHelper.QuantityDecimalLength) >= totalQuantity &&
                        decimal.Round(promotion.MinQuantityOfMinUnit, SystemParamHelper.QuantityDecimalLength) <= totalQuantity;
                    foreach (var unitItem in Units)
                    {
                        unitItem.SwitchPriceTypeActiveAsync(PriceType.ItemSpecial, match);
                        if ((!match && unitItem.PriceType == PriceType.ItemSpecial) ||
                            (match && unitItem.PriceType != PriceType.ItemSpecial))
                        {
                            // Here the unit re-checks its price type instead of resetting it,
                            // which keeps a price the user typed.
                            unitItem.CheckPriceType();
                        }

                    }
                }
                SetCurrentStateWithQuantity(promotion);
            }

            // Every change type ends by pushing the line to the cart and refreshing the derived
            // totals.
            UpdateCart(true);
            RaisePropertyChanged(nameof(TotalPrice));
            RaisePropertyChanged(nameof(TotalQuantity));
            RaisePropertyChanged(nameof(TotalTon));
        }
        public override void UpdateTotalQuantity()
        {
            // Adds notifications for this class's own derived totals to the base refresh.
            base.UpdateTotalQuantity();
            RaisePropertyChanged(nameof(TotalPrice));
            RaisePropertyChanged(nameof(TotalQuantity));
            RaisePropertyChanged(nameof(TotalTon));
        }
        /// <summary>
        /// 用于设置初始状态的
        /// </summary>
        /// <param name="promotion"></param>
        private void SetCurrentStateWithQuantity(PromotionPlanMatchResultDto promotion)
        {
            // No tier means nothing to set. Otherwise each unit gets the min-unit total of units
            // priced exactly at the tier price.
            if (promotion is null)
            {
                return;
            }
            var totalValidQuantity = Units.Sum(unit =>
                    decimal.Round(promotion.PriceOfMinUnit * promotion.MinUnitQuantity(unit.UnitType), SystemParamHelper.CurrencyDecimalLength) == unit.Price ?
                    decimal.Round(unit.Quantity * unit.MinUnitQuantity, SystemParamHelper.QuantityDecimalLength) : 0);
            foreach (var unit in Units)
            {
                unit.SetCurrentStateWithQuantity(totalValidQuantity);
            }
        }

        /// <summary>
        /// 查看可售库存
        /// </summary>
        /// <returns></returns>
        decimal GetUsableMinStock()
        {
            // Remaining stock in min units. For example, MinStock 120 minus TotalQuantity 4 times
            // MinUnitFactor 12 gives 72.
            return MinStock - TotalQuantity * MinUnitFactor;
        }
        /// <summary>
        /// 选择仓库
        /// </summary>
        /// <returns></returns>
        private async Task OnChooseWarehouse()
        {
            // A target-bound product cannot change its warehouse.
            if (IsTargetBoundType)
            {
                return;
            }
            var page = new WarehousePickPage() { SelectedId = WarehouseId };
            page.SetCondition(_distributorId, _companyId, _branchId, IsVanSale);
            // Passes the bill's original warehouse and used stock together with the product's unit
            // info.
            page.SetProductInfo(Id, CartItem?.MinFactor ?? 1, CartItem?.BaseUnit,
                OriginalWarehouseId, HasUsedByOrderStock);
            page.SelectCallback = (result) =>
            {
                // The chosen warehouse goes to the cart first; its stock then loads without being
                // awaited, and the popup closes.
                WarehouseId = result.Id;
                WarehouseName = result.Name;
                UpdateCart(true);
                // ReSharper disable once FireAndForgetAsyncIsOnlyCultureOfAsyncMethodWithNoArguments
                //设置商品的计算库存
                SetProductStock();

                NavigationHelper.PopPopup();
            };
            await NavigationHelper.PushPopupAsync(page);
        }

        /// <summary>
        /// 设置商品的库存（指定的仓库）
        /// </summary>
        internal async Task SetProductStock()
        {
            if (IsVirtualBill || IsPickOnly)
            {
                return;
            }
            try
            {
                // Stock arrives in min units. For example, 96 plus 24 used by the bill in the same
                // warehouse gives MinStock 120, and with MinFactor 12 Stock becomes 10.
                var stock = await _productService.GetProductStockAsync(_distributorId, _companyId, _branchId, Id, WarehouseId,
                    IsVanSale == true);
                //检查单据的情况下，添加单据使用的数量作为留存库存使用
                stock += WarehouseId == OriginalWarehouseId ? HasUsedByOrderStock : 0;
                Stock = stock / (CartItem?.MinFactor ?? 1);
                MinStock = stock;
                if (CartItem != null)
                {
                    CartItem.Stock = Stock;
                }
            }
            catch
            {
                // On failure only Stock is reset; MinStock and the cart item keep their earlier
                // values.
                Stock = 0;
            }
        }


        public async void OnSelectChanged()
        {


        }

        /// <summary>
        /// 拉取单位报价
        /// </summary>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns></returns>
        async Task<List<UnitPriceItem>> FetchPriceSetAsync(CancellationToken cancellationToken)
        {
            // All units share one fetch of the product's price list.
            if (_unitPriceItemsCache != null)
            {
                return _unitPriceItemsCache;
            }

            // Takes only the Items list from the response and runs that step synchronously on
            // completion.
            var prices = await _productService.GetProductPriceAsync(_customerId, Id, cancellationToken)
                .ContinueWith(task => task.Result?.Items, cancellationToken, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default)
                .IgnoreExceptionAsync();
            _unitPriceItemsCache = new List<UnitPriceItem>();
            if (prices is not null)
            {
                _unitPriceItemsCache.AddRange(prices);
            }
            return _unitPriceItemsCache;
        }


        /// <summary>
        /// 拉取报价
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns></returns>

        Task<List<ProductUnitPriceItem>> FetchPriceAsync(ProductUnitViewModel unit, CancellationToken cancellationToken = default)
        {

            // Each unit receives only the price items whose ProdUnitId matches its id, mapped to
            // unit price items.
            return FetchPriceSetAsync(cancellationToken)
                       .ContinueWith(task =>
                       {
                           var priceSets = task.Result;
                           //无报价
                           if (priceSets is null)
                           {
                               return null;
                           }
                           return priceSets
                                  .Where(priceSet => priceSet.ProdUnitId == unit.Id)
                                  .Select(priceSet => priceSet.Map())
                                  .ToList();
                       }, cancellationToken);

        }

        /// <summary>
        /// Removes the promotion event handler that RegisterEvents added.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            UnRegisterEvents();
        }
    }
}
