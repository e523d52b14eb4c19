/*
 * Shows a Forms AMapView as an AMap TextureMapView inside a FrameLayout, with a locate button laid
 * over the bottom-start corner. When an element is attached, the renderer subscribes to its
 * location, marker, search and region events. It then draws the element's markers, polyline and
 * anchor, and starts location updates if GpsEnable is set. Location fixes arrive through an Rx
 * subscription on a lazily created LocationClient and are posted to the main looper, where they
 * redraw the location marker and may move the camera. Nested Java listener classes pass camera,
 * marker-click, POI-search and button events back into the renderer, and _notifyMoveChanged is
 * shared between OnChangeRegionHandler and the camera listener.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Timers;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Com.Amap.Api.Maps;
using Com.Amap.Api.Maps.Model;
using Com.Amap.Api.Services.Core;
using Com.Amap.Api.Services.Poisearch;
using LanvoBex.Mobile.Core.ALocation;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Rx;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Droid.Extension;
using LanvoBex.Mobile.Droid.Helpers;
using LanvoBex.Mobile.Droid.Views.AMap;
using Xamarin.Essentials;
using Xamarin.Forms.Platform.Android;
using NLog;
using LatLngBounds = Com.Amap.Api.Maps.Model.LatLngBounds;
using Object = Java.Lang.Object;
using ViewGroup = Android.Views.ViewGroup;
using Android.OS;

[assembly: Xamarin.Forms.ExportRenderer(typeof(AMapView), typeof(LanvoBex.Mobile.Droid.Renderers.AMapViewRenderer))]

namespace LanvoBex.Mobile.Droid.Renderers
{
    /// <summary>
    /// 高德地图.
    /// </summary>
    public class AMapViewRenderer : ViewRenderer<AMapView, FrameLayout>
    {
        /// <summary>
        /// 地图放大级别.
        /// </summary>
        private const float defaultZoomLevel = 15f;

        /// <summary>
        /// 当前定位标记的图标地址.
        /// </summary>
        private const string locationMarkerIconAsset = "ICON_CURRENT_CUSTOMER_LOCATION.png";

        /// <summary>
        /// 选择位置标记的图标地址.
        /// </summary>
        private const string selectedLocationMarkerIconAsset = "SELECTED_LOCATION.png";

        /// <summary>
        /// 默认标记图标地址.
        /// </summary>
        private const string defaultMarkerIconAsset = "ICON_CUSTOMER_LOCATION.png";

        /// <summary>
        /// 默认当前位置图标地址.
        /// </summary>
        private const string defaultLocationIconAsset = "ICON_SELF_LOCATION.png";

        /// <summary>
        /// The element now being rendered. It is set in OnElementChanged, and most handlers read it
        /// without a null check, so they rely on an element having been attached first.
        /// </summary>
        private AMapView _customView;
        private TextureMapView _mapView;
        /// <summary>
        /// Taken from _mapView.Map after the native control is created; every marker, polyline and
        /// camera call goes through it.
        /// </summary>
        private AMap _amap;
        /// <summary>
        /// Pin held at the view's pixel centre while GpsMarkerMoveable is on; SetCenterMarker
        /// destroys and recreates it on every refresh.
        /// </summary>
        private Marker _selectedLocationMarker;
        /// <summary>
        /// Marker for the latest fix or SetLocation call, replaced each time; StartForceLocation
        /// uses its position as an immediate camera target.
        /// </summary>
        private Marker _locationMarker;
        /// <summary>
        /// Markers built from AMapView.Markers; ChangeMarkes destroys all of them and rebuilds the
        /// list on every change.
        /// </summary>
        private readonly List<Marker> _customMarkers = new List<Marker>();
        /// <summary>
        /// Written by the marker-click listener so ChangeClickedMarkerIconSource can restyle the
        /// most recently tapped marker.
        /// </summary>
        private Marker _lastClickedMarker;
        private ImageView _froceLocationButton;
        /// <summary>
        /// True only from a locate-button press until the next successful fix, so that fix moves
        /// the camera once.
        /// </summary>
        private bool _forceLocationFirstLocation;
        /// <summary>
        /// Rx subscription to the location client; StartLocation replaces it each time and Dispose
        /// releases it.
        /// </summary>
        private IDisposable _locationDisposable;
        /// <summary>
        /// Set in Dispose so that location callbacks already queued on the main looper return
        /// before they touch the map.
        /// </summary>
        private bool _destroyed = false;
        /// <summary>
        /// Bound to the main looper so map updates from location fixes run on the UI thread.
        /// </summary>
        private readonly Handler _handler = new Handler(Looper.MainLooper);
        private Polyline _currentPolyLine;

        /// <summary>
        /// Cleared around the programmatic move in OnChangeRegionHandler; OnCameraChangeFinish does
        /// not report to the element while it is false.
        /// </summary>
        private bool _notifyMoveChanged = true;
        /// <summary>
        /// Lazy creates the client on first access to Value, so StopUpdateLocation and Dispose
        /// create one if none has been made yet.
        /// </summary>
        private Lazy<LocationClient> _locationClientLazy = new Lazy<LocationClient>(() => new LocationClient());
        /// <summary>
        /// 地图标记图标.
        /// </summary>
        private Dictionary<string, WeakReference<Bitmap>> _markerIcons = new Dictionary<string, WeakReference<Bitmap>>();

        public AMapViewRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<AMapView> e)
        {
            // The native control and map are built only on the first call; a later element change
            // reuses them and only rewires handlers and state.
            base.OnElementChanged(e);
            if (Control == null)
            {
                SetNativeControl(CreateNativeControl());

                // The map view must get OnCreate before Map is read; null means no saved instance
                // state is restored.
                _mapView.OnCreate(null);
                _amap = _mapView.Map;
                _amap.UiSettings.ZoomControlsEnabled = false;
                _amap.UiSettings.ZoomPosition = 1;
                _amap.UiSettings.RotateGesturesEnabled = false;
                _amap.MaxZoomLevel = 20;
                _amap.SetInfoWindowAdapter(new CustomAmapWindowInfoAdapter());
            }

            // Unhook the previous element so its events no longer reach this renderer.
            if (e.OldElement != null)
            {
                e.OldElement.SetLocationHandler -= SetLocation;
                e.OldElement.MarkersChanged -= MarkersChanged;
                e.OldElement.SearchRequestedHandler -= SearchPoi;
                e.OldElement.ChangeRegionHandler -= OnChangeRegionHandler;
            }

            if (e.NewElement != null)
            {
                _customView = e.NewElement;
                _customView.SetLocationHandler += SetLocation;
                _customView.MarkersChanged += MarkersChanged;
                _customView.SearchRequestedHandler += SearchPoi;
                _customView.ChangeRegionHandler += OnChangeRegionHandler;

                _amap.UiSettings.ZoomControlsEnabled = _customView.ZoomControlsEnabled;
                // Both listeners hold the renderer rather than the element, so they always act on
                // the current _customView and Element.
                _amap.SetOnMarkerClickListener(new OnMarkerClickListener(this));
                _amap.SetOnCameraChangeListener(new OnCameraChangedListener(this));

                // Bring the map in line with the new element's current values, because
                // property-change notifications only cover later changes.
                ChangeMarkes();
                UpdatePolyLine();
                if (_customView.CameraMoveType == CameraMoveType.MoveToAnchor) MoveToAnchor();
                ChangeClickedMarkerIconSource();
                UpdateForceLocationButtonShown();
                // StartLocation reads the element's location options, so it runs only after
                // _customView and the handlers are set.
                if (_customView.GpsEnable) StartLocation();
            }
        }

        private void OnChangeRegionHandler(object sender, Xamarin.Forms.Internals.EventArg<MapRegion> e)
        {
            // A region with either corner missing, or a renderer whose map view has already been
            // destroyed, leaves the camera unchanged.
            if (e.Data.NorthEast == null || e.Data.SouthWest == null || _mapView == null)
            {
                return;
            }
            // The bounds include both corners, so the camera fits the rectangle they span.
            var boundsBuilder = new LatLngBounds.Builder()
                    .Include(e.Data.SouthWest.ToAndroid())
                    .Include(e.Data.NorthEast.ToAndroid());
            var bounds = boundsBuilder.Build();
            // The 64-unit margin is converted to pixels by RendererHelper and kept clear around
            // the bounds when the camera is fitted.
            var padding = (int)RendererHelper.ConvertToPixel(Android.App.Application.Context, 64);
            var update = CameraUpdateFactory.NewLatLngBounds(bounds, padding);
            // _notifyMoveChanged is false only for the length of this non-animated MoveCamera
            // call, so camera-finish reports during it are not sent back to the element.
            _notifyMoveChanged = false;
            _amap.MoveCamera(update);
            _notifyMoveChanged = true;
        }

        /// <summary>
        /// Builds a full-size container with the map underneath and a 50dp square locate button at
        /// bottom-start, with 20dp start and 40dp bottom margins.
        /// </summary>
        protected override FrameLayout CreateNativeControl()
        {
            var frameLayout = new FrameLayout(Context)
            {
                LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent),
            };
            _mapView = new TextureMapView(Context);
            _froceLocationButton = new ImageView(Context);

            // Dip values are scaled by screen density; for example, at density 2.0 the 50dp size
            // becomes 100 pixels.
            var widthHeight = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 50, Context.Resources.DisplayMetrics);
            _froceLocationButton.LayoutParameters = new FrameLayout.LayoutParams(widthHeight, widthHeight)
            {
                Gravity = global::Android.Views.GravityFlags.Bottom | global::Android.Views.GravityFlags.Start,
                MarginStart = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 20, Context.Resources.DisplayMetrics),
                BottomMargin = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 40, Context.Resources.DisplayMetrics),
            };
            _froceLocationButton.SetScaleType(ImageView.ScaleType.FitXy);
            // The "normal" drawable is used as the background, and the "current" drawable is drawn
            // on top as the image, inset by 13dp padding.
            var drawableNormal = ContextCompat.GetDrawable(Context, Resource.Drawable.F_1_Location_HPG_Icon_button_normal);
            _froceLocationButton.SetBackground(drawableNormal);
            var drawablePressed = ContextCompat.GetDrawable(Context, Resource.Drawable.F_1_Location_HPG_Icon_button_current);
            _froceLocationButton.SetImageDrawable(drawablePressed);
            _froceLocationButton.SetOnClickListener(new ForceLocationButtonClickListener(this));
            var padding = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 13, Context.Resources.DisplayMetrics);
            _froceLocationButton.SetPadding(padding, padding, padding, padding);

            // The map is added first and the button second, so the button draws above the map.
            frameLayout.AddView(_mapView, new global::Android.Views.ViewGroup.LayoutParams(global::Android.Views.ViewGroup.LayoutParams.MatchParent, global::Android.Views.ViewGroup.LayoutParams.MatchParent));
            frameLayout.AddView(_froceLocationButton);
            return frameLayout;
        }

        /// <summary>
        /// 移动到指定位置.
        /// </summary>
        private void MoveToAnchor()
        {
            // Only move-to-anchor views with an anchor move; the CameraMoveType property handler
            // also calls this, and changing to another mode leaves the camera where it is.
            if (_customView.CameraMoveType == CameraMoveType.MoveToAnchor && _customView.Anchor != null)
            {
                MoveCamera(new LatLng(_customView.Anchor.Latitude, _customView.Anchor.Longtitude));
            }
        }

        /// <summary>
        /// Handles property changes by name; names not checked here get only the base handling.
        /// </summary>
        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Turning GpsEnable on starts location updates with the element's current options, and
            // turning it off stops the client.
            if (string.Equals("GpsEnable", e.PropertyName))
            {
                if (_customView.GpsEnable)
                {
                    StartLocation();
                }
                else
                {
                    StopUpdateLocation();
                }
            }
            else if (string.Equals("ZoomControlsEnabled", e.PropertyName))
            {
                _amap.UiSettings.ZoomControlsEnabled = _customView.ZoomControlsEnabled;
            }
            else if (string.Equals("GpsMarkerMoveable", e.PropertyName))
            {
                if (_customView.GpsMarkerMoveable)
                {
                    // Turning the pin on creates it at the view's current centre.
                    SetCenterMarker();
                }
                else if (_selectedLocationMarker != null)
                {
                    _selectedLocationMarker.Destroy();
                    _selectedLocationMarker = null;
                }
            }
            else if (string.Equals("Height", e.PropertyName))
            {
                // A height change moves the view's centre, so an active pin is rebuilt at the new
                // midpoint.
                if (_customView.GpsMarkerMoveable)
                {
                    SetCenterMarker();
                }
            }
            else if (string.Equals("CameraMoveType", e.PropertyName))
            {
                // MoveToAnchor moves the camera only when the new mode is MoveToAnchor and an
                // anchor exists.
                MoveToAnchor();
            }
            else if (string.Equals("ClickMarkerIcon", e.PropertyName))
            {
                ChangeClickedMarkerIconSource();
            }
            else if (string.Equals("UseGpsOnce", e.PropertyName))
            {
                // UseGpsOnce is only read when a LocationOption is built, so location restarts to
                // apply it, but only while GPS is enabled.
                if (Element.GpsEnable)
                {
                    StartLocation();
                }
            }
            else if (string.Equals(AMapView.ShowLocationButtonProperty.PropertyName, e.PropertyName))
            {
                UpdateForceLocationButtonShown();
            }
            else if (string.Equals(AMapView.PolyLineProperty.PropertyName, e.PropertyName))
            {
                UpdatePolyLine();
            }
        }

        private void StopUpdateLocation()
        {
            _locationClientLazy.Value.Stop();
        }

        /// <summary>
        /// Two separate posts are made: map work goes through _handler, and the element
        /// notification goes through the view's Post. Only the first post checks ErrorCode, so
        /// SendLocated also receives failed fixes.
        /// </summary>
        private void OnLocationUpdate(AMapLocationInfo locationInfo)
        {
            _handler.Post(() =>
            {
                // A fix with an error code leaves the map and markers unchanged.
                if (locationInfo.ErrorCode != LocationErrorCode.Success)
                {
                    return;
                }

                if (_destroyed)
                    return;

                // The pin is re-placed at the view centre on each fix, in case the view's size has
                // changed.
                if (_customView.GpsMarkerMoveable)
                {
                    SetCenterMarker();
                }

                // The camera follows a fix when the user pressed the locate button, when the view
                // is in move-to-location mode, or when MoveOnLocated is set; the forced flag is then cleared
                // so only the first fix after the button press moves the camera.
                var moveCamera = _forceLocationFirstLocation || Element?.CameraMoveType == CameraMoveType.MoveToLocation || Element?.MoveOnLocated == true;
                // For example, in MoveToLocation mode every fix moves the camera; in other modes,
                // without MoveOnLocated, only the first fix after a button press does.
                SetLocation(locationInfo.Latitude, locationInfo.Longitude, defaultZoomLevel, moveCamera);
                if (_forceLocationFirstLocation) _forceLocationFirstLocation = false;
            });
            Post(() =>
            {
                Element?.SendLocated(locationInfo);
            });
        }

        private void UpdatePolyLine()
        {
            // The old line is always removed first, so a null or empty PolyLine just clears the
            // map.
            if (_currentPolyLine != null)
            {
                _currentPolyLine.Remove();
                _currentPolyLine.Dispose();
                _currentPolyLine = null;
            }

            if (Element == null || Element.PolyLine == null || Element.PolyLine.Points == null || Element.PolyLine.Points.Count <= 0)
            {
                return;
            }

            // The colour is passed as an ARGB int and the width is converted to pixels; the dotted
            // flag is copied through unchanged.
            var options = new PolylineOptions()
                .InvokeColor(Element.PolyLine.Color.ToAndroid().ToArgb())
                .InvokeWidth(RendererHelper.ConvertToPixel(Android.App.Application.Context, Element.PolyLine.Width))
                .SetDottedLine(Element.PolyLine.IsDottedLine);
            options.Points = Element.PolyLine.Points.Select(point => point.ToAndroid()).ToList();
            _currentPolyLine = _amap.AddPolyline(options);
        }

        /// <summary>
        /// Location updates stop whenever the view leaves the window.
        /// </summary>
        protected override void OnDetachedFromWindow()
        {
            StopUpdateLocation();
            base.OnDetachedFromWindow();
        }

        /// <summary>
        /// 更新强制定位按钮显示状态.
        /// </summary>
        private void UpdateForceLocationButtonShown()
        {
            if (Element != null)
            {
                // Gone also removes the button from layout, not only from sight.
                _froceLocationButton.Visibility = Element.ShowLocationButton ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        /// <summary>
        /// 强制定位到当前位置.
        /// </summary>
        private void StartForceLocation()
        {
            // The camera jumps to the last known fix right away, then location restarts with the
            // forced flag so the next fix centres the camera again.
            if (_locationMarker != null)
            {
                MoveCamera(_locationMarker.Position);
            }
            StartLocation(true);
        }

        private void MarkersChanged(object sender, AMapView.MarkersChangeArgs e)
        {
            // The event arguments are not used; every change rebuilds all custom markers from the
            // element's list.
            ChangeMarkes();
        }

        /// <summary>
        /// 更新其他位置标记.
        /// </summary>
        private void ChangeMarkes()
        {
            // Existing markers are destroyed first, so a null Markers list leaves the map with no
            // custom markers.
            foreach (var marker in _customMarkers)
            {
                marker.Destroy();
            }
            _customMarkers.Clear();

            if (_customView.Markers != null)
            {
                BitmapDescriptor descriptor = null;
                foreach (var item in _customView.Markers)
                {
                    // Each marker icon is drawn from an inflated layout. The layout uses this view
                    // only for layout parameters and is not attached to it.
                    var view = LayoutInflater.From(Android.App.Application.Context).Inflate(Resource.Layout.map_location_layout, this, false);
                    var imageView = view.FindViewById<ImageView>(Resource.Id.map_location_mini_avatar);
                    var textView = view.FindViewById<TextView>(Resource.Id.map_location_callout_title);
                    textView.Visibility = item.IsCalloutShown ? ViewStates.Visible : ViewStates.Gone;
                    textView.Text = item.Title;

                    // A marker without an icon name uses the default customer-location asset.
                    var iconName = item.AssetIconFileName ?? defaultMarkerIconAsset;
                    // A name with an extension, such as "pin.png", is loaded from assets; a bare
                    // name, such as "pin", is looked up as a Resource.Drawable field.
                    if (System.IO.Path.HasExtension(iconName)) //从资源文件中读取图片
                    {
                        // Cached bitmaps are held weakly, so a bitmap is reused only while it is
                        // still alive; once collected, it is loaded and cached again.
                        if (_markerIcons.TryGetValue(iconName, out var weakIconBitmap) && weakIconBitmap.TryGetTarget(out var iconBitmap))
                        {
                            imageView.SetImageBitmap(iconBitmap);
                        }
                        else
                        {
                            // Any exception while opening or decoding the asset is swallowed, so
                            // the marker is still added without an image set here.
                            try
                            {
                                var stream = Context.Assets.Open(iconName);
                                using (stream)
                                {
                                    iconBitmap = BitmapFactory.DecodeStream(stream);
                                    imageView.SetImageBitmap(iconBitmap);
                                    // A stale entry whose bitmap was collected is replaced by the
                                    // newly decoded one.
                                    if (_markerIcons.ContainsKey(iconName))
                                    {
                                        _markerIcons.Remove(iconName);
                                    }
                                    _markerIcons[iconName] = new WeakReference<Bitmap>(iconBitmap);
                                }
                            }
                            catch (Exception)
                            {

                            }
                        }
                    }
                    else
                    {
                        // Reflection returns null for an unknown name; a missing field, a value
                        // that is not an int, or an id of 0 leaves the image unset.
                        var field = typeof(Resource.Drawable).GetField(iconName);
                        var resourceId = field?.GetValue(null);
                        if (resourceId is int resourceDrawableId)
                        {
                            if (resourceDrawableId > 0)
                            {
                                imageView.SetImageResource(resourceDrawableId);
                            }
                        }
                    }
                    // Measuring with unspecified specs gives the layout's natural width, which is
                    // used for the padding below.
                    view.Measure(View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified), View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
                    // The left padding equals the measured width; for example, an 80px-wide layout
                    // gets 80px of empty space on its left.
                    view.SetPadding(view.MeasuredWidth, 0, 0, 0);
                    descriptor = BitmapDescriptorFactory.FromView(view);

                    // The title also identifies the marker when clicked, because the click
                    // listener passes marker.Title to the element.
                    var options = new MarkerOptions()
                        .InvokeTitle(item.Title)
                        .Draggable(false)
                        .InvokePosition(new LatLng(item.Latitude, item.Longitude));
                    if (descriptor != null)
                    {
                        options.InvokeIcon(descriptor);
                    }

                    var marker = _amap.AddMarker(options);
                    // Kept so the next rebuild can destroy it.
                    _customMarkers.Add(marker);
                }
            }
        }

        /// <summary>
        /// 设置中心标记
        /// </summary>
        private void SetCenterMarker()
        {
            // ZIndex 2 keeps the pin above the location marker, which has ZIndex 1.
            if (_selectedLocationMarker != null)
            {
                _selectedLocationMarker.Destroy();
            }

            var options = new MarkerOptions()
                .InvokeIcon(BitmapDescriptorFactory.FromAsset(selectedLocationMarkerIconAsset))
                .InvokeZIndex(2)
                .Draggable(false);
            _selectedLocationMarker = _amap.AddMarker(options);

            // The element's Width and Height are converted to pixels by RendererHelper, and half
            // of each gives the view's centre.
            var centerX = (int)RendererHelper.ConvertToPixel(Context, (float)_customView.Width / 2f);
            var centerY = (int)RendererHelper.ConvertToPixel(Context, (float)_customView.Height / 2f);
            // The pin is placed by screen pixels rather than by a coordinate.
            _selectedLocationMarker.SetPositionByPixels(centerX, centerY);
        }

        /// <summary>
        /// 指定经纬度更新Marker.
        /// </summary>
        private void SetLocation(double latitude, double longitude, float level, bool moveCamera)
        {
            // Also attached as the element's SetLocationHandler, so callers can place the location
            // marker directly and choose whether the camera follows.
            var latlng = new LatLng(latitude, longitude);
            // Only one location marker exists at a time; the previous one is destroyed before the
            // new one is added.
            _locationMarker?.Destroy();
            var options = new MarkerOptions()
                .InvokeIcon(BitmapDescriptorFactory.FromAsset(defaultLocationIconAsset))
                .Draggable(false)
                .InvokeZIndex(1)
                .InvokePosition(latlng);
            _locationMarker = _amap.AddMarker(options);
            if (moveCamera) MoveCamera(latlng);
        }

        private void MoveCamera(LatLng latlng, bool animate = true)
        {
            // Zoom never drops below 15. For example, from zoom 12 the camera moves in to 15, but
            // at zoom 17 it stays at 17.
            var zoom = Math.Max(_amap.CameraPosition.Zoom, defaultZoomLevel);
            var update = CameraUpdateFactory.NewLatLngZoom(latlng, zoom);
            if (animate)
            {
                _amap.AnimateCamera(update);
            }
            else
            {
                _amap.MoveCamera(update);
            }
        }

        /// <summary>
        /// 开始定位.
        /// </summary>
        private void StartLocation(bool forceLocation = false)
        {
            // Reverse geocoding is requested when LocationWithReGeoCode is set; UseGpsOnce asks
            // for a single fix, and otherwise the interval is 3 seconds.
            var option = new LocationOption()
            {
                IsNeedAddress = Element.LocationWithReGeoCode,
                IsLocationOnce = Element.UseGpsOnce,
                Interval = TimeSpan.FromSeconds(3)
            };

            _locationClientLazy.Value.Option = option;
            // This is set on every start, so a plain StartLocation clears any pending forced move.
            _forceLocationFirstLocation = forceLocation;

            // Without an element, the client is stopped and no subscription is made.
            if (Element == null)
            {
                StopUpdateLocation();
                return;
            }

            // The previous subscription is released so only one subscription delivers fixes to
            // OnLocationUpdate.
            _locationDisposable?.Dispose();
            _locationDisposable = null;

            _locationClientLazy.Value.Stop();
            // MainScheduler hands fixes to OnLocationUpdate, which still posts the map work
            // through _handler.
            _locationDisposable = _locationClientLazy.Value.ToObservable()
                .ObserveOn(MainScheduler.Instance)
                .Subscribe(OnLocationUpdate);
        }

        private void SearchPoi(double? latitude, double? longitude, int radius, string keyword)
        {
            // When no coordinates are passed, the search centres on the centre pin, or on the
            // camera target while GpsMarkerMoveable is off and there is no pin.
            var center = _selectedLocationMarker?.Position ?? _amap.CameraPosition.Target;
            double lat = latitude ?? center.Latitude;
            double lon = longitude ?? center.Longitude;

            // The query searches by keyword with an empty second argument, asks for the first page
            // of up to 50 results, and sorts them by distance.
            var query = new PoiSearch.Query(keyword, "")
            {
                PageSize = 50,
                PageNum = 1,
                DistanceSort = true
            };

            var poiSearch = new PoiSearch(Context, query);
            var lp = new LatLonPoint(lat, lon);
            // The search is limited to a circle of the given radius, measured from the chosen
            // point.
            poiSearch.Bound = new PoiSearch.SearchBound(lp, radius, true);
            // Results go to the element's OnSearched through OnPoiSearchListener, after the
            // asynchronous search completes.
            poiSearch.SetOnPoiSearchListener(new OnPoiSearchListener(_customView.OnSearched));
            poiSearch.SearchPOIAsyn();
        }

        private void ChangeClickedMarkerIconSource()
        {
            // An empty icon name leaves the last clicked marker unchanged, and nothing happens if
            // no marker has been clicked.
            if (!string.IsNullOrEmpty(_customView.ClickMarkerIcon))
            {
                _lastClickedMarker?.SetIcon(BitmapDescriptorFactory.FromAsset(_customView.ClickMarkerIcon));
            }
        }

        protected override void Dispose(bool disposing)
        {
            // _destroyed is set first so that location callbacks still queued return early. The
            // location pipeline is then stopped and released, and the map view is destroyed before
            // base disposal.
            _destroyed = true;
            StopUpdateLocation();
            _locationDisposable?.Dispose();
            _locationClientLazy.Value?.Dispose();

            if (Element != null)
            {
                Element.ChangeRegionHandler -= OnChangeRegionHandler;
            }

            // After _mapView is nulled, OnChangeRegionHandler returns early.
            _mapView?.OnDestroy();
            _mapView = null;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sends the element only the end of each camera movement, as the target coordinate.
        /// </summary>
        internal class OnCameraChangedListener : Object, AMap.IOnCameraChangeListener
        {
            private readonly AMapViewRenderer _mapViewRenderer;

            public OnCameraChangedListener(AMapViewRenderer mapRenderer)
            {
                _mapViewRenderer = mapRenderer;
            }

            public void OnCameraChange(CameraPosition p0)
            {
            }

            public void OnCameraChangeFinish(CameraPosition p0)
            {
                // This is skipped while OnChangeRegionHandler is moving the camera.
                if (!_mapViewRenderer._notifyMoveChanged)
                    return;
                _mapViewRenderer.Element?.InvokeCmeraPostionChanged(new Core.Models.Map.Latlng(p0.Target.Latitude, p0.Target.Longitude));
            }
        }

        internal class OnMarkerClickListener : Object, AMap.IOnMarkerClickListener
        {
            private readonly AMapViewRenderer _renderer;

            public OnMarkerClickListener(AMapViewRenderer renderer)
            {
                _renderer = renderer;
            }

            /// <summary>
            /// Records the tapped marker, passes its title to the element, and returns true so AMap
            /// treats the click as handled.
            /// </summary>
            public bool OnMarkerClick(Marker marker)
            {
                _renderer._lastClickedMarker = marker;
                _renderer._customView.PerformMarkerClick(marker.Title);
                return true;
            }
        }

        internal class OnPoiSearchListener : Object, PoiSearch.IOnPoiSearchListener
        {
            private readonly AMapView.MapSearchedHandler _handler;

            public OnPoiSearchListener(AMapView.MapSearchedHandler handler)
            {
                _handler = handler;
            }

            public void OnPoiItemSearched(PoiItem p0, int p1)
            {
            }

            public void OnPoiSearched(PoiResult result, int p1)
            {
                // A null result with any code other than 1000 sends an empty list.
                if (result == null && p1 != 1000)
                {
                    _handler?.Invoke(new List<AMapLocationInfo>());
                    return;
                }
                var list = new List<AMapLocationInfo>();
                foreach (var item in result.Pois)
                {
                    // Each POI becomes a successful AMapLocationInfo; its title fills both Title
                    // and PoiName.
                    var location = new AMapLocationInfo()
                    {
                        Latitude = item.LatLonPoint.Latitude,
                        Longitude = item.LatLonPoint.Longitude,
                        City = item.CityName,
                        District = item.AdName,
                        Address = item.Snippet,
                        Distance = item.Distance,
                        Province = item.ProvinceName,
                        Title = item.Title,
                        PoiName = item.Title,
                        ErrorCode = LocationErrorCode.Success
                    };
                    list.Add(location);
                }

                _handler?.Invoke(list);
            }
        }

        internal class ForceLocationButtonClickListener : Object, View.IOnClickListener
        {
            private AMapViewRenderer _renderer;
            internal ForceLocationButtonClickListener(AMapViewRenderer renderer)
            {
                _renderer = renderer;
            }
            public void OnClick(View v)
            {
                // Runs the same path as a user request to jump to the current position.
                _renderer.StartForceLocation();
            }
        }
    }
}
