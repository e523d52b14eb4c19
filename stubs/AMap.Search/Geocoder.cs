// Stand-in for the AMap search SDK's reverse geocoder (com.amap.api.services.geocoder). There is no AMap server to
// ask: the address of a point is the device's own address (LANVOBEX_ADDRESS) when the point is within the search
// radius of the device's position (Device), else that of the nearest place the device knows (see Places) within
// the radius, else empty.
using System;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Com.Amap.Api.Services.Core;
using Com.Amap.Api.Services.Poisearch;

namespace Com.Amap.Api.Services.Geocoder
{
    /// <summary>The address of a position as the AMap geocoder gives it.</summary>
    public class RegeocodeAddress : Java.Lang.Object
    {
        public string FormatAddress { get; set; } = "";
        public string Province { get; set; } = "";
        public string City { get; set; } = "";
        public string District { get; set; } = "";
        public StreetNumber StreetNumber { get; set; } = new StreetNumber();
    }

    [Register("com/amap/api/services/geocoder/StreetNumber", DoNotGenerateAcw = true)]
    public class StreetNumber : Java.Lang.Object
    {
        public string Street { get; set; } = "";
        public string Number { get; set; } = "";
    }

    public partial class GeocodeSearch
    {
        /// <summary>Coordinates in the AMap (GCJ-02) system.</summary>
        public const string Amap = "amap";

        public GeocodeSearch(Context context)
        {
        }

        /// <summary>The address at the query's point (searched within its radius).</summary>
        public RegeocodeAddress GetFromLocation(RegeocodeQuery query)
        {
            var point = query?.Point ?? throw new AMapException("no point to search around", 1101);
            var radius = query.Radius;
            var own = Device.Address();
            if (own != null && Device.Position().DistanceTo(point) <= radius) return own;
            var place = Places.Known().Concat(Places.Landmarks())
                .Where(p => !string.IsNullOrEmpty(p.CityName))
                .Select(p => (Place: p, Distance: p.LatLonPoint.DistanceTo(point)))
                .Where(p => p.Distance <= radius)
                .OrderBy(p => p.Distance)
                .Select(p => p.Place)
                .FirstOrDefault();
            if (place == null) return new RegeocodeAddress();
            var street = place.Snippet ?? "";
            if (!string.IsNullOrEmpty(place.AdName) && street.StartsWith(place.AdName)) street = street.Substring(place.AdName.Length);
            return Device.Format(place.ProvinceName, place.CityName, place.AdName, street);
        }
    }

    public partial class RegeocodeQuery
    {
        /// <summary>The address at <paramref name="point"/>, searched within <paramref name="radius"/> metres.</summary>
        public RegeocodeQuery(LatLonPoint point, float radius, string latLonType)
        {
            Point = point;
            Radius = radius;
            LatLonType = latLonType;
        }

        public LatLonPoint Point { get; set; }
        public float Radius { get; set; }
        public string LatLonType { get; set; }
    }
}
