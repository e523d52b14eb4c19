/*
 * Keeps a paged, searchable list of subsidiary customers and a map of the same customers for one
 * customer-list tab. When the presenter reports new search or filter arguments, the query
 * condition is rebuilt and `Refresh` runs: it resets to page 1, replaces the cancellation token
 * source and reloads the list. Setting `LoadMoreStatus` to LOADING or RELOADING fetches the next
 * page or the same page again. Each page gets distances from the current location before it is
 * appended to `CustomerCollection`. Map markers are fetched with a copy of the condition and
 * cached, so a marker tap can be resolved back to its customer.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Controls.Land;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Customer.Fb;
using LanvoBex.Mobile.Core.Views.Customer;
using LanvoBex.Mobile.Core.Views.Customer.Subsidiary;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Customer.Subsidiary;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Essentials;
using Xamarin.Forms;
using Location = Xamarin.Essentials.Location;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Subsidiary
{
    /// <summary>
    /// Shares one `_queryCondition` between list paging and map fetching, and updates it in place
    /// when the presenter reports a location change.
    /// </summary>
    public class SubsidiaryCustomerListViewModel : TabViewModel
    {
        /// <summary>
        /// A returned page shorter than this count marks the list as finished (END); a full page
        /// leaves paging IDLE.
        /// </summary>
        private const int DEFAULT_PAGE_SIZE = 10;

        private readonly ICustomerService     _customerService;
        private          LoadMoreStatus       _loadMoreStatus;
        private          bool                 _loadMoreEnable;
        private          CustomerListViewModel _customerListPresenter;
        private          string               _customerType = "formal";
        /// <summary>
        /// The page number starts at 1. `Refresh` resets it to 1, and `LoadMore` increments it
        /// before loading.
        /// </summary>
        private          int                  _pageIndex    = 1;
        /// <summary>
        /// Built from null arguments in the constructor and replaced on each filter change.
        /// Location updates change its coordinates in place.
        /// </summary>
        private SubsidiaryCustomerQueryCondition _queryCondition;
        /// <summary>
        /// One source is used per refresh, and `LoadAsync` reads its token. It is only created in
        /// `CancelPrevRequest`, so `Refresh` must run before any load. Cancelling the old source
        /// makes an in-flight load end in a cancellation, which `LoadAsync` absorbs.
        /// </summary>
        private CancellationTokenSource _uniqueRequestControlTokenSource;
        
        /// <summary>
        /// Holds the last marker batch, which `FetchMarkersAsync` replaces as a whole.
        /// `MarkerClickAsync` finds a customer here by the id stored in the marker title.
        /// </summary>
        private List<SubsidiaryCustomerItemDto> MapMarkerSources { get; } = new List<SubsidiaryCustomerItemDto>();


        /// <summary>
        /// The last location pushed by the presenter, which may be null. Distance calculation
        /// prefers it over the query condition's coordinates.
        /// </summary>
        private AMapLocationInfo _currentLocation;

        public event EventHandler LoadCompleted;

        public SubsidiaryCustomerListViewModel(CustomerListViewModel presenter, string title) : base(presenter, title)
        {
            _customerListPresenter =  presenter;
            // The condition is built before the location handler is attached, because
            // `OnLocationChanged` only writes coordinates into a non-null condition.
            _queryCondition        =  GenerateQueryCondition(null);
            UpdateQueryHandlerBinding();
            presenter.LocationChanged += OnLocationChanged;

            _customerService       =  GetService<ICustomerService>();
            EventBus.Current.LogStatusOut += OnUserLogOut;
        }

        public override string HintPlaceHolder { get => "搜索客户名称/代码"; }

        public bool IsLogin => !AuthorizationServices.Unauthenticated;
        
        public ImageSource BadgeImageSource { get; set; } = BadgeHelper.Current.DefaultIcon;

        public ObservableRangeCollection<SubsidiaryCustomerItemDto> CustomerCollection { get; set; } = new ObservableRangeCollection<SubsidiaryCustomerItemDto>();

        private bool IsItemRunning { get; set; }

        public LoadMoreStatus LoadMoreStatus
        {
            get => _loadMoreStatus;
            // Assigning LOADING starts the next page and RELOADING repeats the current page. The
            // switch runs even when the value is unchanged. The END, IDLE and FAIL values that
            // `LoadAsync` assigns start no load.
            set
            {
                SetProperty(ref _loadMoreStatus, value);
                switch (value)
                {
                    case LoadMoreStatus.LOADING:
                        LoadMore();
                        break;
                    case LoadMoreStatus.RELOADING:
                        LoadMore(false);
                        break;
                }
            }
        }

        public bool LoadMoreEnable
        {
            get => _loadMoreEnable;
            set => SetProperty(ref _loadMoreEnable, value);
        }

        public ICommand GotoCustomerEditCommand
        {
            get
            {
                // `IsItemRunning` is true while the detail page is being pushed, and the
                // canExecute delegate reads it.
                return new Command<ItemTappedEventArgs>(async arg =>
                {
                    if (arg.Item is SubsidiaryCustomerItemDto customerQueryRet)
                    {
                        IsItemRunning = true;
                        long customerId = customerQueryRet.Id;
                        // `showType` is 1 only when `IsShowReply` is true; null or false gives 0.
                        int showType = customerQueryRet.IsShowReply.HasValue && customerQueryRet.IsShowReply.Value ? 1 : 0;
                        // When the detail page calls back, this clears the reply flag on the same
                        // list item and raises its change so the row updates.
                        await NavigationHelper.PushPageAsync(new SubsidiaryCustomerDetailPage(customerId, showType, () =>
                        {
                            customerQueryRet.IsShowReply = false;

                            customerQueryRet.RaisePropertyChanged(nameof(customerQueryRet.IsShowReply));
                        }), true, false, _customerListPresenter);
                        IsItemRunning = false;
                    }
                }, arg => !IsItemRunning);
            }
        }


        public ICommand RefreshCommand
        {
            get
            {
                return new Command(async () =>  {
                    // Any exception from forcing a location fix is ignored, so the refresh still
                    // runs after a failed location attempt.
                    await _customerListPresenter.ParentViewModel.ForceLocationAsync().IgnoreExceptionAsync(true);
                    Refresh();
                });
            }
        }

        public ICommand CallTelephoneCommand
        {
            get
            {
                return new Command<string>(phoneNumber =>
                {
                    if (!string.IsNullOrEmpty(phoneNumber))
                    {
                        PhoneDialer.Open(phoneNumber);
                    }
                });
            }
        }


        public override CustomerListTab Tab => CustomerListTab.SubsidiaryCustomer;

        #region Event Handlers

        protected override void OnDetailItemBack()
        {
            base.OnDetailItemBack();
            // The presenter is used through its landscape interface, and the null check covers a
            // missing presenter.
            ILandscapeControl landscapeControl = _customerListPresenter;
            if (landscapeControl != null)
            {
                landscapeControl.LandScapePageDetail = LandscapeLayoutPage.EmptyPage;
            }
        }
        
        private void OnLocationChanged(object sender, AMapLocationInfo e)
        {
            _currentLocation = e;
            if (_queryCondition != null)
            {
                // A null location writes 0. `LoadAsync` treats 0 as an unknown position and sets
                // each customer's distance to -1.
                _queryCondition.Latitude = e?.Latitude   ?? 0;
                _queryCondition.Longitude = e?.Longitude ?? 0;
            }
        }
        
        private void OnParentRemoved(object sender, EventArgs e)
        {
            EventBus.Current.LogStatusOut -= OnUserLogOut;
            CancelActivities();
        }

        private void OnQueryCustomerClientParamChanged(object sender, SubsidiaryCustomerClientQueryArgs e)
        {
            // The whole condition is replaced, so earlier filters are not merged. Coordinates fall
            // back to `_currentLocation` when the arguments carry none.
            _queryCondition = GenerateQueryCondition(e);
            Refresh();
        }

        private void UpdateQueryHandlerBinding()
        {
            _customerListPresenter.SubsidiaryCustomerParamChanged += OnQueryCustomerClientParamChanged;
        }

        private void OnUserLogOut(object sender, EventArgs e)
        {
            // Logging out empties the list and hides the load-more footer. `IsLogin` is raised so
            // bindings read it again.
            CustomerCollection.Clear();
            LoadMoreEnable = false;
            RaisePropertyChanged(nameof(IsLogin));
        }
        
        #endregion

        #region Private Method

        private async void Refresh()
        {
            // The page is reset before the login check, so even a refused refresh leaves paging at
            // page 1.
            _pageIndex = 1;
            if (!CheckLogin())
            {
                return;
            }
            // Cancelling the previous request first means a slower earlier load cannot replace
            // this refresh's results.
            CancelPrevRequest();
            BeginRefreshing();
            
            // Marker filling is queued on the main thread and not awaited, so it runs alongside
            // the page-1 list load.
            Device.BeginInvokeOnMainThread(FillMarkersNotWaitAsync);
            await LoadAsync(true);
            EndRefreshing();
        }
        
        /// <summary>
        /// `increasePage` false asks for the same page again. For example, if page 3 fails,
        /// RELOADING requests page 3 again and LOADING requests page 4.
        /// </summary>
        private async void LoadMore(bool increasePage = true)
        {
            if (increasePage)
            {
                _pageIndex++;
            }
            await LoadAsync(false);
        }
        
        
        /// <summary>
        /// Coordinates come from the argument location first, then `_currentLocation`, then 0. The
        /// search type picks a single field for the keyword, and a null or unknown type falls back
        /// to `CodeOrName`. For example, `SearchType` "PinCode" with keyword "123" sets only
        /// `PinCode`.
        /// </summary>
        public SubsidiaryCustomerQueryCondition GenerateQueryCondition(SubsidiaryCustomerClientQueryArgs e)
        {
            SubsidiaryCustomerQueryCondition condition = new SubsidiaryCustomerQueryCondition
            {
                IsValid               = true,
                Latitude              = e?.Location?.Latitude ?? _currentLocation?.Latitude  ?? 0,
                Longitude             = e?.Location?.Longtitude ?? _currentLocation?.Longitude ?? 0
            };

            if (e != null)
            {
                if (!string.IsNullOrEmpty(e.SearchKeyword))
                {
                    switch (e.SearchType ?? "")
                    {
                        case "CodeOrName": condition.CodeOrName = e.SearchKeyword; break;
                        case "PinCode": condition.PinCode = e.SearchKeyword; break;
                        case "DetalAddr": condition.DetalAddr = e.SearchKeyword; break;
                        default: condition.CodeOrName = e.SearchKeyword; break;
                    }
                }

                if (e.FilterParameter != null)
                {
                    // A channel id of 0 or below leaves the channel filter unset.
                    if (e.FilterParameter.ChannelId > 0)
                    {
                        condition.CustChannelTypeIds = new List<long> { e.FilterParameter.ChannelId };
                    }
                    condition.CustomerLables       = e.FilterParameter.CustomerStatus;
                    condition.CustTypeIds          = e.FilterParameter.Types;
                    condition.NextVisitTypes       = e.FilterParameter.NextVisitTypes;
                    condition.IsImageStore         = e.FilterParameter.IsImageStore;
                    // Only the first create type is used: `IsQuick` is true when it is Fast. A
                    // null or empty list leaves `IsQuick` unset.
                    if (e.FilterParameter.CreateTypes != null && e.FilterParameter.CreateTypes.Any())
                    {
                        condition.IsQuick = e.FilterParameter.CreateTypes[0] == CustomerCreateType.Fast;
                    }
                }
            }
            return condition;
        }

        private async Task LoadAsync(bool isRefresh)
        {
            try
            {
                // `IsResetSelect` is true only for a refresh; it is false for a page appended by
                // load-more.
                _queryCondition.IsResetSelect = isRefresh;
                PagedResultDto<SubsidiaryCustomerItemDto> queryReult = await _customerService.QuerySubsidiaryCustomerListAsync(_queryCondition, new QueryPageParams
                {
                    PageSize = DEFAULT_PAGE_SIZE,
                    PageNum = _pageIndex
                }, _uniqueRequestControlTokenSource.Token);

                var list = queryReult.Items;
                // The distances are computed here, before the -1 pass below, so that pass still
                // marks the customers whose distance is unknown.
                var processedItems = await CalculatDistanceList(list,_uniqueRequestControlTokenSource.Token);
                if (isRefresh)
                {
                    CustomerCollection.Clear();
                }

                // An empty first page hides the footer. An empty later page takes the else branch
                // and ends as END, since 0 is less than 10.
                if (!list.Any() && isRefresh)
                {
                    LoadMoreEnable = false;
                }
                else
                {
                    if (!LoadMoreEnable)
                    {
                        LoadMoreEnable = true;
                    }

                    // With a page size of 10, 10 items give IDLE and 7 give END. When the total is
                    // an exact multiple of 10, the next LOADING fetches an empty page and then
                    // reaches END.
                    if (list.Count < DEFAULT_PAGE_SIZE)
                    {
                        LoadMoreStatus = LoadMoreStatus.END;
                    }
                    else
                    {
                        LoadMoreStatus = LoadMoreStatus.IDLE;
                    }
                }
                
                foreach (SubsidiaryCustomerItemDto item in list)
                {
                    // The distance becomes -1 when either coordinate of the query or of the item
                    // is 0, or when a query coordinate is null.
                    if ((_queryCondition.Latitude ?? 0) == 0 ||
                        (_queryCondition.Longitude ?? 0) == 0 ||
                        item.Latitude == 0 || 
                        item.Longitude == 0)
                    {
                        item.Distance = -1;
                    }
                }
                
                // `processedItems` holds the same objects as `list` after the -1 pass, or is
                // `list` itself when no location was known.
                CustomerCollection.AddRange(processedItems, NotifyCollectionChangedAction.Add);

                LoadCompleted?.Invoke(this, EventArgs.Empty);
            }
            catch (TaskCanceledException)
            {
                // A cancelled refresh changes nothing. A cancelled load-more returns to IDLE so
                // the footer can start another load.
                if (isRefresh == false)
                {
                    LoadMoreStatus = LoadMoreStatus.IDLE;
                }
            }
            catch (OperationCanceledException)
            {
                if (isRefresh == false)
                {
                    LoadMoreStatus = LoadMoreStatus.IDLE;
                }
            }
            catch (Exception ex)
            {
                // For a refresh, a cancellation found by `FindException` is silent and other
                // errors are shown as a toast. For load-more, such a cancellation returns paging
                // to IDLE and other errors set FAIL.
                if (isRefresh)
                {
                    if (FindException(ex) is TaskCanceledException) return;

                    DialogService.Toast(GetMessageForHttpException(ex));
                }
                else if (FindException(ex) is TaskCanceledException)
                {
                    LoadMoreStatus = LoadMoreStatus.IDLE;
                }
                else
                {
                    LoadMoreStatus = LoadMoreStatus.FAIL;
                }
            }
        }

        #endregion

        #region Helper Method

        /// <summary>
        /// 赋值计算距离
        /// </summary>
        /// <param name="customers"></param>
        /// <param name="cancellationToken"></param>
        private async Task<IEnumerable<SubsidiaryCustomerItemDto>> CalculatDistanceList(IEnumerable<SubsidiaryCustomerItemDto> customers, CancellationToken cancellationToken = default)
        {
            // `_currentLocation` is preferred over the query condition's coordinates. When neither
            // gives both values, the input is returned unchanged.
            var lat = _currentLocation?.Latitude ?? _queryCondition?.Latitude;
            var lng = _currentLocation?.Longitude ?? _queryCondition?.Longitude;
            
            // The work runs on the thread pool. The token only prevents the task from starting if
            // cancellation was already requested.
            return lat.HasValue && lng.HasValue ? await Task.Run(() =>
            {
                Location start = new Location { Latitude  = lat.Value, Longitude = lng.Value };

                return customers?.Select(customer =>
                {
                    // Customers with a 0 coordinate keep their existing distance.
                    if (customer.Latitude != 0d && customer.Longitude != 0d)
                    {
                        Location stop = new Location { Latitude = customer.Latitude, Longitude = customer.Longitude };
                        var distance = Location.CalculateDistance(start, stop, DistanceUnits.Kilometers);
                        // The kilometre result is stored in metres; for example, 1.25 km becomes
                        // 1250.
                        customer.Distance = distance * 1000;
                    }

                    return customer;
                }).ToList();
            }, cancellationToken) : customers;
        }

        #endregion

        #region Token

        /// <summary>
        /// Cancels and drops the current source only if it has not been cancelled yet. With the
        /// default `true`, a fresh source is always created afterwards.
        /// </summary>
        private void CancelPrevRequest(bool reGenerateTokenSource = true)
        {
            if (_uniqueRequestControlTokenSource != null &&
                !_uniqueRequestControlTokenSource.IsCancellationRequested)
            {
                _uniqueRequestControlTokenSource.Cancel();
                _uniqueRequestControlTokenSource = null;
            }
            if (reGenerateTokenSource)
            {
                _uniqueRequestControlTokenSource = new CancellationTokenSource();
            }
        }

        #endregion

        #region Refereshing

        /// <summary>
        /// When the user is logged out, any shown busy indicator is cleared and the caller is told
        /// to stop.
        /// </summary>
        private bool CheckLogin()
        {
            if(!IsLogin)
            {
                if(IsBusy)
                {
                    EndRefreshing();
                }
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// `IsBusy` is read now but set later on the main thread. A second call made before that
        /// update runs could queue another set.
        /// </summary>
        private void BeginRefreshing()
        {
            if(!IsBusy)
            {
                Device.BeginInvokeOnMainThread(() =>
                 {
                     IsBusy = true;
                 });
            }
        }
        
        private void EndRefreshing()
        {
            if(IsBusy)
            {
                Device.BeginInvokeOnMainThread(()=>
                {
                    IsBusy = false;
                });
            }
        }
        #endregion

        #region Map

        public override async Task<List<MarkerInfo>> FetchMarkersAsync(int size, Latlng coord, CancellationToken cancellationToken = default)
        {
            // The condition is cloned so that the map query's centre, `IsMapSelect` and
            // `IsResetSelect` do not change the list's condition.
            SubsidiaryCustomerQueryCondition condition = _queryCondition.Clone();
            // The map centre replaces the location; a null coordinate sends null latitude and
            // longitude.
            condition.Latitude = coord?.Latitude;
            condition.Longitude = coord?.Longtitude;
            condition.IsResetSelect = true;
            condition.IsMapSelect = true;
            
            // The first page is requested with the size the map asks for, so one call returns the
            // whole marker batch.
            return await _customerService.QuerySubsidiaryCustomerListAsync(condition, new QueryPageParams
            {
                PageNum = 1,
                PageSize = size
            }, cancellationToken).ContinueWith<List<MarkerInfo>>(task =>
            {
                // Reading `task.Result` rethrows a failed query as an AggregateException. A null
                // result or null items clears the cache and returns null markers.
                List<SubsidiaryCustomerItemDto> list = task.Result?.Items;
                MapMarkerSources.Clear();
                if (list != null)
                {
                    MapMarkerSources.AddRange(list);
                }
                var markers = list?.Select(item =>
                {
                    // The title carries the customer id as text, and the icon depends on whether
                    // the customer has a bill date.
                    return new MarkerInfo
                    {
                        Latitude = item.Latitude,
                        Longitude = item.Longitude,
                        Title = item.Id.ToString(),
                        AssetIconFileName = item.HasDoBillDate ? "ICON_MARKER_HASBILL.png" : "ICON_MARKER_NOBILL.png"
                    };
                });
                return markers?.ToList();
            });
        }

        public override async Task MarkerClickAsync(string markerTitle)
        {
            // A title that is not a number, or an id missing from the last batch, does nothing.
            if(long.TryParse(markerTitle, out var customerId))
            {
                SubsidiaryCustomerItemDto item = MapMarkerSources.FirstOrDefault(t=>t.Id==customerId);
                if(item!=null)
                {
                    var customer = new CustomerItemViewModel
                                   {
                                       Id = item.Id,
                                       Name = item.DisplayName,
                                       Address = item.CustAddr,
                                       Channel = item.CustChannelTypeName,
                                       Code = item.Code,
                                       Contact = item.Contact,
                                       Phone = item.ContactTel,
                                       Type = item.CustTypeName,
                                       Avatar = item.FullPhotoPath,
                                       Latitude = item.Latitude,
                                       Longitude = item.Longitude,
                                       SourceSysTypeId = item.SourceSysTypeId,
                                       DoBillDate=item.DoBillDate,
                                       SourceSysTypeName  =item.SourceSysTypeName,
                                       VisitDate = item.VisitDate                                       
                                   };

                    // The selected icon is shown while the popup is open, and the popup's close
                    // callback restores the normal icon.
                    ClickedMarkerIcon = item.HasDoBillDate? "ICON_MARKER_HASBILL_SELECTED.png" : "ICON_MARKER_NOBILL_SELECTED.png";
                    // 地图上的客户点击
                    await NavigationHelper.PushPopupAsync(new CustomerClientMapDetailPage(customer, _currentLocation, () =>
                    {
                        ClickedMarkerIcon = item.HasDoBillDate? "ICON_MARKER_HASBILL.png" : "ICON_MARKER_NOBILL.png";
                    }), true, _customerListPresenter);
                }
            }
        }

        #endregion



    }
}
