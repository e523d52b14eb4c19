using System;
using System.Collections.Generic;
using System.Threading;
using Android.OS;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Shared;
using LanvoBex.Mobile.Droid.Services;
using DependencyService = Xamarin.Forms.DependencyService;
using Xunit;
using Application = Android.App.Application;
using Environment = System.Environment;

namespace LanvoBex.Mobile.Droid.Tests
{
    /// <summary>
    /// Job 17, geofences: a fence added around a customer is created, the device being in it is
    /// reported as "in", and the device moving away from it as "out" - each only for the actions
    /// the app activated. Distances to customers: the map service that the app registers gives
    /// the customer lists their distance in metres.
    /// </summary>
    [Collection("Device")]
    public sealed class MapTests
    {
        [Theory]
        [InlineData(GeoFenceActiveAction.ActionIn | GeoFenceActiveAction.ActionOut, new[] { GeoFenceStatus.STATUS_IN, GeoFenceStatus.STATUS_OUT })]
        [InlineData(GeoFenceActiveAction.ActionOut, new[] { GeoFenceStatus.STATUS_OUT })]
        public void EnteringAndLeavingAFenceIsReported(GeoFenceActiveAction actions, GeoFenceStatus[] expected)
        {
            MainLooper.Ensure();
            Environment.SetEnvironmentVariable("LANVOBEX_LOCATION", "31.2304,121.4737");
            var created = new List<(AddGeoFenceErrorCode, int, string)>();
            var reported = new List<(string, GeoFenceStatus)>();
            GeoFenceService service = null;
            MainLooper.Run(() =>
            {
                service = new GeoFenceService();
                service.AddGeoFenceHandler += (code, fences, customId) => created.Add((code, fences.Count, customId));
                service.GeoFenceStatusChanged += (customId, fence) => reported.Add((customId, fence.Status));
                service.SetActiveAction(actions);
                // A fence of 200 m around the customer, where the device is.
                service.AddGeoFence(new Point { Lattitude = 31.2310, Longtitude = 121.4740 }, 200, "C001");
            });
            Until(() => created.Count == 1 && (expected.Length == 1 || reported.Count == 1));

            // The device goes 2 km away.
            Environment.SetEnvironmentVariable("LANVOBEX_LOCATION", "31.2484,121.4737");
            Until(() => reported.Count == expected.Length);
            MainLooper.Run(() => service.RemoveAllGeoFence());

            Assert.Equal(new[] { (AddGeoFenceErrorCode.Success, 1, "C001") }, created);
            Assert.Equal(Array.ConvertAll(expected, status => ("C001", status)), reported);
        }

        [Fact]
        public void CustomerListsGetTheDistanceInMetresFromTheMapService()
        {
            // The app's process, as the device starts it, with the map service MainActivity registers.
            MainLooper.Ensure();
            if (!(Application.Context is MainApplication)) Application.Create(typeof(MainApplication));
            Xamarin.Forms.Forms.Init(Application.Context, null);
            DependencyService.Register<IAMapService, AMapService>();

            // As the Stores' customer search asks it: from the device at 川味小馆 to 金陵粤菜馆 (about 7.4 km).
            var metres = new StoreScaffold().CalculateDistance(32.0521, 118.7915, 32.0103, 118.7302);

            Assert.InRange(metres, 7380, 7450);
        }

        private static void Until(Func<bool> condition)
        {
            var deadline = DateTime.UtcNow.AddSeconds(15);
            while (!condition() && DateTime.UtcNow < deadline) Thread.Sleep(50);
        }
    }
}
