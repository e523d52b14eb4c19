/*
 * Converts the shared map coordinate type into the AMap SDK LatLng used by the Android map views.
 */
using Com.Amap.Api.Maps;
using Com.Amap.Api.Maps.Model;
using LanvoBex.Mobile.Core.Models.Map;

namespace LanvoBex.Mobile.Droid.Extension
{
    public static class AMapExtension
    {
        public static LatLng ToAndroid(this Latlng latlng)
        {
            return new LatLng(latlng.Latitude, latlng.Longtitude, true);
        }
    }
}
