/*
 * Drives a paged list of sales delivery orders with search, filtering and per-order actions:
 * print, copy, destroy, edit, audit and cancel-audit. Refresh resets to page 1 and cancels the
 * previous request's subscription through a shared token source. It then builds a query from the
 * filter's last query plus the search box, and LoadDataAsync streams the results into
 * OrdersSource, while LoadMore appends later pages. The code handles a page arriving more than
 * once: FromCache remembers the first delivery so a later one replaces it in place. Sync, upload,
 * data-clear and home-page events trigger Refresh, and CancelActivities detaches those handlers.
 * Derived classes choose the order service and whether pages work on local data.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Component;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Controls.Land;
using LanvoBex.Mobile.Core.DataSync.Clear;
using LanvoBex.Mobile.Core.DataSync.Down;
using LanvoBex.Mobile.Core.DataSync.Processor;
using LanvoBex.Mobile.Core.DataSync.Up;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Extensions.Service;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.Views.Bills.Common;
using LanvoBex.Mobile.Core.Views.Bills.Sedo;
using LanvoBex.Mobile.Core.Views.Bills.SedoOrder.SubViews;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Core.ViewModels.Bills.Sedo.SubViewModels;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Views.Sales;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Extension;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Bill;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Subsidiary;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Data.Request.PersonOrder;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Shared.Customer;
using LanvoBex.Mobile.DataSync.Lite;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.Entity;
using Refit;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using LoadMoreStatus = LanvoBex.Mobile.Core.Controls.LoadMoreStatus;

namespace LanvoBex.Mobile.Core.ViewModels.PersonOrder
{
    public abstract class SedoListViewModel : ViewModelBase
    {
        /// <summary>
        /// Rows requested per page. A replacing delivery with fewer rows than this marks the list
        /// FINISHED in OnDataResponse, while 10 or more leaves it DONE so another page can be
        /// loaded.
        /// </summary>
        private const int PAGE_SIZE = 10;

        /// <summary>
        /// Keys that GenerateQueryCondition matches to decide which query field receives
        /// SearchText; they must stay equal to the Type values used in SearchTypes.
        /// </summary>
        private const string SEARCH_TYPE_PRODUCT = "type_product";

        private const string SEARCH_TYPE_CUSTOMER = "type_customer";

        private const string SEARCH_TYPE_BILL = "type_bill";

        private const string SEARCH_TYPE_CREATOR = "type_creator";

        private const string SEARCH_TYPE_WAREHOUSE = "type_warehouse";

        /// <summary>
        /// Choices for the search-type picker, with the customer entry preselected. SearchType
        /// itself stays null until SearchCommand sets it, and GenerateQueryCondition treats null
        /// like the product search.
        /// </summary>
        public List<SearchType> SearchTypes { get; } = new List<SearchType>()
        {
            new SearchType{ Type = SEARCH_TYPE_CUSTOMER, Name="客户名称", IsSelected = true },
            new SearchType{Type = SEARCH_TYPE_PRODUCT, Name="产品名称/代码"},
            new SearchType{ Type = SEARCH_TYPE_BILL, Name = "订单号" },
            new SearchType{ Type = SEARCH_TYPE_CREATOR, Name = "制单人" },
            new SearchType{ Type = SEARCH_TYPE_WAREHOUSE, Name = "仓库" }
        };

        /// <summary>
        /// Rows shown in the list. OnDataResponse appends, replaces or clears pages here, and
        /// logout or a guest LoadMore empties it.
        /// </summary>
        public ObservableRangeCollection<SedoOrderItemViewModel> OrdersSource { get; } = new ObservableRangeCollection<SedoOrderItemViewModel>();

        private readonly IBaseDataService _baseDataService = DependencyService.Resolve<IBaseDataService>();
        private readonly ILocalDataService _localDataService = DependencyService.Resolve<ILocalDataService>();
        private int _tabIndex;
        private bool _isFilterVisible;
        private int _pageIndex;
        private bool _isLastPage;
        private bool _isRefreshing;
        private readonly IProductService _productService;
        /// <summary>
        /// Shared by every load started after the latest Refresh. Cancelling it disposes those
        /// subscriptions, so late results from a superseded query are dropped instead of reaching
        /// OrdersSource.
        /// </summary>
        private CancellationTokenSource _uniqueRequestControlTokenSource;
        /// <summary>
        /// Pages whose first delivery has been shown, keyed by page number. A second delivery of
        /// the same page uses the stored rows to find and remove them, then drops the entry.
        /// </summary>
        private Dictionary<int, List<SedoOrderItemViewModel>> FromCache { get; } = new Dictionary<int, List<SedoOrderItemViewModel>>();
        /// <summary>
        /// Customer ids put into every query's CustIds. They are set in the constructor, or fetched
        /// lazily for subsidiary customers while still null; otherwise they stay null.
        /// </summary>
        private List<long> _queryCustIds;
        private readonly ICustomerService _customerService;
        private TabViewModel _tabViewModel;
        private LoadMoreStatus _loadMoreStatus;
        private bool _isLoadMoreEnabled;
        /// <summary>
        /// Supplied by the derived class and used for print data, print logs, order detail and
        /// cancel. The list itself loads through _originalSedoService, which is resolved from the
        /// container.
        /// </summary>
        private ISedoOrderService _orderService;
        private ISedoOrderService _originalSedoService;

        public abstract bool IsLocal { get; }

        protected abstract Task CancelAuditAsync(long id, long billTypeSubId);

        /// <summary>
        /// Called from the base constructor, so it runs before the derived constructor body and
        /// cannot rely on fields that body assigns.
        /// </summary>
        protected abstract ISedoOrderService InitService();

        /// <summary>
        /// Order matters here. The services and _queryCustIds are set before FilterViewModel and
        /// RegisterEvent, and the final Refresh starts the first page load, which needs all of
        /// them.
        /// </summary>
        protected SedoListViewModel(long? customerId = default, bool isSubsidiaryCustomer = false, CreatOrderConfig config = null)
        {
            Config = config;
            _orderService = InitService();
            _originalSedoService = GetService<ISedoOrderService>();
            _customerService = GetService<ICustomerService>();
            IsSubsidiaryCustomer = isSubsidiaryCustomer;
            _productService = GetService<IProductService>();
            CustomerId = customerId;
            // For subsidiary customer types the query covers the configured sub-customer ids when
            // given, otherwise just CustomerId; e.g. SubCustIds [7, 9] gives CustIds [7, 9].
            if (config != null && (config.CustomerType == BusinessCustomerType.Factory_Subsidiary || config.CustomerType == BusinessCustomerType.Shop_Subsidiary))
            {
                _queryCustIds = new List<long>() { CustomerId.Value };
                if (config.SubCustIds != null)
                {
                    _queryCustIds = config.SubCustIds;
                }
            }
            else
            {
                // A subsidiary customer with no such config is left null here, so
                // GenerateQueryCondition fetches its related customer ids on first use.
                if (!isSubsidiaryCustomer && customerId.HasValue)
                {
                    _queryCustIds = new List<long>() { CustomerId.Value };
                }
            }
            IsShowOrderNum = true;

            EventBus.Current.LogStatusOut += UserLogout;
            // Running the filter's query hides the panel, rebuilds LastQuery and reloads from page
            // 1; cancelling only hides the panel.
            FilterViewModel = new SedoFilterViewModel(customerId)
            {
                DoQuery = () =>
                {
                    IsFilterVisible = false;
                    FilterViewModel.GenerateQuery();
                    Refresh();
                },
                DoCancel = () =>
                {
                    IsFilterVisible = false;
                },
                IsSubsidiaryCustomer = isSubsidiaryCustomer
            };
            RegisterEvent();
            Refresh();
        }

        public LoadMoreStatus LoadMoreStatus
        {
            get => _loadMoreStatus;
            set
            {
                SetProperty(ref _loadMoreStatus, value);
                // Setting LOADING or RELOADING starts a load: LOADING advances to the next page
                // and RELOADING retries the current one. E.g. page 3 fails and the status becomes
                // FAIL; setting RELOADING then calls LoadMore(false), which fetches page 3 again.
                if (value == LoadMoreStatus.LOADING || value == LoadMoreStatus.RELOADING)
                {
                    LoadMoreCommand.Execute(new LoadMoreArg(value == LoadMoreStatus.LOADING));
                }
            }
        }

        public bool IsLoadMoreEnabled
        {
            get => _isLoadMoreEnabled;
            set => SetProperty(ref _isLoadMoreEnabled, value);
        }

        /// <summary>
        /// True only for a positive id, so both 0 and null count as not opened from a customer.
        /// </summary>
        public bool IsFromCustomer
        {
            get
            {
                return CustomerId.HasValue && CustomerId.Value > 0;
            }
        }

        public long? CustomerId { get; }

        public CreatOrderConfig Config { get; set; }

        public bool IsSubsidiaryCustomer { get; set; }

        public ILandscapeControl LandscapeControl { get; set; }

        public SedoFilterViewModel FilterViewModel { get; private set; }

        public Action<bool> OnFilterToggled { get; set; }

        public bool IsFilterVisible
        {
            get => _isFilterVisible;
            set
            {
                SetProperty(ref _isFilterVisible, value);
                // Notifies the view on every assignment, even when the value did not change.
                OnFilterToggled?.Invoke(value);
            }
        }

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

        public string SearchText { get; set; }

        public string SearchType { get; set; }

        /// <summary>
        /// Guest mode is the unauthenticated state, in which Refresh and LoadMore stop early.
        /// </summary>
        public bool IsLogin => !AuthorizationServices.Unauthenticated;

        /// <summary>
        /// Needs a login and either of the two create rights.
        /// </summary>
        public bool CanCreateOrder => IsLogin && (FunctionalAuthHelper.Instance.FindAuth(Component.Enums.MoudleDefine.BillOrder.Bill.Function.FbCreate) ||
                                                  FunctionalAuthHelper.Instance.FindAuth(Component.Enums.MoudleDefine.BillOrder.Bill.Function.CpCreate));

        public bool IsEditGranted => FunctionalAuthHelper.Instance.FindAuth(Component.Enums.MoudleDefine.BillOrder.Bill.Function.Edit);

        public bool IsCopyGranted => FunctionalAuthHelper.Instance.FindAuth(Component.Enums.MoudleDefine.BillOrder.Bill.Function.Copy);

        public bool IsDestroyGranted => FunctionalAuthHelper.Instance.FindAuth(Component.Enums.MoudleDefine.BillOrder.Bill.Function.Destroy);

        public bool IsPrintGranted => FunctionalAuthHelper.Instance.FindAuth(Component.Enums.MoudleDefine.BillOrder.Bill.Function.Print);

        public bool IsFeedBackGranted => FunctionalAuthHelper.Instance.FindAuth(Component.Enums.MoudleDefine.BillOrder.Bill.Function.CancelAudit);

        public bool IsAuditGranted => FunctionalAuthHelper.Instance.FindAuth(Component.Enums.MoudleDefine.BillOrder.Bill.Function.Audit);

        public bool IsApprovalFlowGranted => FunctionalAuthHelper.Instance.FindAuth(Component.Enums.MoudleDefine.BillOrder.Bill.Function.ApprovalFlow);

        public TabViewModel TabViewModel
        {
            get => _tabViewModel;
            set => SetProperty(ref _tabViewModel, value);
        }

        /// <summary>
        /// Each getter access builds a new command instance, as do the other command properties
        /// here.
        /// </summary>
        public ICommand PrintBillCommand
        {
            get
            {
                return new Command<SedoOrderItemViewModel>(async sedo =>
                {
                    var dialog = DialogService.Loading("正在获取打印数据");
                    try
                    {
                        // Fetches the order's print data, renders it with the given label and
                        // sends the bytes to the printer helper; any failure becomes a toast.
                        var bytes = await(await QueryPrintDataAsync(sedo.Id)).GeneratePrintDataAsync("提单");
                        Helpers.PrinterHelper.Instance.PostPrint(bytes);
                    }
                    catch (Exception e)
                    {
                        DialogExtensions.Toast(DialogService, GetMessageForHttpException(e));
                    }

                    // The loading dialog closes and a print log is written whether or not printing
                    // succeeded, and errors from the log call are ignored.
                    dialog.Hide();
                    await CreatePrintLogAsync(new BillPrintLogDto { Ids = new List<long> { sedo.Id } }).IgnoreExceptionAsync(true);
                });
            }
        }

        public ICommand ToggleFilterCommand
        {
            get
            {
                return new Command(() => { IsFilterVisible = !_isFilterVisible; });
            }
        }

        public ICommand CreateOrderCommand
        {
            get
            {
                return new Command(() => { CreatOrderAsync(); });
            }
        }

        public ICommand RefreshCommand
        {
            get
            {
                return new Command(Refresh);
            }
        }

        public ICommand SearchCommand
        {
            get
            {
                return new Command<SearchArg>((arg) =>
                {
                    // A null argument clears SearchType, which GenerateQueryCondition treats as a
                    // product search.
                    SearchType = arg?.SearchType?.Type;
                    RefreshCommand?.Execute(null);
                });
            }
        }

        public ICommand LoadMoreCommand
        {
            get
            {
                return new Command<LoadMoreArg>((arg) =>
                {
                    // A missing argument counts as advancing to the next page.
                    LoadMore(arg?.IncreasePage ?? true);
                });
            }
        }

        public ICommand TextClearCommand
        {
            get
            {
                return new Command(() =>
                {
                    // Runs SearchCommand with no argument, so SearchType becomes null and the list
                    // reloads from page 1.
                    SearchCommand?.Execute(null);
                });
            }
        }

        public Command<SedoOrderItemViewModel> DestroyOrderCommand
        {
            get
            {
                return new Command<SedoOrderItemViewModel>(async order =>
                {
                    if (order != null)
                    {
                        await NavigationHelper.PushPopupAsync(new OrderDestroyPopupPage(order.ShopName)
                        {
                            CommitCallback = async () =>
                            {
                                // The row shows a destroying state until the cancel call either
                                // finishes or fails.
                                order.OnDestroyBeging();
                                try
                                {
                                    await CancelAsync(order.Id);
                                    // Stock figures cached by the product service are reset after
                                    // the cancel; then the row is marked destroyed and the list
                                    // reloaded.
                                    _productService.ResetStockCache();
                                    order.ChangeOrderStatusToDestroy(Resource.OrderDestroy);
                                    Refresh();
                                }
                                catch (Exception e)
                                {
                                    // On failure the row's destroying state is undone and the
                                    // error is shown in a single-button alert.
                                    order.OnDestroyEnd();

                                    var alert = new AlertMessagePage("提示", GetMessageForHttpException(e), true);
                                    alert.HideCancelButton();
                                    await NavigationHelper.PushPopupAsync(alert);
                                }
                            }
                        }, landscapeControl: LandscapeControl);
                    }
                });
            }
        }

        public ICommand CopySedoCommand
        {
            get
            {
                return new Command<SedoOrderItemViewModel>(async sedo =>
                {
                    // Asks for confirmation with the order number before CopySedoAsync fetches the
                    // order and opens the copy page.
                    await NavigationHelper.PushPopupAsync(new AlertMessagePage("益分销", $"是否复制订单：{sedo.OrderNum}")
                    {
                        CommitCallback = async () =>
                        {
                            await CopySedoAsync(sedo);
                        }
                    });
                });
            }
        }

        public ICommand FeedBackCommand
        {
            get
            {
                return new AsyncCommand<SedoOrderItemViewModel>(async model =>
                {
                    // Confirming calls CancelAudit, which is async void, so the popup's callback
                    // returns before the recall finishes.
                    var prompt = new AlertMessagePage("益分销", $"是否反审核订单：{model.OrderNum}")
                    {
                        CommitCallback = () =>
                        {
                            CancelAudit(model);
                        }
                    };
                    await prompt.ShowAsync(false);
                });
            }
        }

        public ICommand AuditCommand
        {
            get
            {
                return new AsyncCommand<SedoOrderItemViewModel>(async model =>
                {
                    // Confirming calls Audit, which is async void; the stock check, any warnings
                    // and the audit run after the callback has returned.
                    var prompt = new AlertMessagePage("益分销", $"是否审核订单：{model.OrderNum}")
                    {
                        CommitCallback = () =>
                        {
                            Audit(model);
                        }
                    };
                    await prompt.ShowAsync(false);
                });
            }
        }

        public ICommand ApprovalFlowCommand
        {
            get
            {
                return new AsyncCommand<SedoOrderItemViewModel>(async model =>
                {
                    var page = new PriceApprovalProcessAlertPage(model.Id);
                    await page.ShowAsync(true);
                });
            }
        }

        public ICommand ViewDetailCommand
        {
            get
            {
                return new Command<SedoOrderItemViewModel>(async (args) =>
                {
                    // An order counts as duplicated when two lines share product, unit and item
                    // type, or when one product and item type spans more than one warehouse. E.g.
                    // product 5 with item type 1 in warehouses A and B counts, even if the units
                    // differ.
                    var duplicated = args.Products.GroupBy(product => new
                    {
                        product.ProdId,
                        product.UnitId,
                        product.ItemTypeId
                    }, product => product).Select(g => new { g.Key, Count = g.Count() })
                    .Any(t => t.Count > 1)
                    ||
                    args.Products.GroupBy(product => new
                    {
                        product.ProdId,
                        product.ItemTypeId
                    }, product => product)
                    .Select(g => new { g.Key, WarehouseCount = g.Select(t => t.WarehouseId).Distinct().Count() })
                    .Any(t => t.WarehouseCount > 1);

                    // The edit page opens only for a Created order that the user may edit, that
                    // has no duplicated lines, that is not a shop order, and that is not company 1
                    // with a non-subsidiary customer. Every other case opens the detail page.
                    if (args.StatusId == (int)SedoOrderStatus.Created && IsEditGranted && !duplicated && !args.IsShop && !(PreferenceService.CompanyId == 1 && !args.IsSubsidiaryCust))
                    {
                        await NavigationHelper.PushPageAsync(() =>
                        {
                            return SubmitConfirmPage.Edit(IsLocal, args.Id, args.CustBussLineEnum, gobackOnCompleted: false, new Action<long>(orderId =>
                            {
                                // When the edit completes for this same order id, the original row
                                // is shown as destroyed.
                                if (orderId == args.Id)
                                {
                                    args.ChangeOrderStatusToDestroy(Resource.OrderDestroy);
                                }
                            }));
                        });
                    }
                    else
                    {
                        // Leaving the detail page clears the landscape detail pane through
                        // OnDetailItemBack.
                        await NavigationHelper.PushPageAsync(() => new SedoDetailPage(IsLocal, args.Id, () => OnDetailItemBack()), landscapeControl: LandscapeControl);
                    }
                });
            }
        }

        protected Task CreatePrintLogAsync(BillPrintLogDto dto)
        {
            return _orderService.CreatePrintLogAsync(dto);
        }

        private void RegisterEvent()
        {
            // Each handler added here is removed in UnRegisterEvent, so any new subscription needs
            // a matching removal there.
            SyncLite.Instance.AddEvent<UploadStep>(OnUploadStepChange);
            SyncLite.Instance.AddEvent<DataClearAction>(DateCleared);
            SyncLite.Instance.AddEvent<SyncCompletedArg>(SyncCompleted);
            EventBus.Current.SeDoPopViewSearchHander += ClickHomePageAmountSearch;
        }

        private void UnRegisterEvent()
        {
            SyncLite.Instance.RemoveEvent<UploadStep>(OnUploadStepChange);
            SyncLite.Instance.RemoveEvent<DataClearAction>(DateCleared);
            SyncLite.Instance.RemoveEvent<SyncCompletedArg>(SyncCompleted);
            EventBus.Current.SeDoPopViewSearchHander -= ClickHomePageAmountSearch;
        }

        private Task<OrderOperateResult> CancelAsync(long id)
        {
            return _orderService.CancelAndClearAsync(id);
        }

        protected Task<PrintBillDto> QueryPrintDataAsync(long billId)
        {
            return _orderService.QueryPrintDatasAsync(billId);
        }

        /// <summary>
        /// Despite its name, this returns at once. It subscribes to the list observable, and
        /// results arrive later through OnDataResponse or OnRequestError.
        /// </summary>
        private void LoadDataAsync(SedoOrderQueryCondition condition, int pageNumber, int pageSize)
        {
            // Only the first page shows the refresh spinner, and it disables load-more until a
            // replacing delivery turns it back on.
            if (pageNumber == 1)
            {
                StartRefresing();
                IsLoadMoreEnabled = false;
            }

            // Work is subscribed on the default scheduler but observed on the
            // SynchronizationContext current at this call, so the callbacks touch OrdersSource on
            // that context rather than on a background thread.
            var subscribe = _originalSedoService.GetOrderListObservable(
                   condition,
                   new QueryPageParams
                   {
                       PageNum = pageNumber,
                       PageSize = pageSize
                   })
                   .Select(next =>
                   {
                       // Wraps each order in a row view model before the missing unit quantities
                       // are filled in.
                       return next.Select(item => new SedoOrderItemViewModel(this, item)).ToList();
                   })
                   .SelectMany(async next =>
                   {
                       // 补充单位数量
                       await CalculateQuantityAsync(next);
                       return next;
                   })
                   .SubscribeOn(Scheduler.Default)
                   .ObserveOn(SynchronizationContext.Current)
                   .Subscribe(next =>
                   {
                       OnDataResponse(pageNumber, next);
                   }, e =>
                   {
                       OnRequestError(pageNumber, e);
                   });

            // The subscription is tied to the token source current at this call. LoadMore does not
            // replace that source, so the next Refresh cancels pending page loads too.
            _uniqueRequestControlTokenSource?.Token.Register(() =>
            {
                // 取消
                subscribe.Dispose();
            });
        }

        private void OnDataResponse(int pageNumber, List<SedoOrderItemViewModel> result)
        {
            EndRefreshing();
            // A page already in FromCache is a second delivery: its earlier rows are removed and
            // the new ones are inserted where they were.
            if (FromCache.TryGetValue(pageNumber, out var cache))
            {
                // Defaults to the end of the list, which is used when the cached rows are gone,
                // e.g. after page 1 was cleared by a new first delivery.
                int index = OrdersSource.Count;
                if (cache?.Count > 0)
                {
                    // Finding the first cached row is enough because a page's rows were added
                    // together. E.g. page 2 first shown at indexes 10 to 19 is removed, and the
                    // new page 2 goes in at index 10.
                    var removeIndex = OrdersSource.IndexOf(cache[0]);
                    if (removeIndex >= 0) // 擦掉
                    {
                        OrdersSource.RemoveRange(cache, NotifyCollectionChangedAction.Remove);
                        index = removeIndex;
                    }
                }

                result?.Reverse();
                OrdersSource.InsertRange(index, result, Device.RuntimePlatform == Device.iOS ? NotifyCollectionChangedAction.Reset : NotifyCollectionChangedAction.Add);
                FromCache.Remove(pageNumber);
                // Only a replacing delivery of the latest requested page updates the load-more
                // status; e.g. 7 rows with PAGE_SIZE 10 give FINISHED, while 10 rows give DONE.
                if (pageNumber == _pageIndex)
                {
                    LoadMoreStatus = (result?.Count >= PAGE_SIZE) ? LoadMoreStatus.DONE : LoadMoreStatus.FINISHED;
                }

                // Load-more is turned back on only once the list has rows.
                IsLoadMoreEnabled = OrdersSource.Any();
                return;
            }

            // A first delivery of page 1 replaces the whole list, while later pages append.
            if (pageNumber == 1)
            {
                OrdersSource.Clear();
                OrdersSource.AddRange(result);
            }
            else
            {
                OrdersSource.AddRange(result, NotifyCollectionChangedAction.Add);
            }
            // TryAdd keeps an existing entry, so the first delivery stays as the set of rows to
            // replace.
            FromCache.TryAdd(pageNumber, result);
        }

        private void OnRequestError(int pageNumber, Exception e)
        {
            EndRefreshing();
            // Page 1 errors show a toast. Later page errors set FAIL, so a RELOADING retry can
            // fetch the same page.
            if (pageNumber == 1)
            {
                DialogService.Toast(GetMessageForHttpException(e));
            }
            else
            {
                LoadMoreStatus = LoadMoreStatus.FAIL;
            }

        }

        private async Task<SeDoEditRetDto> GetAsync(long id)
        {
            return await _orderService.GetAsync(id);
        }

        /// <summary>
        /// Detaches the sync and home-page handlers before the base clean-up runs.
        /// </summary>
        public override void CancelActivities()
        {
            UnRegisterEvent();
            base.CancelActivities();
        }

        private void OnUploadStepChange(UploadStep step)
        {
            if (step.UploadModule == UploadModule.Sedo)
            {
                if (step.UploadAction == DataSync.Costant.UploadAction.Completed)
                {
                    // The upload reports from its own thread; the list loads from the UI thread.
                    Device.BeginInvokeOnMainThread(Refresh);
                }
            }
        }

        /// <summary>
        /// Any data-clear action reloads the list, whatever was cleared. Unlike the upload and sync
        /// handlers, it calls Refresh directly on the raising thread.
        /// </summary>
        private void DateCleared(DataClearAction dataClearAction)
        {
            Refresh();
        }

        private void SyncCompleted(SyncCompletedArg args)
        {
            // Only selling and base-data syncs reload this list, and the reload is marshalled to
            // the main thread.
            if (args.SyncType == SyncType.Selling || args.SyncType == SyncType.Base)
            {
                Device.BeginInvokeOnMainThread(Refresh);
            }
        }

        private void ClickHomePageAmountSearch(object sender, SeDoDateParam args)
        {
            FilterViewModel.StartTime = args.StartDate;
            FilterViewModel.EndTime = args.EndDate;

            // Dates go into both the filter fields and LastQuery, because GenerateQueryCondition
            // clones LastQuery rather than reading StartTime and EndTime.
            FilterViewModel.LastQuery.DoBillDateFrom = args.StartDate;
            FilterViewModel.LastQuery.DoBillDateTo = args.EndDate;
            // The home-page search limits results to the Cp business line, replacing any earlier
            // business line selection.
            FilterViewModel.LastQuery.BusinessLineIds = new List<long> { (long)BusinessLineEnum.Cp };

            // With a null argument, the search type resets to product and the list reloads from
            // page 1.
            SearchCommand?.Execute(null);
        }

        /// <summary>
        /// Builds a new order from an existing one. It loads the order's detail, maps it into a
        /// BillConfig, loads stock, updates the current cart from the order and opens the copy
        /// confirmation page. Any failure shows a toast.
        /// </summary>
        private async Task CopySedoAsync(SedoOrderItemViewModel sedoOrderItemViewModel)
        {
            try
            {
                DialogService.ShowLoading("请稍后...");

                var sedoDetail = await GetAsync(sedoOrderItemViewModel.Id);

                var (name, phone) = DeliveryContactHelper.Split(sedoDetail.DeliverContact);

                // If parsing fails, sourceSysType holds the enum's default value. Only VanSale
                // makes the copy a Supplier order; anything else gives a Person order.
                Enum.TryParse<SourceSysTypeEnum>(sedoDetail.SourceSysTypeId, out var sourceSysType);
                // The copy keeps the customer, address, sale and delivery types, branch, discounts
                // and remarks, but is dated today; BranchId and CompanyBranchId both take the
                // source branch. ContactId is the first delivery contact matching the delivery
                // address, phone and name (each checked against two fields), or 0 when none
                // matches. BillType is looked up by the sub-type id under the Person order type.
                var customerConfig = new BillConfig()
                {
                    OrderType = sourceSysType == SourceSysTypeEnum.VanSale ? OrderTypeEnum.Supplier : OrderTypeEnum.Person,
                    CustomerId = sedoDetail.CustId,
                    Address = sedoDetail.DeliverAddr,
                    Name = sedoDetail.CustName,
                    BusinessLine = sedoDetail.CustBussLineId.HasValue ? (BusinessLineEnum)sedoDetail.CustBussLineId.Value : sedoOrderItemViewModel.CustBussLineEnum,
                    SaleType = sedoDetail.SaleTypeId,
                    SaleTypeName = sedoDetail.SaleTypeName,
                    BillTypeName = sedoDetail.BillTypeSubName,
                    BillTypeSubName = sedoDetail.BillTypeSubName,
                    DeliveryType = sedoDetail.DelId,
                    DeliveryTypeName = sedoDetail.DeliverName,
                    CompanyId = sedoDetail.CompanyId,
                    DistributorId = sedoDetail.DistributorId,
                    PurchaseDate = DateTime.Today,
                    CompanyBranchId = sedoDetail.CompBranchId,
                    BranchId = sedoDetail.CompBranchId,
                    BranchName = sedoDetail.CompBranchName,
                    PhoneNumber = phone,
                    Contact = name,
                    SedoExtDto = sedoDetail.SedoExt,
                    ChannelTypeId = sedoDetail.CustChannelTypeId,
                    CustContact = sedoDetail.CustContacts.Where(t => t.ContactType == CustContactType.Delivery_Addr).Select(t => new Custcontact
                    {
                        CustContactor = t.Contactor,
                        Address = t.Address,
                        ContactTel = t.Telephone,
                        Id = t.Id.GetValueOrDefault(),
                        AddrTypeId = t.ContactType,
                    }).ToList(),
                    ContactId = sedoDetail.CustContacts.FirstOrDefault(t => t.ContactType == CustContactType.Delivery_Addr
                && t.Address == sedoDetail.DeliverAddr
                && (t.ContactTel == phone || t.Telephone == phone)
                && (t.CustContactor == name || t.Contactor == name))?.Id ?? default,
                    Extra = new Extra
                    {
                        Discounts = sedoDetail.CostDiscountAmount,
                        DiscountsDesc = sedoDetail.CostDiscountRemark,
                        DeliveryCost = sedoDetail.DeliveryCost,
                        BillRemark = sedoDetail.Remark
                    },
                    Priority = sedoDetail.Priority,
                    BillType = await LovHelper.Instance.FindById(OrderTypeEnum.Person, sedoDetail.BillTypeSubId).ContinueWith(task => task.Result.Code)
                };

                await sedoDetail.LoadStockAsync();

                // 更新购物车
                await sedoDetail.UpdateCurrentCartAsync(true, false, false, false);

                await NavigationHelper.PushPageAsync(() =>
                {
                    return SubmitConfirmPage.CopyOrder(IsLocal, customerConfig, gobackOnCompleted: false);
                });
            }
            catch (Exception e)
            {
                DialogExtensions.Toast(DialogService, "复制出库单失败：" + GetMessageForHttpException(e));
            }

            // Runs after both success and failure; on success the dialog closes only after the
            // copy page has been pushed.
            DialogService.HideLoading();
        }

        /// <summary>
        /// Only affects landscape layouts; with no landscape control, nothing happens.
        /// </summary>
        protected override void OnDetailItemBack()
        {
            if (LandscapeControl != null)
            {
                LandscapeControl.LandScapePageDetail = LandscapeLayoutPage.EmptyPage;
            }
        }

        /// <summary>
        /// Clears the rows and re-evaluates the login-dependent bindings. This handler is attached
        /// in the constructor, not in RegisterEvent.
        /// </summary>
        private void UserLogout(object sender, EventArgs e)
        {
            OrdersSource.Clear();
            RaisePropertyChanged(nameof(IsLogin));
            RaisePropertyChanged(nameof(CanCreateOrder));
        }

        /// <summary>
        /// Fills missing base and minimum unit quantities for every line of the loaded orders by
        /// converting each line's quantity and unit through its product. Lines that already have
        /// both values stay unchanged.
        /// </summary>
        private async Task CalculateQuantityAsync(IEnumerable<SedoOrderItemViewModel> orders)
        {
            var details = orders.SelectMany(t => t.Products).ToList();
            // Product ids are gathered only from lines with a zero quantity; if there are none, no
            // product lookup happens.
            var requires = details.Where(t => t.MinUnitQty == 0 || t.BaseUnitQty == 0)
                .Select(t => t.ProdId)
                .ToList();

            if (requires.Count == 0)
            {
                return;
            }

            var products = await _productService.GetProductsAsync(requires);

            if (products == null || products.Count == 0)
            {
                return;
            }

            foreach (var detail in details)
            {
                // This check also catches negative values, but such a line finds its product only
                // if another line listed the same id.
                if (detail.BaseUnitQty <= 0 || detail.MinUnitQty <= 0)
                {
                    var product = products.FirstOrDefault(t => t.Id == detail.ProdId);
                    if (product != null)
                    {
                        (decimal baseUnitQty, decimal minUnitQty) = product.CalculateQuantity(detail.Quantity, detail.UnitId);
                        detail.MinUnitQty = minUnitQty;
                        detail.BaseUnitQty = baseUnitQty;
                    }
                }
            }
        }

        /// <summary>
        /// Cancels the live token source, which disposes the subscriptions registered on it, and by
        /// default replaces it with a fresh one for the next load. Passing false creates no new
        /// source.
        /// </summary>
        private void CancelPrevRequest(bool reGenerateTokenSource = true)
        {
            if (_uniqueRequestControlTokenSource != null && !_uniqueRequestControlTokenSource.IsCancellationRequested)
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
        /// This is async void, so callers cannot await it; a load started here finishes later
        /// through LoadDataAsync's callbacks.
        /// </summary>
        private async void Refresh()
        {
            // 访客模式，不刷新
            if (!IsLogin)
            {
                return;
            }

            if (IsFilterVisible)
            {
                IsFilterVisible = false;
            }

            await SystemParamHelper.Instance.FetchParamAsync();

            // Cancelling happens after the parameter fetch, so a load started during that await is
            // still cancelled here.
            CancelPrevRequest();
            // Resetting to page 1 makes OnDataResponse clear the list on the first delivery.
            _pageIndex = 1;

            var condition = await GenerateQueryCondition();

            LoadDataAsync(condition, _pageIndex, PAGE_SIZE);
        }

        private async void LoadMore(bool increasePage)
        {
            // 访客模式，清除掉当前编辑的订单数据，不进行查询
            if (!IsLogin)
            {
                OrdersSource.Clear();
                return;
            }

            // RELOADING passes false, so a failed page is retried with the same page number.
            if (increasePage)
            {
                _pageIndex++;
            }

            // No previous request is cancelled here, so this load registers on the token source
            // created by the last Refresh.
            var condition = await GenerateQueryCondition();

            LoadDataAsync(condition, _pageIndex, PAGE_SIZE);
        }

        private async Task<SedoOrderQueryCondition> GenerateQueryCondition()
        {
            // Works on a clone, so the search text and customer ids are not written back into the
            // filter's LastQuery.
            var query = FilterViewModel.LastQuery.Clone();
            // A null SearchType uses the product field; an unrecognised value fills no search
            // field, so the text is then ignored.
            switch (SearchType)
            {
                case SEARCH_TYPE_PRODUCT:
                case null:
                    {
                        query.ProductNameOrCode = SearchText;
                        break;
                    }

                case SEARCH_TYPE_CUSTOMER:
                    query.CustCodeOrName = SearchText;
                    break;

                case SEARCH_TYPE_BILL:
                    query.BillNO = SearchText;
                    break;

                case SEARCH_TYPE_CREATOR:
                    query.CreateUserName = SearchText;
                    break;

                case SEARCH_TYPE_WAREHOUSE:
                    query.WarehouseNameOrCode = SearchText;
                    break;
            }

            if (IsSubsidiaryCustomer)
            {
                // The subsidiary's related customer ids are fetched once and kept in
                // _queryCustIds. A null result leaves the field null, so it is fetched again on
                // the next query.
                if (CustomerId.HasValue && _queryCustIds == null)
                {
                    _queryCustIds = await _customerService.GetSubsidiaryCustomerAsync(CustomerId.Value).ContinueWith(task =>
                    {
                        // 获取当前子公司客户机构
                        var temp = task.Result.SubsidiaryCustomerCustRels;
                        if (temp == null)
                        {
                            return null;
                        }

                        // 获取当前子公司客户机构的销售公司客户机构
                        var relCustIds = temp.Select(item => item.CustId);
                        if (relCustIds == null)
                        {
                            return null;
                        }

                        return relCustIds.ToList();
                    });
                }

                // Subsidiary queries always include the Supplier source system type; it is added
                // only if absent, so repeated queries do not add it twice.
                query.SourceSysTypeIds ??= new List<long>();
                if (!query.SourceSysTypeIds.Contains((int)SourceSysTypeEnum.Supplier))
                {
                    query.SourceSysTypeIds.Add((int)SourceSysTypeEnum.Supplier);
                }
            }

            // A null list is passed through as is.
            query.CustIds = _queryCustIds;
            return query;
        }

        /// <summary>
        /// Posts to the main thread, so it can be called from the background observable pipeline as
        /// well as the UI.
        /// </summary>
        private void StartRefresing()
        {
            Device.BeginInvokeOnMainThread(delegate
            {
                IsRefreshing = true;
            });
        }

        /// <summary>
        /// Keeps the spinner visible for 200 ms more before hiding it. Callers do not wait for that
        /// delay, because this is async void.
        /// </summary>
        private async void EndRefreshing()
        {
            await Task.Delay(200);
            Device.BeginInvokeOnMainThread(delegate
            {
                IsRefreshing = false;
            });
        }

        private async Task CreatOrderAsync()
        {
            var options = new List<string>();
            var callbacks = new List<Action>();
            options.Add("创建消费品提单");
            options.Add("创建餐饮提单");
            // Callback order must match the option order: position 0 creates a consumer goods
            // order and position 1 a dining order.
            callbacks.Add(() => ConsumerGoodsOrder());
            callbacks.Add(() => FoodAndBeverageOrder());

            await NavigationHelper.PushPopupAsync(new CommonBottomSheetPage(null, options, position =>
           {
               callbacks[position]?.Invoke();
           }));
        }

        /// <summary>
        /// With a customer, the create page starts for that customer and its subsidiary flag;
        /// otherwise it opens with no customer.
        /// </summary>
        private async void ConsumerGoodsOrder()
        {
            if (CustomerId.HasValue)
            {
                await NavigationHelper.PushPageAsync(() =>
                {
                    return new CreatePage(IsLocal, CustomerId, IsSubsidiaryCustomer, BusinessCustomerType.Consume_Goods);
                }, landscapeControl: LandscapeControl);
            }
            else
            {
                await NavigationHelper.PushPageAsync(() =>
                {
                    return new CreatePage(IsLocal, customerType: BusinessCustomerType.Consume_Goods);
                }, landscapeControl: LandscapeControl);
            }
        }

        /// <summary>
        /// Same flow as ConsumerGoodsOrder, but for the Dining customer type.
        /// </summary>
        private async void FoodAndBeverageOrder()
        {
            if (CustomerId.HasValue)
            {
                await NavigationHelper.PushPageAsync(() =>
                {
                    return new CreatePage(IsLocal, CustomerId, IsSubsidiaryCustomer, customerType: BusinessCustomerType.Dining);
                }, landscapeControl: LandscapeControl);
            }
            else
            {
                await NavigationHelper.PushPageAsync(() =>
                {
                    return new CreatePage(IsLocal, customerType: BusinessCustomerType.Dining);
                }, landscapeControl: LandscapeControl);
            }
        }

        /// <summary>
        /// Checks stock for the order's lines on the server, warns the user when stock falls short,
        /// then submits the audit and marks the order Auditing both locally and on the row. Any
        /// exception is caught by Proxy.GuardAsync and shown as a toast after a short pause.
        /// </summary>
        private async void Audit(SedoOrderItemViewModel model)
        {
           await Proxy.GuardAsync(async () =>
           {
               // A missing local entity passes the check and goes on to the audit; only an
               // existing entity whose State is not Created is refused.
               var entity = await _localDataService.GetAsync<SedoOrderEntity>(model.Id);

               // 单据尚未上传，短暂延迟后提示不能审核
               if (entity is { State: not EntityState.Created })
               {
                   await Task.Delay(250);

                   await DialogService.AlertAsync("单据未上传，不能进行审核操作");
               }
               else
               {
                   var service = RequestApiManager.Current.GetApiClient<ISedoOrderApi>();

                   // 从本地库查询涉及的商品的基本信息，判断条件是“商品”已启用“库存管理”，“库存可用量”方式 是 “计量单位”
                   var productIds = model.Products.Select(t => t.ProdId).Distinct();
                   // Local product records give each line's unit type for the stock check; a line
                   // whose product is not found counts as a base unit.
                   var products = await _localDataService.GetAsync<ProductEntity>(productIds);

                   // 检查销售单的物料可用库存量。
                   var checkSedoOrderStockRequest = new CheckSedoOrderStockRequest
                   {
                       DistributorId = model.DistributorId,
                       BillTypeSubId = (int)model.BillTypeSubId,
                       Details = model.Products.Select(t => new CheckSedoOrderStockRequestDetail
                       {
                           ProdId = t.ProdId,
                           ProdName = t.Name,
                           UnitName = t.UnitName,
                           MinUnitQty = t.MinUnitQty,
                           UnitType = GetUnitTypeEnumValue(products, t.ProdId, t.UnitId),
                           WareHouseId = t.WarehouseId,
                           WareHouseName = t.Warehouse,
                       }).ToList()
                   };

                   // The response is checked, and any returned details build the shortfall
                   // message, one product per line with its usable quantity and unit.
                   var response = await service.CheckSedoOrderStockAsync(checkSedoOrderStockRequest);
                   var message = string.Empty;
                   var result = ApiResponseHelper.HandleResponse(response);
                   if (result.Details != null && result.Details.Count > 0)
                   {
                       message = result.Details.Select(t => $"{t.ProdName}：可用{t.UsableQty}{t.UnitName}").Splice("\r\n");
                   }

                   await Task.Delay(250);

                   // 如果可用库存量不足，则进行提示，“严格控制”：弹出提示窗口，并且“确定”按钮不可点击，只能点击“取消”按钮。
                   if (!result.IsSuccess && result.IsCheckUsableQty == 1)
                   {
                       // Mode 1 stops the audit after the warning whatever the user taps, since
                       // the commit button is hidden.
                       await ShowConfirmAsync($"物料库存不足", true, result.Details);
                       return;
                   }
                   // 如果可用库存量不足，则进行提示，“宽松控制”：弹出提示窗口，“确定”按钮可点击
                   else if (!string.IsNullOrEmpty(message) && result.IsCheckUsableQty == 2)
                   {
                       // Mode 2 continues only when the user confirms. Any other mode, or no
                       // shortfall details, goes straight to the audit.
                       if (!await ShowConfirmAsync($"物料库存不足警告", false, result.Details))
                       {
                           return;
                       }
                   }

                   checkSedoOrderStockRequest = null;
                   message = null;
                   result = null;

                   // 审核
                   var dto = new SaleChangeStatusDto
                   {
                       Id = model.Id,
                       DistributorId = model.DistributorId,
                       CustId = model.CustId,
                       BillNo = model.OrderNum,
                       BillTypeSubId = (long)model.BillTypeSubId
                   };

                   // Only a response accepted by HandleResponse updates the local record and the
                   // row; the message tells the user the server still has to process it.
                   var auditResponse = await service.AuditAsync(dto);

                   if (ApiResponseHelper.HandleResponse(auditResponse))
                   {
                       // 更新本地状态
                       await _localDataService.UpdateAsync<SedoOrderEntity>(model.Id, entity =>
                       {
                           entity.StatusId = (int)SedoOrderStatus.Auditing;
                           entity.StatusName = "审核中";
                       });

                       await Task.Delay(250);

                       await DialogService.AlertAsync("操作成功，等待服务端处理。");

                       // 更新UI
                       model.StatusId = (int)SedoOrderStatus.Auditing;
                       model.StatusText = "审核中";
                   }
               }

           }, async exception =>
           {
               await Task.Delay(250);

               DialogExtensions.Toast(DialogService, $"操作失败：{GetMessageForHttpException(exception)}");
               await Task.CompletedTask;
           });

           return;

            // Maps a line's unit id to the product's base, minimum or auxiliary unit, checked in
            // that order; an unknown product or unit falls back to Base. E.g. unitId 3 with
            // BaseUnitId 1 and MinUnitId 3 gives Min.
            static UnitTypeEnum GetUnitTypeEnumValue(IEnumerable<ProductEntity> products, long id, long unitId)
            {
                var product = products.FirstOrDefault(t => t.Id == id);

                if (product == null)
                {
                    return UnitTypeEnum.Base;
                }

                if (unitId == product.BaseUnitId)
                {
                    return UnitTypeEnum.Base;
                }

                if (unitId == product.MinUnitId)
                {
                    return UnitTypeEnum.Min;
                }

                if (unitId == product.AuxUnitId)
                {
                    return UnitTypeEnum.Aux;
                }

                return UnitTypeEnum.Base;
            }
        }

        /// <summary>
        /// Asks the server to recall the order's audit. If the request is accepted, the order is
        /// marked CancelAuditing locally and on the row; errors become a toast through
        /// Proxy.GuardAsync.
        /// </summary>
        private async void CancelAudit(SedoOrderItemViewModel model)
        {
            await Proxy.GuardAsync(async () =>
            {
                var service = RequestApiManager.Current.GetApiClient<ISedoOrderApi>();

                var dto = new SedoCancelAuditRequest
                {
                    Id = model.Id,
                    BillTypeSubId = (long)model.BillTypeSubId
                };

                var response = await service.RecallAsync(dto);

                if (ApiResponseHelper.HandleResponse(response))
                {
                    //更新本地状态
                    await _localDataService.UpdateAsync<SedoOrderEntity>(model.Id, entity =>
                    {
                        entity.StatusId = (int)SedoOrderStatus.CancelAuditing;
                        entity.StatusName = "反审核中";
                    });

                    await Task.Delay(250);

                    await DialogService.AlertAsync("操作成功，等待服务端处理。");

                    // 更新UI
                    model.StatusId = (int)SedoOrderStatus.CancelAuditing;
                    model.StatusText = "反审核中";
                }

            }, async exception =>
            {
                await Task.Delay(250);
                DialogExtensions.Toast(DialogService, $"操作失败：{GetMessageForHttpException(exception)}");
                await Task.CompletedTask;
            });
        }

        /// <summary>
        /// Turns the inventory warning popup into an awaitable answer: commit yields true and
        /// cancel yields false. The returned task completes only when one of those callbacks is
        /// called.
        /// </summary>
        public static async Task<bool> ShowConfirmAsync(string title, bool isHideCommitButton, List<CheckSedoOrderStockResultDetail> details)
        {
            var task = new TaskCompletionSource<bool>();
            await NavigationHelper.PushPopupAsync(new InventoryWarningAlertPage(title, isHideCommitButton, details)
            {
                CommitCallback = () => { task.SetResult(true); },
                CancelCallback = () => { task.SetResult(false); }
            });

            return await task.Task;
        }
    }
}
