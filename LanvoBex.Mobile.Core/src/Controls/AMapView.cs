/*
 * Holds map settings as bindable properties and relays map activity in both directions. Calls such
 * as InvokeCmeraPostionChanged, SendLocated and PerformMarkerClick raise events for subscribers,
 * while ClearMarker, MarkCenter and Search call delegate properties that must be assigned from
 * outside. The Markers collection is watched so that adding, removing or replacing markers raises
 * MarkersChanged. Nested MarkerInfo instances compare equal by a hash of their position, icon and
 * title that is cached the first time it is read.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.Seedwork;
using LanvoBex.Mobile.Core.Services;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Core.Controls
{
    public class AMapView : View
    {
        /// <summary>
        /// The callback attaches to the new collection's CollectionChanged before detaching from
        /// the old one, then raises MarkersChanged once for the swap. A collection that does not
        /// implement INotifyCollectionChanged, such as a plain List, raises MarkersChanged only
        /// when the whole Markers value is replaced, not when its items change.
        /// </summary>
        public static readonly BindableProperty MarkersProperty = BindableProperty.Create("Markers", typeof(IEnumerable<MarkerInfo>), typeof(AMapView), null, BindingMode.OneWay, null, delegate (BindableObject bindable, object old, object neo)
        {
            INotifyCollectionChanged notifyCollectionChanged = neo as INotifyCollectionChanged;
            if (notifyCollectionChanged != null)
            {
                notifyCollectionChanged.CollectionChanged += (bindable as AMapView).Changed_CollectionChanged;
            }
            INotifyCollectionChanged notifyCollectionChanged2 = old as INotifyCollectionChanged;
            if (notifyCollectionChanged2 != null)
            {
                notifyCollectionChanged2.CollectionChanged -= (bindable as AMapView).Changed_CollectionChanged;
            }
            (bindable as AMapView).InvokeMarkChange();
        }, null, null, null);

        /// <summary>
        /// Unlike Markers, this and the following properties have no change callback, so setting
        /// them raises no event from this class; code that reacts to them has to read them or watch
        /// the standard PropertyChanged notification.
        /// </summary>
        public static readonly BindableProperty GpsMarkerIconProperty = BindableProperty.Create("GpsMarkerIcon", typeof(string), typeof(AMapView), null, BindingMode.TwoWay, null, null, null, null, null);

        public static readonly BindableProperty GpsMarkerMoveableProperty = BindableProperty.Create("GpsMarkerMoveable", typeof(bool), typeof(AMapView), true, BindingMode.TwoWay, null, null, null, null, null);

        public static readonly BindableProperty UseGpsOnceProperty = BindableProperty.Create("UseGpsOnce", typeof(bool), typeof(AMapView), true, BindingMode.TwoWay, null, null, null, null, null);

        public static readonly BindableProperty GpsEnableProperty = BindableProperty.Create("GpsEnable", typeof(bool), typeof(AMapView), true, BindingMode.TwoWay, null, null, null, null, null);
        public static readonly BindableProperty ZoomControlsEnabledProperty = BindableProperty.Create("ZoomControlsEnabled", typeof(bool), typeof(AMapView), true, BindingMode.TwoWay, null, null, null, null, null);
        public static readonly BindableProperty SearchPoiWhenCamearChangeProperty = BindableProperty.Create("SearchPoiWhenCamearChange", typeof(bool), typeof(AMapView), false, BindingMode.TwoWay, null, null, null, null, null);
        public static readonly BindableProperty ShowLocationButtonProperty = BindableProperty.Create("ShowLocationButton", typeof(bool), typeof(AMapView), true, BindingMode.TwoWay, null, null, null, null, null);
        public static readonly BindableProperty ClickMarkerIconProperty = BindableProperty.Create("ClickMarkerIcon", typeof(string), typeof(AMapView), null, BindingMode.TwoWay, null, null, null, null, null);

        public static readonly BindableProperty CameraMoveTypeProperty = BindableProperty.Create("CameraMoveType", typeof(CameraMoveType), typeof(AMapView), null, BindingMode.TwoWay, null, null, null, null, null);

        public static readonly BindableProperty AnchorProperty = BindableProperty.Create("Anchor", typeof(Latlng), typeof(AMapView), null, BindingMode.TwoWay, null, null, null, null, null);

        public static readonly BindableProperty MoveOnLocatedProperty = BindableProperty.Create("MoveOnLocated", typeof(bool), typeof(AMapView), null, BindingMode.TwoWay, null, null, null, null, null);

        public static readonly BindableProperty LocationWithReGeoCodeProperty = BindableProperty.Create("LocationWithReGeoCode", typeof(bool), typeof(AMapView), false, BindingMode.TwoWay, null, null, null, null, null);

        public static readonly BindableProperty PolyLineProperty = BindableProperty.Create("PolyLine", typeof(PolyLine), typeof(AMapView), null, BindingMode.TwoWay, null, null, null, null, null);

        public event EventHandler<MarkerClickArgs> MapMarkerClicked;

        /// <summary>
        /// Only one handler can be held at a time, so assigning this replaces any earlier one;
        /// Search invokes it after its delay.
        /// </summary>
        public MapSearchRequestedHandler SearchRequestedHandler { get; set; }

        public event EventHandler<MarkersChangeArgs> MarkersChanged;

        public event EventHandler<EventArg<AMapLocationInfo>> Located;

        public event EventHandler<CameraChangeArgs> CameraChanged;

        public event EventHandler<EventArg<MapRegion>> ChangeRegionHandler;

        public MapSetLocationHandler SetLocationHandler { get; set; }

        public MapMarkCenterHandler MarkCenterHandler { get; set; }

        public MapClearMarkerHandler ClearMarkerHandler { get; set; }

        public MapSearchedHandler OnSearched { get; set; }

        public AMapView()
        {
        }

        public string ClickMarkerIcon
        {
            get
            {
                return (string)GetValue(ClickMarkerIconProperty);
            }
            set
            {
                SetValue(ClickMarkerIconProperty, value);
            }
        }

        public IEnumerable<MarkerInfo> Markers
        {
            get
            {
                return (IEnumerable<MarkerInfo>)GetValue(MarkersProperty);
            }
            set
            {
                SetValue(MarkersProperty, value);
            }
        }

        public Latlng Anchor
        {
            get
            {
                return (Latlng)GetValue(AnchorProperty);
            }
            set
            {
                SetValue(AnchorProperty, value);
            }
        }

        public string GpsMarkerIcon
        {
            get
            {
                return (string)GetValue(GpsMarkerIconProperty);
            }
            set
            {
                SetValue(GpsMarkerIconProperty, value);
            }
        }

        public bool ShowLocationButton
        {
            get
            {
                return (bool)GetValue(ShowLocationButtonProperty);
            }
            set
            {
                SetValue(ShowLocationButtonProperty, value);
            }
        }

        public bool GpsEnable
        {
            get
            {
                return (bool)GetValue(GpsEnableProperty);
            }
            set
            {
                SetValue(GpsEnableProperty, value);
            }
        }

        public bool ZoomControlsEnabled
        {
            get
            {
                return (bool)GetValue(ZoomControlsEnabledProperty);
            }
            set
            {
                SetValue(ZoomControlsEnabledProperty, value);
            }
        }

        public bool GpsMarkerMoveable
        {
            get
            {
                return (bool)GetValue(GpsMarkerMoveableProperty);
            }
            set
            {
                SetValue(GpsMarkerMoveableProperty, value);
            }
        }

        public bool UseGpsOnce
        {
            get
            {
                return (bool)GetValue(UseGpsOnceProperty);
            }
            set
            {
                SetValue(UseGpsOnceProperty, value);
            }
        }

        public bool SearchPoiWhenCamearChange
        {
            get
            {
                return (bool)GetValue(SearchPoiWhenCamearChangeProperty);
            }
            set
            {
                SetValue(SearchPoiWhenCamearChangeProperty, value);
            }
        }

        public bool LocationWithReGeoCode
        {
            get
            {
                return (bool)GetValue(LocationWithReGeoCodeProperty);
            }
            set
            {
                SetValue(LocationWithReGeoCodeProperty, value);
            }
        }

        public bool MoveOnLocated
        {
            get
            {
                return (bool)GetValue(MoveOnLocatedProperty);
            }
            set
            {
                SetValue(MoveOnLocatedProperty, value);
            }
        }

        public PolyLine PolyLine
        {
            get
            {
                return (PolyLine)GetValue(PolyLineProperty);
            }
            set
            {
                SetValue(PolyLineProperty, value);
            }
        }

        public CameraMoveType CameraMoveType
        {
            get
            {
                return (CameraMoveType)GetValue(CameraMoveTypeProperty);
            }
            set
            {
                SetValue(CameraMoveTypeProperty, value);
            }
        }

        /// <summary>
        /// Every collection change, whatever its action, raises the same empty MarkersChanged, so
        /// subscribers must read Markers again to learn what changed.
        /// </summary>
        private void Changed_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            InvokeMarkChange();
        }

        private void InvokeMarkChange()
        {
            MarkersChanged?.Invoke(this, new MarkersChangeArgs());
        }

        public void InvokeCmeraPostionChanged(Latlng target)
        {
            CameraChanged?.Invoke(this, new CameraChangeArgs(target));
        }

        /// <summary>
        /// Null or empty input returns without raising the event. Points are sorted by latitude,
        /// with longitude only breaking ties, and the first and last points become the corners. For
        /// (30,120), (31,119) and (30,121) the order is (30,120), (30,121), (31,119), so SouthWest
        /// is (30,120) and NorthEast is (31,119). The corners are always input points, and a single
        /// point gives the same point for both corners.
        /// </summary>
        public void InvokeChangeRegion(IEnumerable<Latlng> coords)
        {
            if (coords == null || !coords.Any())
            {
                return;
            }

            var list = coords.OrderBy(latlng => latlng.Latitude).ThenBy(latlng => latlng.Longtitude).ToList();

            var southWest = list[0];
            var northEast = list[list.Count - 1];

            ChangeRegionHandler?.Invoke(this, new EventArg<MapRegion>(new MapRegion(northEast, southWest)));
        }

        /// <summary>
        /// ClearMarkerHandler is invoked without a null check, unlike the events, so it must be
        /// assigned before this is called or a NullReferenceException is thrown.
        /// </summary>
        public void ClearMarker()
        {
            ClearMarkerHandler.Invoke();
        }

        /// <summary>
        /// Same rule as ClearMarker: MarkCenterHandler must already be assigned.
        /// </summary>
        public void MarkCenter(string title, string content)
        {
            MarkCenterHandler.Invoke(title, content);
        }

        /// <summary>
        /// Because this is async void, the caller cannot await it or catch exceptions from the
        /// handler. Each call waits 700 ms on its own and then fires, so several quick calls each
        /// produce a request. When called on the UI thread, the handler runs back on that thread.
        /// </summary>
        public async void Search(double? latitude, double? longitude, int radius, string keyword)
        {
            await Task.Delay(700);

            SearchRequestedHandler?.Invoke(latitude, longitude, radius, keyword);
        }

        public void SendLocated(AMapLocationInfo location)
        {
            Located?.Invoke(this, new EventArg<AMapLocationInfo>(location));
        }

        /// <summary>
        /// Markers are identified to subscribers only by title, so markers that share a title
        /// cannot be told apart here.
        /// </summary>
        public void PerformMarkerClick(string markerTitle)
        {
            MapMarkerClicked?.Invoke(this, new MarkerClickArgs(markerTitle));
        }

        /// <summary>
        /// Carries no data; it signals only that Markers should be read again.
        /// </summary>
        public class MarkersChangeArgs : EventArgs
        {
            public MarkersChangeArgs()
            {
            }
        }

        public delegate void MapAddMarkerHandler(double latitude, double longitude, string title, string content);

        public delegate void MapSearchedHandler(List<AMapLocationInfo> locations);

        public delegate void MapSelectLocationEventHandler(double longitude, double latitude);

        public delegate void MapCameraChangedEventHandler(GeoLocation marker);

        public delegate void MapSetLocationHandler(double latitude, double longitude, float level, bool showMarker);

        public delegate void MapMarkCenterHandler(string title, string content);

        public delegate void MapClearMarkerHandler();

        public delegate void MapSearchRequestedHandler(double? latitude, double? longitude, int radius, string keyword);

        public delegate MarkerInfo MapGetCenterMarkerPositionHandler();

        public class CameraChangeArgs : EventArgs
        {
            public CameraChangeArgs(Latlng target)
            {
                Target = target;
            }

            public Latlng Target { get; }
        }

        /// <summary>
        /// Equality and hashing use the cached identity string from ToString, built from Latitude,
        /// Longitude, AssetIconFileName and Title. IsCalloutShown and _calloutDesc play no part in
        /// it.
        /// </summary>
        public class MarkerInfo
        {
            /// <summary>
            /// Filled on the first ToString, Equals or GetHashCode call and never cleared, so later
            /// changes to position, icon or title do not change how the marker compares. Set those
            /// values before the marker is placed in a set or compared.
            /// </summary>
            private string _identityHash;
            private double _longitude;
            private double _latitude;
            private string _title;

            private string _assetIconFileName;

            private string _calloutDesc;

            public double Longitude
            {
                get
                {
                    return _longitude;
                }
                set
                {
                    _longitude = value;
                }
            }

            public double Latitude
            {
                get
                {
                    return _latitude;
                }
                set
                {
                    _latitude = value;
                }
            }

            public string Title
            {
                get
                {
                    return _title;
                }
                set
                {
                    _title = value;
                }
            }

            public bool IsCalloutShown { get; set; }

            public string AssetIconFileName
            {
                get
                {
                    return _assetIconFileName;
                }
                set
                {
                    _assetIconFileName = value;
                }
            }

            private void GenerateIdentityHash()
            {
                // The four values are joined without separators, and the doubles are formatted in
                // the current culture, so the same coordinates can hash differently under
                // different culture settings.
                _identityHash = SecurityHelper.Md5($"{Latitude}{Longitude}{AssetIconFileName}{Title}").Hex();
            }

            /// <summary>
            /// The same instance is equal at once; otherwise both markers' identity strings are
            /// compared, generating either one if it is missing.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj != this)
                {
                    var markerInfo = (obj as MarkerInfo);
                    return markerInfo != null && markerInfo.ToString().Equals(this.ToString());
                }

                return true;
            }

            /// <summary>
            /// Consistent with Equals because both go through ToString, but calling this also fixes
            /// the identity hash from the current values.
            /// </summary>
            public override int GetHashCode()
            {
                return ToString().GetHashCode();
            }

            public override string ToString()
            {
                if (string.IsNullOrEmpty(_identityHash))
                {
                    GenerateIdentityHash();
                }

                return _identityHash;
            }
        }

        public class MarkerClickArgs : EventArgs
        {
            public MarkerClickArgs(string markerTitle)
            {
                MarkerTitle = markerTitle;
            }

            public string MarkerTitle { get; }
        }
    }
}
