/*
 * Holds the state of one product row on an ordering screen and keeps it in step with the shared
 * cart in CartService.Current. An item is filled in one of two ways. It can be filled from a cart
 * entry, whose setter copies product fields, units, batches and locked unit prices into the model.
 * Or it can be filled from a ProductDto loaded by product id, after which a new CartItem is built
 * and assigned. Changes to selection, remark, warehouse name or warehouse id push the model back
 * into the cart through UpdateCart, which runs one background write at a time and queues one more
 * write if changes arrive meanwhile. For primary sales, a bind rule is fetched once and then
 * applied or dropped each time the warehouse changes, depending on whether that warehouse passes
 * IsWarehouseTobAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Extensions.Service;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models.Sedo;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder;
using LanvoBex.Mobile.Core.ViewModels.Product;
using LanvoBex.Mobile.Core.Views.Bills.SedoOrder;
using LanvoBex.Mobile.Core.Views.Product.Batch;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    /// <summary>
    /// Base view model for a selectable product row: selection, units, batches, purchase-order data
    /// and bind rules all feed into a single CartItem that is written to the shared cart.
    /// </summary>
    public class BaseProductItemModel : ViewModelBase
    {
        private bool _isSelected;

        private bool _isFavorite;
        private string _showBarCode;
        private bool _isLast;
        internal IProductService _productService;
        private string _baseUnitName;
        private string _name;
        private string _code;
        private string _minbarCode;
        private decimal _stock;
        /// <summary>
        /// Batch wrappers for this product; SyncBatches always treats the first entry as the one to
        /// activate, and each unit gets its own list copy of these.
        /// </summary>
        public ObservableRangeCollection<BatchWarpeper> Batches { get; set; } = new ObservableRangeCollection<BatchWarpeper>();
        public ObservableRangeCollection<ProductUnitViewModel> Units { get; } = new ObservableRangeCollection<ProductUnitViewModel>();

        private string _warehouseName;
        private long _warehouseId;
        private string _photoPath;
        /// <summary>
        /// True while a background cart write is running; it is volatile because the write clears
        /// it on a thread-pool thread while UpdateCart reads it on the caller's thread.
        /// </summary>
        private volatile bool _isUpdatingCart;
        internal OrderTypeEnum _orderType;
        internal CancellationTokenSource _cartTokenSource;
        internal OrderItemType _orderItemType;
        private decimal _sumStock;
        private string _remark;
        private bool _isPickEnabled = true;
        private CartItem _cartItem;
        /// <summary>
        /// Context ids passed to the gift and special-price lookups, the cart write and the
        /// bind-rule query; CloneWith copies them from another model.
        /// </summary>
        internal long _companyId;
        internal long _distributorId;
        /// <summary>
        /// Used only in the bind-rule query and copied by CloneWith.
        /// </summary>
        internal long _branchId;
        internal long _customerId;
        private string _purchaseOrderNumber;
        private string _purchaseClientCode;
        private ISedoOrderService _sedoOrderService;
        private BatchWarpeper _activeBatch;
        private bool _isModifyItem;
        private decimal _purchasePrice;
        private BindRuleInfo _bindRuleInfo;
        /// <summary>
        /// Starts as PickToorder; once a bind rule is assigned it becomes that rule's type, or
        /// OrderAndIssue when the rule is null.
        /// </summary>
        private SedoProductBindType _bindType = SedoProductBindType.PickToorder;
        /// <summary>
        /// Records that UpdateCart was called during a running write, so exactly one follow-up
        /// write runs afterwards; any number of calls made meanwhile collapse into that one write.
        /// </summary>
        private volatile bool _updateCartBackpressure;
        private object bindRuleLock = new object();

        #region constructure

        /// <summary>
        /// Resolves the two services only; Main, Detail and Divider stay null until the public
        /// constructor or CloneWith sets them.
        /// </summary>
        internal BaseProductItemModel()
        {
            _productService = GetService<IProductService>();
            _sedoOrderService = GetService<ISedoOrderService>();
        }

        /// <summary>
        /// The Detail row is built only on first access of Detail, while Main and Divider are built
        /// right away, all pointing back at this model.
        /// </summary>
        public BaseProductItemModel(OrderTypeEnum orderType, OrderItemType orderItemType) : this()
        {
            Main = new ProductItem(this, ItemType.Main);
            DetailLazy = new Lazy<ProductItem>(() => new ProductItem(this, ItemType.Detail));
            Divider = new ProductItem(this, ItemType.Divider);
            _orderType = orderType;
            _orderItemType = orderItemType;
        }

        #endregion

        #region 下单相关

        public bool IsDistributorBatch { get; set; }

        /// <summary>
        /// 是否可选择采购单
        /// </summary>
        public bool IsSelectPurchaseOrderEnabled => !string.IsNullOrEmpty(_purchaseClientCode);

        /// <summary>
        /// 是否可查看采购单价格
        /// </summary>
        public bool IsCheckPurchasePriceEnabled =>
            FunctionalAuthHelper.Instance.FindAuth(
                Component.Enums.MoudleDefine.BillOrder.Bill.Function.PurchaseOrderPrice);

        /// <summary>
        /// Requires both the permission and a positive price; the PurchasePrice setter re-raises
        /// this, but a change in permission does not.
        /// </summary>
        public bool IsShowPurchasePrice => IsCheckPurchasePriceEnabled && PurchasePrice > 0;

        /// <summary>
        /// 业务线
        /// </summary>
        public BusinessLineEnum BusinessLine { get; set; }

        public bool IsOpenPurchaseOrder { get; set; }

        /// <summary>
        /// Stored without SetProperty, so bindings are notified only for
        /// IsSelectPurchaseOrderEnabled and not for PurchaseClientCode itself.
        /// </summary>
        public string PurchaseClientCode
        {
            get => _purchaseClientCode;
            set
            {
                _purchaseClientCode = value;
                RaisePropertyChanged(nameof(IsSelectPurchaseOrderEnabled));
            }
        }

        /// <summary>
        /// 解锁的价格
        /// </summary>
        public decimal? UnlockPurchasePrice { get; set; }

        #endregion


        /// <summary>
        /// 是否赠品
        /// </summary>
        public bool IsFullGift
        {
            get
            {
                // Because && binds tighter than ||, a FullGiftEntry item counts as a gift without
                // the IsGift lookup, while a FullGiftRule item also needs IsGift to be true; both
                // also require a PrimarySales or Gift order type.
                return OrderType.IsIncludeIn(OrderTypeEnum.PrimarySales, OrderTypeEnum.Gift) &&
                       (ProductFullGiftHelper.Instance.IsGift(_companyId, _distributorId, _customerId, Id) &&
                        OrderItemType == OrderItemType.FullGiftRule ||
                        OrderItemType == OrderItemType.FullGiftEntry);
            }
        }

        /// <summary>
        /// 是否特价
        /// </summary>
        public bool IsSpecialPrice
        {
            get
            {
                // True only for PrimarySales or Gift orders where the helper reports a special
                // price for this company, distributor, customer and product.
                return OrderType.IsIncludeIn(OrderTypeEnum.PrimarySales, OrderTypeEnum.Gift) &&
                       ProductFullGiftHelper.Instance.IsSpecialPrice(_companyId, _distributorId, _customerId, Id);
            }
        }

        public bool IsFromCart { get; set; }

        internal ProductStandardConstraint StandardConstraint { get; private set; }

        /// <summary>
        /// 满赠ID
        /// </summary>
        public long FullGiftId { get; set; }

        /// <summary>
        /// The result of SetProperty is ignored, so OnSelected runs on every assignment of true,
        /// even when the item was already selected.
        /// </summary>
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                SetProperty(ref _isSelected, value);
                if (value)
                {
                    OnSelected();
                }
            }
        }

        public bool IsFavorite
        {
            get => _isFavorite;
            set => SetProperty(ref _isFavorite, value);
        }

        public bool IsSaleReturn { get; set; }

        public bool IsBatchEnabled
        {
            get
            {
                // Batch picking is open only for distributor-batch items that are not sale returns
                // and are FullGiftRule or PromotionRule items; even then it is closed for items
                // bound as a Specify target.
                if (!IsSaleReturn && IsDistributorBatch &&
                    (OrderItemType == OrderItemType.FullGiftRule ||
                     OrderItemType == OrderItemType.PromotionRule))
                {
                    return BindType != SedoProductBindType.Specify;
                }

                return false;
            }
        }

        public bool IsWelnoto { get; set; }

        public OrderTypeEnum OrderType => _orderType;

        /// <summary>
        /// This and the other plain field-backed properties raise no change events;
        /// ResetWithCartItem raises them in one batch after copying from the cart.
        /// </summary>
        public string ShowBarCode
        {
            get => _showBarCode;
            set => _showBarCode = value;
        }

        public bool IsLast
        {
            get => _isLast;
            internal set => _isLast = value;
        }

        /// <summary>
        /// Overwritten with the cart entry's product id whenever CartItem is assigned.
        /// </summary>
        public long Id { get; internal set; }

        public string BaseUnitName
        {
            get => _baseUnitName;
            set => _baseUnitName = value;
        }

        public string Name
        {
            get => _name;
            set => _name = value;
        }

        public string Code
        {
            get => _code;
            set => _code = value;
        }

        public string SapCode { get; set; }

        public long ExtProdLineId { get; set; }

        public string MinBarCode
        {
            get => _minbarCode;
            set => _minbarCode = value;
        }

        internal long? ChannelTypeId { get; set; }

        public long CompanyId => _companyId;

        public long DistributorId => _distributorId;

        public long CustomerId => _customerId;

        public bool IsPickEnabled
        {
            get => _isPickEnabled;
            set => SetProperty(ref _isPickEnabled, value);
        }

        /// <summary>
        /// Set by ActiveForBatch to the batch whose index is passed down to every unit.
        /// </summary>
        public BatchWarpeper ActiveBatch
        {
            get => _activeBatch;
            set => SetProperty(ref _activeBatch, value);
        }

        /// <summary>
        /// True when any batch has IsDefault false; it is not raised on its own, so SyncBatches
        /// raises it after each rebuild.
        /// </summary>
        public bool IsExistsLegalBatches => Batches.Any(batch => !batch.Batch.IsDefault);

        public decimal Stock
        {
            get => _stock;
            set => SetProperty(ref _stock, value);
        }

        public OrderItemType OrderItemType => _orderItemType;

        /// <summary>
        /// Besides notifying, this writes the cart with updateUnits false, so unit data is not
        /// pushed for a warehouse-name change.
        /// </summary>
        public string WarehouseName
        {
            get => _warehouseName;
            protected set
            {
                SetProperty(ref _warehouseName, value);
                UpdateCart(false);
            }
        }

        public string WarehouseTypeCode { get; set; }

        /// <summary>
        /// When the item moves from one set warehouse to another while real batches exist,
        /// SwtichBatchesCommand first folds the batch quantities back into the units. The first
        /// assignment from 0 skips this step. The new id is then stored, and OnWarehouseChanged
        /// writes the cart and re-evaluates the bind rule.
        /// </summary>
        public long WarehouseId
        {
            get => _warehouseId;
            set
            {
                if (_warehouseId == value) return;

                if (_warehouseId != 0 && IsExistsLegalBatches)
                {
                    SwtichBatchesCommand.Execute(null);
                }

                SetProperty(ref _warehouseId, value);
                OnWarehouseChanged();
            }
        }

        public string PhotoPath
        {
            get => _photoPath;
            set => _photoPath = value;
        }

        public decimal SumAStock
        {
            get => _sumStock;
            set
            {
                SetProperty(ref _sumStock, value);
                RaisePropertyChanged(nameof(SumAStockStr));
            }
        }

        /// <summary>
        /// Sum of WeightTon over all units; it is computed on read and no change event is raised
        /// for it.
        /// </summary>
        public decimal TotalTon => Units.Sum(u => u.WeightTon);

        /// <summary>
        /// The format "#0.####" keeps at most four decimals and drops trailing zeros, for example
        /// 12.50 gives "12.5" and 0 gives "0".
        /// </summary>
        public string SumAStockStr => SumAStock.ToString("#0.####");

        /// <summary>
        /// Raises no property change; the cart is written only when the new text differs from the
        /// old, so reassigning the same remark causes no write.
        /// </summary>
        public string Remark
        {
            get => _remark;
            set
            {
                var oldRemark = _remark;
                _remark = value;
                if (!string.Equals(oldRemark, value)) UpdateCart();
            }
        }

        public string SimpleName { get; set; }
        public long CategoryId { get; set; }
        public string FactoryCode { get; set; }
        public long ProdBrandId { get; set; }
        public bool IsWeight { get; set; }

        /// <summary>
        /// 是否无提货采购
        /// </summary>
        public bool IsNonePickPurchase { get; set; }

        public string MinUnitName { get; set; }

        public decimal MinUnitFactor { get; set; }

        /// <summary>
        /// 采购单号
        /// </summary>
        public string PurchaseOrderNumber
        {
            get => _purchaseOrderNumber;
            set => SetProperty(ref _purchaseOrderNumber, value);
        }

        /// <summary>
        /// Lists only units with a positive quantity, each followed by a space; for example,
        /// quantities 2 and 5 on units named A and B give "2A 5B ", with a trailing space.
        /// </summary>
        public string ActiveQuantityText
        {
            get
            {
                StringBuilder text = new StringBuilder();
                foreach (var u in Units)
                {
                    if (u.Quantity > 0)
                    {
                        text.Append(u.Quantity).Append(u.Name).Append(" ");
                    }
                }

                return text.ToString();
            }
        }

        public string TotalQuantityText
        {
            get
            {
                StringBuilder text = new StringBuilder();

                // Adds up quantities per unit id across the SpecialList of every batch; for
                // example, unit 7 with 3 in one batch and 2 in another gives "5" plus that unit's
                // name.
                var totals = Batches.SelectMany(batch => batch.SpecialList)
                    .GroupBy(special => special.UnitId)
                    .Select(special =>
                    {
                        var sum = special.Any() ? special.Sum(s => s.Qty) : 0;
                        var first = special.FirstOrDefault();
                        return new {UnitId = first?.UnitId, UnitName = first?.UnitName, total = sum};
                    });

                foreach (var u in totals)
                {
                    if (u.total > 0)
                    {
                        text.Append(u.total).Append(u.UnitName).Append(" ");
                    }
                }

                return text.ToString();
            }
        }

        /// <summary>
        /// 是否修改单
        /// </summary>
        public bool IsModifyItem
        {
            get => _isModifyItem;
            // IsSwitchSelectedEnabled depends on this flag, so it is re-raised; a modify item
            // cannot be toggled in or out of the cart.
            set
            {
                _isModifyItem = value;
                RaisePropertyChanged(nameof(IsSwitchSelectedEnabled));
            }
        }

        /// <summary>
        /// 采购单Id
        /// </summary>
        public long PurchaseOrderId { get; set; }

        /// <summary>
        /// 采购单明细Id
        /// </summary>
        public long PurcahseOrderDetailId { get; set; }

        /// <summary>
        /// 采购价格
        /// </summary>
        public decimal PurchasePrice
        {
            get => _purchasePrice;
            set
            {
                SetProperty(ref _purchasePrice, value);
                RaisePropertyChanged(nameof(IsShowPurchasePrice));
            }
        }

        /// <summary>
        /// 是否商城商品
        /// </summary>
        public bool IsMall { get; set; }

        /// <summary>
        /// 有效库存是否必填
        /// </summary>
        public bool IsRequiredValidStock { get; set; }

        /// <summary>
        /// Falls back to Name when SimpleName is null or empty.
        /// </summary>
        public string ShowProductName => string.IsNullOrEmpty(SimpleName) ? Name : SimpleName;

        /// <summary>
        /// 主体
        /// </summary>
        public ProductItem Main { get; set; }

        /// <summary>
        /// 横向分隔线
        /// </summary>
        public ProductItem Divider { get; set; }

        /// <summary>
        /// Replaced by CloneWith with a lazy value that builds the Detail row on the source model
        /// instead of this one.
        /// </summary>
        public Lazy<ProductItem> DetailLazy { get; set; }
        public ProductItem Detail => DetailLazy.Value;

        /// <summary>
        /// While true, UpdateCart does nothing and batch rebuilds pass false as the last argument
        /// to UpdateBatches.
        /// </summary>
        public bool FreezeCart { get; set; }

        /// <summary>
        /// 购物车禁用
        /// </summary>
        protected bool IsCartForbidden { get; set; }

        public ProductDto ProductDto { get; set; }

        /// <summary>
        /// Modify items and FullGiftEntry items cannot be selected or deselected by the user.
        /// </summary>
        public bool IsSwitchSelectedEnabled => !IsModifyItem && OrderItemType != OrderItemType.FullGiftEntry;

        /// <summary>
        /// Assigning an entry repopulates the whole model from it through ResetWithCartItem;
        /// assigning null stores it and leaves every other field as it was.
        /// </summary>
        public CartItem CartItem
        {
            get => _cartItem;
            set
            {
                _cartItem = value;
                ResetWithCartItem();
            }
        }

        public bool IsListItem { get; set; }

        /// <summary>
        /// The setter maps a null rule to OrderAndIssue and also writes the rule onto the current
        /// CartItem, so a cart item must already be assigned before a rule is set.
        /// </summary>
        public BindRuleInfo BindRule
        {
            get => _bindRuleInfo;
            private set
            {
                _bindRuleInfo = value;
                BindType = value?.BindType ?? SedoProductBindType.OrderAndIssue;
                CartItem.BindRule = BindRule;
            }
        }

        /// <summary>
        /// Set once QueryBindAsync has stored its result in BindRuleBackup; until then
        /// SwitchBindRule does nothing.
        /// </summary>
        private bool IsBindRuleGot { get; set; }

        /// <summary>
        /// 绑定规则备份
        /// </summary>
        private BindRuleInfo BindRuleBackup { get; set; }

        public SedoProductBindType BindType
        {
            get => _bindType;
            set => SetProperty(ref _bindType, value);
        }

        /// <summary>
        /// Specify marks a product bound as the target of another product's rule; QueryBindAsync,
        /// SwitchBindRule and ClearPurchaseInfo all return early for it.
        /// </summary>
        public bool IsTargetBoundType => BindType == SedoProductBindType.Specify;

        #region command

        /// <summary>
        /// 多批次库存
        /// </summary>
        public ICommand AddBatchesCommand => new Command(() =>
            NavigationHelper.PushPopupAsync(
                new ProductBatchesPopup(this as ProductItemViewModel)));


        /// <summary>
        /// Each read of this property builds a new Command. When real batches exist, it sums each
        /// unit's quantity across all batches, resets the batches, and writes each sum onto the
        /// matching unit. For example, unit 5 with 2 in batch A and 3 in batch B ends with quantity
        /// 5, while units missing from every batch keep their quantity. Otherwise it opens the
        /// batch popup.
        /// </summary>
        public ICommand SwtichBatchesCommand => new Command(() =>
        {
            if (IsExistsLegalBatches)
            {
                var specials = Batches.Where(batch => batch.SpecialList != null)
                    .SelectMany(batch => batch.SpecialList)
                    .GroupBy(special => special.UnitId)
                    .Select(group =>
                    {
                        var qty = group.Sum(s => s.Qty);
                        return new
                        {
                            unitId = group.Key,
                            sumQty = qty
                        };
                    })
                    .ToDictionary(s => s.unitId);

                // The totals are taken before this call because it rebuilds Batches, which drops
                // the per-batch quantities.
                ResetBatches();
                foreach (var u in Units)
                {
                    if (specials.TryGetValue(u.Id, out var u2u))
                    {
                        u.Quantity = u2u.sumQty;
                    }
                }
            }
            else
            {
                AddBatchesCommand.Execute(null);
            }
        });


        public ICommand PromotionClickCommand => new Command(() =>
        {
            // The rule popup opens only when the helper reports this product as a gift for the
            // current company, distributor and customer.
            if (ProductFullGiftHelper.Instance.IsGift(_companyId, _distributorId, _customerId, Id))
            {
                NavigationHelper.PushPopupAsync(new PromotionRulePopup(new PromotionRuleViewModel.Arg()
                {
                    CompanyId = _companyId,
                    DistributorId = _distributorId,
                    CustomerId = _customerId,
                    ProductId = Id
                }));
            }
        });

        /// <summary>
        /// Toggles the item in the cart: deselecting removes the entry for this id, item type and
        /// bind type, passing 0 as the last argument; selecting writes it through UpdateCart.
        /// </summary>
        public ICommand SelectCommand => new Command(() =>
        {
            if (!IsSwitchSelectedEnabled) return;

            // The stock check applies only when selecting, so an item can always be deselected
            // even with no stock.
            if (!IsSelected && IsRequiredValidStock && SumAStock <= 0)
            {
                DialogService.Toast("此产品没有可用库存，无法选择");
                return;
            }

            // Setting true runs OnSelected before UpdateCart, so derived classes can adjust units
            // before the cart write.
            IsSelected = !IsSelected;

            if (!IsSelected)
            {
                CartService.Current.Remove(Id, OrderItemType, BindType, 0);
                return;
            }

            UpdateCart();
        }, () =>
        {
            if (!IsSwitchSelectedEnabled) return false;

            if (!IsSelected && IsRequiredValidStock && SumAStock <= 0)
            {
                DialogService.Toast("此产品没有可用库存，无法选择");
                return false;
            }

            return true;
        });

        public ICommand CollectCommand => new AsyncCommand(FavoriteAsync);

        /// <summary>
        /// Acts only for mall products that have a detail delegate assigned; it passes the id and
        /// this model.
        /// </summary>
        public ICommand ImageClickCommand => new AsyncCommand(async () =>
        {
            if (IsMall && GotoDetailDelegate != null)
            {
                await GotoDetailDelegate(Id, this);
            }
        });

        #endregion

        /// <summary>
        /// Hook for derived classes, called from the IsSelected setter each time it is set to true.
        /// </summary>
        protected virtual void OnSelected()
        {
        }

        public virtual void Reset()
        {
        }


        /// <summary>
        /// Copies context ids and flags from another model and shares its Main row. Detail and
        /// Divider are rebuilt to point at the source model. A new cart item is then built from the
        /// source's ProductDto and combined with it through With. Assigning it runs
        /// ResetWithCartItem, and the bind-rule query starts last.
        /// </summary>
        internal void CloneWith(BaseProductItemModel itemModel)
        {
            IsListItem = itemModel.IsListItem;
            _customerId = itemModel._customerId;
            _distributorId = itemModel._distributorId;
            _companyId = itemModel._companyId;
            _branchId = itemModel._branchId;
            IsSaleReturn = itemModel.IsSaleReturn;
            ChannelTypeId = itemModel.ChannelTypeId;
            BusinessLine = itemModel.BusinessLine;
            IsDistributorBatch = itemModel.IsDistributorBatch;
            Main = itemModel.Main;
            _orderType = itemModel._orderType;
            _orderItemType = itemModel._orderItemType;
            IsFromCart = itemModel.IsFromCart;
            // Selection is copied before CartItem is assigned because ResetWithCartItem passes
            // IsSelected into each unit it builds.
            IsSelected = itemModel.IsSelected;
            DetailLazy = new Lazy<ProductItem>(() => new ProductItem(itemModel, ItemType.Detail));
            Divider = new ProductItem(itemModel, ItemType.Divider);
            InitWithProductDto(ProductDto);
            var cart = CartItem.FromProduct(itemModel.ProductDto, itemModel.OrderItemType, false, 0);
            cart.With(itemModel);
            CartItem = cart;
            // Started without awaiting; the rule is applied whenever the query completes.
            QueryBindAsync();
        }

        /// <summary>
        /// If the cart already holds an entry for this product, item type, bind type and
        /// FullGiftId, the item is marked from-cart and selected and loaded from that entry.
        /// Otherwise, when no DTO is passed, the product is fetched by id. A null or empty result
        /// leaves entity null, so InitWithProductDto changes nothing.
        /// </summary>
        internal async Task InitAsync(long productId, ProductDto entity)
        {
            var cart = CartService.Current.Find(productId, _orderItemType, BindType, FullGiftId);
            if (cart != null)
            {
                IsFromCart = true;
                // Selection is set before CartItem so the units built from the entry carry the
                // selected state.
                IsSelected = true;
                CartItem = cart;
            }

            if (entity == null)
            {
                var productTask =
                    await _productService.GetProductsAsync(new List<long> {productId}, true,
                            RequestCancellationTokenSource.Token)
                        .IgnoreExceptionAsync();
                if (productTask != null && productTask.Any())
                {
                    entity = productTask.FirstOrDefault();
                }
            }

            InitWithProductDto(entity);

            if (cart != null)
            {
                QueryBindAsync();
            }
            else
            {
                // No cart entry exists, so a new one is built from the DTO and assigned, which
                // fills the model through ResetWithCartItem.
                CartItem = CartItem.FromProduct(entity, OrderItemType, false, 0);
                QueryBindAsync();
            }
        }

        /// <summary>
        /// Runs only for PrimarySales items that are neither FullGiftEntry nor Specify targets. The
        /// fetched rule, which may be null, is kept as the backup and the fetched flag is set.
        /// SwitchBindRule then decides whether the current warehouse allows the rule.
        /// </summary>
        protected virtual async Task QueryBindAsync()
        {
            if (OrderType != OrderTypeEnum.PrimarySales || _orderItemType == OrderItemType.FullGiftEntry) return;
            if (BindType == SedoProductBindType.Specify) return;

            var bindRule = await _sedoOrderService.QueryBindRuleAsync(new BindRuleQuery()
            {
                DistributorId = _distributorId,
                BranchId = _branchId,
                ProductId = Id,
            }).IgnoreExceptionAsync();
            BindRuleBackup = bindRule;
            IsBindRuleGot = true;
            SwitchBindRule();
        }

        /// <summary>
        /// A null DTO is ignored, which leaves the previous ProductDto and favorite state in place.
        /// </summary>
        protected virtual void InitWithProductDto(ProductDto productDto)
        {
            if (productDto == null) return;
            ProductDto = productDto;
            IsFavorite = productDto.IsFavorite;
            IsWelnoto = productDto.IsWelnoto;
        }

        /// <summary>
        /// 重置采购信息
        /// </summary>
        public void ClearPurchaseInfo(bool containsClientCode = true)
        {
            if (BindType == SedoProductBindType.Specify) return;
            if (containsClientCode)
            {
                PurchaseClientCode = null;
                UnlockPurchasePrice = null;
            }

            PurchaseOrderId = 0;
            PurchaseOrderNumber = null;
            PurcahseOrderDetailId = 0;
            PurchasePrice = 0;
        }

        /// <summary>
        /// The flag is flipped before the request so the UI updates at once, and the request sends
        /// the new value.
        /// </summary>
        public async Task FavoriteAsync()
        {
            var model = new UserProductFavoritesCreateOrUpdateDto()
            {
                CompanyId = CurrentUserCompanyId,
                ProdId = Id,
                UserId = CurrentUserId
            };
            IsFavorite = !_isFavorite;
            await _productService.SetFavoriteAsync(model, IsFavorite).IgnoreExceptionAsync();
        }

        /// <summary>
        /// IsCartForbidden stays true during the copy so setters that call UpdateCart, such as
        /// Remark, do not write back into the cart while it is being read.
        /// </summary>
        private void ResetWithCartItem()
        {
            if (CartItem == null) return;
            IsCartForbidden = true;
            Id = CartItem.ProductId;
            Name = CartItem.ProductName;
            FullGiftId = CartItem.FullGiftId;
            Code = CartItem.ProductCode;
            MinBarCode = CartItem.BarCode;
            ShowBarCode = CartItem.BarCode;
            SapCode = CartItem.SapCode;
            SimpleName = CartItem.SimpleName;
            PhotoPath = CartItem.PhotoPath;
            IsMall = CartItem.IsMall;
            ExtProdLineId = CartItem.ExtProdLineId.GetValueOrDefault();
            CategoryId = CartItem.CategoryId;
            ProdBrandId = CartItem.BrandId;
            IsWeight = CartItem.IsWeight;
            MinUnitFactor = CartItem.MinFactor;
            Remark = CartItem.Remark;
            MinUnitName = CartItem.MinUnitName;
            // Null when the cart entry has no unit of type Main.
            BaseUnitName = CartItem.Units.FirstOrDefault(u => u.UnitType == UnitTypeEnum.Main)?.UnitName;
            PurchaseOrderNumber = CartItem.PurchaseOrderNumber;
            PurchaseOrderId = CartItem.PurchaseOrderId;
            PurcahseOrderDetailId = CartItem.PurchaseOrderDetailId;
            PurchasePrice = CartItem.PurchasePrice;
            PurchaseClientCode = CartItem.PurchaseClientCode;
            BindRule = CartItem.BindRule;
            IsNonePickPurchase = CartItem.IsNonePickPurchase;
            // The constraint is looked up before the units are rebuilt because its unit entries
            // are matched against the new unit ids below.
            var standardConstraint =
                CartService.Current.FindStandardConstraint(Id, OrderItemType);
            Units.Clear();
            // Each unit is rebuilt with the order type, the current selection state and the item
            // type.
            Units.AddRange(CartItem.Units.Select(u => u.ToProductUnit(_orderType, IsSelected, OrderItemType)),
                System.Collections.Specialized.NotifyCollectionChangedAction.Add);
            // Batches are synced after the units so that every new unit receives the batch list
            // and the active index.
            SyncBatches(CartItem.Batches);

            // ToDictionary throws if the constraint lists the same UnitId twice. Each unit whose
            // price is not yet locked and that has a matching entry takes the locked price and is
            // then marked locked. A unit with a quantity of 0 or less takes the upper limit, or 0
            // when there is none. For example, a unit with quantity 0 and a limit of 10 ends at
            // 10.
            var limitMap = standardConstraint?.UnitConstraints?.ToDictionary(u => u.UnitId);
            if (limitMap != null)
            {
                foreach (var u in Units)
                {
                    if (u.IsPriceLocked) continue;
                    if (limitMap.TryGetValue(u.Id, out var u2u))
                    {
                        u.Price = u2u.LockedPrice;
                        if (u.Quantity <= 0)
                        {
                            u.Quantity = u2u.QuantityUpperLimit ?? 0;
                        }

                        u.IsPriceLocked = true;
                    }
                }
            }

            // The hook runs while IsCartForbidden is still true, so any UpdateCart it triggers is
            // skipped.
            AfterInit(CartItem);
            IsCartForbidden = false;
            // Many setters above write plain fields without notifying, so bindings are refreshed
            // here in one batch.
            RaisePropertyChanged(new[]
            {
                nameof(Name),
                nameof(Code),
                nameof(MinBarCode),
                nameof(ShowProductName),
                nameof(ShowBarCode),
                nameof(SapCode),
                nameof(SimpleName),
                nameof(PhotoPath),
                nameof(IsFavorite),
                nameof(Remark),
                nameof(MinUnitName),
                nameof(BaseUnitName),
                nameof(BindType),
                nameof(IsBatchEnabled),
            });
        }

        /// <summary>
        /// Rebuilds the batches with null batch data; SwtichBatchesCommand calls this after taking
        /// the per-unit totals.
        /// </summary>
        public void ResetBatches()
        {
            UpdateBatchesFromBatchDto(null);
        }

        public void UpdateBatchesFromBatchDto(List<ProductBatchDto> batchDtos)
        {
            // Builds from a snapshot of the current batches, and passes false as the last argument
            // while the cart is frozen.
            var batches = this.UpdateBatches(batchDtos, Batches.ToList(), !FreezeCart);
            SyncBatches(batches);
        }

        /// <summary>
        /// Replaces Batches, gives each unit its own list copy, and then activates the first batch.
        /// If it is already selected, ActiveForBatch(0) runs directly; otherwise it is selected.
        /// The list must hold at least one batch, since index 0 is read.
        /// </summary>
        public void SyncBatches(List<BatchWarpeper> batches)
        {
            Batches.Clear();
            Batches.AddRange(batches, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
            foreach (var u in Units)
            {
                u.Batches = Batches.ToList();
            }

            RaisePropertyChanged(nameof(IsExistsLegalBatches));
            var batch = Batches[0];
            if (batch.IsSelected)
            {
                ActiveForBatch(0);
            }
            else
            {
                batch.Select();
            }
        }

        /// <summary>
        /// Wraps each ProductBatch for this model and always calls Select on the first one; like
        /// the other overload, it needs at least one batch.
        /// </summary>
        public void SyncBatches(List<ProductBatch> batches)
        {
            Batches.Clear();
            Batches.AddRange(batches.Select(batch => new BatchWarpeper(this, batch)),
                System.Collections.Specialized.NotifyCollectionChangedAction.Add);
            foreach (var u in Units)
            {
                u.Batches = Batches.ToList();
            }

            RaisePropertyChanged(nameof(IsExistsLegalBatches));
            Batches[0].Select();
        }

        /// <summary>
        /// Sets ActiveBatch, passes the index to every unit, and then refreshes the total quantity
        /// text.
        /// </summary>
        internal void ActiveForBatch(int index)
        {
            ActiveBatch = Batches[index];
            foreach (var u in Units)
            {
                u.ActiveBatch(index);
            }

            UpdateTotalQuantity();
        }

        public virtual void UpdateTotalQuantity()
        {
            RaisePropertyChanged(nameof(TotalQuantityText));
        }

        /// <summary>
        /// Skips when the item is unselected, frozen or being loaded. During a running write it
        /// only sets the follow-up flag. Otherwise it marks a write as running and starts it
        /// without awaiting. For example, three calls during one write lead to exactly one more
        /// write, and that write uses updateUnits true.
        /// </summary>
        public virtual void UpdateCart(bool updateUnits = true)
        {
            if (!IsSelected || FreezeCart || IsCartForbidden) return;
            if (_isUpdatingCart)
            {
                _updateCartBackpressure = true;
                return;
            }

            _isUpdatingCart = true;
            UpdateCartAsync(updateUnits);
        }

        /// <summary>
        /// The cart is written first, and then the bind rule is re-evaluated for the new warehouse
        /// without awaiting.
        /// </summary>
        protected virtual void OnWarehouseChanged()
        {
            UpdateCart();
            SwitchBindRule();
        }

        /// <summary>
        /// Does nothing until the rule has been fetched, or for Specify targets. The warehouse
        /// counts as valid only when its id is positive and IsWarehouseTobAsync returns true.
        /// </summary>
        private async Task SwitchBindRule()
        {
            if (!IsBindRuleGot || BindType == SedoProductBindType.Specify) return;
            var validWarehouse = false;
            if (WarehouseId > 0)
            {
                validWarehouse =
                    await _productService.IsWarehouseTobAsync(WarehouseId).IgnoreExceptionAsync();
            }

            if (validWarehouse)
            {
                // When IsIn finds the backup's type, or OrderAndIssue when there is no backup,
                // against the current BindType, the rule is reassigned and no cart change is made.
                if ((BindRuleBackup?.BindType ?? SedoProductBindType.OrderAndIssue).IsIn(BindType))
                {
                    BindRule = BindRuleBackup;
                }
                else
                {
                    // A selected item moving onto a Relate rule removes its entry under the old
                    // bind type first. This must happen before BindRule changes BindType. Setting
                    // IsSelected runs OnSelected, and UpdateCart below then writes a new entry
                    // under the new type.
                    if (BindRuleBackup?.BindType == SedoProductBindType.Relate
                        && BindType != SedoProductBindType.Relate && IsSelected)
                    {
                        CartService.Current.Remove(Id, _orderItemType, BindType, FullGiftId);
                        IsSelected = true;
                    }

                    BindRule = BindRuleBackup;
                    UpdateCart();
                }
            }
            else
            {
                // A selected Relate item loses its own entry and the Specify entries of every
                // bound target product. Clearing the rule then sets BindType to OrderAndIssue, and
                // UpdateCart writes the item under that type.
                if (BindType == SedoProductBindType.Relate && IsSelected)
                {
                    CartService.Current.Remove(Id, _orderItemType, SedoProductBindType.Relate, FullGiftId);
                    foreach (var item in BindRule.RuleRatio.BindTarget.Select(t => t.ProductId).ToList())
                    {
                        CartService.Current.Remove(item, _orderItemType, SedoProductBindType.Specify, FullGiftId);
                    }

                    IsSelected = true;
                }

                BindRule = null;
                UpdateCart();
            }
        }

        /// <summary>
        /// Runs on the thread pool and reads CartItem once, so a reassignment during the write does
        /// not switch entries mid-call. The running flag is cleared before the follow-up check so
        /// that the queued UpdateCart call is not rejected as busy.
        /// </summary>
        public Task UpdateCartAsync(bool updateUnits = true)
        {
            return Task.Run(() =>
            {
                var cartItem = CartItem;
                if (cartItem != null)
                {
                    cartItem.AddOrUpdate(_customerId, _distributorId, this, updateUnits);
                }

                OnUpdateCartComplete();
                _isUpdatingCart = false;
                if (_updateCartBackpressure)
                {
                    _updateCartBackpressure = false;
                    UpdateCart();
                }
            }).IgnoreExceptionAsync();
        }

        /// <summary>
        /// Called on the thread-pool thread after each write, before the running flag is cleared.
        /// </summary>
        protected virtual void OnUpdateCartComplete() { }

        // 虚方法：初始化后
        protected virtual void AfterInit(CartItem cartItem) { }

        /// <summary>
        /// Receives the product id and this model; only ImageClickCommand calls it, and only for
        /// mall products.
        /// </summary>
        public Func<long, BaseProductItemModel, Task> GotoDetailDelegate { get; internal set; }
    }
}
