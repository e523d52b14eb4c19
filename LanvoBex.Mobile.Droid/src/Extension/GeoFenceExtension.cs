/*
 * Copies the state of an AMap native geofence into the app's shared GeoFence model by translating
 * the numeric native status code into GeoFenceStatus.
 */
using Com.Amap.Api.Fence;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Shared;

namespace LanvoBex.Mobile.Droid.Extension
{
    public static class GeoFenceExtension
    {
        public static void ApplyGeoFenceProperties(this LanvoBex.Mobile.Core.Shared.GeoFence self,Com.Amap.Api.Fence.GeoFence geoFence)
        {
            var nativeStatus = geoFence.Status;
            // Native codes 1–4 map to in, out, stayed and location failed; any other code becomes the default.
            GeoFenceStatus status = nativeStatus switch
            {
                1 => GeoFenceStatus.STATUS_IN,
                2 => GeoFenceStatus.STATUS_OUT,
                3 => GeoFenceStatus.STATUS_STAYED,
                4 => GeoFenceStatus.STATUS_LOCATION_FAILED,
                _ => GeoFenceStatus.STATUS_DEFAULT,
            };
            // Overwrites any status self already held; an unrecognised native code sets
            // STATUS_DEFAULT rather than leaving the old value.
            self.Status = status;

            if (geoFence.CurrentLocation != null)
            {
                var city = new AMapLocationInfo();                   
            }

        }
    }
}
