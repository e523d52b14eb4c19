// Stand-in for the missing Java library of the AMap location SDK (com.amap.api.location): a position fix with its
// address, and a point. (The client that reports fixes is in stubs/AMap.Location.)
using Android.Runtime;

namespace Com.Amap.Api.Location
{
    [Register("com/amap/api/location/AMapLocation", DoNotGenerateAcw = true)]
    public class AMapLocation : Java.Lang.Object
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string Province { get; set; } = "";
        public string City { get; set; } = "";
        public string District { get; set; } = "";
        public string Street { get; set; } = "";
        public string StreetNum { get; set; } = "";
        public string Address { get; set; } = "";
        public string PoiName { get; set; } = "";
        /// <summary>0 on success.</summary>
        public int ErrorCode { get; set; }
        public string ErrorInfo { get; set; } = "success";
        public string LocationDetail { get; set; } = "";
        public long Time { get; set; }
    }

    /// <summary>A point in degrees.</summary>
    [Register("com/amap/api/location/DPoint", DoNotGenerateAcw = true)]
    public class DPoint : Java.Lang.Object
    {
        public DPoint()
        {
        }

        public DPoint(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }

        public override string ToString() => System.FormattableString.Invariant($"{Latitude},{Longitude}");
    }
}
