/*
 * View model for one selling unit of a product on an order screen. It holds the unit's price,
 * quantity and their text forms, and reports every change through ChangeAction, tagged with a
 * ChangeType. Candidate prices live in two lists: PriceItems holds every known item, and
 * ActivePriceItems holds the sorted subset used to pick a default and to recognise a typed price.
 * InitFunc installs a loader, and InitPrice then fills both lists and either picks a default or
 * reconciles a price that was set from the cart. SetPromotionItem can swap the promotion entry
 * later. The file also defines the price item type and mappings that build price items from
 * unit-price and promotion results.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Messages;
using LanvoBex.Mobile.Core.ViewModels.Product;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using MvvmCross.Commands;
using MvvmCross.Localization;
using MvvmCross.ViewModels;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class ProductUnitViewModel : ViewModelBase
    {
        /// <summary>
        /// _lockActiveItem guards ActivePriceItems and _lockPriceItem guards PriceItems. Where both
        /// are held (SwitchPriceTypeActiveAsync), the active lock is taken first.
        /// </summary>
        private readonly object _lockActiveItem = new object();
        private readonly object _lockPriceItem = new object();

        private decimal _price;
        private PriceType _priceType;
        private decimal _quantity;
        private List<ProductUnitPriceItem> _activePriceItems = new List<ProductUnitPriceItem>();
        private List<ProductUnitPriceItem> _priceItems = new List<ProductUnitPriceItem>();

        private ProductUnitPriceItem _promotionItem;
        private UnitConstraint _unitConstraint;
        private string _quantityText;
        private string _priceText;
        private PriceQuantityState _currentState;
        private bool _isPurchaseGift;
        /// <summary>
        /// Loader that InitPrice awaits, passing this unit and the request cancellation token, to
        /// get the unit's price items.
        /// </summary>
        private Func<ProductUnitViewModel, CancellationToken, Task<List<ProductUnitPriceItem>>> _priceI;
        private Func<decimal> MinStockFunc;

        /// <summary>
        /// Raised with true by QuantityFocus and false by QuantityUnFocus. ModifyButtonChanged
        /// below is raised with false by the increase command and true by the decrease command.
        /// </summary>
        public Action<ProductUnitViewModel, bool> QuantityFocusChanged;
        public Action<ProductUnitViewModel, bool> ModifyButtonChanged;
        private SpecialWrapper _currentSpecial;
        private OrderItemType _orderItemType;
        private ProductUnitPriceItem _currentItem;

        /// <summary>
        /// A non-null special pushes its Qty into Quantity, and the Quantity setter writes back to
        /// CurrentSpecial.Qty, so the two stay linked. Setting null leaves Quantity as it was.
        /// </summary>
        public SpecialWrapper CurrentSpecial
        {
            get => _currentSpecial;
            set
            {
                SetProperty(ref _currentSpecial, value);
                if (value != null)
                {
                    Quantity = value.Qty;
                }
            }
        }

        public List<BatchWarpeper> Batches { get; set; }

        /// <summary>
        /// The load runs in async void InitPrice, so this returns before items arrive. IsFromCart,
        /// Price and PriceType are read only after the loader finishes, so cart values must be set
        /// by then.
        /// </summary>
        public void InitFunc(Func<ProductUnitViewModel, CancellationToken, Task<List<ProductUnitPriceItem>>> priceI,
            Func<decimal> stockFunc)
        {
            PriceI = priceI;
            MinStockFunc = stockFunc;
            InitPrice();
        }

        /// <summary>
        /// 设置当前选中的批次以及批次商品
        /// </summary>
        /// <param name="index"></param>
        public void ActiveBatch(int index)
        {
            // Any index outside the list clears the special; with three batches, index 3 or -1
            // gives null.
            if (Batches == null || !Batches.Any() || index < 0 || index >= Batches.Count)
            {
                CurrentSpecial = null;
            }
            else
            {
                // Takes the first special in that batch whose UnitId equals this unit's Id. If
                // there is none, the special becomes null and Quantity keeps its value.
                CurrentSpecial = Batches[index].SpecialList.FirstOrDefault(special => special.UnitId == Id);
            }
        }

        private Func<ProductUnitViewModel, CancellationToken, Task<List<ProductUnitPriceItem>>> PriceI
        {
            get => _priceI;
            set => _priceI = value;
        }

        /// <summary>
        /// Labels shown in the change-price sheet. A price type missing here gets an empty label
        /// and can never be chosen there.
        /// </summary>
        private readonly Dictionary<PriceType, string>
            PickPriceItems = new Dictionary<PriceType, string>
            {
                [PriceType.Promotion] = "促销价",
                [PriceType.PriceSet] = "价策价格",
                [PriceType.History] = "历史价格",
                [PriceType.Custom] = "自定义价格"
            };

        private bool _changeQuantityEnabled = true;

        public ProductUnitViewModel()
        {
        }

        public ProductUnitViewModel(ProductUnitItemDto dto)
        {
            Id = dto.UnitId;
            Name = dto.UnitName;
            UnitType = dto.UnitType;
            Factor = dto.UnitFactor;
        }

        /// <summary>
        /// orderItemType
        /// </summary>
        public OrderItemType OrderItemType
        {
            get => _orderItemType;
            set => SetProperty(ref _orderItemType, value);
        }

        /// <summary>
        /// Changed only by SetCurrentStateWithPrice and SetCurrentStateWithQuantity.
        /// </summary>
        public PriceQuantityState CurrentState => _currentState;

        /// <summary>
        /// 是否来自购物车
        /// </summary>
        public bool IsFromCart { get; set; }

        /// <summary>
        /// 总订单量。这将用批次数量量计算使用，包括批次以及ActiveBatch中的批次商品
        /// </summary>
        public decimal AllSpecialQuantity
        {
            // Sums this unit's special quantity over all batches, counting 0 for a batch without
            // one. For example, batches with specials of 2 and 3 and one batch with none give 5.
            // Without batches it is just Quantity.
            get =>
                Batches != null && Batches.Any()
                    ? Batches.Sum(b => b.SpecialList.FirstOrDefault(s => s.UnitId == Id)?.Qty ?? decimal.Zero)
                    : Quantity;
        }

        public ProductUnitPriceItem PromotionItem
        {
            get => _promotionItem;
            private set => _promotionItem = value;
        }

        /// <summary>
        /// 更换促销价格
        /// </summary>
        /// <param name="promotionItem"></param>
        /// <param name="isValid">true表示可用的</param>
        public void SetPromotionItem(ProductUnitPriceItem promotionItem, bool isValid)
        {
            // From the cart the promotion is added to PriceItems but never made active, so it
            // cannot displace a price already set there.
            if (isValid && IsFromCart)
            {
                isValid = false;
            }

            // The old promotion is removed from both lists first, so at most one entry added
            // through this method is present. Passing null only removes it.
            if (PromotionItem != null)
            {
                lock (_lockPriceItem)
                {
                    PriceItems.Remove(PromotionItem);
                }

                lock (_lockActiveItem)
                {
                    ActivePriceItems.Remove(PromotionItem);
                }
            }

            PromotionItem = promotionItem;
            if (PromotionItem != null)
            {
                lock (_lockPriceItem)
                {
                    PriceItems.Add(PromotionItem);
                }

                ChangeAction?.Invoke(this, ChangeType.PriceItems);
                SwitchPriceTypeActiveAsync(Data.Enums.PriceType.Promotion, isValid);
                OnPromotionSet();
            }
        }

        /// <summary>
        /// Cart units keep their price and only re-derive the type and state. Other units get the
        /// default, which can also set the quantity to the promotion minimum.
        /// </summary>
        private void OnPromotionSet()
        {
            if (PromotionItem == null)
                return;
            if (IsFromCart)
            {
                CheckPriceType();
                SetCurrentStateWithPrice();
            }
            else
            {
                DefaultPriceType();
            }
        }

        public List<ProductUnitPriceItem> ActivePriceItems => _activePriceItems;

        public List<ProductUnitPriceItem> PriceItems => _priceItems;

        public long Id { get; set; }

        public string Name { get; set; }

        public decimal Factor { get; set; }

        public decimal AuxFactor { get; set; }

        public decimal MinFactor { get; set; }

        public decimal WightFactor { get; set; }

        public string UnitFactor { get; set; }

        public string MinUnitName { get; set; }

        private decimal? _minUnitQuantity;

        /// <summary>
        /// Computed once and cached, so later changes to UnitType, MinFactor or AuxFactor are not
        /// reflected. For an Aux unit with MinFactor 12 and AuxFactor 4 it is 3. AuxFactor must be
        /// non-zero for Aux units, because decimal division by zero throws.
        /// </summary>
        public decimal MinUnitQuantity
        {
            get
            {
                var count = 1;
                if (_minUnitQuantity.HasValue)
                {
                    return _minUnitQuantity.Value;
                }

                switch (UnitType)
                {
                    case UnitTypeEnum.Min:
                        _minUnitQuantity = MinFactor;
                        break;
                    case UnitTypeEnum.Aux:
                        _minUnitQuantity = MinFactor / AuxFactor;
                        break;
                    case UnitTypeEnum.Weight:
                        _minUnitQuantity = count;
                        break;
                    default:
                        _minUnitQuantity = count;
                        break;
                }

                return _minUnitQuantity.Value;
            }
        }

        /// <summary>
        /// For example, 10 units with Factor 5 and WightFactor 0.2 give 10 / 5 * 0.2 = 0.4. Factor
        /// must be non-zero.
        /// </summary>
        public decimal WeightTon => AllSpecialQuantity / Factor * WightFactor;

        public OrderTypeEnum OrderType { get; set; }

        public decimal Price
        {
            get => _price;
            set
            {
                // The state is refreshed from the price held before this assignment, and also when
                // the value is unchanged.
                SetCurrentStateWithPrice();
                if (_price == value)
                    return;
                SetProperty(ref _price, value);
                ChangeAction?.Invoke(this, ChangeType.Price);

                if (_price != decimal.Zero)
                {
                    // Assigning PriceText re-enters its setter, which parses the formatted text
                    // back into _price and raises ChangeType.Price again. A zero price shows as
                    // empty text instead.
                    PriceText =
                        SystemParamHelper.Instance.ConvertToString(_price);
                }
                else
                {
                    PriceText = "";
                }

                CheckPriceType();
            }
        }

        public string PriceText
        {
            get => _priceText;
            set
            {
                if (_priceText == value)
                    return;

                // Writes the field directly to avoid looping through Price. Unparsable text gives
                // 0, so CheckPriceType then falls back to the custom type.
                if (decimal.TryParse(value.Trim(), out var price))
                {
                    _price = price;
                }
                else
                {
                    _price = default;
                }

                SetProperty(ref _priceText, value);
                ChangeAction?.Invoke(this, ChangeType.Price);
                CheckPriceType();
                SetCurrentStateWithPrice();
            }
        }

        public UnitTypeEnum UnitType { get; set; }

        public PriceType PriceType
        {
            get => _priceType;
            set
            {
                if (_priceType == value)
                    return;
                SetProperty(ref _priceType, value);
                // IsChangePriceEnabled depends on PriceType, so bound views are told to re-read
                // it.
                RaisePropertyChanged(nameof(IsChangePriceEnabled));
                ChangeAction?.Invoke(this, ChangeType.PriceType);
            }
        }

        public decimal Quantity
        {
            get => _quantity;
            set
            {
                if (_quantity == value)
                    return;
                SetProperty(ref _quantity, value);
                ChangeAction?.Invoke(this, ChangeType.Quantity);
                if (CurrentSpecial != null)
                {
                    CurrentSpecial.Qty = value;
                }

                if (_quantity != decimal.Zero)
                {
                    // "#0.####" drops trailing zeros, so 2.5000 shows "2.5". Setting QuantityText
                    // re-parses it and raises ChangeType.Quantity a second time.
                    QuantityText = _quantity.ToString("#0.####");
                }
                else
                {
                    QuantityText = "";
                }
            }
        }

        public string QuantityText
        {
            get => _quantityText;
            set
            {
                if (_quantityText == value)
                    return;

                // Only the text gets a property-changed notification; the Quantity change reaches
                // listeners through ChangeAction alone. When parsing fails, TryParse yields 0, so
                // quantity and special become 0 while the typed text is kept as shown. The two
                // branches differ only in step order.
                if (decimal.TryParse(value, out var qty))
                {
                    if (CurrentSpecial != null)
                    {
                        CurrentSpecial.Qty = qty;
                    }

                    _quantity = qty;
                    ChangeAction?.Invoke(this, ChangeType.Quantity);
                    SetProperty(ref _quantityText, value);
                }
                else
                {
                    SetProperty(ref _quantityText, value);
                    _quantity = qty;
                    if (CurrentSpecial != null)
                    {
                        CurrentSpecial.Qty = qty;
                    }

                    ChangeAction?.Invoke(this, ChangeType.Quantity);
                }
            }
        }

        public string MinUnitFactorDescription
        {
            get
            {
                // Weight units show just the unit name; others prefix the factor, such as "12"
                // followed by the name.
                return UnitType == UnitTypeEnum.Weight
                    ? MinUnitName
                    : $"{MinFactor}{MinUnitName}";
            }
        }

        public decimal Discounts { get; set; }
        public bool IsPriceLocked { get; set; }

        /// <summary>
        /// A locked price is never editable. Otherwise editing is allowed when the system parameter
        /// permits mobile pricing, or when the current type is neither PriceSet nor Promotion.
        /// </summary>
        public bool IsChangePriceEnabled =>
            !IsPriceLocked &&
            (SystemParamHelper.Instance.IsAllowMobileSetPrice ||
             PriceType != PriceType.PriceSet && PriceType != PriceType.Promotion);

        public Action<ProductUnitViewModel, ChangeType> ChangeAction { get; set; }

        private bool _isTargetBoundType;

        public bool IsTargetBoundType
        {
            get => _isTargetBoundType;
            set => SetProperty(ref _isTargetBoundType, value);
        }

        public bool ChangeQuantityEnabled
        {
            get => _changeQuantityEnabled;
            set => SetProperty(ref _changeQuantityEnabled, value);
        }

        /// <summary>
        /// A new command is created on every read. Items are offered in descending PriceType order,
        /// and the sheet is skipped when there is nothing to offer or only the already current
        /// type.
        /// </summary>
        public ICommand ChangePriceCommand => new AsyncCommand(async () =>
        {
            if (!IsChangePriceEnabled)
                return;
            var priceItems = PriceItems;
            List<(string, ProductUnitPriceItem)> pick;
            lock (_lockPriceItem)
            {
                if (priceItems == null)
                    return;

                pick = priceItems
                    .OrderByDescending(item => item.PriceType)
                    .Select(item =>
                    {
                        PickPriceItems.TryGetValue(item.PriceType, out var value);
                        return (value ?? "", item);
                    }).ToList();

                if (pick == null
                    || !pick.Any()
                    || (pick.Count() == 1 && PriceType == pick[0].Item2.PriceType))
                {
                    return;
                }
            }

            // Cancelling returns a label that is not in pick, so the lookup yields the default
            // tuple, whose null label ends the command. Items sharing a label resolve to the first
            // one.
            string resultPriceType = await UserDialogs.Instance.ActionSheetAsync(null, "取消", null, null, pick.Select(p => p.Item1).ToArray());

            var result = (from x in pick where string.Equals(x.Item1, resultPriceType) select x).FirstOrDefault();
            if (string.IsNullOrEmpty(result.Item1)) return;
            ChangePriceType(result.Item2);
        });

        public ICommand IncreaseQuantityCommand => new Command(() =>
        {
            // No upper bound is applied here.
            Quantity++;
            ModifyButtonChanged?.Invoke(this, false);
        });

        public ICommand DecreaseQuantityCommand => new Command(() =>
        {
            // Stops at zero; a fractional quantity like 0.5 drops to zero.
            if (Quantity <= decimal.Zero)
                return;
            Quantity = Math.Max(decimal.Zero, Quantity - 1);
            ModifyButtonChanged?.Invoke(this, true);

        });

        public void QuantityFocus()
        {
            QuantityFocusChanged?.Invoke(this, true);
        }

        public void QuantityUnFocus()
        {
            QuantityFocusChanged?.Invoke(this, false);
        }

        /// <summary>
        /// The state is computed from all PriceItems and the current Price under the price-item
        /// lock, then reported as PriceQuantityState.
        /// </summary>
        private void SetCurrentStateWithPrice()
        {
            lock (_lockPriceItem)
            {
                PriceQuantityState result = _currentState;
                PriceItems.SetPriceState(ref result, Price);
                _currentState = result;
            }
            ChangeAction?.Invoke(this, ChangeType.PriceQuantityState);
        }

        /// <summary>
        /// Same pattern as the price variant, but the limit check uses the total quantity the
        /// caller passes in.
        /// </summary>
        public void SetCurrentStateWithQuantity(decimal totalMinQuantity)
        {
            lock (_lockPriceItem)
            {
                PriceQuantityState result = _currentState;
                PriceItems.SetIsInLimitQuantityState(ref result, totalMinQuantity);
                _currentState = result;
            }

            ChangeAction?.Invoke(this, ChangeType.PriceQuantityState);
        }

        /// <summary>
        /// A zero or negative price always counts as custom. Otherwise the first active item whose
        /// price matches, exactly or after rounding both to the currency precision, sets the type.
        /// With a precision of 2, a price of 12.504 matches an item at 12.50. If nothing matches,
        /// the type falls back to custom.
        /// </summary>
        public void CheckPriceType()
        {
            if (Price <= decimal.Zero)
            {
                PriceType = ProductUnitPriceItem.Custom.PriceType;
                return;
            }

            lock (_lockActiveItem)
            {
                foreach (var item in ActivePriceItems)
                {
                    if (item.Price == Price || decimal.Round(Price, SystemParamHelper.CurrencyDecimalLength) == decimal.Round(item.Price, SystemParamHelper.CurrencyDecimalLength))
                    {
                        PriceType = item.PriceType;
                        return;
                    }
                }
            }

            PriceType = ProductUnitPriceItem.Custom.PriceType;
        }

        /// <summary>
        /// 初始化价格
        /// </summary>
        private async void InitPrice()
        {
            var items = await AssertPriceItemAsync();
            lock (_lockPriceItem)
            {
                PriceItems.AddRange(items);
            }

            lock (_lockActiveItem)
            {
                ActivePriceItems.AddRange(items);
                ActivePriceItems.SortPriceItems();
            }

            ChangeAction?.Invoke(this, ChangeType.PriceItems);

            if (IsFromCart && (Price > decimal.Zero || PriceType != PriceType.None))
            {
                // 价格从外部设置，特殊处理
                CheckPriceType();
                SetCurrentStateWithPrice();
            }
            else
            {
                DefaultPriceType();
            }
        }

        /// <summary>
        /// Falls back to the shared Custom item, whose price is 0, when no item is active. That
        /// clears PriceText and leaves the type as custom.
        /// </summary>
        public void DefaultPriceType(bool changePromotionQuantity = true)
        {
            ProductUnitPriceItem priceItem;
            lock (_lockActiveItem)
            {
                priceItem = ActivePriceItems.FirstOrDefault() ?? ProductUnitPriceItem.Custom;
            }

            ChangePriceType(priceItem, changePromotionQuantity);
        }

        /// <summary>
        /// Runs synchronously. Deactivating removes the first active item of that type; activating
        /// copies the first matching item from PriceItems, if one exists, and re-sorts the list.
        /// </summary>
        public void SwitchPriceTypeActiveAsync(PriceType priceType, bool active)
        {
            lock (_lockActiveItem)
            {
                var index = ActivePriceItems.FindIndex(item => item.PriceType == priceType);
                if (index >= 0)
                {
                    if (!active)
                    {
                        ActivePriceItems.RemoveAt(index);
                    }
                }
                else
                {
                    if (active)
                    {
                        ProductUnitPriceItem priceItem;
                        lock (_lockPriceItem)
                        {
                            priceItem = PriceItems.FirstOrDefault(item => item.PriceType == priceType);
                        }

                        if (priceItem != null)
                        {
                            ActivePriceItems.Add(priceItem);
                            ActivePriceItems.SortPriceItems();
                        }
                    }
                }
            }
        }

        private void ChangePriceType(ProductUnitPriceItem priceItem, bool changePromotionQuantity = true)
        {
            // Price is set first because its setter runs CheckPriceType, which may pick another
            // item with the same price; assigning PriceType afterwards makes the chosen item's
            // type win.
            Price = priceItem.Price;
            PriceType = priceItem.PriceType;

            // Only the current promotion, built for this unit with a positive minimum, changes the
            // quantity. A minimum of 6 sets Quantity to 6.
            if (changePromotionQuantity
                && priceItem == PromotionItem
                && priceItem.OriginalId == Id
                && priceItem.QuantityLeftInterval is > decimal.Zero)
            {
                Quantity = priceItem.QuantityLeftInterval.GetValueOrDefault();
            }
        }

        private async Task<List<ProductUnitPriceItem>> AssertPriceItemAsync(
            params (PriceType priceType, bool isValid)[] validPriceTypes)
        {
            // With no loader installed, or when the loader returns null, the result is an empty
            // list.
            return PriceI != null
                ? await PriceI.Invoke(this, RequestCancellationTokenSource.Token).IgnoreExceptionAsync().ContinueWith(
                    task => task.Result ?? new List<ProductUnitPriceItem>())
                : new List<ProductUnitPriceItem>();
        }
    }

    /// <summary>
    /// A price candidate for one unit. Price is rounded to the currency precision on assignment,
    /// and the quantity bounds are rounded to the quantity precision, with null kept as null. The
    /// min-unit bounds are stored unrounded.
    /// </summary>
    public class ProductUnitPriceItem
    {
        private decimal _price;
        private decimal? _leftInterval;
        private decimal? _rightInterval;
        private decimal? _minUnitLeftInterval;

        public long ProdUnitId { get; set; }

        public long OriginalId { get; set; }

        public decimal Price
        {
            get => _price;
            set => _price = value.Round(SystemParamHelper.CurrencyDecimalLength);
        }

        public long? PromotionId { get; set; }

        public decimal? QuantityLeftInterval
        {
            get => _leftInterval;
            set
            {
                if (value == null)
                {
                    _leftInterval = null;
                }
                else
                {
                    _leftInterval = value.Value.Round(SystemParamHelper.QuantityDecimalLength);
                }
            }
        }

        public decimal? QuantityRightInterval
        {
            get => _rightInterval;
            set
            {
                if (value == null)
                {
                    _rightInterval = null;
                }
                else
                {
                    _rightInterval = value.Value.Round(SystemParamHelper.QuantityDecimalLength);
                }
            }
        }

        public decimal? MinUnitLeftInterval { get; set; }

        public decimal? MinUnitRightInterval { get; set; }

        /// <summary>
        /// A single shared instance with price 0, used as the fallback by DefaultPriceType and read
        /// by CheckPriceType for its type.
        /// </summary>
        public static ProductUnitPriceItem Custom { get; } = new ProductUnitPriceItem
            { PriceType = PriceType.Custom, UnitName = "自定义价格" };

        public PriceType PriceType { get; set; }

        public string UnitName { get; set; }

        public UnitTypeEnum UnitType { get; set; }

        public string UnitTypeName { get; set; }
    }

    public static class UnitPriceExtension
    {
        /// <summary>
        /// Returns null for null input. OriginalId is set to the same unit id as ProdUnitId.
        /// </summary>
        public static ProductUnitPriceItem Map([AllowNull] this UnitPriceItem self)
        {
            if (self == null)
                return null;
            return new ProductUnitPriceItem()
            {
                ProdUnitId = self.ProdUnitId,
                OriginalId = self.ProdUnitId,
                Price = self.Price,
                PriceType = self.PriceType,
                UnitName = self.UnitName,
                UnitType = self.UnitType,
                UnitTypeName = self.UnitTypeName,
            };
        }

        /// <summary>
        /// 把促销转化为ProductUnitPriceItem
        /// </summary>
        /// <param name="self"></param>
        /// <param name="unitType">转换为指定单位</param>
        /// <param name="unitId">转换为指定单位</param>
        /// <param name="minUnitId">最小单位的Id 大于0 且是辅单位</param>
        /// <returns></returns>
        public static ProductUnitPriceItem Map([AllowNull] this PromotionPlanMatchResultDto self,
            UnitTypeEnum unitType, long unitId, long? minUnitId)
        {
            if (self == null)
                return null;

            var minQuantity = self.MinUnitQuantity(unitType);

            return new ProductUnitPriceItem()
            {
                ProdUnitId = unitId,
                OriginalId = self.UnitType == UnitTypeEnum.Aux && (minUnitId ?? 0) > 0
                    ? minUnitId.Value
                    : self.UnitId,
                Price = self.PriceOfMinUnit * minQuantity, // 金额没变化
                PriceType = PriceType.Promotion,
                PromotionId = self.PlanId,
                UnitName = null,
                UnitType = unitType,
                UnitTypeName = null,
                QuantityLeftInterval = self.MinQuantityOfMinUnit / minQuantity,
                QuantityRightInterval = self.RemainQuantity() / minQuantity,
                MinUnitLeftInterval = self.MinQuantityOfMinUnit,
                MinUnitRightInterval = self.RemainQuantity(),
            };
        }

        /// <summary>
        /// The number of minimum units in one target unit: MinUnitFactor for Min, the factor ratio
        /// for Aux, and 1 for any other type.
        /// </summary>
        public static decimal MinUnitQuantity(this PromotionPlanMatchResultDto self,
            UnitTypeEnum unitType)
        {
            return unitType switch
            {
                UnitTypeEnum.Min => self.MinUnitFactor,
                UnitTypeEnum.Aux => self.MinUnitFactor / self.AuxUnitFactor,
                _ => 1m
            };
        }
    }

    public class PickOrderLimit
    {
        public decimal LimitQuantity { get; set; }
        public decimal OrderPrice { get; set; }
        public long UnitId { get; set; }
    }
}
