/*
 * A paged, location-aware list of special-terminal and system customers, with commands to open a
 * customer's detail page, start a fast bill, dial a phone number and download list or detail data
 * for offline use. Pages come from the customer service through the query built by
 * GenerateQueryCondition, and each item gets a distance from the grand view model's current
 * location. LoadCompleteAsync may then fetch remote records for a page and reload that page. Sync,
 * upload, data-clear, sign-in and approval events drive refreshes or in-place item updates.
 * Detail-downloaded updates that arrive while another page is on top are queued in _actions until
 * the detail page invokes its callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Component.Enums;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.DataSync.Clear;
using LanvoBex.Mobile.Core.DataSync.Costant;
using LanvoBex.Mobile.Core.DataSync.Down;
using LanvoBex.Mobile.Core.DataSync.Processor;
using LanvoBex.Mobile.Core.DataSync.Up;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views.Customer.Cp;
using LanvoBex.Mobile.Core.Views.Sales;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using LanvoBex.Mobile.DataSync.Lite;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using static LanvoBex.Mobile.Core.DataSync.Down.SyncType;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Cp
{
    public class CpCustomerListViewModelX : BaseListPagingViewModel<CpCustomerItemModel>
    {
        private readonly ICustomerService _customerService;

        public LayoutState _currentState;
        private AMapLocationInfo _currentLocation;
        public Action<bool> DownloadingDataHandler { get; set; }
        public Action<float> ProgressChanged { get; set; }

        public CpPlanVisitType PlanVisitType { get; set; }
        public LatelyVisitType LatelyVisitType { get; set; }
        public CpActiveType ActiveType { get; set; }
        public Filter.FilterParam FilterParam { get; set; }

        private bool IsItemRunning { get; set; }

        /// <summary>
        /// Decides whether the constructor creates MisControlViewModel and whether Initialize
        /// refreshes it; when it is false, MisControlViewModel stays null.
        /// </summary>
        public virtual bool IsMisControlSwitchEnabled => FunctionalAuthHelper.Instance.FindAuth(MoudleDefine.Customer.Goods.MisControlList.MisControlListView);

        /// <summary>
        /// Both the fast-bill function permission and a CompanyId greater than 1 are required.
        /// </summary>
        public bool HasFastBillAuth => FunctionalAuthHelper.Instance.FindAuth(MoudleDefine.Customer.Goods.List.Info.Function.FastBill) && PreferenceService.CompanyId > 1;

        // 是否显示Misc列表
        private bool _isCheckingMisControl;
        public bool IsCheckingMisControl
        {
            get => _isCheckingMisControl;
            set => SetProperty(ref _isCheckingMisControl, value);
        }

        public LayoutState CurrentState
        {
            get => _currentState;
            set
            {
                SetProperty(ref _currentState, value);
            }
        }

        /// <summary>
        /// One-shot flag that makes the next LoadCompleteAsync skip its remote fetch and reload; it
        /// is consumed, that is reset to false, by that call.
        /// </summary>
        private bool _ignoreFetchRemoteOnce;

        public ICommand SearchCommand => new Command(() =>
        {
            RefreshAsync();
        });

        /// <summary>
        /// LazyMisControlViewModel is only assigned the first time the alternate list is switched
        /// on, so anything bound to it stays empty until then.
        /// </summary>
        public ICommand SwitchListCommand => new Command(() =>
        {
            IsCheckingMisControl = !IsCheckingMisControl;

            if (IsCheckingMisControl && LazyMisControlViewModel == null)
            {
                LazyMisControlViewModel = MisControlViewModel;
            }
        });

        bool IsNetworkAccess => Connectivity.NetworkAccess == NetworkAccess.Internet;

        /// <summary>
        /// Every read of these command properties builds a new Command instance.
        /// </summary>
        public ICommand ItemClickCommand => new Command<object>(async arg =>
            {
                // The page-view permission is checked before anything else, so a user without it
                // gets the toast even when offline.
                if (!FunctionalAuthHelper.Instance.FindAuth(MoudleDefine.Customer.Goods.List.Info.Page))
                {
                    DialogService.Toast("当前角色没有权限查看");
                    return;
                }

                CpCustomerItemModel item;
                if (arg is ItemTappedEventArgs args)
                    item = args.Item as CpCustomerItemModel;
                else
                    item = arg as CpCustomerItemModel;

                if (item == null)
                    return;

                // Offline opening is allowed only for items whose detail has already been
                // downloaded; any other item needs internet access.
                if (Connectivity.NetworkAccess != NetworkAccess.Internet && !item.IsDetailDownloaded)
                {
                    DialogService.Toast("未连接互联网，请您先检查网络连接");
                    return;
                }

                // While IsItemRunning is set, which spans the whole detail-page push, the
                // command's can-execute check returns false.
                IsItemRunning = true;
                GrandViewModel.ForceLocationEager();
                await NavigationHelper.PushPageAsync<ConsumerGoodsCustomerDetailPage>(
                    new ConsumerGoodsCustomerDetailPage(item.Id, item.IsDetailDownloaded, () =>
                        {
                            // Callback handed to the detail page: it drains the updates that
                            // OnListChanged queued while a detail or modal page was showing, in
                            // the order they were queued.
                            while (_actions.TryDequeue(out var action))
                            {
                                action();
                            }
                        },
                        item.BusinessType == CpCustomerBusinessType.SystemCustomer
                            ? BusinessCustomerType.SystemCustomer
                            : BusinessCustomerType.SpecialTerminal));
                IsItemRunning = false;
            }, arg => !IsItemRunning);

        public ICommand CallPhoneCommand => new Command<string>((phone) =>
        {
            if (!string.IsNullOrEmpty(phone))
            {
                PhoneDialer.Open(phone);
            }
        });

        // 快速开单按钮
        public ICommand FastBillCommand => new Command<CpCustomerItemModel>(async (CpCustomerItemModel item) =>
        {
            if (item is null)
            {
                return;
            }

            try
            {
                // The isLocal flag from GetCustomerDetailAsync is later passed to
                // SubmitConfirmPage.WithConfig. Any exception in these steps, including the
                // network or missing-terminal errors thrown by GetCustomerDetailAsync, ends in the
                // catch below, which tracks it and shows its prompt message.
                var (detail, isLocal) = await GetCustomerDetailAsync(item);
                if (detail is null)
                {
                    return;
                }
                // The bill is always built as a fast bill on the special-terminal business line.
                // Address, contact and phone come from the detail's delivery fields, and the name
                // comes from the list item.
                var config = new ViewModels.Common.BillConfig
                {
                    OrderType = OrderTypeEnum.FastBill,
                    CustomerId = detail.Id,
                    Address = detail.DeliveryAddress,
                    Contact = detail.DeliveryContactor,
                    DistributorId = detail.DistributorId,
                    ChannelTypeId = detail.CustChannelTypeId,
                    Name = item.Name,
                    BillType = "101",
                    BillTypeName = "正常销售",
                    CompanyId = detail.CompanyId,
                    ContactId = detail.DeliveryAddressId,
                    DeliveryType = "DG",
                    DeliveryTypeName = "送货",
                    PhoneNumber = detail.DeliveryTelephone,
                    SaleType = Check.Ensure(detail.CustomerCredit?.SaleType, v => !string.IsNullOrEmpty(v), SaleTypeCodeEnum.SellNow),
                    PurchaseDate = DateTime.Today,
                    CompanyBranchId = detail.BranchId,
                    BranchId = detail.BranchId,
                    BranchName = detail.BranchName,
                    IsSubsidiaryCustomer = false,
                    EmpId = detail.CustomerEmployeesRels
                        .OrderByDescending(t => t.IsValid)
                        .ThenByDescending(t => t.IsDefault)
                        .FirstOrDefault()?.EmpId ?? 0,
                    BusinessLine = BusinessLineEnum.特殊终端,
                    BussinessLineId = (long)BusinessLineEnum.特殊终端,
                    SettleCustId = detail.SettleCustId,
                    BillTypeSubName = "正常销售",
                };
                // The name lookup runs after the initializer has set SaleType, so it resolves
                // whichever code ended up in config.SaleType.
                config.SaleTypeName = await LovHelper.Instance.GetLovNamAsync(config.SaleType);

                NavigationHelper.PushPage(() => SubmitConfirmPage.WithConfig(isLocal, config, false));
            }
            catch (Exception ex)
            {
                ex.Track();

                DialogService.Toast(ex.GetPromptMessage());
            }
        });


        /// <summary>
        /// Returns the customer detail and whether it came from local storage. The local path is
        /// taken only for terminal-customer ids whose detail is already downloaded. Every other
        /// case needs internet access and goes through the remote customer service.
        /// </summary>
        private async Task<(CustomerCpDto, bool)> GetCustomerDetailAsync(CpCustomerItemModel item)
        {
            // 本地客户且已获取客户详情的情况下全部本地化
            if (CustomerConstants.IsTerminalCustomerId(item.Id) && item.IsDetailDownloaded)
            {
                var detail = await _customerService.GetCpCustomerAsync(item.Id);
                return (detail, true);
            }
            else
            {
                if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                {
                    throw new CaltaRo1Exception("网络连接异常，请检查您的网络配置是否正常。如果问题依然存在，请联系您的网络运营商。");
                }
                else
                {
                    var service = new LanvoBex.Mobile.Service.Implements.Remote.CustomerService();

                    long ttid;
                    // A standard customer id is first resolved to its linked terminal ids, and the
                    // first one is used for the detail query. An empty list throws instead of
                    // returning null. Any other id is queried directly.
                    if (CustomerConstants.IsStandardCustomerId(item.Id))
                    {
                        var ttids = await service.GetTerminalIdsAsync(item.Id);
                        if (ttids.Count <= 0)
                        {
                            throw new CaltaRo1Exception("此客户没有关联的终端客户");
                        }

                        ttid = ttids[0];
                    }
                    else
                    {
                        ttid = item.Id;
                    }

                    var detail = await service.GetCpCustomerAsync(ttid);

                    return (detail, false);
                }
            }
        }


        /// <summary>
        /// 下载当前列表
        /// </summary>
        public ICommand DownloadListCommand => new Command(() =>
        {
            // The command refuses to start while the global sync is downloading, so two downloads
            // never overlap from here.
            if (GlobalDataSyncHelper.Instance.IsDownloading)
            {
                DialogService.Toast("正在自动同步数据，清稍后...");
                return;
            }

            // The upload check runs first and receives HideDownload and StartDownload as
            // callbacks; the location-based customer list download follows. The post processor is
            // given CustomerList, the same SyncType that OnListChanged answers with a full
            // refresh.
            Download(new MultiSyncManager.Builder()
                .AddSyncManager(new CheckUploadDataManager(HideDownload, StartDownload))
                .AddSyncManager(new FetchLocationDownCustomerListManager(true))
                .Build(),
                new SendSyncCompletedPostProcessor(CustomerList));
        });


        public override int PageSize => 50;

        /// <summary>
        /// The current location is forced before refreshing so that the distances in the new first
        /// page use it; failures to get a location are ignored, and the refresh still runs.
        /// </summary>
        public override ICommand RefreshCommand => new Command(async () =>
        {
            await GrandViewModel.ForceLocationAsync().IgnoreExceptionAsync();

            BeginRefreshing();
            RefreshAsync();
        });


        public ICommand DownloadDetailDataCommand => new Command(() =>
        {
            if (ItemsSource.Count == 0)
            {
                DialogService.Toast("没有数据");
                return;
            }

            // Only the first 50 loaded items are sent, matching PageSize. With 120 items loaded
            // across three pages, ids from the first page only are downloaded.
            var ids = ItemsSource.Take(50).Select(item => item.Id).ToList();
            var dto = new DataTransferQueryDto { CustomerIds = ids };
            // After the upload check, the four detail-related downloads are grouped as parallel
            // managers sharing the same id list. The post processor is tagged CpDetail, which
            // OnListChanged handles by marking the items as downloaded.
            var syncManager = new MultiSyncManager.Builder()
                .AddSyncManager(new CheckUploadDataManager(HideDownload, StartDownload))
                .AddSyncManager(new MultiSyncManager.Builder()
                    .AddSyncManager(new SyncDownCpCustomerDetailManager(dto))
                    .AddSyncManager(new SyncDownActivitiesDataManager(dto))
                    .AddSyncManager(new SyncOrderManager(dto))
                    .AddSyncManager(new SyncDownSaleStandardManager(dto))
                    .ToParallel())
                .Build();


            Download(syncManager, new SendSyncCompletedPostProcessor(CpDetail));
        });


        /// <summary>
        /// The method is async void, so callers continue at once. StartDownload runs before the
        /// load, and HideDownload is called both from the error handler, after its toast, and from
        /// the completion listener. The load is tied to the base class's
        /// RequestCancellationTokenSource token.
        /// </summary>
        async void Download(SyncManager syncManager, Processor? postProcessor = null)
        {
            StartDownload();
            await SyncLite.Instance
                .Load()
                .PostProcessor(postProcessor)
                .DoOnError(e =>
                {
                    DialogService.Toast(e.GetPromptMessage());
                    HideDownload();
                })
                .ProgressListen(ProgressChanged)
                .ZipManager(syncManager)
                .CompletedListen(HideDownload)
                .LoadAsync(RequestCancellationTokenSource.Token);
        }


        public CustomerViewModel GrandViewModel { get; }

        public CpCustomerListViewModel ParentViewModel { get; }

        /// <summary>
        /// Misc列表控件视图
        /// </summary>
        public MisControlCustomerListViewModel MisControlViewModel { get; }

        private MisControlCustomerListViewModel _lazyMisControlViewModel;
        /// <summary>
        /// Misc列表控件视图
        /// </summary>
        public MisControlCustomerListViewModel LazyMisControlViewModel
        {
            get => _lazyMisControlViewModel;
            set => SetProperty(ref _lazyMisControlViewModel, value);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribing happens only for explicit disposal, not from a finalizer.
                UnRegisterEvents();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Without a token, nothing is refreshed at all, including the parent's map markers.
        /// </summary>
        public override async void RefreshAsync()
        {
            if (!AuthorizationServices.HadToken)
                return;

            // The markers are filled on the main thread without awaiting, so the list refresh
            // below does not wait for the map.
            Device.BeginInvokeOnMainThread(ParentViewModel.FillMarkersNotWaitAsync);
            base.RefreshAsync();
        }


        private void OnSignSucceed(object sender, SignInArg e)
        {
            // Only sign-ins for the two customer types shown in this list trigger a refresh. That
            // refresh skips the remote fetch once, via _ignoreFetchRemoteOnce.
            if (e.Type == BusinessCustomerType.SystemCustomer ||
                e.Type == BusinessCustomerType.SpecialTerminal)
            {
                _ignoreFetchRemoteOnce = true;
                RefreshAsync();
            }
        }

        /// <summary>
        /// The constructor subscribes to sync, upload, data-clear, approval, sign-in and logout
        /// events. UnRegisterEvents removes the sync, upload, data-clear, approval and sign-in
        /// handlers on disposal or logout. CancelActivities removes the sync completed, data-clear,
        /// upload and sign-in handlers.
        /// </summary>
        public CpCustomerListViewModelX(CpCustomerListViewModel parent, CustomerViewModel grand)
        {
            _customerService = GetService<ICustomerService>();

            ParentViewModel = parent;
            GrandViewModel = grand;
            grand.LocationChanged += Grand_LocationChanged;
            EventBus.Current.LogStatusOut += Current_LogStatusOut;
            SyncLite.Instance.AddEvent<SyncCompletedArg>(OnListChanged);
            SyncLite.Instance.AddEvent<DataClearAction>(OnDataClear);
            SyncLite.Instance.AddEvent<UploadAction>(OnUploaded);
            SyncLite.Instance.AddEvent<Event.CustomerApprovalStateChangAction>(OnApprovalStateChanged);
            EventBus.Current.SignSucceed += OnSignSucceed;

            if (IsMisControlSwitchEnabled)
            {
                this.MisControlViewModel = new MisControlCustomerListViewModel(GrandViewModel);
            }
        }

        private void Grand_LocationChanged(object? sender, EventArgs e)
        {
        }

        private void Current_LogStatusOut(object? sender, EventArgs e)
        {
            UnRegisterEvents();
        }

        /// <summary>
        /// Besides removing the handlers, this empties the list, so after logout or disposal no
        /// customer rows remain.
        /// </summary>
        private void UnRegisterEvents()
        {
            SyncLite.Instance.RemoveEvent<SyncCompletedArg>(OnListChanged);
            SyncLite.Instance.RemoveEvent<DataClearAction>(OnDataClear);
            SyncLite.Instance.RemoveEvent<UploadAction>(OnUploaded);
            SyncLite.Instance.RemoveEvent<Event.CustomerApprovalStateChangAction>(OnApprovalStateChanged);
            EventBus.Current.SignSucceed -= OnSignSucceed;
            ItemsSource.Clear();
        }

        private void OnDataClear(DataClearAction action)
        {
            RefreshAsync();
        }

        /// <summary>
        /// Runs after a page has loaded. Offline, with a null result, or when the one-shot flag is
        /// set, the page stays as loaded; setting the flag also clears it.
        /// </summary>
        protected override async Task LoadCompleteAsync(List<CpCustomerItemModel> result, int pageNumber,
            CancellationToken cancellationToken = new())
        {
            if (!IsNetworkAccess || result is null)
                return;

            if (_ignoreFetchRemoteOnce)
            {
                _ignoreFetchRemoteOnce = false;
                return;
            }

            // Only non-local customers are fetched remotely. If every item on the page is local,
            // nothing more happens.
            var ids = result.Where(r => r.IsLocalCustomer() is false)
                .Select(r => r.Id)
                .ToList();

            if (!ids.Any())
                return;

            // Any failure or cancellation during the fetch is swallowed and leaves the originally
            // loaded page in place.
            try
            {
                await _customerService.FetchCustomersByIdAsync(ids, cancellationToken);
                cancellationToken.ThrowIfCancellationRequested();
            }
            catch (Exception)
            {
                return;
            }

            // The same page is then queried again, and its old items are swapped for the fresh
            // ones. For example, a page of 50 items with 10 local ones fetches 40 ids, reloads the
            // page, removes the 50 old entries and adds the reloaded list to ItemsSource.
            var list = await LoadDataAsync(pageNumber, cancellationToken).IgnoreExceptionAsync();
            if (list == null)
                return;

            cancellationToken.ThrowIfCancellationRequested();
            ItemsSource.RemoveRange(result);
            ItemsSource.AddRange(list);
        }


        /// <summary>
        /// Upload notifications other than Completed are ignored.
        /// </summary>
        private void OnUploaded(UploadAction uploadAction)
        {
            if (uploadAction == UploadAction.Completed)
                RefreshAsync();
        }

        /// <summary>
        /// Updates the approval state of the matching item in place, without reloading. Ids that
        /// are not in the loaded list are ignored.
        /// </summary>
        private void OnApprovalStateChanged(Event.CustomerApprovalStateChangAction action)
        {
            var nav = NavigationHelper.GetNavigation(false);
            void UpdateApproveState()
            {
                var item = ItemsSource.FirstOrDefault(x => x.Id == action.CustomerId);
                if (item is null)
                {
                    return;
                }

                item.ApproveState = action.State;
            }

            UpdateApproveState();
        }

        /// <summary>
        /// CustomerList triggers a plain refresh. CustomerDataUpdated refreshes without the remote
        /// fetch. CpDetail with no ids also falls back to a full refresh. Any other sync type is
        /// ignored.
        /// </summary>
        private void OnListChanged(SyncCompletedArg type)
        {
            switch (type.SyncType)
            {
                case CustomerList:
                    RefreshAsync();
                    break;
                case CustomerDataUpdated:
                    _ignoreFetchRemoteOnce = true;
                    RefreshAsync();
                    break;
                case CpDetail:
                    if (type.Ids.Count > 0)
                    {
                        // 当前页面没有导航栈，下载后变更项目会立刻改变列表
                        var nav = NavigationHelper.GetNavigation(false);
                        // A modal page, or more than one page on the navigation stack, means the
                        // list is not on top. In that case the update is deferred to the queue
                        // that the detail page's callback drains.
                        var isModal = nav.ModalStack.Any();
                        var hadDetailView = nav.NavigationStack.Count > 1;
                        void MarkDetailDownloaded()
                        {
                            foreach (var id in type.Ids)
                            {
                                var item = ItemsSource.FirstOrDefault(x => x.Id == id);
                                // Only items still marked as not downloaded are changed, and they
                                // become downloaded; ids missing from the list are skipped.
                                if (item?.IsDetailDownloaded is false) item.IsDetailDownloaded = !item.IsDetailDownloaded;
                            }
                        }

                        if (isModal || hadDetailView)
                        {
                            _actions.Enqueue(MarkDetailDownloaded);
                        }
                        else
                        {
                            MarkDetailDownloaded();
                        }
                    }
                    else
                    {
                        RefreshAsync();
                    }

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Deferred list updates, filled by OnListChanged and emptied by the callback given to the
        /// detail page in ItemClickCommand.
        /// </summary>
        private readonly Queue<Action> _actions = new Queue<Action>();
        /// <summary>
        /// Handles queries only for the special-terminal business line. The alternate list is
        /// refreshed if it is showing; otherwise the location is forced, with errors ignored, and
        /// this list is refreshed.
        /// </summary>
        private async void ParentViewModel_QueryStarted(object? sender, CustomerArgs e)
        {
            if (e.BusinesLine == BusinessLineEnum.特殊终端)
            {
                if (IsCheckingMisControl)
                {
                    MisControlViewModel?.RefreshAsync();
                }
                else
                {
                    await GrandViewModel.ForceLocationAsync().IgnoreExceptionAsync();
                    RefreshAsync();
                }
            }
        }


        private void StartDownload()
        {
            DownloadingDataHandler?.Invoke(true);
        }

        private void HideDownload()
        {
            DownloadingDataHandler?.Invoke(false);
        }

        private void DownloadProgress(float progress)
        {
            ProgressChanged?.Invoke(progress);
        }


        // 主动取消异步任务
        public override void CancelActivities()
        {
            // Removes the sync completed, data-clear, upload and sign-in handlers before the base
            // cancellation runs.
            SyncLite.Instance.RemoveEvent<SyncCompletedArg>(OnListChanged);
            SyncLite.Instance.RemoveEvent<DataClearAction>(OnDataClear);
            SyncLite.Instance.RemoveEvent<UploadAction>(OnUploaded);
            EventBus.Current.SignSucceed -= OnSignSucceed;
            base.CancelActivities();
        }

        protected override async Task<List<CpCustomerItemModel>?> LoadDataAsync(int pageNumber,
            CancellationToken cancellationToken = new CancellationToken())
        {
            // The current location, if known, is passed as the query origin, and both coordinates
            // may be null. Only the first page decides CurrentState: an empty or null first page
            // shows Empty, and later pages never change the state.
            var result = await LoadDataAsync(GrandViewModel?.CurrentLocationInfo?.Latitude, GrandViewModel?.CurrentLocationInfo?.Longitude, pageNumber, PageSize, cancellationToken);
            if (pageNumber == 1)
                CurrentState = result is { Count: > 0 } ? LayoutState.Success : LayoutState.Empty;

            // A null result becomes an empty list, so callers always get a list.
            return result != null
                ? result.Select(item => item.CreateModel(this)).ToList()
                : new List<CpCustomerItemModel>();
        }

        internal async Task<List<ListItemDto>> LoadDataAsync(double? lat, double? lng, int pageNumber, int pageSize,
            CancellationToken cancellationToken = new CancellationToken())
        {
            var queryCoditio = GenerateQueryCondition(lat, lng, pageNumber, pageSize);
            var items = await _customerService.QueryCpCustomerListAsync(queryCoditio, cancellationToken);
            // Each returned item is given its distance from the current location before the list
            // is returned.
            foreach (var item in items.Items)
                item.Distance = CalcuateDistanceFromCurrentLocation(item.Latitude, item.Longitude);
            return items.Items;
        }

        /// <summary>
        /// Returns -1 when there is no current location, when either coordinate is missing, or when
        /// both are exactly 0. A point at latitude 0 and longitude 120 is still measured.
        /// </summary>
        private double CalcuateDistanceFromCurrentLocation(double? lat, double? lng)
        {
            if (GrandViewModel.CurrentLocationInfo == null)
                return -1;

            if (!lat.HasValue || !lng.HasValue || lat == 0 && lng == 0)
                return -1;

            return LocationHelper.CalculateDistance(GrandViewModel.CurrentLocationInfo.Latitude,
                GrandViewModel.CurrentLocationInfo.Longitude, lat.Value, lng.Value);
        }

        /// <summary>
        /// Builds the query from the search text, the filter and the visit and activity types.
        /// IsResetSelect is true only for page 1.
        /// </summary>
        protected virtual ListQueryCondition GenerateQueryCondition(double? lat, double? lng, int pageNumber, int pageSize)
            => new ListQueryCondition
            {
                PageNum = pageNumber,
                PageSize = pageSize,
                CodeOrName = GrandViewModel?.SearchText,
                OrgId = FilterParam?.OrgId,
                CustSystemId = FilterParam?.BelongSystemId,
                RegionFullPath = string.IsNullOrEmpty(FilterParam?.FullRegionId) ? null : FilterParam?.FullRegionId,
                Longitude = lng,
                Latitude = lat,
                CustChannelTypeIds = FilterParam?.ChannelId == null ? null : new List<long>() { FilterParam.ChannelId.Value },
                CustTypeIds = FilterParam?.CustTypeIds.Count > 0 ? FilterParam?.CustTypeIds : null,
                IsGold = FilterParam?.IsGloden,
                IsResetSelect = pageNumber == 1,
                NextVisitType = PlanVisitType,
                LastVisitType = LatelyVisitType,
                IsLocation = FilterParam?.HasLocation,
                IsPhoto = FilterParam?.IsPhoto,
                MarketActivityType = ActiveType,
                IsShop = FilterParam?.IsShop,
            };

        /// <summary>
        /// Subscribes to the grand view model's QueryStarted when this list is on top and
        /// unsubscribes otherwise, so only the top list answers the shared search.
        /// </summary>
        public void ChangeBinding(bool isSelfTop)
        {
            if (isSelfTop)
            {
                GrandViewModel.QueryStarted += ParentViewModel_QueryStarted;
            }
            else
            {
                GrandViewModel.QueryStarted -= ParentViewModel_QueryStarted;
            }
        }

        /// <summary>
        /// These commands only set LoadMoreStatus to LOADING or RELOADING.
        /// </summary>
        public ICommand LoadMoreCommand => new Command(() => LoadMoreStatus = LoadMoreStatus.LOADING);
        public ICommand ReloadCommand => new Command(() => LoadMoreStatus = LoadMoreStatus.RELOADING);
        /// <summary>
        /// The alternate list is refreshed first when authorized. The main list is then refreshed
        /// through RefreshCommand, which forces the location first, and base initialization runs
        /// last.
        /// </summary>
        public override Task Initialize()
        {
            if (IsMisControlSwitchEnabled)
            {
                MisControlViewModel?.RefreshAsync();
            }
            RefreshCommand?.Execute(null);
            return base.Initialize();
        }
    }
}
