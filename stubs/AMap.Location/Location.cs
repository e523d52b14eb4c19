// Stand-in for the AMap location SDK (Com.Amap.Api.Location): a client that reports the device's position to its
// listener (the map binding's IAMapLocationListener, with the binding's AMapLocation) on the main thread, once or every
// Interval milliseconds until stopped. The position is the device's (AMap.Search's Device: LANVOBEX_LOCATION), and,
// when the option asks for the address, the address there as the search SDK's geocoder gives it (LANVOBEX_ADDRESS).
using System;
using Android.Content;
using Android.OS;
using Com.Amap.Api.Services.Core;
using Com.Amap.Api.Services.Geocoder;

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
        private readonly Handler _handler = new Handler(Looper.MainLooper);
        private IAMapLocationListener _listener;
        private AMapLocationClientOption _option = new AMapLocationClientOption();
        private bool _started;
        private bool _destroyed;

        private readonly Context _context;

        public AMapLocationClient(Context context)
        {
            _context = context;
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
            var position = Device.Position();
            var location = new AMapLocation
            {
                Latitude = position.Latitude,
                Longitude = position.Longitude,
                Time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()
            };
            if (_option.NeedAddress)
            {
                var address = new GeocodeSearch(_context).GetFromLocation(new RegeocodeQuery(position, 200, GeocodeSearch.Amap));
                location.Province = address.Province;
                location.City = address.City;
                location.District = address.District;
                location.Street = address.StreetNumber.Street;
                location.StreetNum = address.StreetNumber.Number;
                location.Address = address.FormatAddress;
            }
            _listener?.OnLocationChanged(location);
            if (_option.OnceLocation) _started = false;
            else _handler.PostDelayed(Report, Math.Max(1000, _option.Interval));
        }
    }
}
