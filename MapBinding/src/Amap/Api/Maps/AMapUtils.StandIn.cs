// Stand-in for the missing Java library of the AMap map SDK (com.amap.api.maps.AMapUtils): the straight-line
// distance between two positions.
using System;
using Android.Runtime;
using Com.Amap.Api.Maps.Model;

namespace Com.Amap.Api.Maps
{
    [Register("com/amap/api/maps/AMapUtils", DoNotGenerateAcw = true)]
    public sealed partial class AMapUtils : Java.Lang.Object
    {
        /// <summary>Metres between two positions, along the earth's surface (a sphere of the earth's mean radius).</summary>
        public static float CalculateLineDistance(LatLng startLatlng, LatLng endLatlng)
        {
            if (startLatlng == null || endLatlng == null) throw new ArgumentException("the positions must not be null");
            const double radius = 6371009;
            double Rad(double degrees) => degrees * Math.PI / 180;
            var dLat = Rad(endLatlng.Latitude - startLatlng.Latitude);
            var dLng = Rad(endLatlng.Longitude - startLatlng.Longitude);
            var a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                    Math.Cos(Rad(startLatlng.Latitude)) * Math.Cos(Rad(endLatlng.Latitude)) * Math.Sin(dLng / 2) * Math.Sin(dLng / 2);
            return (float)(2 * radius * Math.Asin(Math.Min(1, Math.Sqrt(a))));
        }
    }
}
