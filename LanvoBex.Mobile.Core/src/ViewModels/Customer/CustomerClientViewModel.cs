/*
 * Drives a customer list tab: it builds a search condition from the presenter's latest query
 * arguments and the current location, loads pages of 20 customers through ICustomerService,
 * computes each customer's distance, and shows them in CustomerCollection with load-more paging.
 * Refreshes are triggered by query changes, pull-to-refresh, sign-in, and SyncLite events for
 * finished syncs, uploads and data clears. Each refresh cancels and replaces the shared
 * CancellationTokenSource, so older loads stop. After a page is shown, remote records for its
 * customers are fetched, and the page is reloaded and swapped in. The same condition feeds the map
 * markers, whose titles carry customer ids back to marker clicks, and two commands start
 * background downloads of the list or of customer details.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Reactive.Linq;
using Xamarin.Essentials;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using System.Windows.Input;

using LanvoBex.Mobile.Component.Enums;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.DataSync.Lite;

using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.Models.Customer;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Customer.Cp;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.DataSync.Down;
using LanvoBex.Mobile.Core.DataSync.Up;
using LanvoBex.Mobile.Core.DataSync.Clear;
using LanvoBex.Mobile.Core.DataSync.Costant;
using LanvoBex.Mobile.Core.DataSync.Processor;
using LanvoBex.Mobile.Core.Views.Customer;
using LanvoBex.Mobile.Core.ViewModels.Customer.Fb;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    /// <summary>
    /// Lives as one tab of a CustomerListViewModel presenter, which supplies query changes,
    /// location updates, the landscape layout and the parent view model. Handlers attached in the
    /// constructor are detached in CancelActivities or on logout.
    /// </summary>
    public class CustomerClientViewModel : TabViewModel
    {
        /// <summary>
        /// Used both as the search request size and as the end-of-list test. A page returning fewer
        /// than 20 rows sets LoadMoreStatus to END, and exactly 20 leaves it IDLE so another page
        /// can be requested.
        /// </summary>
        private const int PageSize = 20;

        private readonly ICustomerService _customerService;

        /// <summary>
        /// Raised after each page load that finishes without an exception, after the remote swap
        /// and the distance reset.
        /// </summary>
        public event EventHandler LoadCompleted;

        /// <summary>
        /// Set by the view. StartDownload and HideDownload call it with true and false around a
        /// sync download, and ProgressChanged receives the sync progress values.
        /// </summary>
        public Action<bool> DownloadingDataHandler { get; set; }
        public Action<float> ProgressChanged { get; set; }

        public ImageSource BadgeImageSource { get; set; } = BadgeHelper.Current.DefaultIcon;

        /// <summary>
        /// Holds the last customers returned for the map by FetchMarkersAsync; MarkerClickAsync
        /// looks up clicked markers here by id.
        /// </summary>
        public List<CustomerQueryRetDto> MapMarkerSources { get; } = new List<CustomerQueryRetDto>();

        /// <summary>
        /// Holds work deferred by OnListChanged while another page or a modal is on top;
        /// OnDetailItemBack runs it in arrival order.
        /// </summary>
        private readonly Queue<Action> _actions = new Queue<Action>();

        private CustomerListViewModel _customerListPresenter;
        /// <summary>
        /// Shared by the current refresh and any load-more after it. CancelPrevRequest cancels and
        /// replaces it on each Refresh, so the results of older requests end in the cancellation
        /// handlers.
        /// </summary>
        private CancellationTokenSource _uniqueRequestControlTokenSource;
        /// <summary>
        /// Last successful location reading, used when the query arguments carry no location.
        /// </summary>
        private AMapLocationInfo _currentLocation;
        /// <summary>
        /// Latest arguments from the presenter. It stays null until the first change, and while it
        /// is null GenerateQueryCondition applies no search or filter.
        /// </summary>
        private CustomerClientQueryArgs _queryArgs;

        private string _customerType = "formal";
        /// <summary>
        /// Current page number, reset to 1 by Refresh and advanced by LoadMore.
        /// </summary>
        private int _pageIndex = 1;
        /// <summary>
        /// True while GotoCustomerEditCommand is pushing a detail page; the command's can-execute
        /// test reads it.
        /// </summary>
        private bool IsItemRunning { get; set; } = false;

        public ObservableRangeCollection<CustomerQueryRetDto> CustomerCollection { get; set; } = new ObservableRangeCollection<CustomerQueryRetDto>();

        /// <summary>
        /// Subscribes to presenter query and location changes, logout, sign-in and three SyncLite
        /// events. No load starts here, so the list stays empty until the first query change, sync
        /// event or refresh.
        /// </summary>
        public CustomerClientViewModel(CustomerListViewModel presenter, string title) : base(presenter, title)
        {
            _customerListPresenter = presenter;

            UpdateQueryHandlerBinding();

            presenter.LocationChanged += OnLocationChanged;

            _customerService = GetService<ICustomerService>();

            EventBus.Current.LogStatusOut += OnUserLogOut;

            SyncLite.Instance.AddEvent<SyncCompletedArg>(OnListChanged);
            SyncLite.Instance.AddEvent<DataClearAction>(OnDataClear);
            SyncLite.Instance.AddEvent<UploadAction>(OnUploaded);

            EventBus.Current.SignSucceed += OnSignSucceed;
        }

        //当需要的数据上传成功后，刷新列表
        private void OnUploaded(UploadAction uploadAction)
        {
            if (uploadAction == UploadAction.Completed)
            {
                Refresh();
            }
        }

        private void OnDataClear(DataClearAction action)
        {
            Refresh();
        }

        /// <summary>
        /// Only sign-ins of the Fb customer type refresh the list. They refresh with ignoreRemote
        /// true, so only the local search runs, without the remote fetch and swap.
        /// </summary>
        private void OnSignSucceed(object sender, SignInArg e)
        {
            if (e.Type == BusinessCustomerType.Fb)
            {
                Refresh(true);
            }
        }

        /// <summary>
        /// Runs one sync pipeline: it shows the download indicator, forwards progress and hides the
        /// indicator on completion. Because this method is async void and nothing awaits it, a
        /// failure is turned into a toast here and the indicator is hidden.
        /// </summary>
        private async void Download(SyncManager syncManager, Processor processor = null)
        {
            try
            {
                StartDownload();
                await SyncLite.Instance.Load()
                    .PostProcessor(processor)
                    .ZipManager(syncManager)
                    .ProgressListen(DownloadProgress)
                    .CompletedListen(HideDownload)
                    .LoadAsync();
            }
            catch (Exception ex)
            {
                DialogService.Toast(ex.GetPromptMessage());
                HideDownload();
            }
        }

        /// <summary>
        /// Maps finished sync types to list updates. A customer-list sync reloads with the remote
        /// swap, a data update reloads locally only, and a detail sync that names ids marks the
        /// affected rows instead of reloading.
        /// </summary>
        private void OnListChanged(SyncCompletedArg type)
        {
            switch (type.SyncType)
            {
                case SyncType.CustomerList: Refresh(); break;
                case SyncType.CustomerDataUpdated: Refresh(true); break;
                //当需要的数据下载成功后，刷新列表
                case SyncType.FbDetail:
                    if (type.Ids.Count > 0)
                    {
                        //触发更新明细内容item信息
                        void OnProcess()
                        {
                            foreach (var id in type.Ids)
                            {
                                var item = CustomerCollection.FirstOrDefault(x => x.Id == id);
                                // Matches only found rows whose details are not yet downloaded. A
                                // missing id gives null, which the ?? turns into false, so each
                                // matched flag goes from false to true and never back.
                                if (!item?.IsDetailDownloaded ?? false)
                                {
                                    item.IsDetailDownloaded = !item.IsDetailDownloaded;
                                }
                            }
                        }

                        // True when a modal is open or more than one page is pushed, meaning the
                        // list is not the visible page.
                        var stackLength = NavigationHelper.GetNavigation(false).ModalStack.Any() || NavigationHelper.GetNavigation(false).NavigationStack.Count > 1;
                        //如果正在数据同步过程中 页面被push了，就先入队等一会儿执行
                        if (stackLength)
                        {
                            _actions.Enqueue(OnProcess);
                        }
                        else
                        {
                            OnProcess();
                        }
                    }
                    else
                        Refresh();
                    break;
            }
        }

        private void StartDownload() => DownloadingDataHandler?.Invoke(true);
        private void HideDownload() => DownloadingDataHandler?.Invoke(false);
        private void DownloadProgress(float progress) => ProgressChanged?.Invoke(progress);

        /// <summary>
        /// Runs when the detail page pushed by GotoCustomerEditCommand returns. It clears the
        /// landscape detail pane, then runs, in FIFO order, the row updates queued while that page
        /// was open.
        /// </summary>
        protected override void OnDetailItemBack()
        {
            base.OnDetailItemBack();
            ILandscapeControl landscapeControl = _customerListPresenter;
            if (landscapeControl != null)
            {
                landscapeControl.LandScapePageDetail = Controls.Land.LandscapeLayoutPage.EmptyPage;
            }

            while (_actions.TryDequeue(out Action action))
            {
                action();
            }
        }

        private void OnLocationChanged(object sender, AMapLocationInfo e)
        {
            // Failed location readings are ignored, so the last good location stays in use.
            if (e.ErrorCode == LocationErrorCode.Success)
            {
                _currentLocation = e;
            }
        }

        private void OnParentRemoved(object sender, EventArgs e)
        {
            EventBus.Current.LogStatusOut -= OnUserLogOut;

            CancelActivities();

        }

        /// <summary>
        /// Each change of query arguments replaces the stored ones and triggers a full refresh from
        /// page 1.
        /// </summary>
        private void OnQueryCustomerClientParamChanged(object sender, CustomerClientQueryArgs e)
        {
            _queryArgs = e;

            Refresh();
        }

        private void UpdateQueryHandlerBinding()
        {
            _customerListPresenter.QueryCustomerClientParamChanged += OnQueryCustomerClientParamChanged;
        }

        /// <summary>
        /// CheckLogin gates every Refresh on this value, and logout raises a change for it so
        /// bindings re-read it.
        /// </summary>
        public bool IsLogin
        {
            get
            {
                return !AuthorizationServices.Unauthenticated;
            }
        }

        #region Load More
        private LoadMoreStatus _loadMoreStatus;
        /// <summary>
        /// Setting LOADING advances to the next page and loads it, and RELOADING loads the same
        /// page again, for example after FAIL. The switch runs on every set, whether or not
        /// SetProperty saw a change; END, IDLE and FAIL load nothing.
        /// </summary>
        public LoadMoreStatus LoadMoreStatus
        {
            get => _loadMoreStatus;
            set
            {
                SetProperty(ref _loadMoreStatus, value);

                switch (value)
                {
                    case LoadMoreStatus.LOADING:
                        {
                            LoadMore();
                            break;
                        }
                    case LoadMoreStatus.RELOADING:
                        {
                            LoadMore(false);
                            break;
                        }
                }
            }
        }

        private bool _loadMoreEnable;
        public bool LoadMoreEnable
        {
            get => _loadMoreEnable;
            set => SetProperty(ref _loadMoreEnable, value);
        }

        #endregion

        /// <summary>
        /// On logout the sync and sign-in handlers are removed, the list is emptied and paging is
        /// switched off. The logout handler itself stays attached.
        /// </summary>
        private void OnUserLogOut(object sender, EventArgs e)
        {
            SyncLite.Instance.RemoveEvent<SyncCompletedArg>(OnListChanged);
            SyncLite.Instance.RemoveEvent<DataClearAction>(OnDataClear);
            SyncLite.Instance.RemoveEvent<UploadAction>(OnUploaded);

            EventBus.Current.SignSucceed -= OnSignSucceed;

            CustomerCollection.Clear();
            LoadMoreEnable = false;
            RaisePropertyChanged(nameof(IsLogin));
        }

        /// <summary>
        /// Only full Internet access counts; any other NetworkAccess value makes LoadCompleteAsync
        /// skip the remote fetch.
        /// </summary>
        private bool IsNetworkAccess => Connectivity.NetworkAccess == NetworkAccess.Internet;

        /// <summary>
        /// Always restarts from page 1 and replaces the token source before loading, so a slower
        /// earlier load is cancelled rather than appending stale rows. With ignoreRemote true, the
        /// remote fetch and swap are skipped.
        /// </summary>
        private async void Refresh(bool ignoreRemote = false)
        {
            _pageIndex = 1;

            // When the user is not logged in, CheckLogin stops any spinner and nothing loads;
            // _pageIndex has already been reset.
            if (!CheckLogin())
            {
                return;
            }

            CancelPrevRequest();

            // The busy spinner is started here only on Android.
            if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android)
            {
                BeginRefreshing();
            }

            // Paging stays off until LoadAsync decides from the first page whether more rows
            // exist.
            LoadMoreEnable = false;

            // Queued on the main thread rather than awaited, so the list load below does not wait
            // for the markers.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(FillMarkersNotWaitAsync);

            await LoadAsync(_pageIndex, ignoreRemote);

            if (IsBusy)
            {
                EndRefreshing();
            }
        }

        /// <summary>
        /// With increasePage false, the same page is requested again. The method reuses the token
        /// source of the last Refresh without replacing it, so a new refresh also cancels a pending
        /// page.
        /// </summary>
        private async void LoadMore(bool increasePage = true)
        {
            if (increasePage)
            {
                _pageIndex += 1;
            }

            await LoadAsync(_pageIndex);
        }

        /// <summary>
        /// Location falls back from the query arguments to the last good reading and then to 0. For
        /// example, with no query location and a reading of 31.2, 121.5, the condition carries
        /// those values; with neither, both are 0, which LoadAsync treats as no location.
        /// </summary>
        public CustomerQueryCondition GenerateQueryCondition(CustomerClientQueryArgs e)
        {
            var m = new CustomerQueryCondition { IsValid = true };
            m.IsShop = e?.FilterParameter?.IsShop;

            m.Latitude = e?.Location?.Latitude ?? _currentLocation?.Latitude ?? 0;
            m.Longitude = e?.Location?.Longtitude ?? _currentLocation?.Longitude ?? 0;

            if (e != null)
            {
                if (!string.IsNullOrEmpty(e.SearchKeyword))
                {
                    // SearchType chooses which field the keyword fills; a null or any other type
                    // searches by code or name.
                    switch (e.SearchType ?? "")
                    {
                        case "PinCode": m.PinCode = e.SearchKeyword; break;
                        case "DetalAddr": m.DetalAddr = e.SearchKeyword; break;
                        default: m.CodeOrName = e.SearchKeyword; break;
                    }
                }

                if (e.FilterParameter != null)
                {
                    // A ChannelId of 0 or below leaves the channel filter unset, and a positive id
                    // becomes a one-element list.
                    if (e.FilterParameter.ChannelId > 0)
                        m.CustChannelTypeIds = new List<long> { e.FilterParameter.ChannelId };

                    m.CustomerLables = e.FilterParameter.CustomerStatus;
                    m.CustTypeIds = e.FilterParameter.Types;
                    m.NextVisitTypes = e.FilterParameter.NextVisitTypes;
                    m.IsImageStore = e.FilterParameter.IsImageStore;
                    m.IsLocation = e.FilterParameter.IsLocation;
                }
            }

            return m;
        }

        /// <summary>
        /// Page 1 counts as a refresh: it sets IsResetSelect and clears the list before adding.
        /// Later pages are appended.
        /// </summary>
        private async Task LoadAsync(int pageNumber, bool ignoreRemote = false)
        {
            var isRefresh = pageNumber == 1;

            try
            {
                var queryCondition = GenerateQueryCondition(_queryArgs);
                queryCondition.IsResetSelect = isRefresh;

                // The token is read from the field at this point, so a Refresh started during this
                // await cancels this load.
                var result = await LoadDataAsync(queryCondition, pageNumber, _uniqueRequestControlTokenSource.Token);

                if (isRefresh)
                {
                    CustomerCollection.Clear();
                }

                CustomerCollection.AddRange(result, NotifyCollectionChangedAction.Add);

                // The spinner is hidden before the remote step, which can take longer than the
                // local search.
                if (IsBusy)
                {
                    EndRefreshing();
                }

                // Fetches remote data for this page's customers and swaps the reloaded page into
                // the list.
                if (!ignoreRemote)
                {
                    await LoadCompleteAsync(queryCondition, result, pageNumber, _uniqueRequestControlTokenSource.Token);
                }

                // in case of this is refresh and no data. hide TO AVOID NO DATA VIEW
                if (!result.Any() && isRefresh)
                {
                    LoadMoreEnable = false;
                }
                else
                {
                    //no new data
                    if (LoadMoreEnable == false)
                    {
                        // A non-empty first page or any later page comes here. A later page with 0
                        // rows ends paging, since 0 is below PageSize.
                        LoadMoreEnable = true;
                    }

                    //load more available
                    LoadMoreStatus = result.Count < PageSize
                        ? LoadMoreStatus.END
                        : LoadMoreStatus.IDLE;
                }

                //ui正常显示不计算距离
                foreach (var item in result)
                {
                    // A distance is kept only when the query had a nonzero location and the
                    // customer has nonzero coordinates; every other row is set to -1. For example,
                    // a query at 0, 0 marks every row as unknown.
                    if (queryCondition.Latitude != null && queryCondition.Latitude != 0 && queryCondition.Longitude != null && queryCondition.Longitude != 0)
                    {
                        if (item.Latitude != 0 && item.Longitude != 0)
                            continue;
                    }

                    item.Distance = -1;
                }

                LoadCompleted?.Invoke(this, EventArgs.Empty);
            }
            catch (TaskCanceledException)
            {
                // A cancelled refresh ends silently, and a cancelled load-more returns to IDLE so
                // it can be triggered again.
                if (!isRefresh)
                {
                    LoadMoreStatus = LoadMoreStatus.IDLE;
                }
            }
            catch (OperationCanceledException)
            {
                if (!isRefresh)
                {
                    LoadMoreStatus = LoadMoreStatus.IDLE;
                }
            }
            catch (Exception ex)
            {
                if (isRefresh)
                {
                    // FindException searches the exception for a cancellation, so a wrapped
                    // cancellation is also silent. Other refresh failures show a toast, and a
                    // failed load-more goes to FAIL, from which RELOADING retries the same page.
                    if (FindException(ex) is TaskCanceledException)
                    {
                        return;
                    }

                    DialogService.Toast(GetMessageForHttpException(ex));
                }
                else
                {
                    if (FindException(ex) is TaskCanceledException)
                    {
                        LoadMoreStatus = LoadMoreStatus.IDLE;
                        return;
                    }

                    LoadMoreStatus = LoadMoreStatus.FAIL;
                }
            }
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="pageNumber">页码</param>
        /// <param name="cancellationToken">token</param>
        /// <returns></returns>
        private async Task<List<CustomerQueryRetDto>> LoadDataAsync(CustomerQueryCondition condition, int pageNumber, CancellationToken cancellationToken)
        {
            // The first tuple item is discarded. The data list goes through the distance
            // calculation with the same token.
            var (_, data) = await _customerService.SearchAsync(condition, PageSize, pageNumber, "", cancellationToken);
            return await CalculatDistanceList(data, cancellationToken);
        }

        private async Task<List<CustomerQueryRetDto>> CalculatDistanceList(List<CustomerQueryRetDto> customers, CancellationToken cancellationToken = default)
        {
            // Distances use the same priority as the query; with no location at all every
            // distance is unknown (-1).
            var lat = _queryArgs?.Location?.Latitude ?? _currentLocation?.Latitude;
            var lng = _queryArgs?.Location?.Longtitude ?? _currentLocation?.Longitude;
            if (!lat.HasValue || !lng.HasValue) { customers?.ForEach(customer => customer.Distance = -1); return customers; }

            // The per-customer work runs on the thread pool. A token cancelled before the work
            // starts cancels the task, which surfaces in LoadAsync as a TaskCanceledException; a
            // null list yields null.
            return await Task.Run(() =>
            {
                return customers?.Select(customer =>
                {
                    // Coordinates of 0 mark a customer without a location, so its distance becomes
                    // -1.
                    if (customer.Latitude != 0 && customer.Longitude != 0)
                    {
                        customer.Distance = LocationHelper.CalculateDistance(lat.Value, lng.Value, customer.Latitude, customer.Longitude);
                    }
                    else
                    {
                        customer.Distance = -1;
                    }

                    return customer;
                })?.ToList();
            }, cancellationToken);
        }

        /// <summary>
        /// 客户列表，查询结果先返回分页信息，再返回数据
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="result">分页查询结果：用于对比异常检测</param>
        protected async Task LoadCompleteAsync(CustomerQueryCondition condition, List<CustomerQueryRetDto> result, int pageNumber, CancellationToken cancellationToken = default)
        {
            // Returns without changes when offline or when there is no page.
            if (!IsNetworkAccess || result is null)
            {
                return;
            }

            // Only customers for which IsLocalCustomer() is false are fetched by id; a page made
            // up only of local customers stops here.
            var customerIds = result.Where(r => !r.IsLocalCustomer()).Select(r => r.Id).ToList();

            if (!customerIds.Any())
            {
                return;
            }

            // Any failure or cancellation of the fetch leaves the page as it was loaded locally.
            try
            {
                await _customerService.FetchCustomersByIdAsync(customerIds, cancellationToken);
                cancellationToken.ThrowIfCancellationRequested();
            }
            catch (Exception)
            {
                return;
            }

            // Reloads the same page with the field's current token, which after a newer Refresh
            // belongs to that refresh. A null result leaves the list as it is.
            var re = await LoadDataAsync(condition, pageNumber, _uniqueRequestControlTokenSource?.Token ?? default).IgnoreExceptionAsync<List<CustomerQueryRetDto>>();
            if (re is null)
            {
                return;
            }

            // A cancelled request throws here, before the swap, so rows from a newer refresh are
            // not replaced; the exception reaches the cancellation handler in LoadAsync.
            cancellationToken.ThrowIfCancellationRequested();

            // Removes the rows of the first load and appends the reloaded ones, both with Reset
            // notifications. The removed rows were the latest page, so the new rows take their
            // place at the end.
            CustomerCollection.RemoveRange(result, NotifyCollectionChangedAction.Reset);
            CustomerCollection.AddRange(re, NotifyCollectionChangedAction.Reset);
        }

        /// <summary>
        /// A source that is already cancelled is left alone rather than cancelled again. With
        /// reGenerateTokenSource true, the default, a fresh source always replaces it.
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
        /// Also stops the spinner when the user is not logged in, so a pull-to-refresh does not
        /// keep spinning.
        /// </summary>
        private bool CheckLogin()
        {
            if (!IsLogin)
            {
                if (IsBusy)
                {
                    EndRefreshing();
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// IsBusy is tested now but set later on the main thread, so a test right after this call
        /// can still see the old value.
        /// </summary>
        private void BeginRefreshing()
        {
            if (!IsBusy)
            {
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                {
                    IsBusy = true;
                });
            }
        }

        private void EndRefreshing()
        {
            if (IsBusy)
            {
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                {
                    IsBusy = false;
                });
            }
        }

        #region Command

        /// <summary>
        /// Each read of these command properties builds a new command instance. This one opens a
        /// popup listing the tapped customer's employees.
        /// </summary>
        public IAsyncCommand<CustomerQueryRetDto> EmployeeCommand => new AsyncCommand<CustomerQueryRetDto>(
            async (c) => await NavigationHelper.PushPopupAsync(new CustomerEmployeeListPopupPage(c.Id))
        );

        public ICommand DownloadDetailDataCommand => new Command(() =>
        {
            //当当前页面列表数据为空时，就不执行获取客户明细数据
            if (CustomerCollection.Count == 0)
            {
                DialogService.Toast("没有数据");
                return;
            }
            // Only the first 50 rows are sent, however many are loaded.
            var customerIds = CustomerCollection.Take(50).Select(item => item.Id).ToList();
            var dto = new DataTransferQueryDto { CustomerIds = customerIds };
            // Pending uploads are checked first. Customer details, orders and sale standards then
            // download in parallel, and the post processor carries SyncType.FbDetail, the case
            // OnListChanged uses to mark these rows as downloaded.
            Download(new MultiSyncManager.Builder()
                .AddSyncManager(new CheckUploadDataManager(HideDownload, StartDownload))
                .AddSyncManager(new MultiSyncManager.Builder()
                    .AddSyncManager(new SyncDownFbCustomerDetailManager(dto))
                    .AddSyncManager(new SyncOrderManager(dto))
                    .AddSyncManager(new SyncDownSaleStandardManager(dto))
                    .ToParallel()
                ).Build(), new SendSyncCompletedPostProcessor(SyncType.FbDetail));
        });

        public ICommand DownloadListCommand => new Command(() =>
        {
            // Refused while a global automatic sync is downloading.
            if (GlobalDataSyncHelper.Instance.IsDownloading)
            {
                DialogService.Toast("正在自动同步数据，清稍后...");
                return;
            }

            // Checks pending uploads, then downloads the customer list. Its post processor carries
            // SyncType.CustomerList, which OnListChanged answers with a full refresh.
            Download(new MultiSyncManager.Builder()
                .AddSyncManager(new CheckUploadDataManager(HideDownload, StartDownload))
                //通过客户列表大区， 同步客户列表信息和
                .AddSyncManager(new FetchLocationDownCustomerListManager(true))
                .Build(), new SendSyncCompletedPostProcessor(SyncType.CustomerList));
        });

        /// <summary>
        /// 导航到客户编辑页面
        /// </summary>
        public ICommand GotoCustomerEditCommand => new Command<ItemTappedEventArgs>(
           async (args) =>
           {
               // Needs the terminal info page permission. Offline, only customers whose details
               // are already downloaded can be opened.
               if (!FunctionalAuthHelper.Instance.FindAuth(MoudleDefine.Customer.Rest.Terminal.Info.Page))
               {
                   DialogService.Toast("您没有权限执行此操作");
                   return;
               }

               var data = args.Item;
               if (data is CustomerQueryRetDto customerQueryRet)
               {
                   if (Connectivity.NetworkAccess != NetworkAccess.Internet && !customerQueryRet.IsDetailDownloaded)
                   {
                       DialogService.Toast("未连接互联网，请您先检查网络连接");
                       return;
                   }

                   // Makes the command's can-execute test fail until the push has finished.
                   IsItemRunning = true;
                   //强制定位： 客户清审单会回退历史， 需要重新赋值当前位置给全局本地缓存定位
                   _customerListPresenter.ParentViewModel.ForceLocationEager();
                   // IsShowReply is passed as 1 or 0, and OnDetailItemBack runs when the page
                   // returns. ClearUnreadCallback clears the row's reply flag and notifies its
                   // binding.
                   await NavigationHelper.PushPageAsync(() => new CustomerDetailPage(customerQueryRet.Id
                       , customerQueryRet.IsDetailDownloaded
                       , customerQueryRet.IsShowReply ? 1 : 0
                       , OnDetailItemBack
                       , BusinessCustomerType.Fb)
                   {
                       ClearUnreadCallback =
                           () =>
                           {
                               customerQueryRet.IsShowReply = false;
                               customerQueryRet.RaisePropertyChanged(nameof(customerQueryRet.IsShowReply));
                           }
                   }, true, landscapeControl: _customerListPresenter as ILandscapeControl);

                   IsItemRunning = false;
               }
           }, arg =>
           {
               return !IsItemRunning;
           }
       );

        /// <summary>
        /// Refreshes the location first, ignoring any failure, then starts the spinner on every
        /// platform before calling Refresh.
        /// </summary>
        public ICommand RefreshCommand => new Command(async () =>
        {
            await _customerListPresenter.ParentViewModel.ForceLocationAsync().IgnoreExceptionAsync();

            BeginRefreshing();

            Refresh();
        });

        public override CustomerListTab Tab => CustomerListTab.CustomerClient;

        public ICommand CallTelephoneCommand => new Command<string>((phoneNumber) =>
        {
            // A null or empty number does nothing.
            if (!string.IsNullOrEmpty(phoneNumber))
            {
                PhoneDialer.Open(phoneNumber);
            }
        });

        #endregion

        /// <summary>
        /// Removes the same SyncLite and sign-in handlers as logout does, then runs the base
        /// cleanup.
        /// </summary>
        public override void CancelActivities()
        {
            SyncLite.Instance.RemoveEvent<SyncCompletedArg>(OnListChanged);
            SyncLite.Instance.RemoveEvent<DataClearAction>(OnDataClear);
            SyncLite.Instance.RemoveEvent<UploadAction>(OnUploaded);

            EventBus.Current.SignSucceed -= OnSignSucceed;

            base.CancelActivities();
        }

        /// <summary>
        /// Uses the list's filters but replaces the location with the map coordinate, which may be
        /// null, and always requests page 1 with the given size.
        /// </summary>
        public override async Task<List<Controls.AMapView.MarkerInfo>> FetchMarkersAsync(int size, Latlng coord, CancellationToken cancellationToken = default)
        {

            var m = GenerateQueryCondition(_queryArgs);
            m.Latitude = coord?.Latitude;
            m.Longitude = coord?.Longtitude;
            m.IsResetSelect = true;
            m.IsMapSelect = true;

            return await _customerService.SearchAsync(m, size, 1, "", cancellationToken)
                .ContinueWith(task =>
                {
                    // task.Result rethrows a failed search wrapped in an AggregateException, which
                    // faults the continuation.
                    var (_, data) = task.Result;

                    try
                    {
                        // An IndexOutOfRangeException from Clear is swallowed, and the new results
                        // are then added.
                        MapMarkerSources.Clear();
                    }
                    catch (IndexOutOfRangeException)
                    {

                    }

                    if (data != null)
                    {
                        MapMarkerSources.AddRange(data);
                    }
                    // The customer id becomes the marker title, which MarkerClickAsync parses
                    // back, and the icon shows whether the customer has a bill date. A null search
                    // result gives null.
                    return data?.Select(item =>
                    new Controls.AMapView.MarkerInfo
                    {
                        Latitude = item.Latitude,
                        Longitude = item.Longitude,
                        Title = item.Id.ToString(),
                        AssetIconFileName = item.HasDoBillDate ? "ICON_MARKER_HASBILL.png" : "ICON_MARKER_NOBILL.png",
                    }
                    )?.ToList();
                }, cancellationToken);
        }

        public override async Task MarkerClickAsync(string markerTitle)
        {
            // Titles that do not parse as a long, and ids missing from the last marker results,
            // are ignored.
            if (!long.TryParse(markerTitle, out long id))
            {
                return;
            }

            var item = MapMarkerSources.FirstOrDefault(t => t.Id == id);
            if (item != null)
            {
                CustomerItemViewModel customerItemViewModel = new CustomerItemViewModel();
                customerItemViewModel.Id = item.Id;
                customerItemViewModel.Name = item.DisplayName;
                customerItemViewModel.Address = item.CustAddr;
                customerItemViewModel.Channel = item.CustChannelTypeName;
                customerItemViewModel.Code = item.Code;
                customerItemViewModel.Contact = item.Contact;
                customerItemViewModel.Phone = item.ContactTel;
                customerItemViewModel.Type = item.CustTypeName;
                customerItemViewModel.Avatar = item.FullPhotoPath;
                customerItemViewModel.Latitude = item.Latitude;
                customerItemViewModel.Longitude = item.Longitude;
                customerItemViewModel.SourceSysTypeId = item.SourceSysTypeId;
                customerItemViewModel.DoBillDate = item.DoBillDate;
                customerItemViewModel.SourceSysTypeName = item.SourceSysTypeName;
                customerItemViewModel.VisitDate = item.VisitDate;
                // The marker shows its selected icon while the popup is open, and the callback
                // passed to the popup restores the unselected icon.
                ClickedMarkerIcon = item.HasDoBillDate ? "ICON_MARKER_HASBILL_SELECTED.png" : "ICON_MARKER_NOBILL_SELECTED.png";
                await NavigationHelper.PushPopupAsync(new CustomerClientMapDetailPage(customerItemViewModel, _currentLocation,
                    new Action(() =>
                    {
                        ClickedMarkerIcon = item.HasDoBillDate ? "ICON_MARKER_HASBILL.png" : "ICON_MARKER_NOBILL.png";
                    })), true, _customerListPresenter);
            }
        }
    }
}
