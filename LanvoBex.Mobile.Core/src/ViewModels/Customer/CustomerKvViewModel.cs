/*
 * View model for a customer-list tab that shows a paged customer list and the matching map
 * markers, both fetched through IKaService using one shared query condition. The presenter drives
 * it: QueryCustomerKvParamChanged rebuilds the condition and triggers a refresh, and
 * LocationChanged updates the condition's coordinates in place. A refresh resets to page 1,
 * cancels any earlier list request and replaces the items. The LoadMoreStatus setter then pages
 * forward or retries. A global logout event clears the list, and marker taps are resolved against
 * the last marker fetch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Controls.Land;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Customer.Fb;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.KeyAccount.ECommerce;
using LanvoBex.Mobile.Core.Views.KeyAccount.KaCondiment;
using LanvoBex.Mobile.Core.Views.Kv;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Request.Kv;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Essentials;
using Xamarin.Forms;
using Latlng = LanvoBex.Mobile.Core.Models.Map.Latlng;
using LanvoBex.Mobile.Core.Views.Customer;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public class CustomerKvViewModel : TabViewModel
    {
        /// <summary>
        /// A page with fewer items than this is treated as the last one: 10 returned items keep
        /// paging open, while 7 end it.
        /// </summary>
        private const int PAGE_SIZE = 10;

        private ICustomerListPresenter _customerListPreseneter;

        private IKaService _kvService;
        /// <summary>
        /// One-based page number sent as PageNum. RefreshAsync resets it to 1 and LoadMoreAsync
        /// advances it.
        /// </summary>
        private int _pageIndex = 1;
        private bool _loadMoreEnable;
        private LoadMoreStatus _loadMoreStatus;
        /// <summary>
        /// Filter shared by list and map queries. It is replaced whenever the query parameters
        /// change, and its coordinates are overwritten in place when the location changes.
        /// </summary>
        private KvCustomerListQueryCondition _queryCondition;
        private bool _isRefreshing;
        /// <summary>
        /// Token source shared by list requests. RefreshAsync cancels it and creates a new one, so
        /// an older in-flight refresh ends with a cancellation, while load-more pages reuse
        /// whichever source is current.
        /// </summary>
        private CancellationTokenSource _uniqueRequestCancellationTokenSource = null;

        /// <summary>
        /// Last location reported by the presenter. It is the fallback position when building
        /// conditions and is passed to the map detail popup.
        /// </summary>
        private AMapLocationInfo _currentLocationInfo = null;

        public ObservableRangeCollection<CustomerKvListItemDto> CustomerItems { get; set; } = new ObservableRangeCollection<CustomerKvListItemDto>();
        /// <summary>
        /// Customers from the most recent marker fetch, searched by MarkerClickAsync to turn a
        /// marker title back into a customer.
        /// </summary>
        public List<CustomerKvListItemDto> MapMarkerSources { get; } = new List<CustomerKvListItemDto>();
        public ImageSource BageImageSource { get; } = BadgeHelper.Current.DefaultIcon;

        /// <summary>
        /// A default condition is built before the events are subscribed, so a refresh that happens
        /// before any query parameters arrive still has a condition to send.
        /// </summary>
        public CustomerKvViewModel(ICustomerListPresenter customerListPresenter, string title) : base(customerListPresenter, title)
        {
            _queryCondition = GenrateQueryCondition(null);
            _kvService = GetService<IKaService>();
            _customerListPreseneter = customerListPresenter;
            customerListPresenter.LocationChanged += OnLocationChanged;
            customerListPresenter.QueryCustomerKvParamChanged += OnQueryCustomerKvParamChanged;

            EventBus.Current.LogStatusOut += OnUserLogOut;
        }

        public override string HintPlaceHolder => "搜索客户名称/代码";

        public bool IsLogin => !AuthorizationServices.Unauthenticated;

        /// <summary>
        /// 是否正在执行列表子项被点击后的操作
        /// </summary>
        private bool IsItemRunning { get; set; }

        public bool LoadMoreEnable
        {
            get => _loadMoreEnable;
            set => SetProperty(ref _loadMoreEnable, value);
        }

        /// <summary>
        /// Setting LOADING advances the page and fetches it, and RELOADING refetches the current
        /// page, for example after FAIL. LoadMoreAsync is not awaited and later sets this property
        /// to IDLE, END or FAIL, which re-enters the setter without fetching.
        /// </summary>
        public LoadMoreStatus LoadMoreStatus
        {
            get => _loadMoreStatus;
            set
            {
                SetProperty(ref _loadMoreStatus, value);
                if (value == LoadMoreStatus.LOADING)
                {
                    LoadMoreAsync(incarsePage: true);
                }
                else if (value == LoadMoreStatus.RELOADING)
                {
                    LoadMoreAsync(incarsePage: false);
                }
            }
        }

        public bool IsRefreshing { get => _isRefreshing; set => SetProperty(ref _isRefreshing, value); }
        /// <summary>
        /// A new Command is created on every read, and it starts RefreshAsync without awaiting it.
        /// </summary>
        public ICommand RefreshCommand => new Command(() => RefreshAsync());
        public ICommand GotoCheckSaleDetailCommand => new Command(() =>
        {
        });

        /// <summary>
        /// Each tuple is shown as Item1 and Item2 joined by ":" while Item2 is the number dialed. A
        /// single contact is dialed directly, and several open a bottom sheet whose chosen index
        /// dials the matching entry.
        /// </summary>
        public ICommand CallTelephoneCommand => new Command<List<Tuple<string, string>>>(
            async (List<Tuple<string, string>> contacts) =>
            {
                if(contacts == null || contacts.Count == 0){
                    return;
                }

                if (contacts.Count > 1)
                {
                    await NavigationHelper.PushPopupAsync<CommonBottomSheetPage>(
                        new CommonBottomSheetPage("拨打电话",
                        contacts.Select(contact => contact.Item1 + ":" + contact.Item2).ToList(),
                            index => PhoneDialer.Open(contacts[index].Item2)));
                }
                else
                {
                    PhoneDialer.Open(contacts[0].Item2);
                }
            });
        /// <summary>
        /// Routes a tapped row to a detail page chosen by BusinessDept. Each page gets a callback
        /// that clears IsShowReply on that row and raises the change, so the list cell updates
        /// without a reload. CanExecute reads IsItemRunning, which is set while the navigation is
        /// awaited.
        /// </summary>
        public ICommand ItemTapCommand => new Command(
            async (param) =>
            {

                if (!(param is ItemTappedEventArgs tappedArgs))
                {
                    return;
                }

                IsItemRunning = true;

                var CustomerItem = tappedArgs.Item as CustomerKvListItemDto;

                if (CustomerItem == null)
                {
                    return;
                }
                //胖猫
                if (!CustomerItem.BusinessDept.HasValue || CustomerItem.BusinessDept == EmployeeCustomerType.PC)
                {

                    await NavigationHelper.PushPageAsync(new CustomerKvDetailPage(CustomerItem.Id, CustomerItem.IsConsociation, CustomerItem.IsShowReply, CustomerItem.ShowCustomerName, OnDetailItemBack)
                    { ReplyReadedCallback = id =>
                    {
                        CustomerItem.IsShowReply = false;
                        //隐藏回复状态
                        CustomerItem.RaisPropertyChanged(nameof(CustomerKvListItemDto.IsShowReply));
                    } }, landscapeControl: _customerListPreseneter as ILandscapeControl);
                }
                //电商
                else if (CustomerItem.BusinessDept == EmployeeCustomerType.EC)
                {
                    // This page takes the reply flag as 1 or 0 rather than a bool, and its
                    // callback takes no id.
                    await NavigationHelper.PushPageAsync(new CommerceCustomerDetailPage(CustomerItem.Id, CustomerItem.IsShowReply ? 1 : 0, () =>
                    {
                        CustomerItem.IsShowReply = false;
                        //隐藏回复状态
                        CustomerItem.RaisPropertyChanged(nameof(CustomerKvListItemDto.IsShowReply));
                    }), landscapeControl: _customerListPreseneter as ILandscapeControl);
                }
                //加工件
                else
                {

                    // The BusinessDept value is cast directly, so its numeric value has to match
                    // the intended KaCustomerType member.
                    await NavigationHelper.PushPageAsync(new KaCondimentDetailPage((KaCustomerType)CustomerItem.BusinessDept.Value, CustomerItem.Id, CustomerItem.IsConsociation, CustomerItem.IsShowReply, CustomerItem.ShowCustomerName, OnDetailItemBack)
                    { ReplyReadedCallback = id =>
                    {
                        CustomerItem.IsShowReply = false;
                        //隐藏回复状态
                        CustomerItem.RaisPropertyChanged(nameof(CustomerKvListItemDto.IsShowReply));
                    } }, landscapeControl: _customerListPreseneter as ILandscapeControl);
                }
                IsItemRunning = false;
            }, arg => !IsItemRunning);

        public override CustomerListTab Tab => CustomerListTab.CustomerKv;

        /// <summary>
        /// After the base handling, a landscape-capable presenter has its detail pane reset to the
        /// empty page.
        /// </summary>
        protected override void OnDetailItemBack()
        {
            base.OnDetailItemBack();
            if (_customerListPreseneter is ILandscapeControl tabPageLandAction)
            {
                tabPageLandAction.LandScapePageDetail = LandscapeLayoutPage.EmptyPage;
            }
        }

        /// <summary>
        /// A null location writes 0 into both coordinates. Conditions built later also take their
        /// fallback coordinates from the stored location.
        /// </summary>
        private void OnLocationChanged(object sender, AMapLocationInfo e)
        {
            _currentLocationInfo = e;
            if (_queryCondition != null)
            {
                _queryCondition.Latitude = e?.Latitude ?? 0;
                _queryCondition.Longitude = e?.Longitude ?? 0;
            }
        }

        /// <summary>
        /// Builds a fresh condition, so filters from earlier parameters never carry over. With null
        /// args only validity and current coordinates are set. Otherwise coordinates come from the
        /// args, then the current location, then 0.
        /// </summary>
        private KvCustomerListQueryCondition GenrateQueryCondition(CustomerKvQueryArgs e)
        {
            var userId = PreferenceService.EmployeeId;
            if (e == null)
            {
                return new KvCustomerListQueryCondition()
                {
                    IsValid = true,
                    Latitude = _currentLocationInfo?.Latitude ?? 0,
                    Longitude = _currentLocationInfo?.Longitude ?? 0,
                };
            }

            var queryCondition = new KvCustomerListQueryCondition()
            {
                IsValid = true,
                Latitude = e.Localtion?.Latitude ?? _currentLocationInfo?.Latitude ?? 0,
                Longitude = e.Localtion?.Longtitude ?? _currentLocationInfo?.Longitude ?? 0,
            };
            if (e.FilterParameter != null)
            {
                // Values of CooperationType other than these two leave IsConsociation unset.
                if (e.FilterParameter.CooperationState != null)
                {
                    switch (e.FilterParameter.CooperationState.Value)
                    {
                        case CooperationType.Coorperation:
                            queryCondition.IsConsociation = true;
                            break;
                        case CooperationType.NotCooperation:
                            queryCondition.IsConsociation = false;
                            break;
                    }

                }
                if (e.FilterParameter.CustomerTypes != null)
                {
                    // One entry whose value is empty or ":" sends null instead of a list. For
                    // example, values "A" and "" produce null, while "A" and "B" produce
                    // ["A","B"].
                    if (e.FilterParameter.CustomerTypes.Find(item => item.Value == string.Empty || item.Value == ":") != null)
                    {
                        queryCondition.LovCustTypes = null;
                    }
                    else
                    {
                        queryCondition.LovCustTypes = e.FilterParameter.CustomerTypes.Select(item => item.Value.ToString()).ToList();
                    }
                }
                if (e.FilterParameter.CooperationWays != null)
                {
                    if (e.FilterParameter.CooperationWays.Find(item => item.Value == string.Empty || item.Value == ":") != null)
                    {
                        queryCondition.LovCooperationTypes = null;
                    }
                    else
                    {
                        queryCondition.LovCooperationTypes = e.FilterParameter.CooperationWays.Select(item => item.Value.ToString()).ToList();
                    }

                }
                if (e.FilterParameter.NextVisitTypes != null)
                {
                    // In the same way, any next-visit type below 1 sends null instead of the list.
                    if (e.FilterParameter.NextVisitTypes.Find(item => item.Value < 1) != null)
                    {
                        queryCondition.NextVisitTypes = null;
                    }
                    else
                    {
                        queryCondition.NextVisitTypes = e.FilterParameter.NextVisitTypes.Select(type => type.Value).ToList();
                    }
                }
            }

            // SearchType chooses which field receives the keyword. An empty or null type fills
            // both CodeName and ShortName, and an unrecognised type fills none.
            if (string.Equals(e.SearchType, "CodeOrName"))
            {
                queryCondition.CodeName = e.SearchKeyword;
            }
            else if (string.Equals(e.SearchType, "PinCode"))
            {
                queryCondition.ShortName = e.SearchKeyword;
            }
            else if (string.Equals(e.SearchType, "DetalAddr"))
            {
                queryCondition.Address = e.SearchKeyword;
            }
            else if (string.IsNullOrEmpty(e.SearchType))
            {
                queryCondition.CodeName = e.SearchKeyword;
                queryCondition.ShortName = e.SearchKeyword;
            }

            return queryCondition;
        }

        /// <summary>
        /// Every parameter change rebuilds the condition and starts a refresh from page 1.
        /// </summary>
        private void OnQueryCustomerKvParamChanged(object sender, CustomerKvQueryArgs e)
        {
            _queryCondition = GenrateQueryCondition(e);
            RefreshAsync();
        }

        private void OnParentPageRemoved(object sender, EventArgs e)
        {
            EventBus.Current.LogStatusOut -= OnUserLogOut;
            CancelActivities();
        }

        /// <summary>
        /// Paging is switched off along with the clear so an empty list cannot request further
        /// pages.
        /// </summary>
        private void OnUserLogOut(object sender, EventArgs e)
        {
            CustomerItems.Clear();
            LoadMoreEnable = false;
        }

        /// <summary>
        /// When logged out, a running refresh indicator is stopped so a pull-to-refresh does not
        /// spin forever.
        /// </summary>
        private bool CheckLogin()
        {
            if (!IsLogin && IsRefreshing)
            {
                EndRefreshing();
            }
            return IsLogin;
        }

        /// <summary>
        /// Async void, so every failure is handled here. The order matters: IsResetSelect marks a
        /// first-page query, and the page index resets before the token source is replaced, because
        /// QueryDatasAsync reads both. Markers are refreshed separately on the main thread without
        /// waiting.
        /// </summary>
        private async void RefreshAsync()
        {
            if (!CheckLogin())
            {
                return;
            }

            try
            {
                _queryCondition.IsResetSelect = true;
                _pageIndex = 1;
                LoadMoreEnable = false;
                // This must run before QueryDatasAsync, which reads the token from the new source.
                CancelPrevRequest();
                ShowRefreshing();

                //同时还需要更新地图的Mark点
                Device.BeginInvokeOnMainThread(FillMarkersNotWaitAsync);

                var items = await QueryDatasAsync();
                CustomerItems.Clear();
                CustomerItems.AddRange(items);
                // Only a full page, for example 10 of 10, re-enables paging and sets IDLE. A short
                // page leaves load-more disabled.
                if (items.Count >= PAGE_SIZE)
                {
                    LoadMoreEnable = true;
                    LoadMoreStatus = LoadMoreStatus.IDLE;
                }
            }
            catch (Exception exception)
            {
                // A cancellation means a newer refresh replaced this one, so the method returns
                // without a toast and without EndRefreshing, leaving the indicator to the newer
                // call.
                var taskCancelException = FindException(exception) as TaskCanceledException;
                if (taskCancelException != null)
                {
                    return;
                }
                DialogService.Toast(GetMessageForHttpException(exception), ToastPosition.Bottom);
            }

            EndRefreshing();
        }

        /// <summary>
        /// Appends the page to the list. A full page sets IDLE and a short one sets END. Any
        /// exception sets FAIL without undoing the page increment, so a following RELOADING retries
        /// the same page.
        /// </summary>
        private async void LoadMoreAsync(bool incarsePage)
        {
            if (incarsePage)
            {
                _pageIndex += 1;
            }

            try
            {
                // Marks the query as a follow-up page rather than a first-page query.
                _queryCondition.IsResetSelect = false;
                var items = await QueryDatasAsync();
                CustomerItems.AddRange(items);
                if (items.Count >= PAGE_SIZE)
                {
                    LoadMoreStatus = LoadMoreStatus.IDLE;
                }
                else
                {
                    LoadMoreStatus = LoadMoreStatus.END;
                }
            }
            catch (Exception)
            {
                LoadMoreStatus = LoadMoreStatus.FAIL;
            }
        }

        /// <summary>
        /// Fetches the page at _pageIndex with the shared cancellation token and returns only its
        /// Items.
        /// </summary>
        private async Task<List<CustomerKvListItemDto>> QueryDatasAsync()
        {
            var queryParams = new QueryPageParams()
            {
                PageNum = _pageIndex,
                PageSize = PAGE_SIZE
            };

            var customers = await _kvService.QueryKvCustomerListAsync(_queryCondition, queryParams, _uniqueRequestCancellationTokenSource.Token);
            return customers.Items;
        }

        /// <summary>
        /// Cancels the current source only if it is not already cancelled, and by default creates a
        /// new one. Passing false leaves no fresh source for the next request.
        /// </summary>
        private void CancelPrevRequest(bool reGenerateTokenSource = true)
        {
            if (_uniqueRequestCancellationTokenSource != null && !_uniqueRequestCancellationTokenSource.IsCancellationRequested)
            {
                _uniqueRequestCancellationTokenSource.Cancel();
                _uniqueRequestCancellationTokenSource = null;
            }

            if (reGenerateTokenSource)
            {
                _uniqueRequestCancellationTokenSource = new CancellationTokenSource();
            }
        }

        /// <summary>
        /// The flag is checked immediately but set on the main thread, because IsRefreshing is a
        /// bindable property.
        /// </summary>
        private void ShowRefreshing()
        {
            if (!IsRefreshing)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    IsRefreshing = true;
                });
            }
        }

        private void EndRefreshing()
        {
            if (IsRefreshing)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    IsRefreshing = false;
                });
            }
        }



        /// <summary>
        /// Works on a clone so the map center and IsMapSelect never reach the list's condition. It
        /// asks for page 1 with the requested size. Each customer becomes a marker titled with its
        /// Id, which MarkerClickAsync parses back, and its icon depends on cooperation status.
        /// Missing coordinates become 0.
        /// </summary>
        public override async Task<List<MarkerInfo>> FetchMarkersAsync(int size, Latlng coord, CancellationToken cancellationToken = default)
        {
            {
                //地图请求数据
                var queryParams = new QueryPageParams()
                {
                    PageNum = 1,
                    PageSize = size
                };

                var queryCondition = _queryCondition.Clone();
                queryCondition.Latitude = coord?.Latitude;
                queryCondition.Longitude = coord?.Longtitude;
                queryCondition.IsResetSelect = true;
                queryCondition.IsMapSelect = true;

                return await _kvService.QueryKvCustomerListAsync(queryCondition, queryParams, cancellationToken)
                    .ContinueWith(item =>
                {
                    // A null result leaves MapMarkerSources empty and returns null instead of a
                    // marker list.
                    var items = item.Result?.Items;

                    //同时存取起来
                    MapMarkerSources.Clear();
                    if (items != null)
                    {
                        MapMarkerSources.AddRange(items);
                    }

                    //mark信息
                    return items?.Select(
                        b => new MarkerInfo()
                        {
                            Latitude = b.Latitude.GetValueOrDefault(),
                            Longitude = b.Longitude.GetValueOrDefault(),
                            Title = b.Id.ToString(),
                            AssetIconFileName  = b.IsConsociation ? "ICON_MARKER_HASBILL.png" : "ICON_MARKER_NOBILL.png"
                        })?.ToList();
                });

            }
        }

        public override async Task MarkerClickAsync(string markerTitle)
        {
            // Titles that are not numeric, and so were not produced by FetchMarkersAsync, are
            // ignored.
            if (!long.TryParse(markerTitle, out var customerId)) {
                return;
            }

            var item = MapMarkerSources.FirstOrDefault(t => t.Id == customerId);
            if (item != null)
            {
                // The marker is switched to its selected icon, and the popup's close callback
                // switches it back to the normal one.
                ClickedMarkerIcon = item.IsConsociation ? "ICON_MARKER_HASBILL_SELECTED.png" : "ICON_MARKER_NOBILL_SELECTED.png";
                await NavigationHelper.PushPopupAsync<CustomerKvMapDetailPage>(new CustomerKvMapDetailPage(item
                    , _currentLocationInfo
                    , () =>
                    {
                        ClickedMarkerIcon = item.IsConsociation ? "ICON_MARKER_HASBILL.png" : "ICON_MARKER_NOBILL.png";
                        //隐藏Marker选中
                    }), landscapeControl: _customerListPreseneter as ILandscapeControl);
            }
        }
    }
}
