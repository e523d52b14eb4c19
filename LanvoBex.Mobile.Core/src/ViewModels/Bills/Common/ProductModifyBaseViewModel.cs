/*
 * Holds the shared view model for editing one product line of a bill, plus a cart line summary, a
 * cached pick-order lookup and a tab selector. ProductModifyBaseViewModel blocks cart updates from
 * construction until submit; submit lifts the block, runs the special and stock checks, writes the
 * cart and invokes SubmitAction. After each cart update, created-mode lines on non-virtual bills
 * are written to a sale order or Sedo draft. ProductSummaryItemModel turns a cart item into a
 * price description, SedoExtModel loads a pick order once, and TabViewModel moves the Selected
 * flag between tabs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.Common
{
    public abstract class ProductModifyBaseViewModel : ProductItemViewModel, IBillChecker
    {
        /// <summary>
        /// Both public constructors chain to the private one, so the cart starts frozen, then copy
        /// their arguments and only afterwards start InitAsync without awaiting it.
        /// </summary>
        protected ProductModifyBaseViewModel(ProductArgument arg) : this()
        {
            IsNeedCheckStock = arg.IsNeedCheckStock;
            IsSaleReturn = arg.IsSaleReturn;
            _customerId = arg.CustomerId;
            Id = arg.ProductId;
            _distributorId = arg.DistributorId;
            _branchId = arg.BranchId;
            _orderType = arg.OrderType;
            _companyId = arg.CompanyId;
            _orderItemType = arg.OrderItemType;
            BusinessLine = arg.BusinessLine;
            IsFromBill = arg.IsFromBill;
            // A line opened from an existing bill is not in created mode, so UpdateDraftAsync
            // writes no draft for it.
            IsCreatedMode = !IsFromBill;
            BindType = arg.BindType;
            ChannelTypeId = arg.ChannelTypeId;
            IsModifyItem = true;

            _ = InitAsync(Id, null);
        }

        protected ProductModifyBaseViewModel(long customerId, long productId, long distributorId, long companyId, long branchId, OrderTypeEnum orderType, BusinessLineEnum businessLine, OrderItemType orderItemType, bool isSaleReturn, bool isNeedCheckStock, long? billId, long? channelTypeId, long fullGiftId, bool isDistributorBatch, SedoProductBindType bindType = SedoProductBindType.NoShare) : this()
        {
            IsNeedCheckStock = isNeedCheckStock;
            IsSaleReturn = isSaleReturn;
            _customerId = customerId;
            Id = productId;
            _distributorId = distributorId;
            _orderType = orderType;
            _companyId = companyId;
            _branchId = branchId;
            _orderItemType = orderItemType;
            BusinessLine = businessLine;
            // A billId of null or 0 both mean no bill; for example, billId 0 gives IsFromBill
            // false and IsCreatedMode true, so draft updates apply.
            IsFromBill = billId != null && billId != 0;
            BillId = billId;
            IsCreatedMode = !IsFromBill;
            BindType = bindType;
            ChannelTypeId = channelTypeId;
            FullGiftId = fullGiftId;
            IsDistributorBatch = isDistributorBatch;

            _ = InitAsync(productId, null);
        }

        private ProductModifyBaseViewModel()
        {
            // ForceFreezeCart makes UpdateCart return early, so edits made while the line loads or
            // is changed do not reach the cart until submit clears the flag.
            ForceFreezeCart = true;
            FreezeCart = true;
        }

        public bool ForceFreezeCart { get; set; }

        public bool IsCreatedMode { get; set; }

        public Action? SubmitAction { get; set; }

        public ICommand SubmitCommand => new AsyncCommand(async () =>
        {
            // Both flags are cleared before any check and stay cleared even when a check fails and
            // submit returns early.
            ForceFreezeCart = false;
            FreezeCart = false;


            if (!CheckSpecialValid())
            {
                return;
            }

            if (!await CheckStockValid())
            {
                return;
            }

            await UpdateCartAsync();
            SubmitAction?.Invoke();
        });


        public override void UpdateCart(bool updateUnits = true)
        {
            if (ForceFreezeCart)
            {
                return;
            }

            base.UpdateCart(updateUnits);
        }

        protected virtual bool CheckSpecialValid()
        {
            // The extension check receives !IsVirtualBill as its flag; any non-empty message is
            // shown and blocks submit.
            var (_, errMsg) = this.CheckSpecialValid(!IsVirtualBill);
            if (!string.IsNullOrEmpty(errMsg))
            {
                DialogService.Alert(errMsg, null, null);
                return false;
            }

            return true;
        }

        protected virtual async Task<bool> CheckStockValid()
        {
            var errText = string.Empty;
            // Batch overflow blocks saving for every order type, and the alert lists the failing
            // batches from errText.
            if (!Batches!.CheckBatchesOverflow(out errText!))
            {
                await DialogService.AlertAsync("以下批次库存验证不通过，无法保存：\n" + errText, null, null);
                return false;
            }

            var force = false;
            var (stockOverflowHintMsg, whetherOverflow) = this.CheckStockOverflow(this);
            if (whetherOverflow)
            {
                // Warehouse overflow blocks Sale orders outright; other order types may confirm
                // and go on, and force is set either way, although a declined confirm returns at
                // once.
                errText = OrderType == OrderTypeEnum.Sale ? "数量超过仓库库存，无法保存" : "数量超过仓库库存，是否继续？";
                if (OrderType == OrderTypeEnum.Sale)
                {
                    await DialogService.AlertAsync(errText, null, null);
                    return false;
                }
                else
                {
                    var confirm = await DialogService.ConfirmAsync(errText, "确认", "继续提交", "取消");
                    force = true;
                    if (!confirm)
                    {
                        return false;
                    }
                }
            }

            // The total-stock prompt runs only when the warehouse check found no overflow, so the
            // user is asked at most once; for example, a non-Sale line over warehouse stock that
            // the user confirms returns true without the total check.
            if (!force)
            {
                (stockOverflowHintMsg, whetherOverflow) = this.CheckStockOverflowTotal(this);
                if (whetherOverflow)
                {
                    if (!await DialogService.ConfirmAsync("库存超过总库存，是否继续？", "确认", "继续提交", "取消"))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        protected override void OnUpdateCartComplete()
        {
            UpdateDraftAsync();
        }

        /// <summary>
        /// Only created-mode lines on non-virtual bills get a draft write; lines opened from an
        /// existing bill return here.
        /// </summary>
        protected async Task UpdateDraftAsync()
        {
            if (!IsCreatedMode)
            {
                return;
            }

            if (IsVirtualBill)
            {
                return;
            }

            UpdateCurrentDraft();
        }

        private void UpdateCurrentDraft()
        {
            if (IsVirtualBill)
            {
                return;
            }

            // Sale orders and other order types use separate draft stores, and the call is not
            // awaited. A delivery bill's line (purchase order pick open) keeps the delivery draft,
            // whichever name its bill type has.
            if (_orderType == OrderTypeEnum.SaleOrder && !IsOpenPurchaseOrder)
            {
                // Only this one cart line is sent, along with the customer, distributor and
                // business line, using the view model's request cancellation token.
                BillDraftService.Current.UpdateSaleOrderDraftAsync(
                        new List<CartItem>() { CartItem! },
                        _customerId,
                        _distributorId,
                        BusinessLine,
                        false,
                        RequestCancellationTokenSource.Token);
            }
            else
            {
                // The Sedo draft call also takes the company and order type, with the same
                // single-line list and token.
                BillDraftService.Current.UpdateSedoOrderDraftAsync(new List<CartItem>() { CartItem! }, _customerId, _distributorId, _companyId, OrderType, BusinessLine, string.Empty, string.Empty, false, RequestCancellationTokenSource.Token);
            }
        }

        public bool IsNeedCheckStock { get; set; }
    }

    public class ProductSummaryItemModel : ViewModelBase
    {
        /// <summary>
        /// Sets ProductId before calling Modify, because Modify ignores cart items that belong to
        /// another product.
        /// </summary>
        public ProductSummaryItemModel(CartItem cartItem, OrderTypeEnum orderType)
        {
            OrderType = orderType;
            ProductName = cartItem.ProductName;
            ProductCode = cartItem.ProductCode;
            ProductId = cartItem.ProductId;
            ProductPhoto = cartItem.PhotoPath;

            Modify(cartItem);
        }

        public string ProductName { get; set; }

        public string ProductCode { get; set; }

        public long ProductId { get; set; }
        
        public OrderTypeEnum OrderType { get; set; }

        private string _desc;
        public string Desc
        {
            get => _desc;
            set => SetProperty(ref _desc, value);
        }

        public string ProductPhoto { get; set; }

        public CartItem CartItem { get; set; }

        private decimal _totalPrice;
        public decimal TotalPrice
        {
            get => _totalPrice;
            set => SetProperty(ref _totalPrice, value);
        }

        public void Modify(CartItem cartItem)
        {
            // A cart item for a different product is ignored, leaving the current line, text and
            // total unchanged.
            if (cartItem.ProductId != ProductId)
            {
                return;
            }

            CartItem = cartItem;
            TotalPrice = cartItem.TotalPrice;

            ResetPrice();
        }

        /// <summary>
        /// Builds one segment per unit, then appends the warehouse name; for example, price 12.5,
        /// quantity 3, unit box and warehouse W1 give '￥12.50 x 3box | W1'. With no units, Desc is
        /// empty.
        /// </summary>
        public void ResetPrice()
        {
            var units = CartItem.Units;
            if (units == null || units.Count == 0)
            {
                Desc = string.Empty;
                return;
            }
            var builder = new StringBuilder();
            foreach (var unit in units)
            {
                // Units with zero or negative price or quantity are left out of the text;
                // TotalPrice is still taken from the cart item.
                if (!(unit.Price <= decimal.Zero) && !(unit.Quantity <= decimal.Zero))
                {
                    builder.Append($"￥{unit.Price:#0.00##} x {unit.Quantity}{unit.UnitName} | ");
                }
            }

            if (!string.IsNullOrEmpty(CartItem.WarehouseName))
            {
                builder.Append(CartItem.WarehouseName);
            }
            else if (builder.Length > 0)
            {
                // With no warehouse name, the last two characters of the trailing ' | ' are
                // dropped and its leading space stays, so '￥12.50 x 3box | ' becomes '￥12.50 x
                // 3box '.
                builder.Remove(builder.Length - 2, 2);
            }
            Desc = builder.ToString();
            TotalPrice = CartItem.TotalPrice;
        }
    }

    public class SedoExtModel
    {
        private SaleOrderEditRetDto? _pickOrder;

        private readonly ISaleOrderService _saleOrderService;

        public SedoExtModel()
        {
            _saleOrderService = new Service.Implements.Remote.SaleOrderService();
        }

        /// <summary>
        /// A PickOrderId of null or 0 means no pick order; otherwise the order is fetched on first
        /// use and cached, and a null result is fetched again on the next call.
        /// </summary>
        public async Task<SaleOrderEditRetDto?> GetPickerOrderAsync()
        {
            if (PickOrderId == null || PickOrderId == 0)
            {
                return null;
            }

            _pickOrder ??= await _saleOrderService.GetAsync(PickOrderId!.Value);
            return _pickOrder;
        }

        public long? PickOrderId { get; set; }

        /// <summary>
        /// Follows the same rule as GetPickerOrderAsync: an id of 0 counts as no pick.
        /// </summary>
        public bool IsPickFromOrder => PickOrderId != null ? PickOrderId.Value != 0 : false;

        private decimal? _pickQuantity;
    }

    public class TabViewModel : ViewModelBase
    {
        /// <summary>
        /// -1 means no tab is selected yet, so the first selection has no previous tab to clear.
        /// </summary>
        private int _tabIndex = -1;

        public ObservableRangeCollection<TabData> Tabs { get; } = new ObservableRangeCollection<TabData>();

        public Action<int>? TabChanged;

        public int TabIndex
        {
            get => _tabIndex;
            set
            {
                // Out-of-range and repeated indexes are ignored, so TabChanged fires only for a
                // real change to a valid tab; for example, with 3 tabs, setting 3 or -1 does
                // nothing.
                if (value < 0 || value >= Tabs.Count || value == _tabIndex)
                {
                    return;
                }

                if (_tabIndex >= 0)
                {
                    Tabs[_tabIndex].Selected = false;
                }
                Tabs[value].Selected = true;

                // The Selected flags switch before the property notification and TabChanged, so
                // handlers see the new tab already marked.
                SetProperty(ref _tabIndex, value);
                TabChanged?.Invoke(value);
            }
        }

        /// <summary>
        /// Null or empty input leaves Tabs untouched; otherwise the tabs are appended and index 0
        /// is selected, which raises TabChanged(0) unless index 0 was already current.
        /// </summary>
        public void Init(IEnumerable<TabData> tabs)
        {
            if (tabs == null || !tabs.Any())
            {
                return;
            }

            Tabs.AddRange(tabs, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
            TabIndex = 0;
        }
    }
}
