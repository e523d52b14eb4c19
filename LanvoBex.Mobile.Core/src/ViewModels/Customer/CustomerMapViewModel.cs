/*
 * Shows customer records as map markers for a customer list with five tabs: customer clients,
 * DalviTor terminals, subsidiary customers, Kv customers and HighSeas customers. The presenter
 * passed to the constructor raises tab-change and filter-change events. Each filter event rebuilds
 * that tab's query condition, requests fresh data through ICustomerService or IKaService, and then
 * rebuilds Markers for the current tab when the map is shown. A camera move writes the new map
 * centre into every non-null query condition and reloads all five lists at once. Each tab has its
 * own data collection, cancellation source and error flag, and each marker's Title holds the
 * record Id so that a tap can find the record again and open a detail popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Customer.Fb;
using LanvoBex.Mobile.Core.ViewModels.Customer.Subsidiary;
using LanvoBex.Mobile.Core.ViewModels.Kv;
using LanvoBex.Mobile.Core.Views.Customer;
using LanvoBex.Mobile.Core.Views.Customer.Fb;
using LanvoBex.Mobile.Core.Views.Customer.Subsidiary;
using LanvoBex.Mobile.Core.Views.Kv;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Customer.Subsidiary;
using LanvoBex.Mobile.Data.Request.Kv;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Essentials;
using static LanvoBex.Mobile.Core.Controls.AMapView;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public class CustomerMapViewModel : ViewModelBase
    {
        /// <summary>
        /// Used as the page size for the client search and the Kv query, always with page 1, so one
        /// request can return up to 9999 records for the map.
        /// </summary>
        private const int MAX_REQUEST_ITEMS = 9999;
        /// <summary>
        /// Decides which collection feeds Markers, which tab's request may turn on IsLoading, which
        /// detail popup a marker tap opens, and whether a failed request shows a toast.
        /// </summary>
        private CustomerListTab _currentTab = CustomerListTab.CustomerClient;
        /// <summary>
        /// Gates UpdateMarkers. While false, data requests still run and fill their collections,
        /// but Markers is not rebuilt until the flag turns true again.
        /// </summary>
        private bool _mapViewShown;

        private bool _isLoading;

        private ICustomerService _customerService;
        private ICustomerListPresenter _customerListPresenter;
        /// <summary>
        /// One query condition per tab. Filter events replace a condition with a newly generated
        /// object, while CameraChangedCommand only overwrites Latitude and Longitude on the
        /// existing one, so the filters survive camera moves.
        /// </summary>
        private CustomerQueryCondition _clientQueryCondition;
        private CustomerQueryCondition _dalviTorTerminalQueryCondition;
        private SubsidiaryCustomerQueryCondition _subsidiaryQueryCondition;
        private HighSeasCustomerListQueryCondition _highSeasQueryCondition;
        private KvCustomerListQueryCondition _kaQueryCondition;
        private IKaService _kaService;

        /// <summary>
        /// Last camera target from CameraChangedCommand, and null until the first camera change.
        /// The client, terminal, subsidiary and Ka condition builders prefer it over the location
        /// carried by a filter event.
        /// </summary>
        private Latlng _currentCoord;
        /// <summary>
        /// Last device location from LocatedCommand. It is the fallback centre for the HighSeas
        /// condition and is handed to every detail popup.
        /// </summary>
        private AMapLocationInfo _currentLocation;
        private IAMapService _mapService;

        /// <summary>
        /// The only marker collection. It holds markers for the current tab alone and is rebuilt in
        /// full by the UpdateMarks and UpdateMarkersWith methods.
        /// </summary>
        public ObservableRangeCollection<MarkerInfo> Markers { get; set; } = new ObservableRangeCollection<MarkerInfo>();
        public ObservableRangeCollection<CustomerQueryRetDto> CustomerClientDatas { get; set; } =
            new ObservableRangeCollection<CustomerQueryRetDto>();
        public ObservableRangeCollection<CustomerQueryRetDto> DalviTorTerminalList { get; } =
            new ObservableRangeCollection<CustomerQueryRetDto>();
        public ObservableRangeCollection<SubsidiaryCustomerItemDto> SubsidiaryCustomerItemDatas { get; set; } =
            new ObservableRangeCollection<SubsidiaryCustomerItemDto>();
        public ObservableRangeCollection<HighSeasCustomerItemDto> HighSeasCustomerDatas { get; } =
            new ObservableRangeCollection<HighSeasCustomerItemDto>();
        public ObservableRangeCollection<CustomerKvListItemDto> CustomerKvDatas { get; set; } =
            new ObservableRangeCollection<CustomerKvListItemDto>();

        /// <summary>
        /// Each source is non-null while a request for its tab is in flight. It is set to null when
        /// that request succeeds or fails with a non-cancellation error. Starting a new request for
        /// the same tab cancels the previous source first.
        /// </summary>
        private CancellationTokenSource _clientRequestTokenSource;
        private CancellationTokenSource _kaRequestTokenSource;
        private CancellationTokenSource _highSeasRequestTokenSource;
        private CancellationTokenSource _subsidiaryRequestTokenSource;
        private CancellationTokenSource _dalviTorTerminalTokenSource;

        /// <summary>
        /// The conditions are built with null arguments, so they carry no filters. At this point
        /// _currentCoord and _currentLocation are still null, so the client, terminal, subsidiary
        /// and Ka conditions have no centre and the HighSeas one gets 0, 0. No request is started
        /// here: data first arrives on a camera change or a filter event.
        /// </summary>
        public CustomerMapViewModel(ICustomerListPresenter customerListPresenter,
            CustomerListTab currentTab = CustomerListTab.CustomerClient, bool mapShown = false) : base()
        {
            CameraMoveType = CameraMoveType.MoveToLocation;
            _clientQueryCondition = GenerateClientQueryCondition(null);
            _dalviTorTerminalQueryCondition = GenerateDalviTorTerminalQueryCondition(null);
            _subsidiaryQueryCondition = GenerateSubsidiaryQueryCondition(null);
            _mapService = DependencyService.Get<IAMapService>();
            _kaQueryCondition = GenrateKaQueryCondition(null);
            _highSeasQueryCondition = GenerateHighSeasQueryCondition(null);
            _customerListPresenter = customerListPresenter;
            _currentTab = currentTab;
            _mapViewShown = mapShown;
            _customerService = this.GetService<ICustomerService>();
            _kaService = this.GetService<IKaService>();
            // These subscriptions let the presenter hold a reference to this view model through
            // its handlers for as long as the presenter's events keep them.
            customerListPresenter.CustomerListTabChanged += OnCustomerListTabChanged;
            ChangeFilterParamBinding();
        }

        /// <summary>
        /// A new Command is created each time the property is read. The marker title is parsed back
        /// to the Id written by the marker builders. For example, the title "1234" becomes id 1234
        /// and is then looked up in the current tab's collection. Arguments of another type, or
        /// titles that are not integers, are ignored.
        /// </summary>
        public ICommand MarkerClickCommand => new Command(param =>
        {
            if (!(param is MarkerClickArgs eventArgs))
            {
                return;
            }

            if (!int.TryParse(eventArgs.MarkerTitle, out var id))
            {
                return;
            }
            // Dispatches on the current tab because Markers only holds markers for that tab, so
            // the Id must be looked up in the matching collection.
            switch (_currentTab)
            {
                case CustomerListTab.CustomerClient:
                    ShowCustomerClientDetail(id);
                    break;
                case CustomerListTab.DalviTorTerminal:
                    ShowDalviTorTerminalDetail(id);
                    break;
                case CustomerListTab.SubsidiaryCustomer:
                    ShowSubsidiaryCustomerDetail(id);
                    break;
                case CustomerListTab.CustomerKv:
                    ShowCustomerKvDetail(id);
                    break;
                case CustomerListTab.HighSeasCustomer:
                    ShowHighSeasCustomerDetail(id);
                    break;
            }
        });

        /// <summary>
        /// The async lambda makes this a fire-and-forget handler. All tabs are reloaded for the new
        /// centre, not only the current one, so switching tabs later finds data for the same area.
        /// </summary>
        public ICommand CameraChangedCommand => new Command(async param =>
        {
            if (!(param is CameraChangeArgs eventArgs))
            {
                return;
            }

            // The stored target also becomes the preferred centre for conditions built by later
            // filter events.
            _currentCoord = eventArgs.Target;
            var tasks = new List<System.Threading.Tasks.Task>();
            if (_clientQueryCondition != null)
            {
                _clientQueryCondition.Latitude = _currentCoord.Latitude;
                _clientQueryCondition.Longitude = _currentCoord.Longtitude;
                // false keeps each request from clearing IsLoading on its own. The command clears
                // it once, after the batch has finished.
                tasks.Add(RequestCustomerClientDatasAsync(false));
            }

            if (_dalviTorTerminalQueryCondition != null)
            {
                _dalviTorTerminalQueryCondition.Latitude = _currentCoord.Latitude;
                _dalviTorTerminalQueryCondition.Longitude = _currentCoord.Longtitude;
                tasks.Add(RequestDalviTorTerminalListAsync(false));
            }

            if (_kaQueryCondition != null)
            {
                _kaQueryCondition.Latitude = _currentCoord.Latitude;
                _kaQueryCondition.Longitude = _currentCoord.Longtitude;
                tasks.Add(RequestCustomerKvDatasAsync(false));
            }

            if (_highSeasQueryCondition != null)
            {
                _highSeasQueryCondition.Latitude = _currentCoord.Latitude;
                _highSeasQueryCondition.Longitude = _currentCoord.Longtitude;
                tasks.Add(RequestHighSeasCustomerDatasAsync(false));
            }

            if (_subsidiaryQueryCondition != null)
            {
                _subsidiaryQueryCondition.Latitude = _currentCoord.Latitude;
                _subsidiaryQueryCondition.Longitude = _currentCoord.Longtitude;
                tasks.Add(RequestSubsidiaryCustomerDatasAsync(false));
            }

            try
            {
                // WaitAll runs on a thread-pool thread so that the UI thread stays free. The
                // request methods resume on the captured UI context after their awaits, so
                // blocking that thread here would stop them from finishing.
                await System.Threading.Tasks.Task.Run(() =>
                {
                    System.Threading.Tasks.Task.WaitAll(tasks.ToArray());
                });
            }
            catch
            {
                /*ignore*/
            }
            // Loading is turned off only if the Ka, client and HighSeas token sources are all
            // null, which means none of those requests is still in flight.
            if (IsLoading && _kaRequestTokenSource == null && _clientRequestTokenSource == null && _highSeasRequestTokenSource == null)
            {
                IsLoading = false;
            }
        });

        public ICommand LocatedCommand => new Command(param =>
        {
            // Only EventArg<AMapLocationInfo> arguments update the location. Anything else leaves
            // the last known location in place.
            if (param is EventArg<AMapLocationInfo> eventArgs)
            {
                _currentLocation = eventArgs.Data;
            }
        });

        /// <summary>
        /// Each flag is true when the last request for its tab failed with a non-cancellation
        /// error, and is reset to false when the next request for that tab starts. UpdateMarkers
        /// uses these flags to retry a failed load once.
        /// </summary>
        private bool RequestClientError { get; set; }
        private bool RequestKaError { get; set; }
        private bool RequestHighSeasError { get; set; }
        private bool RequestSubsidiaryError { get; set; }
        private bool RequestDalviTorTerminalError { get; set; }

        /// <summary>
        /// Bound busy state. A request sets it to true only when its tab is the current one, but
        /// any request started with hideLoading true clears it when it finishes.
        /// </summary>
        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }

        private Latlng _markerAnchor;
        public Latlng MarkerAnchor
        {
            get => _markerAnchor;
            set => SetProperty(ref _markerAnchor, value);
        }

        private CameraMoveType _cameraMoveType;
        /// <summary>
        /// Set to MoveToLocation in the constructor and otherwise left for the view to read.
        /// </summary>
        public CameraMoveType CameraMoveType
        {
            get => _cameraMoveType;
            set => SetProperty(ref _cameraMoveType, value);
        }

        private string _clickedMarkerIcon;
        /// <summary>
        /// Holds the selected icon variant while a detail popup is open. The popup's close callback
        /// sets it back to the normal icon for the same record.
        /// </summary>
        public string ClickedMarkerIcon
        {
            get => _clickedMarkerIcon;
            set => SetProperty(ref _clickedMarkerIcon, value);
        }

        private void OnCustomerListTabChanged(object sender, TabChangedEventArgs e)
        {
            // The tab is always recorded. Markers are rebuilt only when the map is visible;
            // otherwise they stay as they were until the map is shown again.
            _currentTab = e.Tab;
            if (_mapViewShown)
            {
                UpdateMarkers();
            }
        }


        /// <summary>
        /// Async void, so callers do not wait for it. If the current tab's last request failed, it
        /// reloads that tab once and then calls itself with false, so a second failure cannot loop.
        /// For example, a failed client load followed by a tab switch causes one new SearchAsync
        /// call. If that call fails too, markers are built from whatever CustomerClientDatas still
        /// holds, because the collections are only cleared after a successful request.
        /// </summary>
        private async void UpdateMarkers(bool checkAndRequestIfEmpty = true)
        {
            if (!_mapViewShown)
            {
                return;
            }

            switch (_currentTab)
            {
                case CustomerListTab.CustomerClient:
                    if (checkAndRequestIfEmpty && RequestClientError)
                    {
                        await RequestCustomerClientDatasAsync();
                        UpdateMarkers(false);
                        return;
                    }
                    UpdateMarksWithCustomerClient();
                    break;
                case CustomerListTab.DalviTorTerminal:
                    if (checkAndRequestIfEmpty && RequestDalviTorTerminalError)
                    {
                        await RequestDalviTorTerminalListAsync();
                        UpdateMarkers(false);
                        return;
                    }
                    UpdateMarksWithDalviTorTerminal();
                    break;
                case CustomerListTab.CustomerKv:
                    if (checkAndRequestIfEmpty && RequestKaError)
                    {
                        await RequestCustomerKvDatasAsync();
                        UpdateMarkers(false);
                        return;
                    }
                    UpdateMarkersWithCustomerKv();
                    break;
                case CustomerListTab.HighSeasCustomer:
                    if (checkAndRequestIfEmpty && RequestHighSeasError)
                    {
                        await RequestHighSeasCustomerDatasAsync();
                        UpdateMarkers(false);
                        return;
                    }
                    UpdateMarkersWithHighSeasCustomer();
                    break;
                case CustomerListTab.SubsidiaryCustomer:
                    if (checkAndRequestIfEmpty && RequestSubsidiaryError)
                    {
                        await RequestSubsidiaryCustomerDatasAsync();
                        UpdateMarkers(false);
                        return;
                    }
                    UpdateMarksWithSubsidiaryCustomer();
                    break;
                default:
                    // A tab value not listed above leaves the map with no markers.
                    Markers.Clear();
                    break;
            }
        }

        private void OnCustomerListMapShownChanged(object sender, ShowMapEventArgs e)
        {
            // Showing the map triggers a rebuild. Hiding it only records the flag.
            _mapViewShown = e.MapViewShown;
            if (_mapViewShown)
            {
                UpdateMarkers();
            }
        }

        /// <summary>
        /// Markers are gathered into a list first and handed to ReplaceRange in a single call,
        /// rather than being added to Markers one at a time.
        /// </summary>
        private void UpdateMarksWithCustomerClient()
        {
            Markers.Clear();
            var needAddMarkers = new List<MarkerInfo>();
            foreach (var customer in CustomerClientDatas)
            {
                // Any record whose latitude or longitude is zero or negative is left off the map.
                // This covers records stored with 0, 0 when they have no location.
                if (customer.Latitude <= 0 || customer.Longitude <= 0)
                {
                    continue;
                }
                var markerInfo = new MarkerInfo
                {
                    Latitude = (double)customer.Latitude,
                    Longitude = (double)customer.Longitude,
                    Title = customer.Id.ToString(),
                    AssetIconFileName = customer.HasDoBillDate ? "ICON_MARKER_HASBILL.png" : "ICON_MARKER_NOBILL.png"
                };
                needAddMarkers.Add(markerInfo);
            }
            Markers.ReplaceRange(needAddMarkers);
        }

        /// <summary>
        /// Uses the same filtering, title and icon rules as the client markers, applied to
        /// DalviTorTerminalList.
        /// </summary>
        private void UpdateMarksWithDalviTorTerminal()
        {
            Markers.Clear();
            var needAddMarkers = new List<MarkerInfo>();
            foreach (var customer in DalviTorTerminalList)
            {
                if (customer.Latitude <= 0 || customer.Longitude <= 0)
                {
                    continue;
                }
                var markerInfo = new MarkerInfo
                {
                    Latitude = (double)customer.Latitude,
                    Longitude = (double)customer.Longitude,
                    Title = customer.Id.ToString(),
                    AssetIconFileName = customer.HasDoBillDate ? "ICON_MARKER_HASBILL.png" : "ICON_MARKER_NOBILL.png"
                };
                needAddMarkers.Add(markerInfo);
            }
            Markers.ReplaceRange(needAddMarkers);
        }

        /// <summary>
        /// Uses the same filtering, title and icon rules as the client markers, applied to
        /// SubsidiaryCustomerItemDatas.
        /// </summary>
        private void UpdateMarksWithSubsidiaryCustomer()
        {
            Markers.Clear();
            var needAddMarkers = new List<MarkerInfo>();
            foreach (var subsidiaryCustomer in SubsidiaryCustomerItemDatas)
            {
                if (subsidiaryCustomer.Latitude <= 0 || subsidiaryCustomer.Longitude <= 0)
                {
                    continue;
                }
                var markerInfo = new MarkerInfo
                {
                    Latitude = (double)subsidiaryCustomer.Latitude,
                    Longitude = (double)subsidiaryCustomer.Longitude,
                    Title = subsidiaryCustomer.Id.ToString(),
                    AssetIconFileName = subsidiaryCustomer.HasDoBillDate ? "ICON_MARKER_HASBILL.png" : "ICON_MARKER_NOBILL.png"
                };
                needAddMarkers.Add(markerInfo);
            }
            Markers.ReplaceRange(needAddMarkers);
        }

        /// <summary>
        /// Kv records take their coordinates from GetKaCustomerListItemAddress. Their icon depends
        /// on IsConsociation instead of a bill date, and ShowCustomerKvDetail uses the same test.
        /// </summary>
        private void UpdateMarkersWithCustomerKv()
        {
            Markers.Clear();
            var needAddMarkers = new List<MarkerInfo>();
            foreach (var customer in CustomerKvDatas)
            {
                // The address is fetched once per record, and both the coordinate check and the
                // marker use it.
                var address = customer.GetKaCustomerListItemAddress();
                if (address.Latitude <= 0 || address.Longitude <= 0)
                {
                    continue;
                }
                var markerInfo = new MarkerInfo
                {
                    Latitude = address.Latitude,
                    Longitude = address.Longitude,
                    Title = customer.Id.ToString(),
                    AssetIconFileName = customer.IsConsociation ? "ICON_MARKER_HASBILL.png" : "ICON_MARKER_NOBILL.png"
                };
                needAddMarkers.Add(markerInfo);
            }
            Markers.ReplaceRange(needAddMarkers);
        }

        private void UpdateMarkersWithHighSeasCustomer()
        {
            Markers.Clear();
            var needAddMarkers = new List<MarkerInfo>();
            foreach (var customer in HighSeasCustomerDatas)
            {
                // GeoPointLat.Value and GeoPointLng.Value are read only after this check passes;
                // reading .Value on a null nullable throws.
                if (!customer.HasLocation)
                {
                    continue;
                }
                var markerInfo = new MarkerInfo
                {
                    Latitude = customer.GeoPointLat.Value,
                    Longitude = customer.GeoPointLng.Value,
                    Title = customer.Id.ToString(),
                    AssetIconFileName = "ICON_MARKER_NOBILL.png",
                };
                needAddMarkers.Add(markerInfo);
            }
            Markers.ReplaceRange(needAddMarkers);
        }

        /// <summary>
        /// Called once, from the constructor. Calling it again would subscribe the handlers twice,
        /// so every filter change would trigger two requests for that tab. The terminal filter
        /// event carries the same CustomerClientQueryArgs type as the client one.
        /// </summary>
        private void ChangeFilterParamBinding()
        {
            _customerListPresenter.QueryCustomerClientParamChanged += OnQueryCustomerClientParamChanged;
            _customerListPresenter.QueryCustomerKvParamChanged += OnQueryCustomerKvParamChanged;
            _customerListPresenter.QueryHighSeasCustomerParamChanged += OnQueryHighSeasCustomerParamChanged;
            _customerListPresenter.SubsidiaryCustomerParamChanged += OnQuerySubsidiaryCustomerParamChanged;
            _customerListPresenter.DalviTorTerminalFilterParamChanged += OnQueryDalviTorTerminalParamChanged;
        }

        /// <summary>
        /// Async void event handler. The condition is rebuilt from the event, the data is reloaded,
        /// and markers are refreshed. If this request failed and the Kv tab is current,
        /// UpdateMarkers retries the load once straight away.
        /// </summary>
        private async void OnQueryCustomerKvParamChanged(object sender, CustomerKvQueryArgs e)
        {
            _kaQueryCondition = GenrateKaQueryCondition(e);
            await RequestCustomerKvDatasAsync();
            UpdateMarkers();
        }

        private async void OnQueryCustomerClientParamChanged(object sender, CustomerClientQueryArgs e)
        {
            // The new condition takes its centre from _currentCoord when a camera move has
            // happened; otherwise it uses the location in the event.
            _clientQueryCondition = GenerateClientQueryCondition(e);
            await RequestCustomerClientDatasAsync();
            UpdateMarkers();
        }

        private async void OnQueryDalviTorTerminalParamChanged(object sender, CustomerClientQueryArgs e)
        {
            // Built by the same rules as the client condition, but stored and requested separately
            // for the terminal tab.
            _dalviTorTerminalQueryCondition = GenerateDalviTorTerminalQueryCondition(e);
            await RequestDalviTorTerminalListAsync();
            UpdateMarkers();
        }

        private async void OnQuerySubsidiaryCustomerParamChanged(object sender, SubsidiaryCustomerClientQueryArgs e)
        {
            // The subsidiary builder also maps CreateTypes to IsQuick, so the subsidiary filter
            // can express more than the client one.
            _subsidiaryQueryCondition = GenerateSubsidiaryQueryCondition(e);
            await RequestSubsidiaryCustomerDatasAsync();
            UpdateMarkers();
        }

        private async void OnQueryHighSeasCustomerParamChanged(object sender, HighSeasCustomerQueryArgs e)
        {
            // The HighSeas builder takes its centre from the event or the device location, not
            // from _currentCoord. A camera move later overwrites that centre in place.
            _highSeasQueryCondition = GenerateHighSeasQueryCondition(e);
            await RequestHighSeasCustomerDatasAsync();
            UpdateMarkers();
        }

        /// <summary>
        /// Loads only the first 50 HighSeas records, then works out each record's distance from the
        /// query centre before the list is published.
        /// </summary>
        private async System.Threading.Tasks.Task RequestHighSeasCustomerDatasAsync(bool hideLoading = true)
        {
            RequestHighSeasError = false;
            // Cancels the previous load for this tab so that its late result cannot overwrite this
            // one. The cancelled call fails with a cancellation, which the catch below ignores.
            if (_highSeasRequestTokenSource != null && !_highSeasRequestTokenSource.IsCancellationRequested)
            {
                _highSeasRequestTokenSource.Cancel();
                _highSeasRequestTokenSource = null;
            }
            _highSeasRequestTokenSource = new CancellationTokenSource();
            try
            {
                if (_currentTab == CustomerListTab.HighSeasCustomer)
                {
                    IsLoading = true;
                }
                var result = await _customerService.QueryHighSeasListAsync(_highSeasQueryCondition, new QueryPageParams
                {
                    PageNum = 1,
                    PageSize = 50
                }, _highSeasRequestTokenSource.Token).ContinueWith(result =>
                {
                    foreach (var customer in result.Result.Items)
                    {
                        // A null or zero centre, or a record with no location, gives the sentinel
                        // distance -1.
                        if (_highSeasQueryCondition.Latitude is null ||
                            _highSeasQueryCondition.Longitude is null || _highSeasQueryCondition.Latitude == 0 ||
                            _highSeasQueryCondition.Longitude == 0 || !customer.HasLocation)
                        {
                            customer.Distance = -1;
                        }
                        else
                        {
                            // CalculateDistance returns kilometres, and the value is stored in
                            // metres. For example, 1.25 km is stored as 1250.
                            customer.Distance = Location.CalculateDistance(
                                 new Location { Latitude = _highSeasQueryCondition.Latitude.Value, Longitude = _highSeasQueryCondition.Longitude.Value },
                                 new Location { Latitude = customer.GeoPointLat.Value, Longitude = customer.GeoPointLng.Value }, DistanceUnits.Kilometers) * 1000;
                        }
                    }
                    return result.Result;
                });
                // The collection is cleared only after a successful response, so a failed load
                // leaves the previous items and markers in place.
                HighSeasCustomerDatas.Clear();
                HighSeasCustomerDatas.AddRange(result.Items);
                // A null source tells CameraChangedCommand that no HighSeas request is still
                // pending.
                _highSeasRequestTokenSource = null;
            }
            catch (Exception ex)
            {
                // A cancellation leaves the token source alone because the newer request has
                // already replaced it. It also sets no error flag and shows no toast.
                if (ex is TaskCanceledException || ex is System.Collections.Generic.ICollection<System.Exception>)
                {
                    //ignore cancelExp
                }
                else
                {
                    _highSeasRequestTokenSource = null;
                    RequestHighSeasError = true;
                    ex.Track();
                    // The failure is always recorded through Track, but the user sees a toast only
                    // while the map is shown on this tab.
                    if (_mapViewShown && _currentTab == CustomerListTab.HighSeasCustomer)
                    {
                        DialogService.Toast(GetMessageForHttpException(ex));
                    }
                }
            }

            // CameraChangedCommand passes false so that it can clear loading itself, once all its
            // requests are done.
            if (hideLoading && IsLoading)
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// Searches with page 1 and MAX_REQUEST_ITEMS as the page size, then marks records whose
        /// distance cannot be measured.
        /// </summary>
        private async System.Threading.Tasks.Task RequestCustomerClientDatasAsync(bool hideLoading = true)
        {
            RequestClientError = false;
            // Same cancel-then-replace step as the HighSeas load, so only the newest client search
            // can publish results.
            if (_clientRequestTokenSource != null && !_clientRequestTokenSource.IsCancellationRequested)
            {
                _clientRequestTokenSource.Cancel();
                _clientRequestTokenSource = null;
            }
            _clientRequestTokenSource = new CancellationTokenSource();
            try
            {
                if (_currentTab == CustomerListTab.CustomerClient)
                {
                    IsLoading = true;
                }
                // The total returned by the search is not used; only the list is used.
                var (total, list) = await _customerService.SearchAsync(_clientQueryCondition, MAX_REQUEST_ITEMS, 1, string.Empty, _clientRequestTokenSource.Token);
                var items = list;
                CustomerClientDatas.Clear();
                CustomerClientDatas.AddRange(items);
                foreach (var customer in items)
                {
                    // A null or zero centre, or a zero coordinate on the record, sets Distance to
                    // -1. Other records keep the Distance they arrived with.
                    if (_clientQueryCondition.Latitude is null || _clientQueryCondition.Longitude is null || _clientQueryCondition.Latitude == 0 || _clientQueryCondition.Longitude == 0 || customer.Latitude == 0 || customer.Longitude == 0)
                    {
                        customer.Distance = -1;
                    }
                }
                _clientRequestTokenSource = null;
            }
            catch (Exception ex)
            {
                if (ex is TaskCanceledException || ex is System.Collections.Generic.ICollection<System.Exception>)
                {
                    //ignore cancelExp
                }
                else
                {
                    _clientRequestTokenSource = null;
                    RequestClientError = true;
                    ex.Track();
                    // As with the other tabs, the toast appears only while the map is showing the
                    // client tab.
                    if (_mapViewShown && _currentTab == CustomerListTab.CustomerClient)
                    {
                        DialogService.Toast(GetMessageForHttpException(ex));
                    }
                }
            }

            if (hideLoading && IsLoading)
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// Requests the terminal list with QueryPageParams.SingleonePage and applies the same -1
        /// distance rule as the client search.
        /// </summary>
        private async System.Threading.Tasks.Task RequestDalviTorTerminalListAsync(bool hideLoading = true)
        {
            RequestDalviTorTerminalError = false;
            if (_dalviTorTerminalTokenSource != null && !_dalviTorTerminalTokenSource.IsCancellationRequested)
            {
                _dalviTorTerminalTokenSource.Cancel();
                _dalviTorTerminalTokenSource = null;
            }
            _dalviTorTerminalTokenSource = new CancellationTokenSource();
            try
            {
                if (_currentTab == CustomerListTab.DalviTorTerminal)
                {
                    IsLoading = true;
                }
                // The cancellation token lets a newer terminal request or filter change abort this
                // call.
                var result = await _customerService.QueryDalviTorTerminalListAsync(_dalviTorTerminalQueryCondition, QueryPageParams.SingleonePage, _dalviTorTerminalTokenSource.Token);
                DalviTorTerminalList.Clear();
                DalviTorTerminalList.AddRange(result.Items);
                foreach (var customer in result.Items)
                {
                    // A null or zero centre, or a zero coordinate on the record, sets Distance to
                    // -1.
                    if (_dalviTorTerminalQueryCondition.Latitude is null || _dalviTorTerminalQueryCondition.Longitude is null || _dalviTorTerminalQueryCondition.Latitude == 0 || _dalviTorTerminalQueryCondition.Longitude == 0 || customer.Latitude == 0 || customer.Longitude == 0)
                    {
                        customer.Distance = -1;
                    }
                }
                _dalviTorTerminalTokenSource = null;
            }
            catch (Exception ex)
            {
                if (ex is TaskCanceledException || ex is System.Collections.Generic.ICollection<System.Exception>)
                {
                    //ignore cancelExp
                }
                else
                {
                    // Resetting the source to null here lets the next load start without
                    // cancelling anything, and the error flag makes UpdateMarkers retry once.
                    _dalviTorTerminalTokenSource = null;
                    RequestDalviTorTerminalError = true;
                    if (_mapViewShown && _currentTab == CustomerListTab.DalviTorTerminal)
                    {
                        DialogService.Toast(GetMessageForHttpException(ex));
                    }
                }
            }

            if (hideLoading && IsLoading)
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// Requests the subsidiary list with QueryPageParams.SingleonePage and applies the same -1
        /// distance rule as the client search.
        /// </summary>
        private async System.Threading.Tasks.Task RequestSubsidiaryCustomerDatasAsync(bool hideLoading = true)
        {
            RequestSubsidiaryError = false;
            if (_subsidiaryRequestTokenSource != null && !_subsidiaryRequestTokenSource.IsCancellationRequested)
            {
                _subsidiaryRequestTokenSource.Cancel();
                _subsidiaryRequestTokenSource = null;
            }
            _subsidiaryRequestTokenSource = new CancellationTokenSource();
            try
            {
                if (_currentTab == CustomerListTab.SubsidiaryCustomer)
                {
                    IsLoading = true;
                }
                var result = await _customerService.QuerySubsidiaryCustomerListAsync(_subsidiaryQueryCondition, QueryPageParams.SingleonePage, _subsidiaryRequestTokenSource.Token);
                var items = result.Items;
                SubsidiaryCustomerItemDatas.Clear();
                SubsidiaryCustomerItemDatas.AddRange(items);
                // A null or zero centre, or a zero coordinate on the record, sets Distance to -1.
                // Other records keep the Distance they arrived with.
                foreach (var customer in result.Items)
                {
                    if (_subsidiaryQueryCondition.Latitude is null || _subsidiaryQueryCondition.Longitude is null || _subsidiaryQueryCondition.Latitude == 0 || _subsidiaryQueryCondition.Longitude == 0 || customer.Latitude == 0 || customer.Longitude == 0)
                    {
                        customer.Distance = -1;
                    }
                }
                _subsidiaryRequestTokenSource = null;
            }
            catch (Exception ex)
            {
                if (ex is TaskCanceledException || ex is System.Collections.Generic.ICollection<System.Exception>)
                {
                    //ignore cancelExp
                }
                else
                {
                    _subsidiaryRequestTokenSource = null;
                    RequestSubsidiaryError = true;
                    ex.Track();
                    // The toast appears only while the map is showing the subsidiary tab. The
                    // failure is tracked either way.
                    if (_mapViewShown && _currentTab == CustomerListTab.SubsidiaryCustomer)
                    {
                        DialogService.Toast(GetMessageForHttpException(ex));
                    }
                }
            }

            if (hideLoading && IsLoading)
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// Loads Kv records through IKaService with page 1 and MAX_REQUEST_ITEMS as the page size.
        /// No distance step is done for this tab.
        /// </summary>
        private async System.Threading.Tasks.Task RequestCustomerKvDatasAsync(bool hideLoading = true)
        {
            RequestKaError = false;
            // Cancels any Kv request still in flight so that only the newest query can fill
            // CustomerKvDatas.
            if (_kaRequestTokenSource != null && !_kaRequestTokenSource.IsCancellationRequested)
            {
                _kaRequestTokenSource.Cancel();
                _kaRequestTokenSource = null;
            }
            _kaRequestTokenSource = new CancellationTokenSource();
            try
            {
                if (_currentTab == CustomerListTab.CustomerKv)
                {
                    IsLoading = true;
                }
                var result = await _kaService.QueryKvCustomerListAsync(_kaQueryCondition, new QueryPageParams()
                {
                    PageNum = 1,
                    PageSize = MAX_REQUEST_ITEMS
                }, _kaRequestTokenSource.Token);
                var items = result.Items;
                CustomerKvDatas.Clear();
                CustomerKvDatas.AddRange(items);
                _kaRequestTokenSource = null;
            }
            catch (Exception ex)
            {
                if (ex is TaskCanceledException || ex is System.Collections.Generic.ICollection<System.Exception>)
                {
                    //ignore cancelExp
                }
                else
                {
                    // The toast here is shown on any non-cancellation failure, whatever the
                    // current tab or map state.
                    _kaRequestTokenSource = null;
                    RequestKaError = true;
                    DialogService.Toast(GetMessageForHttpException(ex));
                }

            }

            if (hideLoading && IsLoading)
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// Async void, started from MarkerClickCommand. If the Id is no longer in
        /// CustomerClientDatas, for example because a reload replaced the list, the tap does
        /// nothing.
        /// </summary>
        private async void ShowCustomerClientDetail(long customerId)
        {
            var item = CustomerClientDatas.FirstOrDefault(t => t.Id == customerId);
            if (item != null)
            {
                var customerItem = new CustomerItemViewModel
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
                    DoBillDate = item.DoBillDate,
                    SourceSysTypeName = item.SourceSysTypeName,
                    VisitDate = item.VisitDate
                };
                // The marker switches to the selected icon before the popup opens. The callback
                // passed to the page restores the normal icon, chosen by the same HasDoBillDate
                // test the marker builder used.
                ClickedMarkerIcon = item.HasDoBillDate ? "ICON_MARKER_HASBILL_SELECTED.png" : "ICON_MARKER_NOBILL_SELECTED.png";
                // The presenter is passed through 'as', so the popup receives null when the
                // presenter does not implement ILandscapeControl.
                await NavigationHelper.PushPopupAsync(new CustomerClientMapDetailPage(customerItem, _currentLocation, ()=>
                {
                    ClickedMarkerIcon = item.HasDoBillDate ? "ICON_MARKER_HASBILL.png" : "ICON_MARKER_NOBILL.png";
                }), true, _customerListPresenter as ILandscapeControl);
            }
        }

        /// <summary>
        /// Maps a terminal record into the same CustomerItemViewModel and
        /// CustomerClientMapDetailPage that client records use.
        /// </summary>
        private async void ShowDalviTorTerminalDetail(long customerId)
        {
            var item = DalviTorTerminalList.FirstOrDefault(t => t.Id == customerId);
            if (item != null)
            {
                var customerItem = new CustomerItemViewModel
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
                    DoBillDate = item.DoBillDate,
                    SourceSysTypeName = item.SourceSysTypeName,
                    VisitDate = item.VisitDate
                };
                ClickedMarkerIcon = item.HasDoBillDate ? "ICON_MARKER_HASBILL_SELECTED.png" : "ICON_MARKER_NOBILL_SELECTED.png";
                await NavigationHelper.PushPopupAsync(new CustomerClientMapDetailPage(customerItem, _currentLocation, () =>
                {
                    ClickedMarkerIcon = item.HasDoBillDate ? "ICON_MARKER_HASBILL.png" : "ICON_MARKER_NOBILL.png";
                }), true, _customerListPresenter as ILandscapeControl);
            }
        }

        /// <summary>
        /// Maps a subsidiary record into the same CustomerItemViewModel and
        /// CustomerClientMapDetailPage that client records use.
        /// </summary>
        private async void ShowSubsidiaryCustomerDetail(long customerId)
        {
            var item = SubsidiaryCustomerItemDatas.FirstOrDefault(t => t.Id == customerId);
            if (item != null)
            {
                var customerItem = new CustomerItemViewModel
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
                    DoBillDate = item.DoBillDate,
                    SourceSysTypeName = item.SourceSysTypeName,
                    VisitDate = item.VisitDate
                };
                ClickedMarkerIcon = item.HasDoBillDate ? "ICON_MARKER_HASBILL_SELECTED.png" : "ICON_MARKER_NOBILL_SELECTED.png";
                await NavigationHelper.PushPopupAsync(new CustomerClientMapDetailPage(customerItem, _currentLocation, () =>
                {
                    ClickedMarkerIcon = item.HasDoBillDate ? "ICON_MARKER_HASBILL.png" : "ICON_MARKER_NOBILL.png";
                }), true, _customerListPresenter as ILandscapeControl);
            }
        }

        private async void ShowHighSeasCustomerDetail(long customerId)
        {
        }


        /// <summary>
        /// Kv records are passed to CustomerKvMapDetailPage as they are, without being mapped into
        /// another view model.
        /// </summary>
        private async void ShowCustomerKvDetail(long customerId)
        {

            var item = CustomerKvDatas.FirstOrDefault(t => t.Id == customerId);
            if (item != null)
            {
                // IsConsociation picks both the selected icon and the restored icon, matching how
                // UpdateMarkersWithCustomerKv chose the marker.
                ClickedMarkerIcon = item.IsConsociation ? "ICON_MARKER_HASBILL_SELECTED.png" : "ICON_MARKER_NOBILL_SELECTED.png";

                await NavigationHelper.PushPopupAsync(new CustomerKvMapDetailPage(item, _currentLocation, () =>
                  {
                      ClickedMarkerIcon = item.IsConsociation ? "ICON_MARKER_HASBILL.png" : "ICON_MARKER_NOBILL.png";
                  }), true, _customerListPresenter as ILandscapeControl);
            }
        }

        /// <summary>
        /// The centre comes from the event's location, then from the last device location, and
        /// finally falls back to 0. The request method treats 0 as having no centre and sets every
        /// Distance to -1.
        /// </summary>
        public HighSeasCustomerListQueryCondition GenerateHighSeasQueryCondition(HighSeasCustomerQueryArgs e)
        {
            var condition = new HighSeasCustomerListQueryCondition { IsMapSelect = true, IsResetSelect = true };
            condition.Latitude = e?.Location?.Latitude ?? _currentLocation?.Latitude ?? 0;
            condition.Longitude = e?.Location?.Longtitude ?? _currentLocation?.Longitude ?? 0;
            if (e is null)
            {
                return condition;
            }
            if (!string.IsNullOrEmpty(e.SearchKeyword))
            {
                // CodeOrName, PinCode and any unknown or empty type all search by CustName. Only
                // DetalAddr searches by address.
                switch (e.SearchType ?? "")
                {
                    case "CodeOrName":
                        condition.CustName = e.SearchKeyword;
                        break;
                    case "PinCode":
                        condition.CustName = e.SearchKeyword;
                        break;
                    case "DetalAddr":
                        condition.DetalAddr = e.SearchKeyword;
                        break;
                    default:
                        condition.CustName = e.SearchKeyword;
                        break;
                }
            }
            if (e.FilterParameter != null)
            {
                // Each filter list is checked for items, and then only its first item is used. A
                // RelationState of HasClient sets IsRelate to true, and any other first value sets
                // it to false.
                if (e.FilterParameter.RelationState != null && e.FilterParameter.RelationState.Any())
                {
                    var state = e.FilterParameter.RelationState?.FirstOrDefault();
                    condition.IsRelate = state == HginSeasRelationState.HasClient;
                }
                if (e.FilterParameter.PerConsumptionType != null && e.FilterParameter.PerConsumptionType.Any())
                {
                    var type = e.FilterParameter.PerConsumptionType?.FirstOrDefault();
                    double? minPrice = null, maxPrice = null;
                    if (type != null)
                    {
                        // Average price bands: High sets only a lower bound of 150, Medium sets 60
                        // to 150, and Low sets only an upper bound of 60. For example, Medium
                        // gives AvgPriceFrom 60 and AvgPriceTo 150. Any other value leaves both
                        // bounds null.
                        switch (type.Value)
                        {
                            case PerConsumptionType.High:
                                minPrice = 150;
                                break;
                            case PerConsumptionType.Medium:
                                minPrice = 60; maxPrice = 150;
                                break;
                            case PerConsumptionType.Low:
                                maxPrice = 60;
                                break;
                        }
                    }
                    condition.AvgPriceFrom = minPrice;
                    condition.AvgPriceTo = maxPrice;
                }
                if (e.FilterParameter.IsDoBussineState != null && e.FilterParameter.IsDoBussineState.Any())
                {
                    var status = e.FilterParameter.IsDoBussineState?.FirstOrDefault();
                    // HasDo sets IsDoBusiness to true. Any other first value sets it to false.
                    condition.IsDoBusiness = status == IsDoBussineState.HasDo;
                }
                if (e.FilterParameter.VisitState != null && e.FilterParameter.VisitState.Any())
                {
                    var status = e.FilterParameter.VisitState?.FirstOrDefault();
                    // The visit and chain-store flags follow the same pattern: true only when the
                    // first selected value is HasVisit or Chain.
                    condition.IsVisit = status == VisitState.HasVisit;
                }
                if (e.FilterParameter.ChainStoreState != null && e.FilterParameter.ChainStoreState.Any())
                {
                    var status = e.FilterParameter.ChainStoreState?.FirstOrDefault();
                    condition.IsChainStore = status == ChainStoreState.Chain;
                }
            }
            return condition;
        }

        /// <summary>
        /// _currentCoord sets the centre when a camera move has happened. A null argument returns a
        /// condition with only that centre and the fixed flags.
        /// </summary>
        public CustomerQueryCondition GenerateClientQueryCondition(CustomerClientQueryArgs e)
        {
            var condition = new CustomerQueryCondition { IsValid = true, IsMapSelect = true, IsResetSelect = true };
            if (_currentCoord != null)
            {
                condition.Latitude = _currentCoord.Latitude;
                condition.Longitude = _currentCoord.Longtitude;
            }

            if (e is null)
            {
                return condition;
            }
            // The event's location is used only before the first camera move, so after that point
            // the map centre always wins.
            if (_currentCoord is null && e.Location != null)
            {
                condition.Latitude = e.Location.Latitude;
                condition.Longitude = e.Location.Longtitude;
            }
            if (!string.IsNullOrEmpty(e.SearchKeyword))
            {
                // A known search type fills one field. An empty or unknown type puts the keyword
                // into code-or-name, pin code and address all at once.
                switch (e.SearchType ?? "")
                {
                    case "CodeOrName":
                        condition.CodeOrName = e.SearchKeyword;
                        break;
                    case "PinCode":
                        condition.PinCode = e.SearchKeyword;
                        break;
                    case "DetalAddr":
                        condition.DetalAddr = e.SearchKeyword;
                        break;
                    default:
                        condition.CodeOrName = e.SearchKeyword;
                        condition.PinCode = e.SearchKeyword;
                        condition.DetalAddr = e.SearchKeyword;
                        break;
                }
            }

            if (e.FilterParameter != null)
            {
                // A ChannelId of zero or less adds no channel filter. A positive one becomes a
                // one-item list.
                if (e.FilterParameter.ChannelId > 0)
                {
                    condition.CustChannelTypeIds = new List<long> { e.FilterParameter.ChannelId };
                }
                // The remaining filter values are copied across as they are, including null
                // values.
                condition.CustomerLables = e.FilterParameter.CustomerStatus;
                condition.CustTypeIds = e.FilterParameter.Types;
                condition.NextVisitTypes = e.FilterParameter.NextVisitTypes;
                condition.IsImageStore = e.FilterParameter.IsImageStore;
            }
            return condition;
        }

        /// <summary>
        /// Uses the same rules as GenerateClientQueryCondition for the terminal tab, and reads the
        /// same CustomerClientQueryArgs type.
        /// </summary>
        public CustomerQueryCondition GenerateDalviTorTerminalQueryCondition(CustomerClientQueryArgs e)
        {
            var condition = new CustomerQueryCondition { IsValid = true, IsMapSelect = true, IsResetSelect = true };
            if (_currentCoord != null)
            {
                condition.Latitude = _currentCoord.Latitude;
                condition.Longitude = _currentCoord.Longtitude;
            }

            if (e is null)
            {
                return condition;
            }
            if (_currentCoord is null && e.Location != null)
            {
                condition.Latitude = e.Location.Latitude;
                condition.Longitude = e.Location.Longtitude;
            }
            if (!string.IsNullOrEmpty(e.SearchKeyword))
            {
                switch (e.SearchType ?? "")
                {
                    case "CodeOrName":
                        condition.CodeOrName = e.SearchKeyword;
                        break;
                    case "PinCode":
                        condition.PinCode = e.SearchKeyword;
                        break;
                    case "DetalAddr":
                        condition.DetalAddr = e.SearchKeyword;
                        break;
                    default:
                        condition.CodeOrName = e.SearchKeyword;
                        condition.PinCode = e.SearchKeyword;
                        condition.DetalAddr = e.SearchKeyword;
                        break;
                }
            }

            if (e.FilterParameter != null)
            {
                if (e.FilterParameter.ChannelId > 0)
                {
                    condition.CustChannelTypeIds = new List<long> { e.FilterParameter.ChannelId };
                }
                condition.CustomerLables = e.FilterParameter.CustomerStatus;
                condition.CustTypeIds = e.FilterParameter.Types;
                condition.NextVisitTypes = e.FilterParameter.NextVisitTypes;
                condition.IsImageStore = e.FilterParameter.IsImageStore;
            }
            return condition;
        }

        /// <summary>
        /// Uses the same centre, search and filter rules as the client builder, and adds the
        /// CreateTypes mapping below.
        /// </summary>
        public SubsidiaryCustomerQueryCondition GenerateSubsidiaryQueryCondition(SubsidiaryCustomerClientQueryArgs e)
        {
            var condition = new SubsidiaryCustomerQueryCondition { IsValid = true, IsMapSelect = true, IsResetSelect = true };
            if (_currentCoord != null)
            {
                condition.Latitude = _currentCoord.Latitude;
                condition.Longitude = _currentCoord.Longtitude;
            }

            if (e is null)
            {
                return condition;
            }
            if (_currentCoord is null && e.Location != null)
            {
                condition.Latitude = e.Location.Latitude;
                condition.Longitude = e.Location.Longtitude;
            }
            if (!string.IsNullOrEmpty(e.SearchKeyword))
            {
                switch (e.SearchType ?? "")
                {
                    case "CodeOrName":
                        condition.CodeOrName = e.SearchKeyword;
                        break;
                    case "PinCode":
                        condition.PinCode = e.SearchKeyword;
                        break;
                    case "DetalAddr":
                        condition.DetalAddr = e.SearchKeyword;
                        break;
                    default:
                        condition.CodeOrName = e.SearchKeyword;
                        condition.PinCode = e.SearchKeyword;
                        condition.DetalAddr = e.SearchKeyword;
                        break;
                }
            }

            if (e.FilterParameter != null)
            {
                if (e.FilterParameter.ChannelId > 0)
                {
                    condition.CustChannelTypeIds = new List<long> { e.FilterParameter.ChannelId };
                }
                condition.CustomerLables = e.FilterParameter.CustomerStatus;
                condition.CustTypeIds = e.FilterParameter.Types;
                condition.NextVisitTypes = e.FilterParameter.NextVisitTypes;
                condition.IsImageStore = e.FilterParameter.IsImageStore;
                // Only the first CreateTypes entry is used: Quick sets IsQuick to true and any
                // other value sets it to false. A null or empty list leaves IsQuick unset.
                if (e.FilterParameter.CreateTypes != null && e.FilterParameter.CreateTypes.Any())
                {
                    condition.IsQuick = e.FilterParameter.CreateTypes[0] == CustomerCreateType.Quick;
                }
            }
            return condition;
        }

        #region KA
        /// <summary>
        /// With a null argument the centre comes from _currentCoord, and stays null before any
        /// camera move. Otherwise the map centre wins over the event's Localtion.
        /// </summary>
        private KvCustomerListQueryCondition GenrateKaQueryCondition(CustomerKvQueryArgs e)
        {
            var employeeId = PreferenceService.EmployeeId;
            if (e == null)
            {
                return new KvCustomerListQueryCondition()
                {
                    IsValid = true,
                    IsMapSelect = true,
                    IsResetSelect = true,
                    Latitude = _currentCoord?.Latitude,
                    Longitude = _currentCoord?.Longtitude
                };
            }

            var q = new KvCustomerListQueryCondition()
            {
                IsValid = true,
                IsMapSelect = true,
                IsResetSelect = true
            };
            if (_currentCoord != null)
            {
                q.Latitude = _currentCoord.Latitude;
                q.Longitude = _currentCoord.Longtitude;
            }
            else
            {
                if (e.Localtion != null)
                {
                    q.Latitude = e.Localtion.Latitude;
                    q.Longitude = e.Localtion.Longtitude;
                }
            }
            if (e.FilterParameter != null)
            {
                if (e.FilterParameter.CooperationState != null)
                {
                    // Yes and No set IsConsociation. Any other cooperation value leaves it unset,
                    // so the query is not filtered on it.
                    switch (e.FilterParameter.CooperationState.Value)
                    {
                        case CooperationType.Yes:
                            q.IsConsociation = true;
                            break;
                        case CooperationType.No:
                            q.IsConsociation = false;
                            break;
                    }
                }

                //客户类型name 非code
                if (e.FilterParameter.CustomerTypes != null)
                {
                    // An entry whose value is empty or ":" stands for "all". Such an entry drops
                    // the filter by setting it to null instead of sending every selected value.
                    var all = e.FilterParameter.CustomerTypes.Find(item => item.Value == string.Empty || item.Value == ":");
                    if (all != null)
                    {
                        q.LovCustTypes = null;
                    }
                    else
                    {
                        q.LovCustTypes = e.FilterParameter.CustomerTypes.Select(item => item.Value.ToString()).ToList();
                    }
                }
                if (e.FilterParameter.CooperationWays != null)
                {
                    // Cooperation ways use the same "all" rule: an empty or ":" entry removes the
                    // filter.
                    var all = e.FilterParameter.CooperationWays.Find(item => item.Value == string.Empty || item.Value == ":");
                    if (all != null)
                    {
                        q.LovCooperationTypes = null;
                    }
                    else
                    {
                        q.LovCooperationTypes = e.FilterParameter.CooperationWays.Select(item => item.Value.ToString()).ToList();
                    }
                }

                if (e.FilterParameter.NextVisitTypes != null)
                {
                    // Any entry with a value below 1 is treated as "all" and removes the
                    // visit-type filter.
                    var all = e.FilterParameter.NextVisitTypes.Find(item => item.Value < 1);
                    if (all != null)
                    {
                        q.NextVisitTypes = null;
                    }
                    else
                    {
                        q.NextVisitTypes = e.FilterParameter.NextVisitTypes.Select(type => type.Value).ToList();
                    }
                }
            }
            // These string comparisons are case-sensitive. A null or empty search type searches by
            // both CodeName and ShortName. Any other unmatched type applies no keyword at all.
            if (string.Equals(e.SearchType, "CodeOrName"))
            {
                q.CodeName = e.SearchKeyword;
            }
            else if (string.Equals(e.SearchType, "PinCode"))
            {
                q.ShortName = e.SearchKeyword;
            }
            else if (string.Equals(e.SearchType, "DetalAddr"))
            {
                q.Address = e.SearchKeyword;
            }
            else if (string.IsNullOrEmpty(e.SearchType))
            {
                q.CodeName = e.SearchKeyword;
                q.ShortName = e.SearchKeyword;
            }

            return q;
        }
        #endregion
    }
}
