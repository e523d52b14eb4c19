// Stand-in for the AMap location SDK (Com.Amap.Api.Location): a client that reports the device's position to its
// listener (the map binding's IAMapLocationListener, with the binding's AMapLocation) on the main thread, once or every Interval milliseconds until stopped. The position is the device's
// (LANVOBEX_LOCATION "lat,lng", else the same default as Xamarin.Essentials' Geolocation stand-in); this device has
// no address lookup, so the address fields stay empty.
using System;
using System.Globalization;
using Android.Content;
using Android.OS;

namespace Com.Amap.Api.Location
{
    public class AMapLocationClientOption : Java.Lang.Object
    {
        public enum AMapLocationMode
        {
            BatterySaving,
            DeviceSensors,
            HightAccuracy
        }

        public enum AMapLocationPurpose
        {
            SignIn,
            Sport,
            Transport
        }

        public AMapLocationMode LocationMode { get; set; } = AMapLocationMode.HightAccuracy;
        public AMapLocationPurpose? LocationPurpose { get; set; }
        public bool OnceLocation { get; set; }
        /// <summary>Milliseconds between two positions when not once.</summary>
        public long Interval { get; set; } = 2000;
        public bool NeedAddress { get; set; } = true;
        public bool LocationCacheEnable { get; set; } = true;
        public long HttpTimeOut { get; set; } = 30000;
    }

    public class AMapLocationClient : Java.Lang.Object
    {
        private const double DefaultLatitude = 31.2304, DefaultLongitude = 121.4737;
        private readonly Handler _handler = new Handler(Looper.MainLooper);
        private IAMapLocationListener _listener;
        private AMapLocationClientOption _option = new AMapLocationClientOption();
        private bool _started;
        private bool _destroyed;

        public AMapLocationClient(Context context)
        {
        }

        public void SetLocationListener(IAMapLocationListener listener) => _listener = listener;

        public void SetLocationOption(AMapLocationClientOption option) => _option = option ?? new AMapLocationClientOption();

        public bool IsStarted => _started;

        public void StartLocation()
        {
            if (_destroyed || _started) return;
            _started = true;
            _handler.Post(Report);
        }

        public void StopLocation()
        {
            _started = false;
            _handler.RemoveCallbacks(Report);
        }

        public void OnDestroy()
        {
            StopLocation();
            _destroyed = true;
            _listener = null;
        }

        private void Report()
        {
            if (!_started) return;
            var (lat, lng) = Position();
            _listener?.OnLocationChanged(new AMapLocation
            {
                Latitude = lat,
                Longitude = lng,
                Time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()
            });
            if (_option.OnceLocation) _started = false;
            else _handler.PostDelayed(Report, Math.Max(1000, _option.Interval));
        }

        private static (double, double) Position()
        {
            var setting = System.Environment.GetEnvironmentVariable("LANVOBEX_LOCATION");
            var parts = (setting ?? "").Split(',');
            if (parts.Length == 2 &&
                double.TryParse(parts[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var lat) &&
                double.TryParse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var lng))
                return (lat, lng);
            return (DefaultLatitude, DefaultLongitude);
        }
    }
}
