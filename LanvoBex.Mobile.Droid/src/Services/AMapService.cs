using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Com.Amap.Api.Maps;
using Com.Amap.Api.Services.Core;
using Com.Amap.Api.Services.Geocoder;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Droid.Extension;
using Uri = Android.Net.Uri;

namespace LanvoBex.Mobile.Droid.Services
{
    /// <summary>
    /// The map services of the AMap SDK: straight-line distances in metres, navigation to an
    /// address in one of the installed map apps, and reverse geocoding.
    /// </summary>
    public class AMapService : IAMapService
    {
        /// <summary>
        /// Cancelled by Destroy, so the searches a page started end with it.
        /// </summary>
        private CancellationTokenSource _searches = new CancellationTokenSource();

        public double CalculatDistance(Latlng startLatLng, Latlng destLatLng)
        {
            return AMapUtils.CalculateLineDistance(startLatLng.ToAndroid(), destLatLng.ToAndroid());
        }

        /// <summary>
        /// Offers the map apps that can navigate to the address (those installed) and starts the
        /// chosen one; a negative index from the selector means nothing was chosen.
        /// </summary>
        public async void SelectNavi(AddressInfo addressInfo, INaviSelector naviSelector)
        {
            var context = Application.Context;
            var apps = NaviIntents(addressInfo)
                .Where(app => app.Intent.ResolveActivity(context.PackageManager) != null)
                .ToList();
            var index = await naviSelector.SelectNavi(apps.Select(app => app.Name).ToList());
            if (index < 0 || index >= apps.Count)
            {
                return;
            }

            var intent = apps[index].Intent;
            intent.AddFlags(ActivityFlags.NewTask);
            context.StartActivity(intent);
        }

        private static IEnumerable<(string Name, Intent Intent)> NaviIntents(AddressInfo address)
        {
            var lat = address.Latitude.ToString(CultureInfo.InvariantCulture);
            var lng = address.Longitude.ToString(CultureInfo.InvariantCulture);
            var name = System.Uri.EscapeDataString(address.Address ?? "");
            yield return ("高德地图", new Intent(Intent.ActionView,
                Uri.Parse($"androidamap://route?sourceApplication=LanvoBex&dlat={lat}&dlon={lng}&dname={name}&dev=0&t=0")));
            yield return ("百度地图", new Intent(Intent.ActionView,
                Uri.Parse($"baidumap://map/direction?destination=latlng:{lat},{lng}|name:{name}&coord_type=gcj02&mode=driving")));
            yield return ("腾讯地图", new Intent(Intent.ActionView,
                Uri.Parse($"qqmap://map/routeplan?type=drive&tocoord={lat},{lng}&to={name}&referer=LanvoBex")));
        }

        public void Destroy()
        {
            var searches = Interlocked.Exchange(ref _searches, new CancellationTokenSource());
            searches.Cancel();
            searches.Dispose();
        }

        public void Dispose()
        {
            Destroy();
        }

        public Task<RegeoCodeAddress> RegeoSearchAsync(double lat, double lng, int radius = 500,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            var token = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, _searches.Token).Token;
            return Task.Run(() =>
            {
                var search = new GeocodeSearch(Application.Context);
                try
                {
                    return search.GetFromLocation(new RegeocodeQuery(new LatLonPoint(lat, lng), radius, GeocodeSearch.Amap))
                        .ToRegeoCodeAddress();
                }
                catch (AMapException exception)
                {
                    return new RegeoCodeAddress { ErrorCode = exception.ToErrorCode() };
                }
            }, token);
        }
    }
}
