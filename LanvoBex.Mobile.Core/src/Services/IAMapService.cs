/*
 * Map service contract covering the distance between two coordinates, navigation through a chosen
 * app, and reverse geocoding of a point within a radius that defaults to 500. It is disposable and
 * also has a separate Destroy call.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Data.Models;

namespace LanvoBex.Mobile.Core.Services
{
    public interface IAMapService : IDisposable
    {
        double CalculatDistance(Latlng startLatLng, Latlng destLatLng);

        void SelectNavi(AddressInfo addressInfo, INaviSelector naviSelector);

        void Destroy();

        Task<RegeoCodeAddress> RegeoSearchAsync(double lat, double lng, int radius = 500, CancellationToken cancellationToken = default(CancellationToken));
    }
}
