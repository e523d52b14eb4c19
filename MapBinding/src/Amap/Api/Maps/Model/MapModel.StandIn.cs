// Stand-in for the missing Java library of the AMap map SDK (com.amap.api.maps.model): the map's values and overlays
// as the Droid part uses them. A marker and a polyline belong to the map (Com.Amap.Api.Maps.AMap) that added them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Runtime;

namespace Com.Amap.Api.Maps.Model
{
    /// <summary>A position in degrees.</summary>
    [Register("com/amap/api/maps/model/LatLng", DoNotGenerateAcw = true)]
    public sealed partial class LatLng : Java.Lang.Object
    {
        public LatLng(double latitude, double longitude) : this(latitude, longitude, true)
        {
        }

        /// <summary>With <paramref name="isCheck"/>, the latitude is kept within ±90 and the longitude wrapped into [-180, 180).</summary>
        public LatLng(double latitude, double longitude, bool isCheck)
        {
            if (isCheck)
            {
                longitude = -180 <= longitude && longitude < 180 ? longitude : ((longitude - 180) % 360 + 360) % 360 - 180;
                latitude = Math.Max(-90, Math.Min(90, latitude));
            }
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }

        public double Longitude { get; }

        public override bool Equals(object obj) => obj is LatLng other && other.Latitude == Latitude && other.Longitude == Longitude;

        public override int GetHashCode() => HashCode.Combine(Latitude, Longitude);

        public override string ToString() => Latitude.ToString("0.######", CultureInfo.InvariantCulture) + "," + Longitude.ToString("0.######", CultureInfo.InvariantCulture);
    }

    /// <summary>The box spanned by two corners.</summary>
    [Register("com/amap/api/maps/model/LatLngBounds", DoNotGenerateAcw = true)]
    public sealed partial class LatLngBounds : Java.Lang.Object
    {
        public LatLngBounds(LatLng southwest, LatLng northeast)
        {
            Southwest = southwest;
            Northeast = northeast;
        }

        public LatLng Southwest { get; }

        public LatLng Northeast { get; }

        public bool Contains(LatLng point) => point != null &&
            Southwest.Latitude <= point.Latitude && point.Latitude <= Northeast.Latitude &&
            Southwest.Longitude <= point.Longitude && point.Longitude <= Northeast.Longitude;

        public sealed class Builder : Java.Lang.Object
        {
            private readonly List<LatLng> _points = new List<LatLng>();

            public Builder Include(LatLng point)
            {
                if (point != null) _points.Add(point);
                return this;
            }

            public LatLngBounds Build() => _points.Count == 0
                ? throw new InvalidOperationException("no included points")
                : new LatLngBounds(new LatLng(_points.Min(p => p.Latitude), _points.Min(p => p.Longitude), false),
                    new LatLng(_points.Max(p => p.Latitude), _points.Max(p => p.Longitude), false));
        }
    }

    /// <summary>Where the map's camera looks.</summary>
    [Register("com/amap/api/maps/model/CameraPosition", DoNotGenerateAcw = true)]
    public sealed partial class CameraPosition : Java.Lang.Object
    {
        public CameraPosition(LatLng target, float zoom, float tilt, float bearing)
        {
            Target = target;
            Zoom = zoom;
            Tilt = tilt;
            Bearing = bearing;
        }

        public LatLng Target { get; }
        public float Zoom { get; }
        public float Tilt { get; }
        public float Bearing { get; }
    }

    /// <summary>A marker's picture: an asset, a resource, a bitmap or a view drawn to one.</summary>
    [Register("com/amap/api/maps/model/BitmapDescriptor", DoNotGenerateAcw = true)]
    public sealed partial class BitmapDescriptor : Java.Lang.Object
    {
        internal BitmapDescriptor(string source, Android.Graphics.Bitmap bitmap = null)
        {
            Source = source;
            Bitmap = bitmap;
        }

        /// <summary>What the picture was made from (an asset's name, "resource N", "view", "bitmap").</summary>
        internal string Source { get; }

        public Android.Graphics.Bitmap Bitmap { get; }

        public override string ToString() => Source;
    }

    [Register("com/amap/api/maps/model/MarkerOptions", DoNotGenerateAcw = true)]
    public sealed partial class MarkerOptions : Java.Lang.Object
    {
        public string Title { get; private set; }
        public LatLng Position { get; private set; }
        public BitmapDescriptor Icon { get; private set; }
        public float ZIndex { get; private set; }
        public bool IsDraggable { get; private set; }

        public MarkerOptions InvokeTitle(string title) { Title = title; return this; }
        public MarkerOptions InvokePosition(LatLng position) { Position = position; return this; }
        public MarkerOptions InvokeIcon(BitmapDescriptor icon) { Icon = icon; return this; }
        public MarkerOptions InvokeZIndex(float zIndex) { ZIndex = zIndex; return this; }
        public MarkerOptions Draggable(bool draggable) { IsDraggable = draggable; return this; }
    }

    /// <summary>A marker on a map. One fixed to screen pixels stays there while the camera moves, its position then
    /// being the point of the map under it.</summary>
    [Register("com/amap/api/maps/model/Marker", DoNotGenerateAcw = true)]
    public sealed partial class Marker : Java.Lang.Object
    {
        private readonly AMap _map;
        private LatLng _position;
        private (int X, int Y)? _pixels;

        internal Marker(AMap map, MarkerOptions options)
        {
            _map = map;
            Title = options.Title;
            _position = options.Position;
            Icon = options.Icon;
            ZIndex = options.ZIndex;
        }

        public string Title { get; set; }

        public BitmapDescriptor Icon { get; private set; }

        public float ZIndex { get; set; }

        public bool IsRemoved { get; private set; }

        public LatLng Position
        {
            get => _pixels is { } pixels ? _map.FromScreenLocation(pixels.X, pixels.Y) : _position;
            set
            {
                _pixels = null;
                _position = value;
                _map.Changed();
            }
        }

        public void SetIcon(BitmapDescriptor icon)
        {
            Icon = icon;
            _map.Changed();
        }

        public void SetPositionByPixels(int x, int y)
        {
            _pixels = (x, y);
            _map.Changed();
        }

        public void Remove()
        {
            if (IsRemoved) return;
            IsRemoved = true;
            _map.Remove(this);
        }

        public void Destroy() => Remove();

        public override string ToString() => (string.IsNullOrEmpty(Title) ? "" : Title + " ") + "(" + Position + ")" + (Icon == null ? "" : " " + Icon);
    }

    [Register("com/amap/api/maps/model/BaseOptions", DoNotGenerateAcw = true)]
    public abstract partial class BaseOptions : Java.Lang.Object
    {
        protected BaseOptions()
        {
        }

        protected BaseOptions(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("com/amap/api/maps/model/BaseOverlay", DoNotGenerateAcw = true)]
    public abstract partial class BaseOverlay : Java.Lang.Object
    {
        protected BaseOverlay()
        {
        }

        protected BaseOverlay(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    /// <summary>What a polyline is drawn with.</summary>
    [Register("com/amap/api/maps/model/PolylineOptions", DoNotGenerateAcw = true)]
    public sealed partial class PolylineOptions : BaseOptions
    {
        public int Color { get; private set; } = unchecked((int)0xFF000000);
        public float Width { get; private set; } = 10;
        public bool IsDottedLine { get; private set; }
        public IList<LatLng> Points { get; set; } = new List<LatLng>();

        public PolylineOptions InvokeColor(int color) { Color = color; return this; }
        public PolylineOptions InvokeWidth(float width) { Width = width; return this; }
        public PolylineOptions SetDottedLine(bool dotted) { IsDottedLine = dotted; return this; }
        public PolylineOptions Add(LatLng point) { Points.Add(point); return this; }
    }
}
