/*
 * Computes the distance between two coordinates by delegating to the map service that
 * DependencyService resolves on each call; the unit is whatever that service returns.
 */
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.Services;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Helpers
{
    public class LocationHelper
    {
        public static double CalculateDistance(double sourceLat, double sourceLng, double destLat, double destLng)
        {
            return DependencyService.Get<IAMapService>().CalculatDistance(new Latlng(sourceLat, sourceLng), new Latlng(destLat, destLng));
        }

        public static double CalculateDistance(Latlng source, Latlng dest)
        {
            return DependencyService.Get<IAMapService>().CalculatDistance(source, dest);
        }
    }
}
