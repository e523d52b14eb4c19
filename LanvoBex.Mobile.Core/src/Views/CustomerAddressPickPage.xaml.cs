/*
 * Lets the user pick an address from a map and a list of nearby places. The constructor connects
 * the view model's search and select actions and the map's search, camera and location events.
 * Each camera move clears the list and searches around the new center, and SearchCallback appends
 * the results. Location fixes put a current-location entry at the top. A tap or a finished pan on
 * the positioner switches the list grid between 30% and 70% of the page height.
 */
using LanvoBex.Mobile.Component.Behaviors;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using static LanvoBex.Mobile.Core.Controls.AMapView;

namespace LanvoBex.Mobile.Core.Views
{
   
    public partial class CustomerAddressPickPage : ContentPage
    {
        /// <summary>
        /// Radius passed to every MapView.Search call, which is made around the camera center.
        /// </summary>
        const int SearchRadius = 3000;

        private const int STATE_INIT = 0;//初始状态
        private const int STATE_EXPAND = 1;//列表在伸展状态
        /// <summary>
        /// UpdateState treats any value other than STATE_INIT as expanded.
        /// </summary>
        private int state = STATE_INIT;//列表的状态

        /// <summary>
        /// Both heights stay zero until the first OnSizeAllocated sets them. For example, a page
        /// 800 tall gives 240 and 560, and later size changes keep those values.
        /// </summary>
        private double HEIGHT_INIT;
        private double HEIGHT_EXPAND;

        //获取经纬度
        public readonly Action<AMapLocationInfo> callback;
        private readonly CustomerAddressPickViewModel _viewmodel;
        private AMapLocationInfo _currentLocationInfo;//当前gps附近定位信息
        private Latlng _currentCameraCoord;
        //是否已初始化
        private bool loaded;

        /// <summary>
        /// When no initial location is given, the last saved address location is used instead. With
        /// a location, the camera moves to it and shows one marker with the given icon file;
        /// without one, the camera follows the device location.
        /// </summary>
        public CustomerAddressPickPage(Action<AMapLocationInfo> callback, Latlng initialLocation = null, string initLocationMakerFileName = null)
        {
            this.callback = callback;
            InitializeComponent();
            // InitializeComponent must run first, because the XAML sets BindingContext. The cast
            // throws if that context is another type.
            _viewmodel = (CustomerAddressPickViewModel)BindingContext;
            _viewmodel.SearchAction = new Action<string>(Search);
            _viewmodel.SelectAction = new Action<AMapLocationInfo>(HandleSelect);

            if (initialLocation == null && PreferenceService.LeastAddressLocation != null)
            {
                initialLocation = new Latlng(PreferenceService.LeastAddressLocation.Latitude, PreferenceService.LeastAddressLocation.Longitude);
            }

            if (initialLocation != null)
            {
                MapView.Anchor = initialLocation;
                MapView.CameraMoveType = CameraMoveType.MoveToAnchor;

                MapView.Markers = new List<AMapView.MarkerInfo>
                {
                    new AMapView.MarkerInfo{ Latitude = initialLocation.Latitude, Longitude = initialLocation.Longtitude, AssetIconFileName = initLocationMakerFileName }
                };
            }
            else
            {
                MapView.CameraMoveType = CameraMoveType.MoveToLocation;
            }
            MapView.OnSearched += SearchCallback;
            MapView.CameraChanged += MapView_CameraChanged;
            MapView.Located += MapviewLocated;
        }
        private void MapView_CameraChanged(object sender, CameraChangeArgs e)
        {
            // Before the first location fix, a camera change with a keyword present returns early
            // and leaves the keyword results in place.
            if (!loaded && !string.IsNullOrEmpty(_viewmodel.Keyword))
            {
                return;
            }
            _viewmodel.Locations.Clear();
            _currentCameraCoord = e.Target;
            // A null keyword searches nearby places around the new center.
            Search(null);

            if (IsCameraEqualLocation())
            {
                _viewmodel.Locations.Add(new AMapLocationItem(_currentLocationInfo) { IsCurrentLocation = true });
            }

        }


        /// <summary>
        /// Returns true whenever the last location fix has a non-empty address. The camera position
        /// is not checked.
        /// </summary>
        private bool IsCameraEqualLocation()
        {
            return !string.IsNullOrEmpty(_currentLocationInfo?.Address);
        }


        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            if (HEIGHT_INIT == 0)
            {
                // The chained assignment applies the collapsed height and stores it. Because the
                // value is no longer zero, this block runs only once.
                grid.HeightRequest = HEIGHT_INIT = height * 0.3;
                HEIGHT_EXPAND = height * 0.7;
            }
        }


        private void MapviewLocated(object sender, EventArg<AMapLocationInfo> args)
        {
            _currentLocationInfo = args.Data;

            // IndexOf with a predicate returns -1 when no current-location entry exists, so
            // nothing is removed.
            var index = _viewmodel.Locations.IndexOf(item => item.IsCurrentLocation);
            if (index >= 0)
            {
                _viewmodel.Locations.RemoveAt(index);
            }
            if (IsCameraEqualLocation())
            {
                _viewmodel.Locations.Insert(0, new AMapLocationItem(_currentLocationInfo) { IsCurrentLocation = true });
            }
            // From now on, camera changes refresh the list even when a keyword is set.
            loaded = true;
        }


        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="keyword"></param>
        private void Search(string keyword)
        {
            _viewmodel.Locations.Clear();
            _viewmodel.IsSearchRunning = true;
            // If the camera has not moved yet, both coordinates are null.
            MapView.Search(_currentCameraCoord?.Latitude, _currentCameraCoord?.Longtitude, SearchRadius, keyword);
        }


        private void SearchCallback(List<AMapLocationInfo> positions)
        {
            // Results are appended, not replaced. Search clears the list before each request.
            _viewmodel.IsSearchRunning = false;
            List<AMapLocationItem> items = new List<AMapLocationItem>();
            // A null result list adds no items.
            items.AddRange(positions?.Select(poi => new AMapLocationItem(poi)) ?? Enumerable.Empty<AMapLocationItem>());
            _viewmodel.Locations.AddRange(items);
        }

        //搜索框中的地址被选中时回调
        private void HandleSelect(AMapLocationInfo locationInfo)
        {
            // With a null callback, selecting does nothing.
            callback?.Invoke(locationInfo);
        }

        //列表的高度变化监听
        private void PositionerPanUpdated(object sender, PanUpdatedEventArgs e)
        {
            // Running updates are ignored, so the drag distance never affects the height. Only a
            // release or a cancel toggles the state.
            switch (e.StatusType)
            {
                case GestureStatus.Started: //被触摸
                    indicator.BackgroundColor = Color.FromRgb(240, 240, 240);
                    break;
                case GestureStatus.Completed: //拖动完毕
                case GestureStatus.Canceled:
                    indicator.BackgroundColor = Color.LightGray;
                    UpdateState();
                    break;
            }
        }

        //处理点击扩展列表高度的操作
        private void PositionerTapped(object sender, EventArgs e)
        {
            UpdateState();
        }

        //点击改变列表的状态，当为初始状态时改为伸展状态
        private void UpdateState()
        {
            // Each call flips between the two heights that OnSizeAllocated stored.
            if (state == STATE_INIT)
            {
                state = STATE_EXPAND;
                grid.HeightRequest = HEIGHT_EXPAND;
            }
            else
            {
                state = STATE_INIT;
                grid.HeightRequest = HEIGHT_INIT;
            }
        }
    }
}
