using Com.Amap.Api.Fence;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Shared;

namespace LanvoBex.Mobile.Droid.Extension
{
    public static class GeoFenceExtension
    {
        /// <summary>
        /// Copies the native fence status onto the app's model.
        /// </summary>
        public static void ApplyGeoFenceProperties(this LanvoBex.Mobile.Core.Shared.GeoFence self,Com.Amap.Api.Fence.GeoFence geoFence)
        {
            var nativeStatus = geoFence.Status;
            // Native codes 1–4 map to In, Out, Stayed, Created; any other code becomes Unknown.
            GeoFenceStatus status = nativeStatus switch
            {
                1 => GeoFenceStatus.In,
                2 => GeoFenceStatus.Out,
                3 => GeoFenceStatus.Stayed,
                4 => GeoFenceStatus.Created,
                _ => GeoFenceStatus.Unknown,
            };
            self.Status = status;

            if (geoFence.CurrentLocation != null)
            {
                var city = new AMapLocationInfo();                   
            }

        }
    }
}
