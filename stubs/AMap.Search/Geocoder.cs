// Stand-in for the AMap search SDK's geocoder results (com.amap.api.services.geocoder).
namespace Com.Amap.Api.Services.Geocoder
{
    /// <summary>The address of a position as the AMap geocoder gives it.</summary>
    public class RegeocodeAddress : Java.Lang.Object
    {
        public string FormatAddress { get; set; }
        public string Province { get; set; }
        public string City { get; set; }
        public string District { get; set; }
    }
}
