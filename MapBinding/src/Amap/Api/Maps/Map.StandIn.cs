// Stand-in for the missing Java library of the AMap map SDK (com.amap.api.maps): the map view and its map. There is
// no map engine: the map keeps its camera, markers and polylines, prints what it shows on the console ("[map] ...")
// once the app has gone quiet after a change, describes it on the view (ContentDescription, which the text screen
// shows), and takes the user's touches as text set on the view (the screen's "type N text", see Input):
// "<lat>,<lng>" drags the map so that this point is in the centre, "marker N" taps the N-th marker printed,
// "zoom Z" zooms.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Com.Amap.Api.Maps.Model;
using Java.Interop;

namespace Com.Amap.Api.Maps
{
    /// <summary>The view that shows a map (one view here: the map holds no child views of its own).</summary>
    [Register("com/amap/api/maps/TextureMapView", DoNotGenerateAcw = true)]
    public partial class TextureMapView : Android.Views.View
    {
        public TextureMapView(Context context) : base(context)
        {
            Map = new AMap(this);
        }

        public AMap Map { get; }

        public void OnCreate(Bundle savedInstanceState) => Map.Shown = true;

        public void OnResume() => Map.Shown = true;

        public void OnPause()
        {
        }

        public void OnSaveInstanceState(Bundle outState)
        {
        }

        public void OnDestroy()
        {
            Map.Shown = false;
            AMap.Showing.Remove(Map);
        }

        /// <summary>Text set on the map (the device's input) is a touch on it.</summary>
        public override bool PerformAccessibilityAction(Android.Views.Accessibility.Action action, Bundle arguments)
        {
            if (action == Android.Views.Accessibility.Action.SetText)
                return Map.Input(arguments?.GetCharSequence(Android.Views.Accessibility.AccessibilityNodeInfo.ActionArgumentSetTextCharsequence)?.ToString());
            return base.PerformAccessibilityAction(action, arguments);
        }
    }

    [Register("com/amap/api/maps/UiSettings", DoNotGenerateAcw = true)]
    public sealed partial class UiSettings : Java.Lang.Object
    {
        public bool ZoomControlsEnabled { get; set; } = true;
        public int ZoomPosition { get; set; }
        public bool RotateGesturesEnabled { get; set; } = true;
        public bool ScrollGesturesEnabled { get; set; } = true;
        public bool ZoomGesturesEnabled { get; set; } = true;
        public bool MyLocationButtonEnabled { get; set; }
    }

    /// <summary>A change of the camera: to a point (and zoom), or to show a box with a padding around it.</summary>
    [Register("com/amap/api/maps/CameraUpdate", DoNotGenerateAcw = true)]
    public sealed partial class CameraUpdate : Java.Lang.Object
    {
        internal LatLng Target { get; set; }
        internal float? Zoom { get; set; }
        internal LatLngBounds Bounds { get; set; }
        internal int Padding { get; set; }
    }

    [Register("com/amap/api/maps/AMap", DoNotGenerateAcw = true)]
    public sealed partial class AMap : Java.Lang.Object
    {
        /// <summary>The view's size when it has not been laid out yet (a phone's map area), in pixels.</summary>
        private const int DefaultWidth = 1080, DefaultHeight = 1600;

        /// <summary>Maps on the screen, the latest last (the device's input goes to the latest).</summary>
        public static readonly List<AMap> Showing = new List<AMap>();

        private readonly TextureMapView _view;
        private readonly Handler _handler = new Handler(Looper.MainLooper);
        private readonly List<Marker> _markers = new List<Marker>();
        private readonly List<Polyline> _polylines = new List<Polyline>();
        private IInfoWindowAdapter _infoWindowAdapter;
        private IOnMarkerClickListener _markerClickListener;
        private IOnCameraChangeListener _cameraChangeListener;
        private IOnMapClickListener _mapClickListener;
        private bool _printPending;
        private string _lastPrinted;
        private bool _shown;

        internal AMap(TextureMapView view)
        {
            _view = view;
            // Before the app moves it, the camera looks at the device's city as AMap's own default does (Beijing).
            CameraPosition = new CameraPosition(new LatLng(39.90923, 116.397428), 10, 0, 0);
        }

        public UiSettings UiSettings { get; } = new UiSettings();

        public float MaxZoomLevel { get; set; } = 20;

        public float MinZoomLevel { get; set; } = 3;

        public CameraPosition CameraPosition { get; private set; }

        internal bool Shown
        {
            get => _shown;
            set
            {
                _shown = value;
                if (value && !Showing.Contains(this)) Showing.Add(this);
                if (value) Changed();
            }
        }

        public IReadOnlyList<Marker> MapScreenMarkers => _markers.ToList();

        public void SetInfoWindowAdapter(IInfoWindowAdapter adapter) => _infoWindowAdapter = adapter;

        public void SetOnMarkerClickListener(IOnMarkerClickListener listener) => _markerClickListener = listener;

        public void SetOnCameraChangeListener(IOnCameraChangeListener listener) => _cameraChangeListener = listener;

        public void SetOnMapClickListener(IOnMapClickListener listener) => _mapClickListener = listener;

        public Marker AddMarker(MarkerOptions options)
        {
            var marker = new Marker(this, options ?? new MarkerOptions());
            _markers.Add(marker);
            // A place the app shows by name is one the device's POI search knows from then on.
            if (marker.Position != null) Com.Amap.Api.Services.Poisearch.Places.Remember(marker.Title, marker.Position.Latitude, marker.Position.Longitude);
            Changed();
            return marker;
        }

        public Polyline AddPolyline(PolylineOptions options)
        {
            var polyline = new MapPolyline(this, options ?? new PolylineOptions());
            _polylines.Add(polyline);
            Changed();
            return polyline;
        }

        public void MoveCamera(CameraUpdate update) => Apply(update);

        public void AnimateCamera(CameraUpdate update) => Apply(update);

        public void Clear()
        {
            _markers.Clear();
            _polylines.Clear();
            Changed();
        }

        internal void Remove(Marker marker)
        {
            _markers.Remove(marker);
            Changed();
        }

        internal void Remove(Polyline polyline)
        {
            _polylines.Remove(polyline);
            Changed();
        }

        private int Width => _view.Width > 0 ? _view.Width : DefaultWidth;

        private int Height => _view.Height > 0 ? _view.Height : DefaultHeight;

        /// <summary>Degrees of longitude a pixel spans at a zoom level (256-pixel tiles, 2^zoom of them around the earth).</summary>
        private static double DegreesPerPixel(float zoom) => 360.0 / (256 * Math.Pow(2, zoom));

        /// <summary>The point of the map under a pixel of the view.</summary>
        internal LatLng FromScreenLocation(int x, int y)
        {
            var target = CameraPosition.Target;
            var perPixel = DegreesPerPixel(CameraPosition.Zoom);
            var latitudeScale = Math.Cos(target.Latitude * Math.PI / 180);
            return new LatLng(target.Latitude - (y - Height / 2.0) * perPixel * latitudeScale, target.Longitude + (x - Width / 2.0) * perPixel);
        }

        private void Apply(CameraUpdate update)
        {
            if (update == null) return;
            var target = update.Target ?? CameraPosition.Target;
            var zoom = update.Zoom ?? CameraPosition.Zoom;
            if (update.Bounds != null)
            {
                var southwest = update.Bounds.Southwest;
                var northeast = update.Bounds.Northeast;
                target = new LatLng((southwest.Latitude + northeast.Latitude) / 2, (southwest.Longitude + northeast.Longitude) / 2);
                // The largest zoom at which the box fits in the view less the padding.
                var latitudeScale = Math.Cos(target.Latitude * Math.PI / 180);
                var width = Math.Max(1, Width - 2 * update.Padding);
                var height = Math.Max(1, Height - 2 * update.Padding);
                var spanX = Math.Max(1e-9, northeast.Longitude - southwest.Longitude) / width;
                var spanY = Math.Max(1e-9, (northeast.Latitude - southwest.Latitude) / latitudeScale) / height;
                zoom = (float)Math.Log(360.0 / (256 * Math.Max(spanX, spanY)), 2);
            }
            MoveTo(target, zoom);
        }

        private void MoveTo(LatLng target, float zoom)
        {
            CameraPosition = new CameraPosition(target, Math.Max(MinZoomLevel, Math.Min(MaxZoomLevel, zoom)), 0, 0);
            Changed();
            var position = CameraPosition;
            _cameraChangeListener?.OnCameraChange(position);
            _handler.Post(() => _cameraChangeListener?.OnCameraChangeFinish(position));
        }

        /// <summary>Prints the map once the app has gone quiet after a change.</summary>
        internal void Changed()
        {
            _view.ContentDescription = "map: centre " + CameraPosition.Target + ", " + _markers.Count + " markers (type: <lat>,<lng> | marker N | zoom Z)";
            if (_printPending || !_shown) return;
            _printPending = true;
            _handler.Post(Print);
        }

        private void Print()
        {
            _printPending = false;
            if (!_shown) return;
            var text = Describe();
            if (text == _lastPrinted) return;
            _lastPrinted = text;
            Console.WriteLine(text);
        }

        /// <summary>What the map shows: its centre and zoom, the markers (numbered) and the lines.</summary>
        public string Describe()
        {
            var lines = new List<string>
            {
                "[map] centre " + CameraPosition.Target + " zoom " + CameraPosition.Zoom.ToString("0.#", CultureInfo.InvariantCulture)
            };
            var markers = _markers.ToList();
            for (var i = 0; i < markers.Count; i++)
                lines.Add("[map]   marker " + (i + 1) + ": " + markers[i]);
            foreach (var polyline in _polylines.OfType<MapPolyline>())
                lines.Add("[map]   line through " + polyline.Options.Points.Count + " points");
            lines.Add("[map] (the map takes: <lat>,<lng> | marker N | zoom Z)");
            return string.Join(System.Environment.NewLine, lines);
        }

        /// <summary>A touch from the device's input: "&lt;lat&gt;,&lt;lng&gt;" drags the map there, "marker N" taps the
        /// N-th marker, "zoom Z" zooms. False when the text is none of these.</summary>
        public bool Input(string text)
        {
            var parts = (text ?? "").Trim().Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 2 && parts[0] == "marker" && int.TryParse(parts[1], out var number))
            {
                var markers = _markers.ToList();
                if (number < 1 || number > markers.Count) return false;
                var marker = markers[number - 1];
                if (_markerClickListener?.OnMarkerClick(marker) != true && _infoWindowAdapter != null)
                {
                    var window = _infoWindowAdapter.GetInfoWindow(marker) ?? _infoWindowAdapter.GetInfoContents(marker);
                    if (window != null) Console.WriteLine("[map] info window: " + marker.Title);
                }
                return true;
            }
            if (parts.Length == 2 && parts[0] == "zoom" && float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var zoom))
            {
                MoveTo(CameraPosition.Target, zoom);
                return true;
            }
            if (parts.Length == 2 &&
                double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var latitude) &&
                double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var longitude))
            {
                var point = new LatLng(latitude, longitude);
                _mapClickListener?.OnMapClick(point);
                MoveTo(point, CameraPosition.Zoom);
                return true;
            }
            return false;
        }

        /// <summary>A line drawn on this map.</summary>
        internal sealed class MapPolyline : Polyline
        {
            internal MapPolyline(AMap map, PolylineOptions options) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                Map = map;
                Options = options;
            }

            internal AMap Map { get; }

            internal PolylineOptions Options { get; }
        }

        // ---- The Java side of the SDK's classes bound in this part ----

        [ModuleInitializer]
        internal static void RegisterJavaSide()
        {
            const string factory = "com/amap/api/maps/CameraUpdateFactory";
            JavaSide.Register(factory, "newLatLngZoom.(Lcom/amap/api/maps/model/LatLng;F)Lcom/amap/api/maps/CameraUpdate;",
                (self, args) => new CameraUpdate { Target = (LatLng)args[0], Zoom = Convert.ToSingle(args[1]) });
            JavaSide.Register(factory, "newLatLng.(Lcom/amap/api/maps/model/LatLng;)Lcom/amap/api/maps/CameraUpdate;",
                (self, args) => new CameraUpdate { Target = (LatLng)args[0] });
            JavaSide.Register(factory, "zoomTo.(F)Lcom/amap/api/maps/CameraUpdate;",
                (self, args) => new CameraUpdate { Zoom = Convert.ToSingle(args[0]) });
            JavaSide.Register(factory, "newLatLngBounds.(Lcom/amap/api/maps/model/LatLngBounds;I)Lcom/amap/api/maps/CameraUpdate;",
                (self, args) => new CameraUpdate { Bounds = (LatLngBounds)args[0], Padding = Convert.ToInt32(args[1]) });

            const string bitmaps = "com/amap/api/maps/model/BitmapDescriptorFactory";
            JavaSide.Register(bitmaps, "fromAsset.(Ljava/lang/String;)Lcom/amap/api/maps/model/BitmapDescriptor;",
                (self, args) => new BitmapDescriptor(args[0] as string ?? args[0]?.ToString()));
            JavaSide.Register(bitmaps, "fromResource.(I)Lcom/amap/api/maps/model/BitmapDescriptor;",
                (self, args) => new BitmapDescriptor("resource " + args[0]));
            JavaSide.Register(bitmaps, "fromBitmap.(Landroid/graphics/Bitmap;)Lcom/amap/api/maps/model/BitmapDescriptor;",
                (self, args) => new BitmapDescriptor("bitmap", args[0] as Android.Graphics.Bitmap));
            JavaSide.Register(bitmaps, "fromView.(Landroid/view/View;)Lcom/amap/api/maps/model/BitmapDescriptor;",
                (self, args) => new BitmapDescriptor("view"));

            const string polyline = "com/amap/api/maps/model/Polyline";
            JavaSide.Register(polyline, "remove.()V", (self, args) =>
            {
                if (self is MapPolyline line) line.Map.Remove(line);
                return null;
            });
            JavaSide.Register(polyline, "getPoints.()Ljava/util/List;", (self, args) => (self as MapPolyline)?.Options.Points);
            JavaSide.Register(polyline, "getColor.()I", (self, args) => (self as MapPolyline)?.Options.Color ?? 0);
            JavaSide.Register(polyline, "getWidth.()F", (self, args) => (self as MapPolyline)?.Options.Width ?? 0f);
            JavaSide.Register(polyline, "isDottedLine.()Z", (self, args) => (self as MapPolyline)?.Options.IsDottedLine ?? false);
        }
    }
}
