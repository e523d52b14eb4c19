/*
 * Drives the customer list screen: it builds one tab per business line the user is authorized for,
 * tracks the selected tab, and exposes map, search placeholder, city and create-button state
 * copied from that tab. Selecting through TabIndex deselects the old tab, selects the new one and
 * updates CurrentItem on the main thread. Location starts in the constructor once permission is
 * granted. Results stream through a reactive subscription that updates CurrentLocationInfo and
 * City and raises LocationChanged. ForceLocationAsync runs a one-off fix with a ten-second timeout
 * that concurrent callers share. Search, add and tab changes reach listeners as events carrying
 * the current business line.
 */
using LanvoBex.Mobile.Core.ALocation;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models;
using LanvoBex.Mobile.Core.Models.Common;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Customer.Cp;
using LanvoBex.Mobile.Core.ViewModels.Customer.Map;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Customer.Visit;
using LanvoBex.Mobile.Component.Enums;
using LanvoBex.Mobile.Data.Models.Customer.Visit;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Input;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public class CustomerViewModel : ViewModelBase
    {
        public event EventHandler<CustomerArgs> QueryCanceled;

        public event EventHandler<CustomerArgs> QueryStarted;

        public event EventHandler LocationChanged;

        public event EventHandler<CustomerArgs> AddButtonClicked;

        public ObservableRangeCollection<TabCustomerViewModel> Tabs { get; } = new();

        public CustomerViewModel()
        {
            // The city picker page is created on the first use of ShowLocationPickCommand and the
            // same instance is reused afterward; its callback does nothing.
            _customerCityPickPage = new Lazy<CustomerCityPickPage>(() => new CustomerCityPickPage(() => { }));
            //初始化位置信息
            InitLocation();

            // InitLocation is async void, so it returns at its first pending await and the tabs
            // are built while permission and location setup may still be in progress.
            InitTabs();

            // InitTabs only appends to Tabs; the logout handler below is the only place that
            // empties it.
            EventBus.Current.LoginSucceed += (sender, args) => InitTabs();
            EventBus.Current.LogStatusOut += (sender, args) => Tabs.Clear();
            RaiseUpQueryStartEvent();
        }

        /// <summary>
        /// Tab order follows the checks: the consumer-goods tab first, then the catering tab, each
        /// only if FindAuth grants its module. With both granted index 0 is consumer goods; with
        /// only catering, index 0 is catering.
        /// </summary>
        void InitTabs()
        {
            List<TabCustomerViewModel> list = new();
            if (FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Goods.Module))
            {
                list.Add(new CpCustomerListViewModel(this, "消费品", "ICON_CP_TAB_UNCHECK", "ICON_CP_TAB_CHECKED"));
            }
            if (FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Rest.Module))
            {
                list.Add(new CustomerListViewModel(this, "餐饮", "ICON_FB_TAB_UNCHECK", "ICON_FB_TAB_CHECKED"));
            }
            Tabs.AddRange(list, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
            // Assigning 0 runs the full TabIndex setter even when the index is already 0, so the
            // first tab is selected and its state copied.
            if (Tabs.Count > 0)
                TabIndex = 0;
        }

        public CustomerAMapViewModel MapViewModel
        {
            get => _mapViewModel;
            set => SetProperty(ref _mapViewModel, value);
        }

        public ICommand AddButtonCommand
        {
            get
            {
                // Every read of a command property returns a new Command; CurrentBusinessLine
                // converts implicitly to CustomerArgs.
                return new Command(() =>
                {
                    AddButtonClicked?.Invoke(this, CurrentBusinessLine);
                });
            }
        }

        public ICommand ShowLocationPickCommand
        {
            get
            {
                return new Command(async () => await NavigationHelper.PushModalAsync(_customerCityPickPage.Value));
            }
        }

        public ICommand ToggleMapCommand
        {
            get
            {
                return new Command(() =>
                {
                    IsMapShown = !IsMapShown;
                });
            }
        }

        public bool AddEnabled
        {
            get => _addEnabled;
            set => SetProperty(ref _addEnabled, value);
        }

        public string City
        {
            get => _city;
            set
            {
                if (_city != value)
                {
                    SetProperty(ref _city, value);
                }
            }
        }

        public bool ShowCreateButton
        {
            // Hidden whenever the map is shown, whatever the tab's own flag; that is why the
            // IsMapShown setter raises a change for this property.
            get => !IsMapShown && _showCreateButton;
            set => SetProperty(ref _showCreateButton, value);
        }

        public string SearchPlaceHolder
        {
            get => _searchPlaceHolder;
            set => SetProperty(ref _searchPlaceHolder, value);
        }

        public FunctionalAuthHelper FunctionalAuthHelper { get => FunctionalAuthHelper.Instance; }

        public T GetSubViewModel<T>(BusinessLineEnum businessLine)
            where T : TabCustomerViewModel
        {
            // Only the first tab with the given line is cast: the result is null when none
            // matches, and Cast throws InvalidCastException if that tab is not a T.
            return Tabs.Where(item => item.BusinessLine == businessLine).Cast<T>().FirstOrDefault();
        }

        bool _isMapShown;

        public bool IsMapShown
        {
            get => _isMapShown;
            set
            {
                SetProperty(ref _isMapShown, value);
                RaisePropertyChanged(nameof(ShowCreateButton));
            }
        }

        List<SearchType> _searchTypes;

        string _city;

        private bool _addEnabled;

        public List<SearchType> SearchTypes
        {
            get => _searchTypes;
            set => SetProperty(ref _searchTypes, value);
        }

        public string SearchText { get; set; }

        private int _tabIndex;

        private bool _showCreateButton;

        private AMapLocationInfo _currentLocationInfo;

        CustomerAMapViewModel _mapViewModel;

        private string _searchPlaceHolder;

        Lazy<CustomerCityPickPage> _customerCityPickPage;
        private TabCustomerViewModel _currentItem;

        /// <summary>
        /// Example with two tabs and index 0: setting 1 deselects tab 0, selects tab 1, copies its
        /// business line, map view model, placeholder and create-button flag, stores 1 and then
        /// sets CurrentItem. Setting 5 only stores 5.
        /// </summary>
        public int TabIndex
        {
            get => _tabIndex;
            set
            {
                // The guard checks the new index. The old tab is deselected only while its index
                // is still in range.
                if (Tabs.Count > value)
                {
                    if (Tabs.Count > _tabIndex)
                        Tabs[_tabIndex].IsSelected = false;
                    CurrentBusinessLine = Tabs[value].BusinessLine;
                    Tabs[value].IsSelected = true;
                    MapViewModel = Tabs[value].MapViewModel;
                    SearchPlaceHolder = Tabs[value].HintPlaceHolder;
                    ShowCreateButton = Tabs[value].ShowCreateButton;
                    SetProperty(ref _tabIndex, value);
                    CurrentItem = Tabs[value];
                    return;
                }

                SetProperty(ref _tabIndex, value);
            }
        }


        public TabCustomerViewModel CurrentItem
        {
            get => _currentItem;
            set
            {
                // The comparison reads the stored field, but the store is queued on the main
                // thread, so the getter returns the old item until the queued call runs, and two
                // quick assignments of the same tab can both pass this check.
                if (value == _currentItem)
                    return;
                Device.BeginInvokeOnMainThread(() => SetProperty(ref _currentItem, value));
            }

        }


        public BusinessLineEnum CurrentBusinessLine { get; set; }

        public AMapLocationInfo CurrentLocationInfo
        {
            get => _currentLocationInfo;
            // Plain field write with no change notification; the location subscription writes it
            // only for successful, non-zero fixes.
            set => _currentLocationInfo = value;
        }

        #region 选择城市

        private LocationClient _locationClient;

        /// <summary>
        /// 初始化定位
        /// </summary>
        private async void InitLocation()
        {
            _locationClient = new LocationClient();
            //设置定位参数
            _locationClient.Option = new LocationOption()
            {
                IsNeedAddress = true,
                IsLocationOnce = true,
                Mode = LocationMode.HighAccuracy
            };
            // Without permission the subscription below is never made, so location never updates
            // City and LocationChanged never fires; ForceLocationAsync still uses the client
            // created above.
            if (!await PermissionHelper.CheckLocationGranted(true))
            {
                DialogService.Toast("定位授权失败！");
                return;
            }
            // A city saved earlier is shown before any new fix arrives.
            if (!string.IsNullOrEmpty(PreferenceService.LeastAddressLocation?.City))
            {
                City = PreferenceService.LeastAddressLocation.City;
            }
            _locationClient
                .ToObservable()
                .Do(r =>
                {
                    // Only a successful fix with both coordinates non-zero becomes
                    // CurrentLocationInfo; every result, failed ones included, still reaches
                    // OnLocationChanged.
                    if (r.ErrorCode == LocationErrorCode.Success && r.Longitude != 0 && r.Latitude != 0)
                    {
                        CurrentLocationInfo = r;
                    }
                })
                .ObserveOn(System.Reactive.Concurrency.Scheduler.CurrentThread)
                .Subscribe(OnLocationChanged);
        }

        private async void OnLocationChanged(AMapLocationInfo currentLocation)
        {
            if (_locationClient.Option.IsNeedAddress)
            {
                // Address lookup is switched off after the first result, on the same option object
                // the client holds, so later requests from this client no longer ask for it.
                _locationClient.Option.IsNeedAddress = false;
            }
            // City changes only when the result names one; a result without a city leaves the last
            // city in place.
            if (!string.IsNullOrEmpty(currentLocation?.City))
            {
                City = currentLocation.City;

                PreferenceService.SaveLeastAddressLocationAsync(currentLocation);
            }

            // LocationChanged depends only on the error code, so a successful fix with zero
            // coordinates still raises it even though CurrentLocationInfo was not updated.
            if (currentLocation != null && currentLocation.ErrorCode == LocationErrorCode.Success)
            {
                LocationChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        #endregion


        /// <summary>
        /// iOS和Android响应 搜索事件
        /// </summary>
        public ICommand SearchCommand
        {
            get
            {
                return new Command(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        RaiseUpQueryStartEvent();
                    });
                });
            }
        }

        private void RaiseUpQueryStartEvent()
        {
            QueryStarted?.Invoke(this, CurrentBusinessLine);
        }

        public async Task ForceLocationAsync()
        {
            // A forced fix still in flight is shared and later callers await the same task. If
            // that task ends by timeout, awaiting it throws OperationCanceledException in those
            // callers, while the caller that started it returns normally.
            if (_forceLocationSource != null && !_forceLocationSource.Task.IsCanceled &&
                !_forceLocationSource.Task.IsCompleted)
            {
                await _forceLocationSource.Task;
                return;
            }

            // The client is stopped before the one-off request is started.
            _locationClient.Stop();
            var cancellationTokenSource = new CancellationTokenSource(TimeSpan.FromSeconds(10));
            var forceLocationSource = new TaskCompletionSource<AMapLocationInfo>();
            // Stored before the first await, so a call arriving while StartLocationAsync is
            // pending finds this source.
            _forceLocationSource = forceLocationSource;
            // After ten seconds the shared task is canceled and the TrySetResult below has no
            // effect; a result within ten seconds completes it instead.
            cancellationTokenSource.Token.Register(() => forceLocationSource.TrySetCanceled());
            var result = await _locationClient.StartLocationAsync(cancellationTokenSource.Token)
                .IgnoreExceptionAsync(true);
            forceLocationSource.TrySetResult(result);
        }

        public void ForceLocationEager()
        {
            // Fire and forget: the task is discarded, so the caller neither waits nor sees its
            // outcome.
            _ = ForceLocationAsync();
        }

        private TaskCompletionSource<AMapLocationInfo> _forceLocationSource;
    }

    public class CustomerArgs : EventArgs
    {
        public BusinessLineEnum BusinesLine { get; }

        public CustomerArgs(BusinessLineEnum line)
        {
            BusinesLine = line;
        }

        /// <summary>
        /// Lets a BusinessLineEnum be passed wherever CustomerArgs is expected, as in the
        /// QueryStarted and AddButtonClicked invocations.
        /// </summary>
        public static implicit operator CustomerArgs(BusinessLineEnum line)
        {
            return new CustomerArgs(line);
        }
    }
}
