/*
 * Abstract base view model for a list of sale orders grouped by date, with search, filtering,
 * printing, destroying, detail navigation and order creation. Refresh builds a query from the
 * filter's last query, the search text and type, and the customer ids. It calls the abstract
 * SearchAsync for date summaries and wraps each one in a group that later loads its orders through
 * the public QueryDetailsAsync. That method narrows the query to the group's date, calls the
 * abstract overload and fills in missing unit quantities from the product service. The constructor
 * subscribes to sync events that trigger Refresh, and CancelActivities removes those
 * subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Security.Authentication;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Controls.Land;
using LanvoBex.Mobile.Core.DataSync;
using LanvoBex.Mobile.Core.DataSync.Clear;
using LanvoBex.Mobile.Core.DataSync.Down;
using LanvoBex.Mobile.Core.DataSync.Processor;
using LanvoBex.Mobile.Core.DataSync.Up;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Core.ViewModels.Bills.Order.SubViewModels;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Views.Bills.Common;
using LanvoBex.Mobile.Core.Views.Bills.Order;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.Purchase;
using LanvoBex.Mobile.Data.Extension;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Subsidiary;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Data.Request.Bills.Order;
using LanvoBex.Mobile.DataSync.Lite;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;
using Function = LanvoBex.Mobile.Component.Enums.MoudleDefine.BillOrder.Order.Function;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.Order
{
    /// <summary>
    /// Subclasses decide where orders come from (IsLocal), whether creation is allowed, and how
    /// searching, detail queries, cancelling and print data are carried out.
    /// </summary>
    public abstract class OrderListViewModel : ViewModelBase
    {
        /// <summary>
        /// Number of date summaries asked of SearchAsync per call; Refresh always resets _pageIndex
        /// to 1 before loading, so this caps how many date groups one refresh shows.
        /// </summary>
        private const int PAGE_SIZE = 2;

        private bool _isFilterVisible;
        private int _pageIndex;
        private bool _isLastPage;
        private bool _isRefreshing;
        private LoadMoreStatus _loadMoreStatus;
        private bool _loadMoreEnable;
        /// <summary>
        /// Replaced on every Refresh by CancelPrevRequest, which cancels the source from the
        /// previous refresh.
        /// </summary>
        private CancellationTokenSource _uniqueRequestControlTokenSource;
        /// <summary>
        /// Copied into every query's CustIds. It is set in the constructor, or fetched once on
        /// first query in subsidiary mode; once non-null it is reused for every later query.
        /// </summary>
        private List<long> _queryCustIds;
        private TabViewModel _tabViewModel;

        private readonly ICustomerService _customerService;
        private readonly IProductService _productService;

        /// <summary>
        /// Keys of the SearchTypes entries; GenerateQueryCondition switches on them to pick which
        /// query field receives SearchText.
        /// </summary>
        private const string TypeCustomerName = "CustomerName";
        private const string TypeBillNo = "BillNO";
        private const string TypeBillMarker = "BillMarker";

        /// <summary>
        /// Options offered to the search control; the customer-name entry starts selected, matching
        /// GenerateQueryCondition treating a null type as customer name.
        /// </summary>
        public List<SearchType> SearchTypes { get; } = new List<SearchType>
        {
            new SearchType() { Name = "客户名称", Type = TypeCustomerName, IsSelected = true },
            new SearchType() { Name = "订单号", Type = TypeBillNo },
            new SearchType() { Name = "制单人", Type = TypeBillMarker },
        };

        /// <summary>
        /// Cleared and refilled on every successful Refresh, and cleared on logout.
        /// </summary>
        public ObservableRangeCollection<SaleOrderGroupViewModel> DataCollect { get; set; } = new ObservableRangeCollection<SaleOrderGroupViewModel>();

        /// <summary>
        /// Order matters: FilterViewModel must exist before the final Refresh, because
        /// GenerateQueryCondition reads FilterViewModel.LastQuery. For vending-machine customer
        /// types CustomerId must have a value, or CustomerId.Value throws; SubCustIds, when given,
        /// replaces that single id. Otherwise a non-subsidiary customer 42 gives [42], and
        /// subsidiary mode leaves the list null so the sub-customer ids are fetched on the first
        /// query.
        /// </summary>
        protected OrderListViewModel(long? customerId = null, bool isSubsidiaryCustomer = false, CreatOrderConfig config = null)
        {
            _productService = GetService<IProductService>();
            _customerService = GetService<ICustomerService>();

            CustomerId = customerId;
            Config = config;
            IsShowOrderNum = true;
            //假日店订单 上传
            if (config != null && (config.CustomerType == BusinessCustomerType.SingleVendingMachine ||
                    config.CustomerType == BusinessCustomerType.VendingMachineChain))
            {
                _queryCustIds = new List<long> { CustomerId.Value };
                if (config.SubCustIds != null)
                {
                    _queryCustIds = config.SubCustIds;
                }
            }
            else
            {
                if (customerId.HasValue && !isSubsidiaryCustomer)
                {
                    _queryCustIds = new List<long> { customerId.Value };
                }
            }

            IsSubsidiaryCustomer = isSubsidiaryCustomer;

            // On logout UserLogout empties the list and re-raises IsLogin.
            EventBus.Current.LogStatusOut += UserLogout;

            // DoQuery hides the filter panel and reloads with the new filter; DoCancel only hides
            // it.
            FilterViewModel = new OrderFilterViewModel(customerId)
            {
                DoQuery = () =>
                {
                    IsFilterVisible = false;
                    Refresh();
                },
                DoCancel = () =>
                {
                    IsFilterVisible = false;
                },
                IsSubsidiaryCustomer = isSubsidiaryCustomer
            };

            // Each of these handlers may call Refresh; CancelActivities removes all three.
            SyncLite.Instance.AddEvent<UploadStep>(OnUploadStepChange);
            SyncLite.Instance.AddEvent<DataClearAction>(DateCleared);
            SyncLite.Instance.AddEvent<SyncCompletedArg>(SyncCompleted);

            Refresh();
        }

        /// <summary>
        /// Search is offered only when no customer is fixed or the fixed id is not positive:
        /// CustomerId 42 gives false, null or 0 gives true.
        /// </summary>
        public bool IsSearchEnabled
        {
            get
            {
                if (CustomerId.HasValue)
                {
                    return CustomerId.GetValueOrDefault() <= 0;
                }

                return true;
            }
        }

        public long? CustomerId { get; }

        public CreatOrderConfig Config { get; set; }

        public bool IsSubsidiaryCustomer { get; set; }

        public ILandscapeControl LandscapeControl { get; set; }

        public OrderFilterViewModel FilterViewModel { get; }

        public Action<bool> OnFilterToggled { get; set; }

        public bool IsFilterVisible
        {
            get => _isFilterVisible;
            set
            {
                SetProperty(ref _isFilterVisible, value);
                // Runs on every assignment, even when SetProperty finds the value unchanged.
                OnFilterToggled?.Invoke(value);
            }
        }

        public abstract bool IsLocal { get; }

        public abstract bool CanCreate { get; }

        public bool IsShowOrderNum { get; }

        public bool IsLastPage
        {
            get => _isLastPage;
            set => SetProperty(ref _isLastPage, value);
        }

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }

        /// <summary>
        /// Set by SearchCommand; null is handled as a customer-name search.
        /// </summary>
        private string SearchType { get; set; }

        public string SearchText { get; set; }

        protected abstract Task<List<OrderDateSummaryDto>> SearchAsync(SaleOrderQueryCondition condition, int pageIndex, int pageSize);

        protected abstract Task<IEnumerable<SaleOrderMobileHeaderRetDto>> QueryDetailsAsync(SaleOrderQueryCondition condition, int pageIndex, int pageSize, CancellationToken cancellationToken);

        protected abstract Task<OrderOperateResult> CancelAsync(long id);

        public bool IsLogin => !AuthorizationServices.Unauthenticated;

        /// <summary>
        /// Requires login plus either of the two create permissions.
        /// </summary>
        public bool CanCreateOrder => IsLogin && (FunctionalAuthHelper.Instance.FindAuth(Function.FbCreate) || FunctionalAuthHelper.Instance.FindAuth(Function.CpCreate));

        public bool IsEditGranted => FunctionalAuthHelper.Instance.FindAuth(Function.Edit);

        public bool IsCopyGranted => FunctionalAuthHelper.Instance.FindAuth(Function.Copy);

        public bool IsDestroyGranted => FunctionalAuthHelper.Instance.FindAuth(Function.Destroy);

        public bool IsPrintGranted => FunctionalAuthHelper.Instance.FindAuth(Function.Print);

        public TabViewModel TabViewModel
        {
            get => _tabViewModel;
            set => SetProperty(ref _tabViewModel, value);
        }

        /// <summary>
        /// Fetches print data for the bill, formats it and posts it to the printer; fetch or format
        /// errors only show a toast. The dialog is hidden and the print log is written after the
        /// try/catch, so both happen whether or not printing succeeded.
        /// </summary>
        public ICommand PrintBillCommand
            => new Command<SaleOrderItemViewModel>(async item =>
            {
                // 1. 请求打印
                var dialog = DialogService.Loading("正在获取打印数据");
                try
                {
                    // The inner await returns the PrintBillDto from the subclass; the outer await
                    // turns it into printer data.
                    var printData = await (await GetPrintDataAsync(item.Id)).GeneratePrintDataAsync("销售订单");
                    PrinterHelper.Instance.PostPrint(printData);
                }
                catch (Exception e)
                {
                    DialogService.Toast(GetMessageForHttpException(e));
                }

                dialog.Hide();
                // 2. 记录打印
                await CreatePrintLogAsync(new BillPrintLogDto()
                {
                    Ids = new List<long> { item.Id },
                });
            });

        protected abstract Task CreatePrintLogAsync(BillPrintLogDto dto);

        protected abstract Task<Data.Models.Bill.PrintBillDto> GetPrintDataAsync(long billId);

        public ICommand ToggleFilterCommand => new Command(() => { IsFilterVisible = !_isFilterVisible; });

        /// <summary>
        /// CanCreate is checked when the command runs, not through CanExecute, so the command stays
        /// enabled and silently does nothing.
        /// </summary>
        public ICommand CreateOrderCommand
            => new Command(async () =>
            {
                if (!CanCreate)
                {
                    return;
                }
                await CreatOrderAsync();
            });

        public ICommand RefreshCommand => new Command(Refresh);

        /// <summary>
        /// Runs SearchCommand with a null argument, which resets SearchType to null and reloads
        /// using the current SearchText.
        /// </summary>
        public ICommand TextClearCommand => new Command(() => { SearchCommand?.Execute(null); });

        /// <summary>
        /// A null argument or search type sets SearchType to null, which GenerateQueryCondition
        /// treats as a customer-name search.
        /// </summary>
        public ICommand SearchCommand => new Command<SearchArg>(arg =>
        {
            SearchType = arg?.SearchType?.Type;
            Refresh();
        });

        /// <summary>
        /// Shows a confirmation popup; only its commit callback destroys the order.
        /// </summary>
        public ICommand DestroyOrderCommand
            => new Command<SaleOrderItemViewModel>(async order =>
            {
                if (order != null)
                {
                    await NavigationHelper.PushPopupAsync(new OrderDestroyPopupPage(order.CustName)
                    {
                        CommitCallback = async () =>
                        {
                            // Marks the item busy before the request. On success the item shows
                            // the destroyed status and the list reloads; on failure the busy state
                            // is undone and an alert with only an OK button shows the error.
                            order.OnDestroyBeging();
                            try
                            {
                                await this.CancelAsync(order.Id);
                                order.ChangeOrderStatusToDestroy(Resource.OrderDestroy);
                                Refresh();

                            }
                            catch (Exception e)
                            {
                                order.OnDestroyEnd();
                                AlertMessagePage alertMessagePage = new AlertMessagePage("提示", GetMessageForHttpException(e), true);
                                alertMessagePage.HideCancelButton();
                                await NavigationHelper.PushPopupAsync(alertMessagePage, true, LandscapeControl);
                            }
                        }
                    }, true, LandscapeControl);
                }
            });

        /// <summary>
        /// Editing needs StatusId 2, the edit permission, and no two details sharing both ProdId
        /// and ItemTypeId. For example, two details with ProdId 5 and ItemTypeId 1 form a group of
        /// count 2, so duplicated is true and the read-only detail page opens.
        /// </summary>
        public ICommand ViewDetailCommand
            => new Command<SaleOrderItemViewModel>(async order =>
            {
                var details = order.Details.GroupBy(d => new { d.ProdId, d.ItemTypeId }).Select(g => new { Key = g.Key, Count = g.Count() });
                var duplicated = details.Any(t => t.Count > 1);
                var canEdit = order.StatusId == 2 && IsEditGranted;

                // 只有审核通过并且没有重复产品才能编辑，同时拥有编辑权限
                if (canEdit && !duplicated)
                {
                    // Editable orders go to SubmitConfirmPage when the company id is not 1, or
                    // when the customer is a subsidiary on a non-Generic business line; the other
                    // editable orders get the detail page.
                    if (PreferenceService.CompanyId != 1 || (order.CustBussLineEnum != LanvoBex.Mobile.Data.Enums.BusinessLineEnum.Generic && order.IsSubsidiaryCust))
                    {
                        // The callback only updates this item when the cancelled id matches its
                        // own.
                        await NavigationHelper.PushPageAsync(() => new SubmitConfirmPage(this.IsLocal, order.Id, order.CustBussLineEnum, false)
                        {
                            CancelOrderCallback = orderId =>
                            {
                                // 更新状态
                                if (orderId == order.Id)
                                {
                                    order.ChangeOrderStatusToDestroy(Resource.OrderDestroy);
                                }
                            }
                        }, true, false, LandscapeControl);
                    }
                    else
                    {
                        await NavigationHelper.PushPageAsync(() => new OrderDetailPage(this.IsLocal, order.Id, OnDetailItemBack), true, false, LandscapeControl);
                    }
                }
                else
                {
                    await NavigationHelper.PushPageAsync(() => new OrderDetailPage(this.IsLocal, order.Id, OnDetailItemBack), true, false, LandscapeControl);
                }
            });

        /// <summary>
        /// Always opens the detail page, whatever the order's status or permissions.
        /// </summary>
        public ICommand GotoDetailCommand
            => new Command<SaleOrderItemViewModel>(async order =>
            {
                await NavigationHelper.PushPageAsync(() => new OrderDetailPage(this.IsLocal, order.Id, OnDetailItemBack), true, false, LandscapeControl);
            });

        /// <summary>
        /// Passed to each SaleOrderGroupViewModel as its loader. The query starts at the group's
        /// date with no end date, and a null result becomes an empty list. Missing unit quantities
        /// are filled in before the items are returned.
        /// </summary>
        public async Task<IEnumerable<SaleOrderItemViewModel>> QueryDetailsAsync(LoadArg loadArg, CancellationToken cancellationToken)
        {
            var query = await GenerateQueryCondition();
            query.DoBillDateFrom = loadArg.Date;
            query.DoBillDateTo = null;

            var data = await this.QueryDetailsAsync(query, loadArg.PageNumber, loadArg.PageSize, cancellationToken);
            var items = data?.Select(order => new SaleOrderItemViewModel(this, order)).ToList();
            items ??= new List<SaleOrderItemViewModel>();
            await CalculateQuantityAsync(items);

            return items;
        }

        private void OnUploadStepChange(UploadStep step)
        {
            // Only completed order uploads reload the list; other modules and steps are ignored.
            if (step.UploadModule == UploadModule.Order && step.UploadAction == DataSync.Costant.UploadAction.Completed)
            {
                Refresh();
            }
        }

        private void DateCleared(DataClearAction dataClearAction)
        {
            Refresh();
        }

        private void SyncCompleted(SyncCompletedArg args)
        {
            // Only selling syncs reload the list.
            if (args.SyncType == SyncType.Selling)
            {
                Refresh();
            }
        }

        protected override void OnDetailItemBack()
        {
            // In landscape layout, returning from a detail clears the detail pane.
            if (LandscapeControl is not null)
            {
                LandscapeControl.LandScapePageDetail = LandscapeLayoutPage.EmptyPage;
            }
        }

        private void UserLogout(object sender, EventArgs e)
        {
            DataCollect.Clear();
            RaisePropertyChanged(nameof(IsLogin));
            // Raised by name, since no property of that name is declared in this class.
            RaisePropertyChanged("OrderListView");
        }

        /// <summary>
        /// Returns one page of date summaries, newest date first, each wrapped in a group that
        /// loads its orders through QueryDetailsAsync. Null or empty results give an empty list, so
        /// Refresh leaves the view empty.
        /// </summary>
        private async Task<List<SaleOrderGroupViewModel>> LoadListAsync()
        {
            var query = await GenerateQueryCondition();
            var saleList = await this.SearchAsync(query, _pageIndex, PAGE_SIZE);
            if (saleList == null || !saleList.Any())
            {
                return new List<SaleOrderGroupViewModel>();
            }
            else
            {
                return saleList
                    .OrderByDescending(x => x.Date)
                    .Select(x => new SaleOrderGroupViewModel(x, QueryDetailsAsync))
                    .ToList();
            }
        }

        /// <summary>
        /// Details with a zero minimum-unit or base-unit quantity are collected, their products
        /// fetched in one call, and both quantities recomputed from Quantity and UnitId.
        /// </summary>
        private async Task CalculateQuantityAsync(IEnumerable<SaleOrderItemViewModel> orders)
        {
            var details = orders.SelectMany(t => t.Details).ToList();
            // The ProdId list may hold duplicates when several details share a product.
            var notCalculatedIds = details.Where(t => t.MinUnitQty == 0 || t.BaseUnitQty == 0).Select(t => t.ProdId).ToList();

            if (notCalculatedIds.Count == 0)
            {
                return;
            }

            var products = await _productService.GetProductsAsync(notCalculatedIds, false);
            // With no products returned, every detail keeps its zero quantities.
            if (products == null || products.Count == 0)
            {
                return;
            }

            foreach (var detail in details)
            {
                // Also catches negative values, which the selection above did not use for
                // fetching; a detail whose product was not returned stays unchanged.
                if (!(detail.BaseUnitQty > 0 && detail.MinUnitQty > 0))
                {
                    var product = products.FirstOrDefault(t => t.Id == detail.ProdId);
                    if (product is not null)
                    {
                        // The tuple comes back as base quantity first, then minimum-unit quantity.
                        var (baseQty, minQty) = product.CalculateQuantity(detail.Quantity,
                            detail.UnitId);
                        detail.MinUnitQty = minQty;
                        detail.BaseUnitQty = baseQty;
                    }
                }
            }
        }

        /// <summary>
        /// Cancels the current source only when it exists and is not yet cancelled, then drops it;
        /// a new source is created unless reGenerateTokenSource is false.
        /// </summary>
        private void CancelPrevRequest(bool reGenerateTokenSource = true)
        {
            if (_uniqueRequestControlTokenSource is not null && !_uniqueRequestControlTokenSource.IsCancellationRequested)
            {
                _uniqueRequestControlTokenSource.Cancel();
                _uniqueRequestControlTokenSource = null;
            }

            if (reGenerateTokenSource)
            {
                _uniqueRequestControlTokenSource = new CancellationTokenSource();
            }
        }

        /// <summary>
        /// async void, so callers continue before loading ends. It returns early when logged out,
        /// fetches system parameters, cancels the previous token source, shows the refreshing state
        /// and reloads page 1. Authentication errors are silently ignored and other errors are
        /// shown as a toast. In every caught case the refreshing state is turned off afterwards.
        /// </summary>
        private async void Refresh()
        {
            if (!IsLogin)
            {
                return;
            }

            await SystemParamHelper.Instance.FetchParamAsync();

            CancelPrevRequest();

            StartRefresing();
            _pageIndex = 1;
            
            try
            {
                var data = await LoadListAsync();
                this.DataCollect.Clear();
                // The whole page is added in one range operation after Clear, replacing the old
                // groups.
                this.DataCollect.AddRange(data, NotifyCollectionChangedAction.Add);
                if (DataCollect.Count > 0)
                {
                    // After a 200 ms pause the first group, the newest date given the descending
                    // sort, is expanded without awaiting its load.
                    await Task.Delay(200);
                    DataCollect[0].ExpandAsync();
                }
            }
            catch (AuthenticationException)
            {
                //ignore quit
            }
            catch (Exception e)
            {
                DialogService.Toast(GetMessageForHttpException(e));
            }

            EndRefreshing();
        }

        /// <summary>
        /// Builds a fresh query on each call, so search changes never alter
        /// FilterViewModel.LastQuery.
        /// </summary>
        private async Task<SaleOrderQueryCondition> GenerateQueryCondition()
        {
            var query = FilterViewModel.LastQuery.Clone();
            // The dates are copied explicitly so the query carries the filter's range whatever
            // Clone copies.
            query.DateFrom = FilterViewModel.LastQuery.DateFrom;
            query.DateTo = FilterViewModel.LastQuery.DateTo;
            // A SearchType outside the three keys leaves all three search fields unset.
            switch (SearchType)
            {
                case TypeCustomerName:
                case null:
                    query.CustCodeOrName = SearchText;
                    break;
                case TypeBillNo:
                    query.BillNo = SearchText;
                    break;
                case TypeBillMarker:
                    query.CreateUserName = SearchText;
                    break;
            }
            //如果是登录后查询下级客户订单，使用CustId查询
            if (IsSubsidiaryCustomer)
            {
                if (CustomerId.HasValue)
                {
                    //第一次登录 （这里不考虑自有自营）
                    if (_queryCustIds == null)
                    {
                        // Fetched only while the list is null; if the service returns no relations
                        // the list stays null and the fetch is repeated on the next query.
                        _queryCustIds = await _customerService
                            .GetSubsidiaryCustomerAsync(CustomerId.Value).ContinueWith(task =>
                            {
                                var units = task.Result.SubsidiaryCustomerCustRels;
                                if (units == null)
                                {
                                    return null;
                                }

                                var custIds = units.Select(item => item.CustId);
                                return custIds == null ? null : custIds.ToList();
                            });
                    }
                }

                // The Contains check keeps the 1024 entry from being added twice when the list
                // already has it.
                query.SourceSysTypeIds ??= new List<long>();

                if (!query.SourceSysTypeIds.Contains(1024))
                {
                    query.SourceSysTypeIds.Add(1024);
                }
            }

            // Applied in every mode; it is null when no customer ids were set or fetched.
            query.CustIds = _queryCustIds;
            return query;
        }

        private void StartRefresing()
        {
            // IsRefreshing drives the UI, so the change is queued on the main thread instead of
            // being set directly.
            Device.BeginInvokeOnMainThread(() => IsRefreshing = true);
        }

        private void EndRefreshing()
        {
            Device.BeginInvokeOnMainThread(() => IsRefreshing = false);
        }

        /// <summary>
        /// The chosen position indexes options, so sheets and options must keep the same length and
        /// order.
        /// </summary>
        private async Task CreatOrderAsync()
        {
            List<string> sheets = new List<string>();
            List<Action> options = new List<Action>();
            sheets.Add("创建消费品预售订单");
            sheets.Add("创建餐饮预售订单");

            options.Add(ConsumerGoodsOrder);
            options.Add(FoodAndBeverageOrder);

            await NavigationHelper.PushPopupAsync(new CommonBottomSheetPage(null, sheets, position =>
            {
                options[position]?.Invoke();
            }));
        }

        private async void ConsumerGoodsOrder()
        {
            // With no fixed customer, CreatePage gets a null id and subsidiary mode off, whatever
            // IsSubsidiaryCustomer holds.
            if (CustomerId.HasValue)
            {
                await NavigationHelper.PushPageAsync(() => new CreatePage(IsLocal, CustomerId, IsSubsidiaryCustomer, BusinessCustomerType.SingleVendingMachine), true, false, LandscapeControl);
            }
            else
            {
                await NavigationHelper.PushPageAsync(() => new CreatePage(IsLocal,null, false, BusinessCustomerType.SingleVendingMachine), true, false, LandscapeControl);
            }
        }

        private async void FoodAndBeverageOrder()
        {
            if (CustomerId.HasValue)
            {
                // Same as ConsumerGoodsOrder, but with the RestaurantChain customer type.
                await NavigationHelper.PushPageAsync(() => new CreatePage(IsLocal, CustomerId,  IsSubsidiaryCustomer, BusinessCustomerType.RestaurantChain), true, false, LandscapeControl);
            }
            else
            {
                await NavigationHelper.PushPageAsync(() => new CreatePage(IsLocal, null,false, BusinessCustomerType.RestaurantChain), true, false, LandscapeControl);
            }
        }

        public override void CancelActivities()
        {
            // Removes the three sync handlers added in the constructor before the base class
            // finishes its own cleanup.
            SyncLite.Instance.RemoveEvent<UploadStep>(OnUploadStepChange);
            SyncLite.Instance.RemoveEvent<DataClearAction>(DateCleared);
            SyncLite.Instance.RemoveEvent<SyncCompletedArg>(SyncCompleted);
            base.CancelActivities();
        }
    }
}
