// Stand-in for the AMap location SDK's geofence client (Com.Amap.Api.Fence.GeoFenceClient): round fences around
// points. Creating one is reported to the listener on the main thread; the client then follows the device's position
// (the same fixes AMapLocationClient gives) and, when the device comes into a fence, leaves it, or has stayed in it
// for StayMillis, sends the broadcast of the pending intent with the fence ("fence"), its custom id ("customId"),
// its id ("fenceid") and the event ("event"), for the events the activate action names.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Com.Amap.Api.Location;

namespace Com.Amap.Api.Fence
{
    public class GeoFenceClient : Java.Lang.Object
    {
        public const int GeofenceIn = 1;
        public const int GeofenceOut = 2;
        public const int GeofenceStayed = 4;

        /// <summary>Error codes of the create report.</summary>
        public const int AddGeofenceSuccess = 0;
        public const int ErrorCodeInvalidParameter = 1;

        /// <summary>How long the device must be in a fence for it to count as staying there.</summary>
        public static long StayMillis = 10 * 60 * 1000;

        private readonly Context _context;
        private readonly Handler _handler = new Handler(Looper.MainLooper);
        private readonly List<(GeoFence Fence, long Since)> _fences = new List<(GeoFence, long)>();
        private readonly AMapLocationClient _locationClient;
        private IGeoFenceListener _listener;
        private PendingIntent _pendingIntent;
        private int _activateAction = GeofenceIn;
        private int _nextId;

        public GeoFenceClient(Context context)
        {
            _context = context;
            _locationClient = new AMapLocationClient(context);
            _locationClient.SetLocationListener(new Follower(this));
            _locationClient.SetLocationOption(new AMapLocationClientOption { OnceLocation = false, Interval = 2000 });
        }

        public void SetGeoFenceListener(IGeoFenceListener listener) => _listener = listener;

        public PendingIntent CreatePendingIntent(string action) =>
            _pendingIntent = PendingIntent.GetBroadcast(_context, 0, new Intent(action), 0);

        /// <summary>Which events are sent: GeofenceIn, GeofenceOut, GeofenceStayed or a combination.</summary>
        public void SetActivateAction(int action) => _activateAction = action;

        public IList<GeoFence> AllGeoFence => _fences.Select(f => f.Fence).ToList();

        public void AddGeoFence(DPoint point, float radius, string customId)
        {
            if (point == null || radius <= 0)
            {
                _handler.Post(() => _listener?.OnGeoFenceCreateFinished(new List<GeoFence>(), ErrorCodeInvalidParameter, customId));
                return;
            }
            var fence = new GeoFence
            {
                FenceId = (++_nextId).ToString(),
                CustomId = customId,
                Center = new DPoint(point.Latitude, point.Longitude),
                Radius = radius,
                Status = GeoFence.StatusUnknown
            };
            _fences.Add((fence, 0));
            _handler.Post(() => _listener?.OnGeoFenceCreateFinished(new List<GeoFence> { fence }, AddGeofenceSuccess, customId));
            if (!_locationClient.IsStarted) _locationClient.StartLocation();
        }

        public bool RemoveGeoFence(GeoFence fence)
        {
            var removed = _fences.RemoveAll(f => f.Fence == fence) > 0;
            if (_fences.Count == 0) _locationClient.StopLocation();
            return removed;
        }

        public void RemoveGeoFence()
        {
            _fences.Clear();
            _locationClient.StopLocation();
        }

        /// <summary>A new fix: each fence's status from the distance to its centre, and the events it gives.</summary>
        private void Located(AMapLocation location)
        {
            var now = location.Time > 0 ? location.Time : DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            for (var i = 0; i < _fences.Count; i++)
            {
                var (fence, since) = _fences[i];
                var inside = Distance(location.Latitude, location.Longitude, fence.Center.Latitude, fence.Center.Longitude) <= fence.Radius;
                var previous = fence.Status;
                int? trigger = null;
                if (inside && previous != GeoFence.StatusIn && previous != GeoFence.StatusStayed)
                {
                    fence.Status = GeoFence.StatusIn;
                    since = now;
                    if ((_activateAction & GeofenceIn) != 0) trigger = GeoFence.StatusIn;
                }
                else if (!inside && (previous == GeoFence.StatusIn || previous == GeoFence.StatusStayed))
                {
                    fence.Status = GeoFence.StatusOut;
                    if ((_activateAction & GeofenceOut) != 0) trigger = GeoFence.StatusOut;
                }
                else if (inside && previous == GeoFence.StatusIn && now - since >= StayMillis)
                {
                    fence.Status = GeoFence.StatusStayed;
                    if ((_activateAction & GeofenceStayed) != 0) trigger = GeoFence.StatusStayed;
                }
                else if (!inside && previous == GeoFence.StatusUnknown)
                {
                    fence.Status = GeoFence.StatusOut;
                }
                fence.CurrentLocation = location;
                _fences[i] = (fence, since);
                if (trigger != null) Send(fence, trigger.Value);
            }
        }

        private void Send(GeoFence fence, int status)
        {
            if (_pendingIntent == null) return;
            var fillIn = new Intent();
            fillIn.PutExtra("event", status);
            fillIn.PutExtra("customId", fence.CustomId);
            fillIn.PutExtra("fenceid", fence.FenceId);
            fillIn.PutExtra("fence", fence);
            _pendingIntent.Send(_context, 0, fillIn);
        }

        /// <summary>Metres between two points (on a sphere of the earth's mean radius).</summary>
        private static double Distance(double lat1, double lng1, double lat2, double lng2)
        {
            const double radius = 6371009;
            double Rad(double degrees) => degrees * Math.PI / 180;
            var dLat = Rad(lat2 - lat1);
            var dLng = Rad(lng2 - lng1);
            var a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(Rad(lat1)) * Math.Cos(Rad(lat2)) * Math.Sin(dLng / 2) * Math.Sin(dLng / 2);
            return 2 * radius * Math.Asin(Math.Min(1, Math.Sqrt(a)));
        }

        private sealed class Follower : Java.Lang.Object, IAMapLocationListener
        {
            private readonly WeakReference<GeoFenceClient> _client;

            public Follower(GeoFenceClient client)
            {
                _client = new WeakReference<GeoFenceClient>(client);
            }

            public void OnLocationChanged(AMapLocation location)
            {
                if (location != null && _client.TryGetTarget(out var client)) client.Located(location);
            }
        }
    }
}
