/*
 * Drives the confirmation screen for a Sedo order. It keeps BillConfig and a CustomerInfo view
 * model in step, mirrors the shared cart into BillItems and GiftItems, and turns the cart into a
 * create or update request. Init and InitInner load one of four sources: an existing order, a
 * linked sale order, a linked Sedo or a saved draft. They then subscribe HandleCartChanged, and
 * from that point every cart event updates the displayed lists. Customer, branch, sale-type and
 * bill-type edits arrive through OnCustomerInfoChangeHandler and can start stock downloads,
 * full-gift recomputation and draft writes. SubmitCommand runs CheckSubmitAsync,
 * CheckPriceApproval and CheckUsePromotionItems, then SubmitAsync builds the request with
 * GenerateSubmitDto and sends it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Component.Enums;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Event;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Extensions.Bill;
using LanvoBex.Mobile.Core.Extensions.Service;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Services.DataImplement;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Core.ViewModels.Bills.Order.SubViewModels;
using LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder.PriceApproval;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Product;
using LanvoBex.Mobile.Core.Views.Bills.Common;
using LanvoBex.Mobile.Core.Views.Bills.Order;
using LanvoBex.Mobile.Core.Views.Bills.SedoOrder;
using LanvoBex.Mobile.Core.Views.Bills.SedoOrder.PriceApproval;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.RedPack;
using LanvoBex.Mobile.Core.Views.Sales;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Data.Request.PersonOrder;
using LanvoBex.Mobile.Data.Request.Product;
using LanvoBex.Mobile.Data.Request.Sedos.Promotion;
using LanvoBex.Mobile.Logging;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Implements.Local;
using LanvoBex.Mobile.Stores.Entity;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Core.ViewModels.Sales
{
    /// <summary>
    /// Implements IBillChecker through IsNeedCheckStock, IsSaleReturn and
    /// PickReturnSedoBillTypeSubId, and passes itself as this to CheckStockOverflow and to product
    /// pages that read those flags.
    /// </summary>
    public class SubmitConfirmViewModel : BillConfirmViewModel<SedoOrderItemViewModel>, IBillChecker
    {
        bool _isCustomerSharing;
        decimal _discounts;
        string _discountsDescription;
        decimal _deliveryCost;
        string _orderRemark;
        readonly ISedoOrderService _sedoService;
        readonly ICustomerService _customerService;
        readonly ILocalDataService _localDataService;
        /// <summary>
        /// A value of -1 means no override, and RealPrice then sums the cart totals. LoadItems sets
        /// it back to -1 each time it pages items in.
        /// </summary>
        decimal _realPrice;
        bool _isCancelling;
        bool _isCancelEnabled;
        bool _showDiscount;
        bool _isEnableAddProduct;
        bool _isAddProductEnabled;
        string? _returnSedoNumber;
        string? _saleOrderNo;
        CustomerInfoViewModel? _customerInfo;
        BillConfig? _billConfig;
        readonly IBaseDataService? _baseDataService;
        LayoutState _currentState;
        readonly bool _isLocal;
        ID _sedoOrderId;
        ID _pickOrderId;
        IProductService _productService;
        /// <summary>
        /// Holds the distributor ids whose stock download is still running. DownloadStocksAsync
        /// adds an id before fetching and removes it on success or error.
        /// IsCurrentStocksDownloading reads the set so AddProductCommand can refuse product
        /// selection for van sales mid-download.
        /// </summary>
        readonly HashSet<long> _downloadStockSet = new HashSet<long>();
        OrderTypeEnum _orderType = OrderTypeEnum.SaleOrder;
        /// <summary>
        /// Becomes true only at the end of InitInner. Until then OnConfig skips UpdateDraft, so
        /// configs applied while a bill is loading do not write the draft.
        /// </summary>
        bool _isInited;
        DateTime? _aogDate;
        bool _isDtributorOms;
        bool _isToB;
        /// <summary>
        /// Starts at today. The AogDate setter can lower it when an earlier date is assigned.
        /// </summary>
        DateTime _aogMinDate = DateTime.Today;
        bool _showRelatedOrder = true;
        SedoOrderPriority _priority;
        decimal _collectionAmount;
        bool _showCollectionAmount;
        /// <summary>
        /// _isUpdatingDraft and _backUpdate coalesce cart draft writes in UpdateDraftAsync. A
        /// request that arrives while a write is running only sets _backUpdate, and a single
        /// follow-up write runs when the current one ends.
        /// </summary>
        bool _isUpdatingDraft;
        bool _backUpdate;
        /// <summary>
        /// Holds the approval chosen on the previous price-approval round.
        /// OpenPriceApprovalPageAsync hands it to the next PriceApprovalPage, so a repeated submit
        /// starts from the same selection.
        /// </summary>
        PriceApprovalInfo? _selectedApprovalInfo;
        /// <summary>
        /// Holds the customer, distributor and company of the last full-gift request.
        /// FetchFullGiftsEgar skips when all three match, and the faulted-request continuation
        /// clears it so a later call retries.
        /// </summary>
        PurchaseGiftRequestDto? _lastGiftRequest;

        /// <summary>
        /// Set once in the constructor. It picks the customer info type and is passed to draft
        /// lookups, product pages, order pickers and the request's BussLineId.
        /// </summary>
        BusinessLineEnum BusinessLine { get; }

        /// <summary>
        /// isLocal decides whether order and customer calls go to the app-side services or the
        /// remote ones. businessLineEnum decides between the Cp and Fb customer view models.
        /// </summary>
        public SubmitConfirmViewModel(bool isLocal, BusinessLineEnum businessLineEnum)
        {
            _localDataService = DependencyService.Resolve<ILocalDataService>();
            // Starts at -1, the "no override" value for RealPrice.
            _realPrice = -1M;
            _isAddProductEnabled = true;
            _currentState = LayoutState.Empty;
            Priorities = new ObservableRangeCollection<SedoOrderPriority>(new[]
            {
                SedoOrderPriority.Emergency,
                SedoOrderPriority.Important,
                SedoOrderPriority.MarketingResearch,
                SedoOrderPriority.WaitDeliveryNotice
            });
            Items = new ObservableRangeCollection<object>();
            // Assigned before Priority below because the Priority setter writes into
            // BillConfig.Priority. It is set through the field, so OnConfig does not run for this
            // empty config.
            _billConfig = BillConfig.Empty;
            // Listens for this view model's own BillConfig replacements, so
            // HandleBillConfigPropertyChanged can subscribe to each new config's distributor id
            // stream.
            PropertyChanged += HandleBillConfigPropertyChanged;
            // The default arrival date is tomorrow.
            AogDate = DateTime.Today.AddDays(1);
            // Index 2 of Priorities, MarketingResearch, is the default. Assigning it through the
            // setter also stores it in BillConfig.Priority and calls UpdateDraft.
            Priority = Priorities[2];
            _productService = this.GetService<IProductService>();
            _isLocal = isLocal;
            BusinessLine = businessLineEnum;
            // Every later order and customer call goes through these two fields, so the local or
            // remote choice is fixed for the life of this view model.
            _sedoService = isLocal ? new AppSedoService() : new SedoOrderService();
            _customerService = isLocal ? new LocalCustomerService() : new CustomerService();
            _baseDataService = this.GetService<IBaseDataService>();
            // The Cp line gets CpCustomerInfoViewModel, marks the customer as a consumer and looks
            // up the customer sharing parameter. Every other line gets FbCustomerInfoViewModel
            // with IsConsumer false.
            switch (businessLineEnum)
            {
                case BusinessLineEnum.Cp:
                    CustomerInfo = new CpCustomerInfoViewModel(OrderTypeEnum.SaleOrder);
                    IsConsumer = true;
                    // Not awaited: IsCustomerSharing is set whenever the parameter query
                    // completes, possibly after the constructor returns.
                    QuerySystemParameter();
                    IsConsumer = true;
                    break;
                default:
                    CustomerInfo = new FbCustomerInfoViewModel(OrderTypeEnum.SaleOrder);
                    IsConsumer = false;
                    break;
            }

            // OnConfig may later turn this off once the bill is linked to a sale order or a Sedo.
            CustomerInfo.IsLocal = isLocal;
            // Customer, address, branch, contact, phone, sale-type and bill-type edits all reach
            // this view model through this one event. Dispose removes the handler.
            CustomerInfo.CustomerInfoChangeHandler += OnCustomerInfoChangeHandler;

            // Any add, remove or clear in either displayed list invokes
            // ProductCollectionChangedAction if a view has set it.
            BillItems.CollectionChanged += (_, _) => { ProductCollectionChangedAction?.Invoke(); };
            GiftItems.CollectionChanged += (_, _) => { ProductCollectionChangedAction?.Invoke(); };
        }

        /// <summary>
        /// Applies one kind of customer-side change to BillConfig, picked by e.ChangeAction.
        /// Customer and branch changes can start a stock download and always refresh full gifts.
        /// Sale-type and bill-type changes return early when nothing changed and otherwise write
        /// the draft.
        /// </summary>
        async void OnCustomerInfoChangeHandler(object? sender, CustomerInfoChangeEventArg e)
        {
            if (e.ChangeAction == CustomerInfoChangeAction.CustomerInfo)
            {
                // A customer change that carries no customer record is ignored entirely.
                if (e.CustomerInfo is not { } info)
                {
                    return;
                }

                // Captured before BillConfig is overwritten, so the check further down can tell a
                // switch of customer from a refresh of the same customer.
                var oldCustomerId = BillConfig.CustomerId;

                CustomerId = info.Id;

                BillConfig.CustomerId = info.Id;
                BillConfig.Name = info.Name;
                BillConfig.ChannelTypeId = info.ChannelTypeId;
                BillConfig.CompanyId = info.CompanyId;

                // The stock download starts only when the distributor actually differs. A null
                // DistributorId is stored as 0.
                if (CustomerInfo!.DistributorId != BillConfig.DistributorId)
                {
                    BillConfig.DistributorId = CustomerInfo.DistributorId ?? 0;
                    DownloadStocksAsync(BillConfig.DistributorId);
                }

                BillConfig.BranchId = BillConfig.CompanyBranchId = CustomerInfo.CompanyBranchId;
                BillConfig.BranchName = CustomerInfo.CompanyBranchName;
                //修改了地点的话， 清除已选择的产品5
                CheckAndFilterItems();
                // For a new customer, a bill linked to a sale order or Sedo loses the link and its
                // cart through ResetForm. An unlinked bill loads the customer's draft only when no
                // customer was chosen before (old id 0). Switching between two customers on an
                // unlinked bill loads no draft.
                if (oldCustomerId != BillConfig.CustomerId)
                {
                    if (BillConfig.PickOrderId is > 0 || BillConfig.SedoBillId is > 0)
                    {
                        ResetForm();
                    }
                    else if (oldCustomerId == 0)
                    {
                        await LoadDraftToCartAsync();
                    }
                }

                // Runs after the ids are copied because FetchFullGiftsEgar needs positive
                // customer, distributor and company ids.
                FetchFullGiftsEgar();
            }
            else if (e.ChangeAction == CustomerInfoChangeAction.DeliveryAddress)
            {
                BillConfig!.Address = e.CustomerInfoViewModel!.DeliveryAddress;
            }
            else if (e.ChangeAction == CustomerInfoChangeAction.Branch)
            {
                //经销商和部门一起改变的时候，判断到底是哪项发生了改变
                var changedBranch = BillConfig.DistributorId;
                // changedBranch holds the distributor id from before the change. Only a
                // distributor change starts a stock download; a change of company branch alone
                // does not.
                BillConfig.DistributorId = e.CustomerInfoViewModel!.DistributorId ?? 0;
                BillConfig.BranchId = BillConfig.CompanyBranchId = e.CustomerInfoViewModel!.CompanyBranchId;
                BillConfig.BranchName = e.CustomerInfoViewModel!.CompanyBranchName;
                if (changedBranch != BillConfig.DistributorId)
                {
                    DownloadStocksAsync(BillConfig.DistributorId);
                }

                FetchFullGiftsEgar();
            }
            else if (e.ChangeAction == CustomerInfoChangeAction.Contactor)
            {
                BillConfig!.Contact = e.CustomerInfoViewModel!.Contact;
            }
            else if (e.ChangeAction == CustomerInfoChangeAction.PhoneNumber)
            {
                BillConfig!.PhoneNumber = e.CustomerInfoViewModel!.PhoneNumber;
            }
            else if (e.ChangeAction == CustomerInfoChangeAction.SaleType)
            {
                // The same sale type again writes nothing.
                if (BillConfig!.SaleType == e.CustomerInfoViewModel!.SaleType)
                {
                    return;
                }

                BillConfig.SaleType = e.CustomerInfoViewModel!.SaleType;
                BillConfig.SaleTypeName = e.CustomerInfoViewModel!.SaleTypeName;
                UpdateDraft();
            }
            else if (e.ChangeAction == CustomerInfoChangeAction.BillType)
            {
                if (BillConfig!.BillType == e.CustomerInfoViewModel?.BillType)
                {
                    return;
                }

                // The bill type change also copies the sale type and its name from the customer
                // view model. ChangeExtItemType then re-tags the displayed order lines, and the
                // related-order flags are re-raised because IsNeedRelateWithReturnSedo reads the
                // bill type through IsSaleReturn.
                BillConfig.BillType = e.CustomerInfoViewModel!.BillType;
                BillConfig.BillTypeName = e.CustomerInfoViewModel!.BillTypeName;
                BillConfig.SaleType = e.CustomerInfoViewModel!.SaleType;
                BillConfig.SaleTypeName = e.CustomerInfoViewModel!.SaleTypeName;
                ChangeExtItemType();
                RaisePropertyChanged(nameof(ShowRelatedOrder));
                RaisePropertyChanged(nameof(IsNeedRelateWithReturnSedo));

                // Any link to a sale order or Sedo is dropped along with the cart before the draft
                // is written.
                if (BillConfig.PickOrderId is > 0 || BillConfig.SedoBillId is > 0)
                {
                    ResetForm();
                }

                UpdateDraft();
            }
        }

        /// <summary>
        /// Clears both kinds of link (sale order and Sedo) together with their bill numbers and
        /// shown numbers, and re-enables adding products. It then empties the shared cart.
        /// </summary>
        void ResetForm()
        {
            BillConfig.PickOrderId = null;
            BillConfig.PickerOrderNo = null;

            BillConfig.SedoBillId = null;
            BillConfig.SedoBillNo = null;

            SaleOrderNo = null;
            ReturnSedoNumber = null;

            IsAddProductEnabled = true;

            Cart.Reset();
        }


        /// <summary>
        /// Internal hook called whenever BillItems or GiftItems change.
        /// </summary>
        internal Action? ProductCollectionChangedAction { get; set; }

        /// <summary>
        /// When true, UpdateDraftAsync skips its cart draft write and clears any pending follow-up.
        /// UpdateDraft and UpdateCartItemsDraftAsync do not read this flag.
        /// </summary>
        public bool IsFreezeDraft { get; set; }


        /// <summary>
        /// Invoked at the end of a successful SubmitAsync, after navigation. It is not invoked when
        /// the submit fails.
        /// </summary>
        public Action? SubmitCallback { get; set; }

        public bool IsDistributorOms
        {
            get => _isDtributorOms;
            set => SetProperty(ref _isDtributorOms, value);
        }

        public bool IsToB
        {
            get => _isToB;
            set => SetProperty(ref _isToB, value);
        }

        public LayoutState CurrentState
        {
            get => _currentState;
            set => SetProperty(ref _currentState, value);
        }

        /// <summary>
        /// Every access goes to CartService.Current, so Reset, Remove and RemoveBy calls here act
        /// on the cart that CartService.Current exposes, not on a copy owned by this view model.
        /// </summary>
        public CartService Cart => CartService.Current;
        /// <summary>
        /// Set only when an existing order is loaded. Its presence makes SubmitAsync update instead
        /// of create, and it supplies BillNo, EmpId and the detail BillId in GenerateSubmitDto.
        /// </summary>
        SeDoEditRetDto? SedoOrder { get; set; }

        /// <summary>
        /// Both flags are computed, so code that changes OrderType or the bill type raises them by
        /// hand.
        /// </summary>
        public bool ShowRelatedOrder => OrderType == OrderTypeEnum.SaleOrder;
        public bool IsNeedRelateWithReturnSedo => OrderType == OrderTypeEnum.SaleOrder && IsSaleReturn;
        /// <summary>
        /// Shows "--" until a loaded order provides a bill number.
        /// </summary>
        public string SedoOrderBillNo => string.IsNullOrEmpty(SedoOrder?.BillNo) ? "--" : SedoOrder.BillNo;

        public DateTime? AogDate
        {
            get => _aogDate;
            set
            {
                // Lowering the minimum first keeps an earlier stored date selectable, for example
                // one loaded from an existing order. A null value compares false here and leaves
                // the minimum alone.
                if (value < AogMinDate)
                {
                    AogMinDate = value.Value;
                }

                SetProperty(ref _aogDate, value);
            }
        }

        public DateTime AogMinDate
        {
            get => _aogMinDate;
            set => SetProperty(ref _aogMinDate, value);
        }

        public SedoOrderPriority Priority
        {
            get => _priority;
            set
            {
                // SetProperty returns false for an unchanged value, so picking the same priority
                // again writes no draft.
                if (!SetProperty(ref _priority, value))
                {
                    return;
                }

                BillConfig.Priority = value;
                UpdateDraft();
            }
        }

        public ObservableRangeCollection<SedoOrderPriority> Priorities { get; }

        /// <summary>
        /// True for the Cp business line and false for the others, as set in the constructor.
        /// </summary>
        public bool IsConsumer { get; set; }

        public bool IsCancelEnabled
        {
            get => _isCancelEnabled;
            set => SetProperty(ref _isCancelEnabled, value);
        }


        public bool IsCancelling
        {
            get => _isCancelling;
            set => SetProperty(ref _isCancelling, value);
        }

        public bool IsAddProductEnabled
        {
            get => _isAddProductEnabled;
            set => SetProperty(ref _isAddProductEnabled, value);
        }

        /// <summary>
        /// Adds the bill-level discount to every unit discount in the cart. Example: Discounts 10
        /// with unit discounts 2 and 3 gives 15.
        /// </summary>
        public decimal TotalDiscounts => Discounts + Cart.Items.Sum(i => i.Units.Sum(t => t.Discounts));

        public SaleOrderEditRetDto? PickSaleOrder { get; set; }
        public SeDoEditRetDto? PickSedo { get; set; }

        public string? ReturnSedoNumber
        {
            get => _returnSedoNumber;
            set => SetProperty(ref _returnSedoNumber, value);
        }

        public string? SaleOrderNo
        {
            get => _saleOrderNo;
            set => SetProperty(ref _saleOrderNo, value);
        }


        /// <summary>
        /// BillConfig.Extra keeps the value as entered, while the backing field is capped at
        /// RealPrice. With RealPrice 80 and 100 entered, Discounts reads 80. TotalDiscounts and
        /// TotalAmount are re-raised because both read Discounts.
        /// </summary>
        public decimal Discounts
        {
            get => _discounts;
            set
            {
                BillConfig.Extra ??= new Extra();
                BillConfig.Extra.Discounts = value;
                _discounts = value > RealPrice ? RealPrice : value;

                RaisePropertyChanged(nameof(Discounts), nameof(TotalDiscounts), nameof(TotalAmount));
            }
        }

        /// <summary>
        /// 运费
        /// </summary>
        public decimal DeliveryCost
        {
            get => _deliveryCost;
            // Raises every time, even for the same value, and mirrors the cost into
            // BillConfig.Extra, creating Extra when it is missing.
            set
            {
                _deliveryCost = value;
                BillConfig.Extra ??= new Extra();
                BillConfig.Extra.DeliveryCost = value;
                RaisePropertyChanged(nameof(DeliveryCost), nameof(TotalDiscounts), nameof(TotalAmount));
            }
        }

        public string DiscountsDescription
        {
            get => _discountsDescription;
            set
            {
                // Extra is created lazily here as in the other two setters, so the first edit on a
                // config without Extra does not dereference null.
                BillConfig.Extra ??= new Extra();
                BillConfig.Extra.DiscountsDesc = value;
                _discountsDescription = value;
                RaisePropertyChanged(nameof(DiscountsDescription));
            }
        }

        /// <summary>
        /// Checked only in SubmitAsync: forced to 0 when hidden, and otherwise required to lie
        /// between 0 and TotalAmount.
        /// </summary>
        public decimal CollectionAmount
        {
            get => _collectionAmount;
            set => SetProperty(ref _collectionAmount, value);
        }

        /// <summary>
        /// Set by OnDistributorIdChanged from the order type and the distributor's IsOms flag.
        /// </summary>
        public bool ShowCollectionAmount
        {
            get => _showCollectionAmount;
            set => SetProperty(ref _showCollectionAmount, value);
        }

        /// <summary>
        /// Receives the new IsCustomAddress value after ChangeUseOtherAddressCommand switches
        /// between default and custom address.
        /// </summary>
        public Action<bool>? OnUseOtherAddressChanged { get; set; }
        /// <summary>
        /// Set by PickSaleOrderAsync. Its IsPickFromOrder flag blocks customer and sale-type
        /// changes, and it is handed to ProductModifyPage.
        /// </summary>
        SedoExtModel? SedoExtModel { get; set; }

        public bool ShowDiscount
        {
            get => _showDiscount;
            set => SetProperty(ref _showDiscount, value);
        }

        public string OrderRemark
        {
            get => _orderRemark;
            set => SetProperty(ref _orderRemark, value);
        }

        /// <summary>
        /// Subtracts the capped discount from the cart price, adds delivery cost and never goes
        /// below 0. Example: 100 - 20 + 5 = 85, while 10 - 20 + 0 returns 0.
        /// </summary>
        public decimal TotalAmount
        {
            get
            {
                var amount = RealPrice - Discounts + DeliveryCost;
                return amount < 0 ? 0 : amount;
            }
        }

        

        public bool IsCustomerSharing
        {
            get => _isCustomerSharing;
            set => SetProperty(ref _isCustomerSharing, value);
        }

        /// <summary>
        /// A positive _realPrice takes precedence. Otherwise this sums TotalPrice over all cart
        /// items, so it follows the cart live. Example: items of 30 and 50 give 80.
        /// </summary>
        decimal RealPrice
        {
            get
            {
                return _realPrice > 0 ? _realPrice : Cart.Items.Sum(t => t.TotalPrice);
            }
        }

        /// <summary>
        /// True once BillConfig carries a positive BillId, that is, when an existing order is being
        /// edited. Draft writes are skipped while it holds.
        /// </summary>
        public bool IsUpdate => BillConfig.BillId is > 0;

        public OrderTypeEnum OrderType
        {
            get => _orderType;
            set => SetProperty(ref _orderType, value);
        }


        /// <summary>
        /// Every assignment runs OnConfig, even when SetProperty reports no change. Assigning a
        /// config therefore pushes all of its values into this view model and CustomerInfo, and
        /// raises the PropertyChanged that HandleBillConfigPropertyChanged handles.
        /// </summary>
        public BillConfig BillConfig
        {
            get => _billConfig!;
            private set
            {
                SetProperty(ref _billConfig, value);
                OnConfig();
            }
        }

        /// <summary>
        /// Copies write no draft, skip loading a draft in InitInner, keep the config's Priority,
        /// and skip the address and collection-amount setup in LoadUpdateSedoOrderAsync.
        /// </summary>
        public bool IsCopyOrder { get; set; }

        public CustomerInfoViewModel CustomerInfo
        {
            get => _customerInfo!;
            set => SetProperty(ref _customerInfo, value);
        }

        public ObservableRangeCollection<object> Items { get; }


        /// <summary>
        /// The getter builds a new AsyncCommand on each read, so IsBusy, not the command instance,
        /// stops a second tap from submitting twice. Each early exit here resets IsBusy, and
        /// SubmitAsync resets it on its own exits and in its finally block.
        /// </summary>
        public override ICommand SubmitCommand => new AsyncCommand(
            async () =>
            {
                EventTrack.New("SubmitSedoOrder").WithUserInfo().WithDeviceInfo().WithNetworkAccess().Track();
                if (IsBusy)
                {
                    return;
                }

                IsBusy = true;

                if (!await CheckSubmitAsync())
                {
                    IsBusy = false;
                    return;
                }

                // A false submit means the user backed out of the price-approval page. The
                // approval info and the units that triggered it travel on to the request.
                var (submit, (priceApprovalInfo, approvalUnits)) = await CheckPriceApproval();
                if (!submit)
                {
                    IsBusy = false;
                    return;
                }

                // Collects the units that use a special-limit quantity, so their details carry the
                // PromotionPlanId.
                var useSpecialLimits = CheckUsePromotionItems();
                await SubmitAsync(priceApprovalInfo, approvalUnits, useSpecialLimits);
            });

        public ICommand ScanAddProductCommand => new AsyncCommand<string>(async arg =>
        {
            // The argument must be an OrderItemType name; Enum.Parse throws on any other text.
            var itemType = Enum.Parse<OrderItemType>(arg!);
            //cp 销售方式为赠送时，不需要添加商品
            if (itemType == OrderItemType.Order)
            {
                // Order lines are refused for the two gift sale types, while promotion lines still
                // pass.
                if (CustomerInfo.SaleType == SaleTypeCodeEnum.SalesGifts
                    || CustomerInfo.SaleType == SaleTypeCodeEnum.WelfareGifts)
                {
                    DialogExtensions.Toast(DialogService, "销售类型为销售赠送或福利赠送不需要添加产品");
                    return;
                }
            }
            var scanPage = new ProductScanPage();
            scanPage.OnScanResult += result =>
            {
                // Marshalled to the main thread because the handler pops the scan page and pushes
                // the product list.
                Device.BeginInvokeOnMainThread(() =>
                {
                    NavigationHelper.PopPageAsync(true, null, true);
                    // The product list gets a new BillConfig built from the current one, carrying
                    // the scanned text as BarCode.
                    var billConfig = new BillConfig(BillConfig)
                    {
                        BarCode = result.Text,
                    };
                    ToProductListPage(billConfig, itemType);
                });
            };
            
            await NavigationHelper.PushPageAsync(scanPage, true, false, null, true);
        });

        public ICommand AddProductCommand => new AsyncCommand<object>(async args =>
        {
            try
            {
                // Checked before anything else, so no product page opens without a customer.
                if ((long)CustomerInfo.CustomerId <= 0L)
                {
                    await DialogService.AlertAsync("请选择下单客户");
                    return;
                }

                // While a van-sale stock download for the current distributor is still running,
                // product selection is refused with a toast.
                if (BillConfig is { OrderType: OrderTypeEnum.VanSaleOrder } && IsCurrentStocksDownloading())
                {
                    DialogService.Toast("正在下载库存数据，请稍后....");
                    return;
                }

                // Accepts the enum value, its name as a string or its numeric value. Any other
                // argument throws ArgumentException, which the catch below turns into a generic
                // error toast.
                var itemType = args switch
                {
                    OrderItemType order => order,
                    string s => Enum.Parse<OrderItemType>(s),
                    int o => (OrderItemType)o,
                    _ => throw new ArgumentException(nameof(args)),
                };
                if (itemType == OrderItemType.Order)
                {
                    if (CustomerInfo.SaleType == SaleTypeCodeEnum.SalesGifts
                    || CustomerInfo.SaleType == SaleTypeCodeEnum.WelfareGifts)
                    {
                        DialogExtensions.Toast(DialogService, "销售类型为销售赠送或福利赠送不需要添加产品");
                        return;
                    }
                }

                // The product page works on its own BillConfig built from the current one.
                var config = new BillConfig(BillConfig);
                await ToProductListPage(config, itemType);
            }
            catch (Exception e)
            {
                e.Track();
                DialogService.Toast("应用程序错误");
            }
        });


        /// <summary>
        /// Van sale orders open VanOrderProductListPage and all other order types open
        /// ProductListPage. When the page unloads, ProductPagePoppedCallback receives the item type
        /// that was being added.
        /// </summary>
        Task ToProductListPage(BillConfig config, OrderItemType type)
        {
            if (config.BillId > 0 || type == OrderItemType.Promotion || IsCopyOrder || CustomerInfo.BillType == "101")
            {
                ProductListBasePage page;
                if (BillConfig?.OrderType != OrderTypeEnum.VanSaleOrder)
                {
                    page = new ProductListPage(_isLocal, true, type, config);
                }
                else
                {
                    page = new VanOrderProductListPage(_isLocal, true, type, config);
                }

                page.Unloaded += (_, _) => { ProductPagePoppedCallback?.Invoke(type); };
                return NavigationHelper.PushPageAsync(page, false);
            }

            {
                ProductListBasePage page;
                if (BillConfig?.OrderType != OrderTypeEnum.VanSaleOrder)
                {
                    page = new ProductListPage(_isLocal, true, type, config);
                }
                else
                {
                    page = new VanOrderProductListPage(_isLocal, true, type, config);
                }

                page.Unloaded += (_, _) => { ProductPagePoppedCallback?.Invoke(type); };
                return NavigationHelper.PushPageAsync(page, false);
            }
        }


        /// <summary>
        /// Runs on focus or text-change events and handles only the empty case. An empty editor,
        /// entry or new text sets DeliveryCost to 0. Non-empty text is left to the binding.
        /// </summary>
        public ICommand ChangeDeliveryCostCommand => new Command(args =>
        {
            if (args is FocusEventArgs && (args as FocusEventArgs)?.VisualElement is BorderlessEditor editor)
            {
                if (string.IsNullOrEmpty(editor.Text))
                {
                    DeliveryCost = 0;
                    return;
                }
            }
            else if (args is FocusEventArgs && (args as FocusEventArgs)?.VisualElement is BorderlessEntry entry)
            {
                if (string.IsNullOrEmpty(entry.Text))
                {
                    DeliveryCost = 0;
                    return;
                }
            }
            else if (args is TextChangedEventArgs textChanged)
            {
                if (string.IsNullOrEmpty(textChanged.NewTextValue))
                {
                    DeliveryCost = 0;
                    return;
                }
            }
        });

        public ICommand ChangeCollectionAmountCommand => new Command(args =>
        {
            string? text = null;
            if (args is FocusEventArgs focusEventArgs)
            {
                // Reads the text from whichever input raised the event.
                text = (focusEventArgs.VisualElement as InputView)?.Text;
            }
            else if (args is TextChangedEventArgs textChangedEventArgs)
            {
                text = textChangedEventArgs.NewTextValue;
            }
            else
            {
                // For any other argument the current amount is formatted, which is never empty, so
                // nothing changes.
                text = CollectionAmount.ToString();
            }

            if (string.IsNullOrEmpty(text))
            {
                CollectionAmount = 0;
            }
        });

        /// <summary>
        /// Mirrors ChangeDeliveryCostCommand: an empty input sets Discounts to 0 through its
        /// setter, and non-empty text is left to the binding.
        /// </summary>
        public ICommand ChangeDiscountsCommand => new Command(args =>
        {
            if (args is FocusEventArgs && (args as FocusEventArgs)?.VisualElement is BorderlessEditor editor)
            {
                if (string.IsNullOrEmpty(editor.Text))
                {
                    Discounts = 0;
                    return;
                }
            }
            else if (args is FocusEventArgs && (args as FocusEventArgs)?.VisualElement is BorderlessEntry entry)
            {
                if (string.IsNullOrEmpty(entry.Text))
                {
                    Discounts = 0;
                    return;
                }
            }
            else if (args is TextChangedEventArgs textChanged)
            {
                if (string.IsNullOrEmpty(textChanged.NewTextValue))
                {
                    Discounts = 0;
                    return;
                }
            }
        });

        public ICommand DestroyOrderCommand => new AsyncCommand(async () =>
        {
            // A group user may cancel only orders of subsidiary customers.
            if (!CustomerInfo.IsSubsidiaryCust && PreferenceService.IsGroupUser)
            {
                DialogExtensions.Toast(DialogService, "仅允许经销商人员操作");
                return;
            }

            await NavigationHelper.PushPopupAsync(new OrderDestroyPopupPage(SedoOrder?.CustName)
            {
                CommitCallback = async () =>
                {
                    IsCancelling = true;
                    try
                    {
                        // A missing BillId is sent as 0.
                        var sedoId = BillConfig.BillId.GetValueOrDefault();
                        var result =
                            await _sedoService.CancelAndClearAsync(sedoId);
                        // The stock cache is reset as soon as the call returns, whatever its
                        // result.
                        _productService.ResetStockCache();
                        if (result.IsSuccess)
                        {
                            CancelOrderCallback?.Invoke(sedoId);
                            // Reloads the order so SedoOrder, its status and IsCancelEnabled
                            // reflect the cancelled state before the page is popped.
                            await LoadUpdateSedoOrderAsync(sedoId);
                            // Only remote orders are announced on the event bus.
                            if (!_isLocal)
                            {
                                EventBus.Current.SendSedoOrderChanged(this,
                                    new OrderChangedEventArgs(sedoId, CustomerId));
                            }

                            await NavigationHelper.PopPageAsync();
                        }
                    }
                    catch (Exception e)
                    {
                        // A failure is shown as a toast and the page stays open. IsCancelling is
                        // cleared after the try block in either case.
                        DialogExtensions.Toast(DialogService, GetMessageForHttpException(e));
                    }

                    IsCancelling = false;
                }
            });
        });

        public ICommand SelectDistributorBranchCommand => new Command(() =>
        {
            // The distributor branch can change only while the cart is empty and customer sharing
            // is enabled. Otherwise the tap does nothing.
            if (Cart.Items.Count > 0)
            {
                return;
            }

            if (!IsCustomerSharing)
            {
                return;
            }

            CustomerInfo.SelectDistributorBranchCommand?.Execute(null);
        });

        public ICommand ChooseSaleOrderCommand => new AsyncCommand(async () =>
        {
            await NavigationHelper.PushPageAsync<SelectOrderPage>(() =>
            {
                var selectOrderPage = new SelectOrderPage(_isLocal, async result =>
                {
                    // Cancelling the picker, or an id of 0 or less, changes nothing.
                    if (result is null || result.Id <= 0)
                    {
                        return;
                    }

                    LoadFromSaleOrder(result.Id);
                }, CustomerId, BusinessLine,
                    IsSaleReturn ? new[] { SalesOrderBillTypeSubIdEnum.REQUEST_DELIVER_RETURN_SELL } : null);
                return selectOrderPage;
            });
        });

        public ICommand ChooseReturnSedoCommand => new AsyncCommand(async () =>
        {
            // Lists Sedos of the subtype given by PickReturnSedoBillTypeSubId, and hands the
            // chosen one to LoadPickSedo.
            await NavigationHelper.PushPageAsync<SelectSedoPage>(() => SelectSedoPage.ReturnPickPage(CustomerId,
                BusinessLine, new[]
                {
                    PickReturnSedoBillTypeSubId
                }, LoadPickSedo));
        });

        public ICommand ChooseCustomerCommand => new Command(() =>
        {
            // The customer is fixed for subsidiary customers and for bills picked from a sale
            // order.
            if (CustomerInfo.IsSubsidiaryCust)
            {
                return;
            }

            if (SedoExtModel?.IsPickFromOrder ?? false)
            {
                DialogExtensions.Toast(DialogService, "关联订单时不能选择客户");
            }
            else
            {
                CustomerInfo.ChooseCustomerCommand.Execute(null);
            }
        });

        public ICommand ChangeSaleTypeCommand => new Command(args =>
        {
            // A bill picked from a sale order keeps its sale type.
            if (SedoExtModel?.IsPickFromOrder ?? false)
            {
                return;
            }

            CustomerInfo.ChangeSaleTypeCommand.Execute(args);
        });

        public ICommand ChangeBillTypeCommand => new Command(args =>
        {
            CustomerInfo.ChangeBillTypeCommand.Execute(args);
        });


        public ICommand ChangeUseOtherAddressCommand => new AsyncCommand<string>(async args =>
        {
            // Takes "true" or "false"; any other text is ignored.
            if (bool.TryParse(args, out var r))
            {
                // Reselecting the current mode does nothing, so the fields are not overwritten.
                if (CustomerInfo.IsCustomAddress == r)
                {
                    return;
                }

                CustomerInfo.IsCustomAddress = r;
                if (!CustomerInfo.IsCustomAddress)
                {
                    // Going back to the default address prefers the customer's DefaultContact.
                    // Without one, it restores contact, address, phone and contact id from
                    // BillConfig.
                    var contact = CustomerInfo.DefaultContact;
                    if (contact is not null)
                    {
                        CustomerInfo.DeliveryAddress = contact.Address;
                        CustomerInfo.Contact = contact.Contactor;
                        CustomerInfo.PhoneNumber = contact.PhoneNumber;
                        CustomerInfo.ContactId = contact.AddressId;
                    }
                    else
                    {
                        CustomerInfo.Contact = BillConfig.Contact!;
                        CustomerInfo.DeliveryAddress = BillConfig.Address!;
                        CustomerInfo.PhoneNumber = BillConfig.PhoneNumber!;
                        CustomerInfo.ContactId = BillConfig.ContactId;
                    }
                }
                else
                {
                    // Switching to a custom address empties the fields and sets ContactId to 0.
                    CustomerInfo.DeliveryAddress = string.Empty;
                    CustomerInfo.Contact = string.Empty;
                    CustomerInfo.PhoneNumber = string.Empty;
                    CustomerInfo.ContactId = 0L;
                }

                // Lets the view react after the fields have been updated.
                OnUseOtherAddressChanged?.Invoke(CustomerInfo.IsCustomAddress);
            }
        });

        public ICommand ClearAddressCommand => new Command(() => { CustomerInfo.DeliveryAddress = string.Empty; });


        /// <summary>
        /// Removes the customer info subscription before the base class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CustomerInfo.CustomerInfoChangeHandler -= OnCustomerInfoChangeHandler;
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// Pushes the newly assigned BillConfig into this view model and CustomerInfo: ids, order
        /// type, linked bill numbers and any Extra values. It then re-raises the derived flags and
        /// writes the draft only once loading is complete.
        /// </summary>
        void OnConfig()
        {
            FetchFullGiftsEgar();
            var config = BillConfig;

            if (config is null)
            {
                return;
            }

            // This can only clear IsLocal, never set it. A config linked to a sale order or Sedo
            // makes CustomerInfo leave local mode.
            if (CustomerInfo.IsLocal)
            {
                CustomerInfo.IsLocal = !(BillConfig.PickOrderId is > 0 || BillConfig.SedoBillId is > 0);
            }

            CustomerId = config.CustomerId;
            OrderType = config.OrderType;
            CompanyId = config.CompanyId;
            CustomerInfo.Config(config);
            ReturnSedoNumber = config.SedoBillNo;
            SaleOrderNo = config.PickerOrderNo;
            // Discounts goes through its setter, so the cap at RealPrice applies to values taken
            // from a config too.
            if (config.Extra is not null)
            {
                Discounts = BillConfig.Extra.Discounts;
                DiscountsDescription = BillConfig.Extra.DiscountsDesc;
                OrderRemark = BillConfig.Extra.BillRemark;
                DeliveryCost = BillConfig.Extra.DeliveryCost;
            }

            RaisePropertyChanged(nameof(IsUpdate));
            RaisePropertyChanged(nameof(ShowRelatedOrder));
            RaisePropertyChanged(nameof(IsNeedRelateWithReturnSedo));
            // Configs applied while InitInner is still loading write no draft.
            if (_isInited)
            {
                UpdateDraft();
            }
        }

        /// <summary>
        /// Writes the config draft and then the cart items draft, only for a new bill that is not a
        /// copy. The cart items write is not awaited.
        /// </summary>
        async void UpdateDraft()
        {
            if (!IsUpdate && !IsCopyOrder)
            {
                await BillDraftService.Current.UpdateSedoOrderDraftAsync(BillConfig);
                UpdateCartItemsDraftAsync();
            }
        }

        /// <summary>
        /// Writes only the cart lines with the config's ids and types, under the same new-bill,
        /// non-copy rule as UpdateDraft.
        /// </summary>
        internal Task UpdateCartItemsDraftAsync()
        {
            // As in UpdateDraft: a bill being edited or copied writes no draft.
            if (IsUpdate || IsCopyOrder)
            {
                return Task.CompletedTask;
            }

            return BillDraftService.Current.UpdateSedoOrderDraftAsync(Cart.Items,
                BillConfig.CustomerId, BillConfig.DistributorId, BillConfig.CompanyId, _orderType, BusinessLine,
                BillConfig.SaleType, BillConfig.BillType, false);
        }

        /// <summary>
        /// Writes the cart draft with at most one write running at a time. Example: three removals
        /// during one write set _backUpdate three times but cause a single further write, which
        /// reads the cart as it is then.
        /// </summary>
        async void UpdateDraftAsync()
        {
            // Frozen drafts, edits and copies write nothing and clear any pending follow-up, so a
            // later call starts clean.
            if (IsFreezeDraft || IsUpdate || IsCopyOrder)
            {
                _isUpdatingDraft = false;
                _backUpdate = false;
                return;
            }

            if (_isUpdatingDraft)
            {
                _backUpdate = true;
                return;
            }

            _isUpdatingDraft = true;
            await BillDraftService.Current.UpdateSedoOrderDraftAsync(Cart.Items,
                BillConfig.CustomerId, BillConfig.DistributorId, BillConfig.CompanyId, _orderType,
                BillConfig.BusinessLine,
                BillConfig.SaleType, BillConfig.BillType, true);
            _isUpdatingDraft = false;
            if (_backUpdate)
            {
                _backUpdate = false;
                UpdateDraftAsync();
            }
        }

        /// <summary>
        /// Removes from the shared cart every line that does not match the current channel type.
        /// </summary>
        async void CheckAndFilterItems()
        {
            Cart.RemoveWithChannelType(BillConfig.ChannelTypeId);
        }

        /// <summary>
        /// Called by the ObservableDistributorId subscription. It reads the distributor from local
        /// storage and shows the collection amount only for sale orders whose distributor is
        /// flagged IsOms. A missing entity hides it.
        /// </summary>
        async void OnDistributorIdChanged(long distributorId)
        {
            var distributorEntity =
                await _localDataService.GetAsync<DistributorEntity>(distributorId);


            ShowCollectionAmount = OrderType == OrderTypeEnum.SaleOrder && (distributorEntity?.IsOms ?? false);
        }

        /// <summary>
        /// Refreshes distributor details, then downloads stock for van sale orders with internet
        /// access. Neither part is awaited, so the caller continues at once.
        /// </summary>
        void DownloadStocksAsync(long distributionId)
        {
            // Distributor details are fetched for every order type and network state. Only the
            // stock download below depends on order type and connectivity.
            HandleDistributorAsync(distributionId);
            if (BillConfig.OrderType != OrderTypeEnum.VanSaleOrder || Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                return;
            }

            // Skips ids already downloading, marks the id, and fetches stock on the default
            // scheduler. The result is then observed on the current thread.
            Observable.Start(() => distributionId).Where(id => !_downloadStockSet.Contains(id))
                .Do(id => { _downloadStockSet.Add(id); })
                .SelectMany(id => _productService.FetchStockInfosWithWarehouseObservable(id, true))
                .SubscribeOn(Scheduler.Default).ObserveOn(Scheduler.CurrentThread).Subscribe(succeed =>
                {
                    // Success clears the mark and recomputes full gifts with the new stock. An
                    // error only clears the mark, so a later call can retry.
                    _downloadStockSet.Remove(distributionId);
                    ComputeFullGiftAsync();
                }, (exception =>
                {
                    _downloadStockSet.Remove(distributionId);
                }));
        }

        /// <summary>
        /// Reads the distributor with exceptions ignored. A null result sets the OMS, ToB and batch
        /// flags all to false.
        /// </summary>
        async Task HandleDistributorAsync(long distributorId)
        {
            var detail = await _baseDataService!.QueryDistributorAsync(distributorId).IgnoreExceptionAsync(true);
            IsDistributorOms = detail?.IsOms ?? false;
            IsToB = detail?.IsTob ?? false;
            BillConfig.IsBatch = detail?.IsBatch ?? false;
            // ToB distributors always use the default address, so any custom address is reverted.
            if (IsToB)
            {
                ChangeUseOtherAddressCommand?.Execute("false");
            }
        }

        bool IsCurrentStocksDownloading()
        {
            // Compares against the current distributor only. A download for an earlier distributor
            // does not block.
            return _downloadStockSet.Contains(BillConfig.DistributorId);
        }

        /// <summary>
        /// Runs the pre-submit checks in a fixed order: arrival date, a non-empty cart,
        /// special-price validity, batch stock, available stock and then cost. The first failure
        /// shows its message and returns false. Only the stock overflow on non-van orders lets the
        /// user confirm and continue.
        /// </summary>
        async Task<bool> CheckSubmitAsync()
        {
            #region 检查日期

            // The arrival date is required, and may not be before today, only for sale orders of
            // IsOms distributors.
            if (IsDistributorOms && OrderType == OrderTypeEnum.SaleOrder)
            {
                if (AogDate is null)
                {
                    await DialogService.AlertAsync("到货日期不能为空");
                    return false;
                }

                if (AogDate < DateTime.Today)
                {
                    await DialogService.AlertAsync("到货日期小于今天，请重新选择");
                    return false;
                }
            }

            #endregion

            #region 列表检查

            if (Cart.Count <= 0)
            {
                await DialogService.AlertAsync("请选择要下单的产品");
                return false;
            }

            var cartItems = Cart.Items;
            // Each item reports its own special-price error text. Items with an empty message
            // pass.
            var invalidSpecialItems = cartItems.Select(item => (item, message: item.CheckSpecialValid(true)))
                .Where(v => !string.IsNullOrEmpty(v.message)).ToArray();
            if (invalidSpecialItems.Any())
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("验证时发现以下产品错误:\n");
                foreach (var invalidSpecialItem in invalidSpecialItems)
                {
                    builder.Append(invalidSpecialItem.item.ProductName)
                        .Append(":")
                        .Append(invalidSpecialItem.message)
                        .Append("\n");
                }

                DialogService.Alert(builder.ToString());

                return false;
            }

            var invalidItems =
                cartItems.Select(item => (pass: item.Batches.CheckBatchesOverflow(out var message), message, item.ProductName))
                    .Where(item => !item.pass);

            if (invalidItems.Any())
            {
                var messages = invalidItems.Select(b => $"{b.ProductName}:\n{b.message}");
                var message = string.Join("", messages);
                await DialogService.AlertAsync($"以下商品批次库存校验不通过，无法下单：\n{message}");
                return false;
            }

            // Van sale orders are blocked outright when a line exceeds available stock. Other
            // orders list the products and ask whether to continue.
            var overflowedItems =
                cartItems.Select(item => (item, overflow: item.CheckStockOverflow(this))).Where(v => v.overflow);
            if (overflowedItems.Any())
            {
                StringBuilder builder = new StringBuilder();
                if (BillConfig.OrderType == OrderTypeEnum.VanSaleOrder)
                {
                    builder.AppendLine("以下产品超过可用库存量,无法下单");
                }
                else
                {
                    builder.AppendLine("以下产品购买数量超过可用库存量，是否继续？\n");
                }

                foreach (var item in overflowedItems)
                {
                    builder.AppendLine(item.item.ProductName);
                }

                if (BillConfig.OrderType == OrderTypeEnum.VanSaleOrder)
                {
                    await DialogService.AlertAsync(builder.ToString());
                    return false;
                }
                else
                {
                    if (!await DialogService.ConfirmAsync(builder.ToString()))
                    {
                        return false;
                    }
                }
            }

            // The cost check runs last and may show its own popup.
            if (!await CheckCostAsync())
            {
                return false;
            }
            #endregion

            return true;
        }


        /// <summary>
        /// Warns when a product's cost exceeds the price of a unit being sold, and returns the
        /// user's choice. Offline, with no order lines with quantities, or when the cost query
        /// fails, it returns true.
        /// </summary>
        async Task<bool> CheckCostAsync()
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                return true;
            }

            // Only order lines count, and of those only units with a positive quantity that are
            // not priced as one of the two gift price types.
            var checkCostProducts = Cart.Items.Where(item =>
                    item.ItemType == OrderItemType.Order && item.Units.Any(IsNotZeroInQuantity))
                .Select(item => new
                {
                    item.ProductId,
                    item.ProductName,
                    Units = item.Units.Where(IsNotZeroInQuantity).ToList(),
                })
                .ToList();


            if (!checkCostProducts.Any())
            {
                return true;
            }

            DialogService.ShowLoading();
            // The cost query runs on a worker thread and is waited on there. A failed query yields
            // null through IgnoreExceptionAsync and lets the order through.
            var mergedProductNames = await Task.Run(() =>
            {
                var costTask = _sedoService.QueryProductCostAsync(new QueryProductCostDto
                {
                    CompanyId = BillConfig.CompanyId,
                    DistributorId = BillConfig.DistributorId,
                    ProdIds = checkCostProducts.Select(p => p.ProductId).ToList(),
                }).IgnoreExceptionAsync();
                costTask.Wait();
                var costs = costTask.Result;
                if (costs is null)
                {
                    return new List<string>();
                }

                // A product is flagged when its cost is above the MinUnitPrice of any of its
                // counted units. Products missing from the cost list are not flagged. Example: a
                // cost of 5.20 against a unit at 5.00 flags the product.
                var badProducts = checkCostProducts.Where(product =>
                {
                    var cost = costs.FirstOrDefault(c => c.ProdId == product.ProductId);
                    if (cost is null)
                    {
                        return false;
                    }

                    return product.Units.Any(u => cost.ProdCost > u.MinUnitPrice);
                }).ToList();

                if (!badProducts.Any())
                {
                    return new List<string>();
                }

                return badProducts.Select(p => p.ProductName).ToList();
            });
            DialogService.HideLoading();
            if (mergedProductNames.Any())
            {
                // The popup reports the user's choice through a callback. The TaskCompletionSource
                // turns that callback into an awaitable result.
                var continueSource = new TaskCompletionSource<bool>();
                await NavigationHelper.PushPopupAsync(new ProductCostAlertPopup(mergedProductNames, goOn => { continueSource.TrySetResult(goOn); }));
                return await continueSource.Task;
            }


            return true;
        }

        /// <summary>
        /// Collects the units whose prices need approval and, if there are any, opens the approval
        /// page. It returns whether to submit, the chosen approval info and the collected units.
        /// </summary>
        async Task<(bool submit, (PriceApprovalInfo? priceApprovalInfo, Dictionary<long, List<ProductUnitPriceItem>> approvalUnits) approval)> CheckPriceApproval()
        {
            Dictionary<long, List<ProductUnitPriceItem>> waitForApprovalUnits = new Dictionary<long, List<ProductUnitPriceItem>>();
            // 对应ios车销订单无异常订单审批
            if (OrderType == OrderTypeEnum.VanSaleOrder
                && SystemParamHelper.Instance.IsVanSaleAutoAccount || IsSaleReturn)
            {
                return (true, (null, waitForApprovalUnits));
            }

            foreach (var cartItem in Cart.Items)
            {
                // TryAdd keeps the first entry per product id. A second cart line for the same
                // product does not replace it.
                if (cartItem.CheckIsApprovalTriggered(out var units))
                {
                    waitForApprovalUnits.TryAdd(cartItem.ProductId, units);
                }
            }

            if (waitForApprovalUnits.Any())
            {
                var resultTuple = await OpenPriceApprovalPageAsync();
                return (resultTuple.submit, (resultTuple.info, waitForApprovalUnits));
            }

            return (true, (null, waitForApprovalUnits));
        }

        /// <summary>
        /// 获取使用超标产品
        /// </summary>
        /// <returns></returns>
        Dictionary<long, List<ProductUnitPriceItem>> CheckUsePromotionItems()
        {
            // Sale returns never use special limits, so they get an empty dictionary. Otherwise
            // the first cart line per product id that used a special-limit quantity supplies its
            // units.
            var cartItems = Cart.Items;
            Dictionary<long, List<ProductUnitPriceItem>> useSpecialLimits = new Dictionary<long, List<ProductUnitPriceItem>>();
            if (IsSaleReturn)
            {
                return useSpecialLimits;
            }

            foreach (var cartItem in cartItems)
            {
                if (cartItem.CheckIsUsedBySpecialLimitQuantity(out var units))
                {
                    useSpecialLimits.TryAdd(cartItem.ProductId, units);
                }
            }
            return useSpecialLimits;
        }

        async Task<(bool submit, PriceApprovalInfo? info)> OpenPriceApprovalPageAsync()
        {
            // Preselects the previous approval choice and remembers the new one, even when the
            // user backs out.
            PriceApprovalPage priceApprovalPage = new PriceApprovalPage
            {
                SelectedApprovalInfo = _selectedApprovalInfo,
            };
            var result =await priceApprovalPage.PriceApprovalAsync();
            _selectedApprovalInfo = result.Info;
            return result;
        }

        /// <summary>
        /// Loads the picked sale order into the cart, then rebuilds the displayed lists from the
        /// new cart.
        /// </summary>
        async void LoadFromSaleOrder(ID id, bool executeActionImmediately = false)
        {
            await PickSaleOrderAsync((long)id);
            // Both lists are emptied because LoadItems skips when they already hold as many
            // entries as the cart. The emptying makes it rebuild the first page of 10.
            BillItems.Clear();
            GiftItems.Clear();
            LoadItems(10);
            RaisePropertyChanged(nameof(TotalAmount));
        }

        /// <summary>
        /// IsCopyOrder is set before BillConfig because assigning BillConfig runs OnConfig, which
        /// reads it. GobackOnCompleted decides where SubmitAsync navigates after success. InitInner
        /// is not awaited, so this method returns before loading finishes.
        /// </summary>
        public void Init(BillConfig config, bool isCopy, bool gobackOnCompleted)
        {
            IsCopyOrder = isCopy;
            BillConfig = config;
            GobackOnCompleted = gobackOnCompleted;
            InitInner();
        }

        async Task AssertSedoId()
        {
            // In local mode an existing bill id is replaced with the result of GetLatestIdAsync
            // for the Sedo module before the id is used.
            if (BillConfig.BillId is > 0 && _isLocal)
            {
                BillConfig.BillId = await ((ID)BillConfig.BillId.Value).GetLatestIdAsync(OfflineModule.Sedo);
            }
        }

        /// <summary>
        /// Loads the bill's content from one source, then completes the screen state and subscribes
        /// to cart changes. Any failure closes the page.
        /// </summary>
        async void InitInner()
        {
            DialogService.ShowLoading(Resource.Common_Message_Loading);
            try
            {
                // The source is chosen in order: an existing order id, then a linked sale order,
                // then a linked Sedo, then the customer's draft unless this is a copy. A copy with
                // no ids loads nothing here.
                if (BillConfig.BillId is > 0)
                {
                    await AssertSedoId();
                    //updating 
                    await LoadUpdateSedoOrderAsync(BillConfig.BillId.Value);
                }
                else if (BillConfig.PickOrderId is > 0)
                {
                    //销售订单提单
                    await PickSaleOrderAsync(BillConfig.PickOrderId.Value);
                }
                else if (BillConfig.SedoBillId is > 0)
                {
                    //销售退货-关联销售提单
                    await PickSedoAsync(BillConfig.SedoBillId.Value);
                }
                else if (!IsCopyOrder)
                {
                    //草稿
                    await LoadDraftToCartAsync();
                }

                // Full gifts are computed against whatever cart the chosen source produced.
                await ComputeFullGiftAsync();
                // Without a branch, the first company branch from the customer service is used,
                // but only once a customer is set.
                if (BillConfig.BranchId == 0 && CustomerId > 0)
                {
                    var branch = await GetBranchNameAsync();
                    if (branch is not null)
                    {
                        BillConfig.BranchId = BillConfig.CompanyBranchId = branch.Id;
                        BillConfig.BranchName = branch.Name;
                    }
                }

                if (BillConfig.DistributorId != 0)
                {
                    DownloadStocksAsync(BillConfig.DistributorId);
                }

                // Fills the first page of the displayed lists from the loaded cart.
                LoadItems();

                if (BillConfig.Extra is not null)
                {
                    Discounts = BillConfig.Extra.Discounts;
                }

                // Only copies take Priority from the config. Edits get it from the loaded order.
                if (IsCopyOrder)
                {
                    if (BillConfig.Priority.HasValue)
                    {
                        Priority = BillConfig.Priority.Value;
                    }
                }

                RaisePropertyChanged(nameof(TotalAmount));
                // The cart subscription is added only at the end, so cart changes made while
                // loading do not pass through HandleCartChanged. LoadItems fills the lists
                // instead.
                Cart.ItemsChanged += HandleCartChanged;
                _isInited = true;
            }
            catch (Exception e)
            {
                // A load failure is tracked, shown as a toast and closes the page. The loading
                // indicator is hidden in finally either way.
                e.Track();
                DialogExtensions.Toast(DialogService, GetMessageForHttpException(e));
                await NavigationHelper.PopPageAsync();
            }
            finally
            {
                DialogService.HideLoading();
            }
        }

        /// <summary>
        /// Requests activity and full-gift data for the current customer, distributor and company,
        /// then recomputes full gifts. It is not awaited by its callers.
        /// </summary>
        async void FetchFullGiftsEgar()
        {
            // Only sale and van sale orders have full gifts.
            if (!OrderType.IsIncludeIn(OrderTypeEnum.SaleOrder, OrderTypeEnum.VanSaleOrder))
            {
                return;
            }

            if (BillConfig.CustomerId <= 0 || BillConfig.DistributorId <= 0 || BillConfig.CompanyId <= 0)
            {
                return;
            }

            // A repeat of the last request with the same three ids returns early. That also skips
            // the product-specific request and recomputation below.
            if (_lastGiftRequest != null
                && _lastGiftRequest.CompanyId == BillConfig.CompanyId
                && _lastGiftRequest.CustomerId == BillConfig.CustomerId
                && _lastGiftRequest.DistributorId == BillConfig.DistributorId)
            {
                return;
            }

            _lastGiftRequest = new PurchaseGiftRequestDto
            {
                CustomerId = BillConfig.CustomerId,
                DistributorId = BillConfig.DistributorId,
                CompanyId = BillConfig.CompanyId
            };
            // Neither call is awaited. If the full-gift request faults, _lastGiftRequest is
            // cleared so the next call sends it again.
            ProductFullGiftHelper.Instance.RequestActivitiesAsync(BillConfig.CompanyId, BillConfig.DistributorId,
                BillConfig.CustomerId);
            ProductFullGiftHelper.Instance.RequestFullGiftAsync(_lastGiftRequest)
                .ContinueWith(task =>
                {
                    _lastGiftRequest = null;
                }, TaskContinuationOptions.OnlyOnFaulted);

            // A second request adds the distinct product ids in the cart, and its failure is
            // ignored before gifts are recomputed.
            PurchaseGiftRequestDto giftRequestDto = new PurchaseGiftRequestDto
            {
                CustomerId = BillConfig.CustomerId,
                DistributorId = BillConfig.DistributorId,
                CompanyId = BillConfig.CompanyId,
                ProductIds = Cart.Items.Select(item => item.ProductId).Distinct().ToList()
            };
            await ProductFullGiftHelper.Instance.RequestFullGiftAsync(giftRequestDto).IgnoreExceptionAsync();
            ComputeFullGiftAsync();
        }

        /// <summary>
        /// Links the bill to a sale order, replaces the cart with that order's lines and locks
        /// adding products. A fetch failure is shown as a toast.
        /// </summary>
        async Task PickSaleOrderAsync(long saleOrderId)
        {
            SedoExtModel = new SedoExtModel
            {
                PickOrderId = saleOrderId
            };
            // The cart is cleared before the fetch, so a failed or empty result leaves an empty
            // cart.
            Cart.Reset();
            try
            {
                var order = SedoExtModel is { IsPickFromOrder: true }
                    ? await SedoExtModel.GetPickerOrderAsync()
                    : null;

                if (order is null)
                {
                    return;
                }

                PickSaleOrder = order;
                // Assigning BillConfig runs OnConfig with the sale order's values.
                BillConfig = await BillConfig.Apply(order, true);

                await order.LoadStockAsync();
                await order.UpdateCurrentCartAsync(true, false);
                // Clearing ReturnSedoNumber drops any shown Sedo link, since the bill now follows
                // the sale order.
                IsAddProductEnabled = false;
                ReturnSedoNumber = null;
            }
            catch (Exception ex)
            {
                DialogService.Toast(GetMessageForHttpException(ex));
            }
        }

        /// <summary>
        /// Loads an existing order into the screen: address mode, collection amount, arrival date,
        /// priority, BillConfig and cart. It also loads any linked sale order or Sedo, and sets
        /// whether adding products and cancelling are allowed. A null order changes nothing.
        /// </summary>
        async Task LoadUpdateSedoOrderAsync(long id)
        {
            var order = await _sedoService.GetAsync(id);

            if (order is null)
            {
                return;
            }
            // A copy keeps the current address mode and collection amount. Only an edit takes them
            // from the order, and a stored AddressId of 0 means a custom address.
            if(!IsCopyOrder)
            {
                CustomerInfo.IsCustomAddress = order.AddressId == 0L;
                CollectionAmount = order.CollectionAmount;
            }
            CustomerInfo.ApplyFrom(order);
            if (order.AogDate is not null)
            {
                AogDate = order.AogDate;
            }

            if (order.Priority.HasValue)
            {
                Priority = order.Priority.Value;
            }

            // Assigning BillConfig runs OnConfig with the order's values before the cart is
            // filled.
            BillConfig = await BillConfig.Apply(order, false, false);
            await order.LoadStockAsync();
            await order.UpdateCurrentCartAsync(false, false, false,
                BillConfig.SedoBillId is > 0 || BillConfig.PickOrderId is > 0);

            // Linked sale orders and Sedos are fetched with errors ignored. When found, they apply
            // their product constraints.
            if (BillConfig.PickOrderId is > 0)
            {
                PickSaleOrder = await new SedoExtModel { PickOrderId = BillConfig.PickOrderId.Value }
                    .GetPickerOrderAsync().IgnoreExceptionAsync();
                if (PickSaleOrder is not null)
                {
                    await PickSaleOrder.ConstraintProducts();
                }
            }

            if (BillConfig.SedoBillId is > 0)
            {
                var sedo = await _sedoService.GetFromRemoteAsync(BillConfig.SedoBillId.Value)
                    .IgnoreExceptionAsync();
                PickSedo = sedo;
                if (sedo is not null)
                {
                    await sedo.ConstraintProductsAsync();
                }
            }

            // When every standard constraint is met by a standard cart line of the same product
            // and item type, adding products is locked. The check runs on a worker thread.
            if (CartService.Current.ProductStandardConstraints is not null
                && CartService.Current.ProductStandardConstraints.Any())
            {
                if (await Task.Run(() =>
                {
                    return CartService.Current.ProductStandardConstraints.All(constraint =>
                        Cart.Items.Any(item =>
                            item.BindType.IsIn(SedoProductBindType.Standard) &&
                            item.ProductId == constraint.Value.ProductId &&
                            item.ItemType == constraint.Value.OrderItemType));
                }))
                {
                    IsAddProductEnabled = false;
                }
            }
            SedoOrder = order;
            RaisePropertyChanged(nameof(SedoOrderBillNo));
            // Cancelling needs status 2 and the destroy function permission.
            IsCancelEnabled = order.StatusId == 2
                              && FunctionalAuthHelper.Instance.FindAuth(MoudleDefine.BillOrder.Bill.Function.Destroy);
        }

        /// <summary>
        /// Loads the picked Sedo into the cart, then rebuilds the displayed lists as
        /// LoadFromSaleOrder does.
        /// </summary>
        async void LoadPickSedo(LanvoBex.Mobile.Data.Models.Sedo.SedoOrderItemDto result)
        {
            await PickSedoAsync(result.Id);
            BillItems.Clear();
            GiftItems.Clear();
            LoadItems(10);
            RaisePropertyChanged(nameof(TotalAmount));
        }

        /// <summary>
        /// Links the bill to a Sedo fetched from the remote service, replaces the cart with its
        /// lines and locks adding products. A failure is shown as a toast.
        /// </summary>
        async Task PickSedoAsync(long sedoId)
        {
            try
            {
                var sedo = await _sedoService.GetFromRemoteAsync(sedoId);
                PickSedo = sedo;
                BillConfig = await BillConfig.Apply(sedo, isPickSedo: true);

                await sedo.LoadStockAsync();
                await sedo.UpdateCurrentCartAsync(false, false, true, false);
                IsAddProductEnabled = false;
                // Clearing SaleOrderNo drops any shown sale order link, since the bill now follows
                // the Sedo.
                SaleOrderNo = null;
            }
            catch (Exception ex)
            {
                DialogService.Toast(GetMessageForHttpException(ex));
            }
        }


        /// <summary>
        /// Restores the saved draft for the current customer, channel, distributor, business line
        /// and order type into the cart. The draft's bill type and sale type are copied onto
        /// BillConfig. Without a customer it does nothing.
        /// </summary>
        async Task LoadDraftToCartAsync()
        {
            if (CustomerId <= 0)
            {
                return;
            }

            var sedo = await BillDraftService.Current.GetSedoOrderDraftAsync(CustomerId, BillConfig?.ChannelTypeId,
                BillConfig?.DistributorId ?? 0L, BillConfig?.BussinessLineId ?? (long)BusinessLineEnum.Cp,
                BillConfig?.OrderType ?? OrderTypeEnum.SaleOrder, newIfEmpty: false);
            // newIfEmpty is false, so a missing draft comes back as null and the cart is cleared.
            if (sedo is null)
            {
                Cart.Reset();
                return;
            }

            // A draft that already carries an OrderId is not restored, and the cart is cleared
            // instead.
            if (sedo.OrderId is > 0)
            {
                Cart.Reset();
                return;
            }

            // The draft is applied to a separate config. Only its bill type and sale type are
            // copied onto the live BillConfig, which is never replaced here.
            var billConfig = await BillConfig.Apply(sedo, true);
            if (BillConfig is not null)
            {
                if (!string.IsNullOrEmpty(billConfig.BillType))
                {
                    BillConfig!.BillType = billConfig.BillType;
                    BillConfig.BillTypeName = billConfig.BillTypeName;
                    BillConfig.BillTypeSubName = billConfig.BillTypeSubName;
                    ChangeExtItemType();
                }

                // The sale type name is looked up again from the code. A blank code clears both
                // fields.
                if (!string.IsNullOrWhiteSpace(billConfig.SaleType))
                {
                    BillConfig!.SaleType = billConfig.SaleType;
                    BillConfig.SaleTypeName = await LovHelper.Instance.GetLovNamAsync(billConfig.SaleType);
                }
                else
                {
                    BillConfig!.SaleTypeName = BillConfig.SaleType = string.Empty;
                }

                CustomerInfo.Config(BillConfig);
                RaisePropertyChanged(nameof(IsNeedRelateWithReturnSedo));
            }

            await sedo.UpdateCurrentCartAsync(false, true, false, false);
            if (sedo.Priority.HasValue)
            {
                // The field is set directly so the Priority setter does not write a draft while
                // one is being loaded. The raise below refreshes the view.
                _priority = sedo.Priority.Value;
            }

            RaisePropertyChanged(nameof(Priority), nameof(TotalAmount), nameof(TotalDiscounts));
        }

        /// <summary>
        /// Converts a sale order detail's quantity into the detail's own unit. The source is
        /// DiffMinUnitQty when positive, otherwise Quantity. Example: 48 minimum units with
        /// MinFactor 24 give 2 base units. With AuxFactor 6, the aux divisor is 24 / 6 = 4, giving
        /// 12 aux units.
        /// </summary>
        static decimal CalculateQuantity(SaleOrderDetlEditRetDto item, ProductDto? product)
        {
            var validQty = item.DiffMinUnitQty > 0 ? item.DiffMinUnitQty : item.Quantity;
            if (item.UnitId == item.MinUintId)
            {
                return validQty;
            }

            // Without product data the detail's own Quantity is returned unchanged.
            if (product is null)
            {
                return item.Quantity;
            }

            if (item.UnitId == product.BaseUnitId)
            {
                return validQty / product.MinFactor;
            }
            else if (item.UnitId == product.AuxUnitId)
            {
                // Ensure is given a positive check with MinFactor as the alternative value for
                // AuxFactor.
                var auxMinFactor = product.MinFactor /
                                   product.AuxFactor.Ensure(value => value > 0, product.MinFactor);
                return validQty / auxMinFactor;
            }

            return validQty;
        }

        /// <summary>
        /// Pages cart lines into the displayed lists, up to size order lines and then gifts filling
        /// the rest of the page. Lines already shown are skipped by product id.
        /// </summary>
        internal void LoadItems(int size = 10)
        {
            List<CartItem> itemsInCart = Cart.Items.Where(t => t.Units?.Count > 0).ToList();
            // When the lists already hold at least as many entries as the cart has lines with
            // units, there is nothing to add.
            if (itemsInCart.Count <= this.BillItems.Count + GiftItems.Count)
            {
                return;
            }

            _realPrice = -1M;
            Device.BeginInvokeOnMainThread(() =>
            {
                var billProductIds = BillItems.Select(t => t.ProductId).ToList();
                // Order lines are filled first. Example: with size 10 and 4 new order lines, up to
                // 6 gift lines follow.
                var products = itemsInCart.Where(t => t.ItemType == OrderItemType.Order && !billProductIds.Contains(t.ProductId)).Take(size)
                    .Select(ConvertToOrderItem).ToList();

                if (products.Any())
                {
                    this.BillItems.AddRange(products);
                }

                // When 10 or more order lines were added in this pass, gifts wait for a later
                // call.
                if (products.Count >= 10)
                {
                    return;
                }

                var giftProductIds = GiftItems.Select(t => t.ProductId).ToList();
                var gifts = itemsInCart.Where(t => (t.ItemType == OrderItemType.Promotion || t.ItemType == OrderItemType.FullGiftSysGive) && !giftProductIds.Contains(t.ProductId))
                    .Take(size - products.Count).Select(ConvertToOrderItem).ToList();
                if (gifts.Any())
                {
                    this.GiftItems.AddRange(gifts);
                }
            });
        }

        /// <summary>
        /// Prefers the short name and links the view model back to its cart item, with modify and
        /// remove requests routed to this view model.
        /// </summary>
        protected override SedoOrderItemViewModel ConvertToOrderItem(CartItem item)
        {
            return new SedoOrderItemViewModel(this, item.ProductId, item.ItemType, OrderType, item.FullGiftId,
                BillConfig)
            {
                ProductId = item.ProductId,
                ProductCode = item.BarCode,
                ProductName = !string.IsNullOrEmpty(item.SimpleName) ? item.SimpleName : item.ProductName,
                ProductPhotoPath = item.PhotoPath,
                ModifyRequested = HandleItemModifyRequest,
                RemoveRequested = HandleItemRemoveRequest,
                WarehouseId = item.WarehouseId,
                WarehouseName = item.WarehouseName,
                Units = ConvertUnitsFromCartItem(item),
                ChannelTypeId = item.ChannelTypeId,
                PurchaseOrderNumber = item.PurchaseOrderNumber,
                BindType = item.BindType,
                CartItem = item,
            };
        }


        /// <summary>
        /// Finds the displayed line matching a cart item, or adds a new one to the list for its
        /// type. Order lines match by product and bind type. Promotion lines also need the same
        /// item type, and system full-gift lines also need the same FullGiftId.
        /// </summary>
        void AddOrUpdate(CartItem item)
        {
            SedoOrderItemViewModel? pItem = item.ItemType switch
            {
                OrderItemType.Order => BillItems.FirstOrDefault(t =>
                    t.ProductId == item.ProductId && t.BindType.IsIn(item.BindType)),
                OrderItemType.Promotion => GiftItems.FirstOrDefault(t =>
                    t.ProductId == item.ProductId && t.PurchaseItemType == item.ItemType &&
                    t.BindType.IsIn(item.BindType)),
                OrderItemType.FullGiftSysGive => GiftItems.FirstOrDefault(t =>
                    t.ProductId == item.ProductId && t.PurchaseItemType == item.ItemType &&
                    t.BindType.IsIn(item.BindType) && t.FullGiftId == item.FullGiftId),
                _ => null
            };

            if (pItem is null)
            {
                pItem = ConvertToOrderItem(item);
                switch (item.ItemType)
                {
                    case OrderItemType.Order:
                        BillItems.Add(pItem);
                        break;
                    case OrderItemType.Promotion:
                    case OrderItemType.FullGiftSysGive:
                        GiftItems.Add(pItem);
                        break;
                    default:
                        // Only order, promotion and system full-gift items have a displayed list.
                        throw new ArgumentOutOfRangeException();
                }
            }
            else
            {
                // An existing line is refreshed in place, so its position and divider stay.
                pItem.WarehouseId = item.WarehouseId;
                pItem.WarehouseName = item.WarehouseName;
                pItem.PurchaseOrderNumber = item.PurchaseOrderNumber;
                pItem.Units = ConvertUnitsFromCartItem(item);
                pItem.BindType = item.BindType;
                pItem.Update();
            }

            pItem.CartItem = item;
        }

        /// <summary>
        /// Keeps BillItems and GiftItems in step with cart events, re-invoking itself on the main
        /// thread when needed. Any exception is tracked and swallowed, so one bad event does not
        /// break later ones.
        /// </summary>
        void HandleCartChanged(object? sender, CartItemChangedEventArgs args)
        {
            if (!MainThread.IsMainThread)
            {
                Device.BeginInvokeOnMainThread(() => HandleCartChanged(sender, args));
                return;
            }

            try
            {
                switch (args.ChangeType)
                {
                    case CartItemChangeType.Added:
                    case CartItemChangeType.Modified:
                    {
                        // The matching cart item is looked up by bind type, item type, product and
                        // FullGiftId.
                        var item = Cart.Items.FirstOrDefault(t =>
                                       t.BindType.IsIn(args.BindType) && t.ItemType == args.ItemType &&
                                       t.ProductId == args.ProductId && t.FullGiftId == args.FullGiftId)!;
                        // The positions are taken before AddOrUpdate. The divider is then
                        // recomputed for the line at each position from the line after it.
                        int index = BillItems.Count - 2;
                        int index2 = GiftItems.Count - 2;
                        AddOrUpdate(item);
                        if (index >= 0)
                        {
                            BillItems[index].IsGroupDivider =
                                BillItems[index + 1].BindType != SedoProductBindType.Fitting;
                        }

                        if (index2 >= 0)
                        {
                            GiftItems[index2].IsGroupDivider =
                                GiftItems[index2 + 1].BindType != SedoProductBindType.Fitting;
                        }

                        RaisePropertyChanged(nameof(TotalAmount));
                        break;
                    }
                    case CartItemChangeType.Removed:
                    {
                        switch (args.ItemType)
                        {
                            case OrderItemType.Order:
                            {
                                // After a removal, the line before the gap shows a divider only
                                // when a following line exists and is not a fitting. Example:
                                // removing B from [A, B, C Standard] leaves A with a divider.
                                var index = BillItems.IndexOf(t =>
                                    t.ProductId == args.ProductId && t.BindType.IsIn(args.BindType));
                                if (index >= 0)
                                {
                                    BillItems.RemoveAt(index);
                                    // modify divider of last item
                                    if (index == 0)
                                    {
                                        return;
                                    }

                                    var item = BillItems[index - 1];
                                    item.IsGroupDivider = index <= BillItems.Count - 1
                                                          && BillItems[index].BindType != SedoProductBindType.Fitting;
                                }
                            }
                                break;
                            case OrderItemType.Promotion:
                            case OrderItemType.FullGiftSysGive:
                            {
                                var index = GiftItems.IndexOf(t =>
                                    t.ProductId == args.ProductId && t.PurchaseItemType == args.ItemType
                                                                  && t.BindType.IsIn(args.BindType) &&
                                                                  t.FullGiftId == args.FullGiftId);
                                if (index >= 0)
                                {
                                    GiftItems.RemoveAt(index);
                                    // modify divider of last item
                                    if (index == 0)
                                    {
                                        return;
                                    }

                                    var item = GiftItems[index - 1];
                                    item.IsGroupDivider = index <= GiftItems.Count - 1
                                                          && GiftItems[index].BindType != SedoProductBindType.Fitting;
                                }
                            }
                                break;
                        }

                        RaisePropertyChanged(nameof(TotalAmount));
                        IsAddProductEnabled = true;

                        UpdateDraftAsync();
                        break;
                    }
                    case CartItemChangeType.Initialized:
                    {
                        // A full rebuild: both lists are replaced from the cart and all dividers
                        // recomputed.
                        var order = Cart.Items.Where(item => item.ItemType == OrderItemType.Order)
                            .Select(ConvertToOrderItem).ToArray();
                        var gifts = Cart.Items.Where(item =>
                                item.ItemType == OrderItemType.Promotion ||
                                item.ItemType == OrderItemType.FullGiftSysGive)
                            .Select(ConvertToOrderItem).ToArray();
                        BillItems.Clear();
                        GiftItems.Clear();
                        BillItems.AddRange(order);
                        GiftItems.AddRange(gifts);
                        ModifyItemsDivider(BillItems);
                        ModifyItemsDivider(GiftItems);
                        break;
                    }
                    case CartItemChangeType.Reset:
                    {
                        // Clears the list for the reset item type, with None clearing both, and
                        // re-enables adding products.
                        switch (args.ItemType)
                        {
                            case OrderItemType.None:
                                BillItems.Clear();
                                GiftItems.Clear();
                                ModifyItemsDivider(BillItems);
                                ModifyItemsDivider(GiftItems);
                                break;
                            case OrderItemType.Order:
                                BillItems.Clear();
                                ModifyItemsDivider(BillItems);
                                break;
                            case OrderItemType.Promotion:
                            case OrderItemType.FullGiftSysGive:
                                GiftItems.Clear();
                                ModifyItemsDivider(GiftItems);
                                break;
                        }

                        IsAddProductEnabled = true;
                        break;
                    }
                    case CartItemChangeType.None:
                        break;
                }
            }
            catch (Exception e)
            {
                e.Track();
            }
        }

        /// <summary>
        /// Each line except the last shows a divider unless the next line is a fitting. Example: [A
        /// Standard, B Fitting, C Standard] gives A no divider and B a divider.
        /// </summary>
        void ModifyItemsDivider(IEnumerable<SedoOrderItemViewModel> items)
        {
            var array = items.ToList();
            for (int i = 0; i < array.Count - 1; i++)
            {
                array[i].IsGroupDivider = array[i + 1].BindType != SedoProductBindType.Fitting;
            }
        }

        /// <summary>
        /// Opens the modify popup for a displayed line, passing the current customer, distributor,
        /// company, branch, order type, stock and batch flags.
        /// </summary>
        void HandleItemModifyRequest(SedoOrderItemViewModel? model)
        {
            if (model is null)
            {
                return;
            }

            var page = new ProductModifyPage(CustomerInfo?.CustomerId ?? 0, model.ProductId,
                CustomerInfo?.DistributorId ?? 0, BillConfig.CompanyId,
                (BillConfig?.BranchId ?? 0), BillConfig.OrderType, model.PurchaseItemType, BusinessLine, IsSaleReturn,
                IsNeedCheckStock, BillConfig.ChannelTypeId, BillConfig.IsBatch,
                SedoExtModel, BillConfig.BillId, model.FullGiftId, model.BindType);

            page.Submitted += (object _, EventArgs _) =>
            {
                // Only edits to order lines recompute full gifts, since gift lines are the output
                // of that computation.
                if (model.PurchaseItemType != OrderItemType.Order)
                {
                    return;
                }

                ComputeFullGiftAsync();
            };
            Device.BeginInvokeOnMainThread(async () => { await NavigationHelper.PushPopupAsync(page); });
        }


        /// <summary>
        /// Refreshes every displayed order line, then asks the service which system gifts the
        /// current order earns. It adds them to the cart or removes all system gifts when there are
        /// none.
        /// </summary>
        public async Task ComputeFullGiftAsync()
        {
            foreach (var item in BillItems)
            {
                item.RaiseOnCustomerChanged();
            }

            // Without order lines no gifts can apply, so system gifts are removed without a
            // service call.
            if (Cart.Items.Count(item => item.ItemType == OrderItemType.Order) <= 0)
            {
                Cart.RemoveBy(OrderItemType.FullGiftSysGive);
                return;
            }

            // Builds the request in compute mode. A missing customer or a failure gives null and
            // leaves the cart as it is.
            var sedo = await GenerateSubmitDto(null, null, null, true).IgnoreExceptionAsync();
            if (sedo is null)
            {
                return;
            }

            // Service errors are ignored, and a null result removes the system gifts.
            var result = await _sedoService.ComputeFullGiftForSedoAsync(sedo, RequestCancellationTokenSource.Token)
                    .IgnoreExceptionAsync();
            if (result?.Gifts?.Count > 0)
            {
                await result.AddToCart(BillConfig.CustomerId, BillConfig.DistributorId, BillConfig.CompanyId,
                    BillConfig.BranchId, BillConfig.ChannelTypeId, _orderType);
            }
            else
            {
                Cart.RemoveBy(OrderItemType.FullGiftSysGive);
            }
        }

        protected override void ReleaseManagedResources()
        {
            base.ReleaseManagedResources();
            Cart.ItemsChanged -= HandleCartChanged;
        }

        /// <summary>
        /// Removes the line from the shared cart and from its displayed list, and rewrites the cart
        /// draft without awaiting it. It then recomputes full gifts, so removing an order line can
        /// drop system-given gifts.
        /// </summary>
        async void HandleItemRemoveRequest(SedoOrderItemViewModel? model)
        {
            if (model is null)
            {
                return;
            }

            Cart.Remove(model.ProductId, model.PurchaseItemType, model.BindType, model.FullGiftId);
            UpdateCartItemsDraftAsync();
            switch (model.PurchaseItemType)
            {
                case OrderItemType.Order:
                    BillItems.Remove(model);
                    break;
                case OrderItemType.Promotion:
                    GiftItems.Remove(model);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            RaisePropertyChanged(nameof(TotalAmount));
            ComputeFullGiftAsync();
        }

        /// <summary>
        /// Builds the create or update request from CustomerInfo, BillConfig, the screen fields and
        /// the cart. Returns null when no customer is chosen. In compute mode, lines need only a
        /// positive quantity and an existing bill keeps its Id.
        /// </summary>
        async Task<SeDoCreateOrUpdateDto?> GenerateSubmitDto(PriceApprovalInfo? priceApprovalInfo,
            Dictionary<long, List<ProductUnitPriceItem>>? approvalUnits,
            Dictionary<long, List<ProductUnitPriceItem>>? useSpecialLimits, bool isComputeFullgift)
        {
            if (CustomerInfo.CustomerId <= 0)
            {
                return null;
            }

            var result = await CustomerInfo.GenerateSedoAsync();

            // In compute mode an existing bill keeps its Id, so the gift computation sees the
            // saved order.
            if (isComputeFullgift && BillConfig.BillId > 0)
            {
                result.Id = BillConfig.BillId!.Value;
            }

            result.Remark = OrderRemark;
            result.DistributorId = CustomerInfo.DistributorId;
            result.CostDiscountAmount = Discounts;
            //购物车商品转换成objs

            result.SeDoDetls = new List<SeDoDetlCreateOrUpdateDto>();

            result.DeliveryCost = DeliveryCost;
            result.CollectionAmount = CollectionAmount;
            result.BussLineId = (long)BusinessLine;
            result.CostDiscountRemark = DiscountsDescription;
            result.RefBillNo = BillConfig.RefBillNo;
            result.CreateUserId = CurrentUserId;
            result.CreateUserName = CurrentName;
            result.AogDate = AogDate;
            result.Priority = Priority;
            result.PriceApprovalContent = priceApprovalInfo?.Reason;
            // XiApproval is chosen only when at least one approver was picked. Otherwise the type
            // is None.
            result.PriceApprovalType = priceApprovalInfo is { Approvers.Count: > 0 }
                ? Data.Models.Sedo.PriceApprovalType.XiApproval
                : Data.Models.Sedo.PriceApprovalType.None;
            result.PriceApprovalUserIds = priceApprovalInfo?.Approvers?.Select(approver => approver.Id).ToList();

            if (BillConfig.PickOrderId is > 0)
            {
                result.OrderId = BillConfig.PickOrderId.Value;
                result.OrderNo = BillConfig.PickerOrderNo;
            }

            // When both links are set, the Sedo link is assigned last and wins for the header's
            // OrderId and OrderNo.
            if (BillConfig?.SedoBillId is > 0)
            {
                result.OrderId = BillConfig.SedoBillId.Value;
                result.OrderNo = BillConfig.SedoBillNo;
            }

            // An existing order keeps its bill number and employee. A new one records the source
            // type derived from its order type.
            if (SedoOrder is not null)
            {
                result.BillNo = SedoOrder.BillNo;
                result.EmpId = SedoOrder.EmpId;
            }
            else
            {
                result.SourceSysTypeId = (long)BillConfig!.OrderType.ToSourceType();
            }

            // Holds the same CartItem objects as the cart, so the bundle merge below changes the
            // lines this list iterates.
            List<CartItem> items = Cart.Items.Where(t => t.Units.Count > 0).ToList();
            // A bundle line with more than one priced unit in use is collapsed into its main unit,
            // or the first unit when there is no main unit. The other units' quantities are
            // zeroed.
            Cart.Items.Where(item => item.BindType.IsIn(SedoProductBindType.Bundle) &&
                                     item.Units.Count(unit => unit.RealQuantity > 0 && unit.Price > 0) > 1)
                .ToList()
                .ForEach(item =>
                {
                    var selected = item.Units.FirstOrDefault(u => u.UnitType == UnitTypeEnum.MainUnit) ??
                                   item.Units.FirstOrDefault()!;
                    var firstFactor = selected.Factor;
                    // Each unit contributes Quantity * selectedFactor / unitFactor. Example:
                    // selected factor 6 with quantity 2, plus another unit of factor 1 with
                    // quantity 12, gives 2 + 12 * 6 / 1 = 74.
                    selected.Quantity = item.Units.Sum(u =>
                    {
                        var value = u.Quantity * firstFactor / u.Factor;
                        if (!u.Equals(selected) && u.Quantity > 0)
                        {
                            u.Quantity = 0;
                        }

                        // An unpriced selected unit takes its price from a priced unit, scaled by
                        // the factors: price 3 at factor 1 with selected factor 6 gives 18.
                        if (u.Price > 0 && selected.Price <= 0)
                        {
                            selected.Price = u.Price * u.Factor / firstFactor;
                            selected.PriceType = u.PriceType;
                        }

                        return value;
                    });
                });
            foreach (CartItem item in items)
            {
                if (item.Units is null || item.Units.Count == 0)
                {
                    continue;
                }

                List<ProductUnitPriceItem>? approvalItemUnits = null;
                approvalUnits?.TryGetValue(item.ProductId, out approvalItemUnits);
                List<ProductUnitPriceItem>? specialLimitItems = null;
                useSpecialLimits?.TryGetValue(item.ProductId, out specialLimitItems);
                // Flattens every batch's special entries and groups them by unit id, so each unit
                // can find its own batch lines.
                var sedoBillBatchDictionary = item.Batches
                    .SelectMany(batch =>
                        batch.SpecialList.Select(special =>
                            (batch.BatchNo, batch.ShipperCode, batch.IsDefault, special))).GroupBy(special =>
                        special.special.UnitId).ToDictionary(special => special.Key);
                foreach (var unit in item.Units)
                {
                    var quantity = unit.Quantity;
                    List<BillDetailBatchDto>? batchDtos = null;
                    // When a unit has batch lines and none is the default batch, the explicit
                    // batches are sent and the quantity becomes their sum. Example: batches of 3
                    // and 5 give 8.
                    if (sedoBillBatchDictionary.TryGetValue(unit.UnitId, out var batch) && batch.Any())
                    {
                        if (!batch.Any(special => special.IsDefault))
                        {
                            batchDtos = batch.Select(special => new BillDetailBatchDto
                            {
                                BatchNo = special.BatchNo,
                                BaseUnitQty = special.special.BaseQty,
                                MinUnitQty = special.special.MinQty,
                                ShipperCode = special.ShipperCode,
                            }).ToList();
                            quantity = batch.Sum(special => special.special.Qty);
                        }
                    }

                    // Gift, job promotion, replenishment and system gift lines, and every line in
                    // compute mode, need only a positive quantity. Other lines also need a
                    // positive price.
                    var isGiftOrCompute = item.ItemType == OrderItemType.Promotion
                                          || item.ExtItemType == OrderItemType.JobPromotionProduct
                                          || item.ExtItemType == OrderItemType.ReplenishmentJob
                                          || isComputeFullgift
                                          || item.ItemType == OrderItemType.FullGiftSysGive;
                    if (isGiftOrCompute && quantity <= 0)
                    {
                        continue;
                    }

                    if (!isGiftOrCompute && (quantity <= 0 || unit.Price <= 0))
                    {
                        continue;
                    }

                    var approvalItem = approvalItemUnits?.FirstOrDefault(u => u.ProdUnitId == unit.UnitId);
                    var useSpecialLimit = specialLimitItems?.FirstOrDefault(u => u.ProdUnitId == unit.UnitId);
                    // ExtItemType takes precedence, and system full gifts are sent as Promotion.
                    var itemTypeId = item.ExtItemType ?? item.ItemType;
                    var detail = new SeDoDetlCreateOrUpdateDto()
                    {
                        ProdCode = item.ProductCode,
                        Price = unit.Price,
                        PriceType = unit.PriceType.ToString(),
                        ProdId = item.ProductId,
                        Quantity = quantity,
                        UnitId = unit.UnitId,
                        WareHouseId = item.WarehouseId,
                        WareHouseName = item.WarehouseName,
                        UsableQty = item.Stock,
                        ItemTypeId = (long)(itemTypeId == OrderItemType.FullGiftSysGive
                            ? OrderItemType.Promotion
                            : itemTypeId),
                        Amount = unit.Amount,
                        DiscountAmount = unit.Discounts,
                        Remark = item.Remark,
                        DetailExt = item.ToPurchaseOrderDto(unit),
                        RuleType = item.BindRule?.RuleRatio?.RuleType ?? default,
                        RuleCode = item.BindRule?.RuleRatio?.RuleCode,
                        BindType = item.BindRule?.BindType,
                        PurchasePrice = item.PurchasePrice,
                        BatchDetails = batchDtos
                    };
                    // A detail gets an approval block when its unit needed price approval or used
                    // a special limit. The source type and price come from the approval unit, and
                    // the plan id from the special-limit unit.
                    if (approvalItem != null || useSpecialLimit != null)
                    {
                        detail.DetailPriceApproval = new DetailPriceApproval()
                        {
                            PromotionPlanId = 0L,
                            ApprovalSrcPrice = 0M
                        };
                        if (approvalItem != null)
                        {
                            detail.DetailPriceApproval.ApprovalSrcType = approvalItem.PriceType.GetDescription();
                            detail.DetailPriceApproval.ApprovalSrcPrice = approvalItem.Price;
                        }

                        if (useSpecialLimit != null)
                        {
                            detail.DetailPriceApproval.PromotionPlanId = useSpecialLimit.PromotionId ?? 0L;
                        }
                    }

                    detail.BillId = SedoOrder?.Id;
                    // For details, the sale order link takes precedence over the Sedo link.
                    if (BillConfig.PickOrderId is > 0)
                    {
                        detail.OrderId = BillConfig.PickOrderId.Value;
                    }
                    else if (BillConfig.SedoBillId is > 0)
                    {
                        detail.OrderId = BillConfig.SedoBillId.Value;
                    }

                    // The source detail is looked up first in the linked sale order, then in the
                    // linked Sedo, by product and item type. OrderDetlId is set only when the
                    // match carries a BillId.
                    var orderDetlId = (detailBillId: (long?)null, id: (long?)null);
                    if (PickSaleOrder is not null)
                    {
                        var sedoOrderDetl = PickSaleOrder.SaleOrderDetls?.FirstOrDefault(t =>
                            t.ProdId == detail.ProdId && t.ItemTypeId == detail.ItemTypeId);
                        orderDetlId = (sedoOrderDetl?.BillId, sedoOrderDetl?.Id);
                    }

                    if (orderDetlId.detailBillId is null && PickSedo is not null)
                    {
                        var sedoDetl = PickSedo.SeDoDetls?.FirstOrDefault(t =>
                            t.ProdId == detail.ProdId && t.ItemTypeId == detail.ItemTypeId);
                        orderDetlId = (sedoDetl?.BillId, sedoDetl?.Id);
                    }

                    if (orderDetlId.detailBillId is not null)
                    {
                        detail.OrderDetlId = orderDetlId.id;
                    }

                    if (item.ItemType == OrderItemType.Order)
                    {
                        result.SeDoDetls.Add(detail);
                    }
                    else
                    {
                        result.SeDoDetls.Add(detail);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Validates the customer fields and collection amount, sends the request as a create or an
        /// update, then drops the draft and navigates. Every exit resets IsBusy, and any exception
        /// becomes a dialog or toast.
        /// </summary>
        async Task SubmitAsync(PriceApprovalInfo? priceApprovalInfo, Dictionary<long, List<ProductUnitPriceItem>> approvalUnits, Dictionary<long, List<ProductUnitPriceItem>> useSpecialLimits)
        {


            if ((long)CustomerInfo.CustomerId <= 0L)
            {
                // Each validation alert is preceded by a 500 ms delay.
                await Task.Delay(TimeSpan.FromMilliseconds(500));
                await DialogService.AlertAsync("请选择下单客户");
                IsBusy = false;
                return;
            }

            if (Cart.Count <= 0)
            {
                await Task.Delay(TimeSpan.FromMilliseconds(500));
                await DialogService.AlertAsync("请选择要下单的产品");
                IsBusy = false;
                return;
            }

            if (string.IsNullOrEmpty(CustomerInfo.SaleType))
            {
                await Task.Delay(TimeSpan.FromMilliseconds(500));
                await DialogService.AlertAsync("请选择销售方式");
                IsBusy = false;
                return;
            }

            if (string.IsNullOrEmpty(CustomerInfo.DeliveryType))
            {
                await Task.Delay(TimeSpan.FromMilliseconds(500));
                await DialogService.AlertAsync("请选择送货方式");
                IsBusy = false;
                return;
            }

            if (string.IsNullOrEmpty(CustomerInfo.DeliveryAddress))
            {
                await Task.Delay(TimeSpan.FromMilliseconds(500));
                await DialogService.AlertAsync("请输入/选择送货地址");
                IsBusy = false;
                return;
            }

            // The flag passed to CheckFilled is true only for ToB distributors with delivery type
            // "ZNA". The returned message is shown as is.
            if (!CustomerInfo.CheckFilled(IsToB && CustomerInfo.DeliveryType == "ZNA", out string checkMessage))
            {
                await Task.Delay(TimeSpan.FromMilliseconds(500));
                await DialogService.AlertAsync(checkMessage);
                IsBusy = false;
                return;
            }

            // A hidden collection amount is always sent as 0.
            if (!ShowCollectionAmount)
            {
                CollectionAmount = 0;
            }

            if (ShowCollectionAmount)
            {
                if (CollectionAmount < 0)
                {
                    await DialogService.AlertAsync($"代收货款不能小于0");
                    IsBusy = false;
                    return;
                }

                // Example: with TotalAmount 85, a collection amount of 90 is refused.
                if (CollectionAmount > TotalAmount)
                {
                    await DialogService.AlertAsync($"代收货款金额不能超过单据总金额");
                    IsBusy = false;
                    return;
                }
            }

            IsBusy = true;

            var dialog = DialogService.Loading();
            try
            {
                Logger.Debug("提交销售提单，Network：{NetworkAccess}", Connectivity.NetworkAccess);
                var dto = await GenerateSubmitDto(priceApprovalInfo, approvalUnits, useSpecialLimits, false);
                SeDoQueryRetDto? result;
                // Without a loaded order a new one is created. Otherwise the existing one is
                // updated under its confirmed id.
                if (SedoOrder is null)
                {
                    result = await _sedoService.CreateWithPromotionAsync(dto);
                }
                else
                {
                    await AssertSedoId();
                    var sedoOrderId = BillConfig.BillId!.Value;
                    // Each detail is stamped with the bill id as well.
                    dto.SeDoDetls.ForEach(detail => detail.BillId = sedoOrderId);

                    if (await _sedoService.UpdateWithPromotionAsync(sedoOrderId, dto))
                    {
                        // The update call returns only a flag, so the result for the success page
                        // is built from the loaded order and the current total.
                        result = new SeDoQueryRetDto
                        {
                            Id = SedoOrder.Id,
                            BillNo = SedoOrder.BillNo,
                            DoBillDate = SedoOrder.DoBillDate,
                            TotalAmount = TotalAmount,
                            CompBranchId = SedoOrder.CompBranchId,
                        };
                        if (!_isLocal)
                        {
                            EventBus.Current.SendSedoOrderChanged(this, new OrderChangedEventArgs(sedoOrderId, CustomerId));
                        }
                    }
                    else
                    {
                        // A false update becomes a generic exception, reported by the last catch
                        // as an error toast.
                        throw new Exception();
                    }
                }

                result.DeliveryCost = DeliveryCost;
                result.CollectionAmount = CollectionAmount;
                //售后，积分下单的时候，单据总金额为优惠前的金额
                result.CostDiscountAmount = (Discounts + dto.SeDoDetls?.Sum(item => item.DiscountAmount)) ?? 0;
                result.CreateUserName = CurrentName;
                result.BillTypeSubName = CustomerInfo.BillTypeName;
                result.DoBillDate = dto.DoBillDate;

                // Not awaited. The stock cache is reset right after.
                BillDraftService.Current.DropSedoOrderDraftAsync(CustomerId, BillConfig.DistributorId, BillConfig.OrderType, BusinessLine);
                _productService.ResetStockCache();
                // GobackOnCompleted returns to the previous page. Otherwise the success page is
                // pushed.
                if (GobackOnCompleted)
                {
                    await NavigationHelper.PopPageAsync();
                }
                else
                {
                    if (DeviceHelper.isLandscape())
                    {
                        await NavigationHelper.PushPageAsync(() =>
                        {
                            return new SubmitSucceedPage(_isLocal, result, IsUpdate);
                        }, true, true);
                    }

                    else
                    {
                        await NavigationHelper.PushPageAsync(() =>
                        {
                            return new SubmitSucceedPage(_isLocal, result, IsUpdate);
                        });
                        NavigationHelper.RemovePageToRoot(int.MaxValue, 1);
                    }

                    // A positive WageAmount from the result opens a cash reward popup with the
                    // rule count.
                    if (result!.WageAmount > 0)
                    {
                        await NavigationHelper.PushPopupAsync(new ReceiveCashRewardPage((decimal)result.WageAmount!,
                            $"奖励金额包含{result!.WageRuleCount:#0}笔收入"));
                    }
                }

                // Read into a local before the call.
                var end = SubmitCallback;
                end?.Invoke();
            }
            catch (RequestFailedException ex)
            {
                // Server errors show Details when present, otherwise Message, mapped through
                // ErrorCodes with the customer name.
                ex.Track();
                var message = ex.Error.Details ?? ex.Error.Message;
                await DialogService.AlertAsync(ErrorCodes.GetErrorMessage(message, CustomerInfo?.CustomerName));
            }
            catch (CaltaRo1Exception exception)
            {
                exception.Track();
                Device.BeginInvokeOnMainThread(() =>
                {
                    DialogExtensions.Toast(DialogService, exception.GetPromptMessage());
                });
            }
            catch (Exception e)
            {
                e.Track();
                DialogExtensions.Toast(DialogService, "操作过程中发生错误:" + GetMessageForHttpException(e));
            }
            finally
            {
                // Hides the loading dialog and frees the submit guard whatever happened.
                dialog?.Hide();
                IsBusy = false;
            }
        }


        /// <summary>
        /// Reads IsEnableCustomerShare for the current company. Sharing is on when the first
        /// returned value is anything but "0". On error or an empty result the flag keeps its
        /// previous value.
        /// </summary>
        async void QuerySystemParameter()
        {
            SysParamQueryCondition condition = new SysParamQueryCondition
            {
                CompanyId = PreferenceService.CompanyId,
                KeyNames = new List<string>()
                {
                    "IsEnableCustomerShare",
                },
            };
            try
            {
                List<SystemRetDto>? sysParamList = await _baseDataService!.GetSystemParametersCustomerSharingAsync(condition);
                if (sysParamList is not null && sysParamList.Count > 0)
                {
                    IsCustomerSharing = sysParamList[0].KeyValue != "0";
                }
            }
            catch (Exception e)
            {
                e.Track();
            }
        }


        /// <summary>
        /// Returns the first company branch, or null when the list is empty or the call fails. It
        /// is virtual so a subclass can supply the branch differently.
        /// </summary>
        protected virtual async Task<CustomerCompBranch> GetBranchNameAsync()
        {
            try
            {
                var branches = await _customerService.GetCompBranchListAsync();
                return branches?.FirstOrDefault();
            }
            catch (Exception e)
            {
                e.Track();
                return null;
            }
        }

        #region IBillChecker

        /// <summary>
        /// Bill types "102" and "114" need no stock check. This is the exact negation of
        /// IsSaleReturn.
        /// </summary>
        public bool IsNeedCheckStock => !(string.Equals(this.CustomerInfo?.BillType, "102") || string.Equals(this.CustomerInfo?.BillType, "114"));

        /// <summary>
        /// True for bill types "102" and "114", read through CustomerInfo.
        /// </summary>
        public bool IsSaleReturn => string.Equals(this.CustomerInfo?.BillType, "102") || string.Equals(this.CustomerInfo?.BillType, "114");

        /// <summary>
        /// Chooses which Sedo subtype the return picker lists. Any bill type other than "114" gets
        /// the "102" subtype.
        /// </summary>
        public SedoBillTypeSubId PickReturnSedoBillTypeSubId
        {
            get
            {
                switch (this.BillConfig?.BillType)
                {
                    case "102":
                        return SedoBillTypeSubId.SaleOrderForCustomerPickup;
                    case "114":
                        return SedoBillTypeSubId.SaleOrderForCupboard;
                    default:
                        return SedoBillTypeSubId.SaleOrderForCustomerPickup;
                }
            }
        }

        #endregion


        /// <summary>
        /// 单据类型改变 转换ExtItemType
        /// </summary>
        internal void ChangeExtItemType()
        {
            // Notifies every order line of the bill type change. For a bill type other than "101",
            // each line's ExtItemType is set to its PurchaseItemType.
            foreach (var item in BillItems)
            {
                item.OnBillTypeChanged();
                if (!IsNormalBillType)
                    item.ExtItemType = item.PurchaseItemType;
            }
        }

        /// <summary>
        /// Reads BillConfig, while IsSaleReturn reads CustomerInfo.
        /// </summary>
        internal bool IsNormalBillType => string.Equals(this.BillConfig?.BillType, "101");

        /// <summary>
        /// A unit counts for the cost check when its quantity is positive and it is not priced as a
        /// promotion or internal gift.
        /// </summary>
        static bool IsNotZeroInQuantity(CartItemUnit unit) => unit.Quantity > decimal.Zero && unit.PriceType != PriceType.SalePromotionGift && unit.PriceType != PriceType.SaleInternalGift;
        /// <summary>
        /// Runs for this view model's own property changes. Each BillConfig replacement subscribes
        /// OnDistributorIdChanged to the new config's distributor id stream.
        /// </summary>
        void HandleBillConfigPropertyChanged(object? sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == nameof(BillConfig))
            {
                BillConfig?.ObservableDistributorId?.Subscribe(OnDistributorIdChanged);
            }
        }
    }
}
