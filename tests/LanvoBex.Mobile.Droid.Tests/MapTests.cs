using System;
using System.Collections.Generic;
using System.Threading;
using Android.OS;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Shared;
using LanvoBex.Mobile.Droid.Services;
using Xunit;
using Environment = System.Environment;

namespace LanvoBex.Mobile.Droid.Tests
{
    /// <summary>
    /// Job 17, geofences: a fence added around a customer is created, the device being in it is
    /// reported as "in", and the device moving away from it as "out" - each only for the actions
    /// the app activated.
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

        private static void Until(Func<bool> condition)
        {
            var deadline = DateTime.UtcNow.AddSeconds(15);
            while (!condition() && DateTime.UtcNow < deadline) Thread.Sleep(50);
        }
    }
}
