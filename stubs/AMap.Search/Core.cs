// Stand-in for the AMap search SDK (com.amap.api.services.core): a point, a POI, and the search failure.
using System;
using Android.Runtime;

namespace Com.Amap.Api.Services.Core
{
    [Register("com/amap/api/services/core/LatLonPoint", DoNotGenerateAcw = true)]
    public class LatLonPoint : Java.Lang.Object
    {
        public LatLonPoint(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        /// <summary>Metres between two points (on a sphere of the earth's mean radius).</summary>
        internal double DistanceTo(LatLonPoint other)
        {
            const double radius = 6371009;
            double Rad(double degrees) => degrees * Math.PI / 180;
            var dLat = Rad(other.Latitude - Latitude);
            var dLng = Rad(other.Longitude - Longitude);
            var a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                    Math.Cos(Rad(Latitude)) * Math.Cos(Rad(other.Latitude)) * Math.Sin(dLng / 2) * Math.Sin(dLng / 2);
            return 2 * radius * Math.Asin(Math.Min(1, Math.Sqrt(a)));
        }

        public override string ToString() => FormattableString.Invariant($"{Latitude},{Longitude}");
    }

    [Register("com/amap/api/services/core/LatLonSharePoint", DoNotGenerateAcw = true)]
    public class LatLonSharePoint : LatLonPoint
    {
        public LatLonSharePoint(double latitude, double longitude, string name) : base(latitude, longitude)
        {
            SharePointName = name;
        }

        public string SharePointName { get; set; }
    }

    /// <summary>A place found by a search.</summary>
    [Register("com/amap/api/services/core/PoiItem", DoNotGenerateAcw = true)]
    public class PoiItem : Java.Lang.Object
    {
        public PoiItem(string poiId, LatLonPoint point, string title, string snippet)
        {
            PoiId = poiId;
            LatLonPoint = point;
            Title = title;
            Snippet = snippet;
        }

        public string PoiId { get; }
        public LatLonPoint LatLonPoint { get; }
        public string Title { get; }
        /// <summary>The address.</summary>
        public string Snippet { get; }
        public string ProvinceName { get; set; }
        public string CityName { get; set; }
        public string AdName { get; set; }
        /// <summary>Metres from the centre of the search (-1 when not searched around a point).</summary>
        public int Distance { get; set; } = -1;

        public override string ToString() => Title;
    }

    /// <summary>An AMap search failure with its error code.</summary>
    public class AMapException : Exception
    {
        public AMapException(string message, int errorCode) : base(message)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; }
    }
}
