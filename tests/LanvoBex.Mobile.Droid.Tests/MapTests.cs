using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Android.OS;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Services.Customer;
using LanvoBex.Mobile.Core.Services.DataImplement;
using LanvoBex.Mobile.Core.Shared;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Droid.ALocation;
using LanvoBex.Mobile.Droid.Services;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.Entity;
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
    /// the customer lists their distance in metres. The visit fence: leaving a consumer-goods
    /// pharmacy that is being visited by 500 m or more asks for the visit's sign-out.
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

        [Fact]
        public void LeavingAVisitedPharmacyAsksForItsSignOut()
        {
            // The app's process with what MainActivity and App register, and the device's store.
            MainLooper.Ensure();
            if (!(Application.Context is MainApplication)) Application.Create(typeof(MainApplication));
            Xamarin.Forms.Forms.Init(Application.Context, null);
            DependencyService.Register<IAMapService, AMapService>();
            DependencyService.Register<IVisitService, AppVisitService>();
            WPlatform.Init(new WPlatform.Configraution { LocationFactory = new LocationFactory() });
            var folder = Path.Combine(Path.GetTempPath(), "lanvobex-fence-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("LANVOBEX_APPDATA", folder);
            StoreRoom.Init(new Configraution().DBPath(Path.Combine(folder, "store.db3")).AppScaffold(new StoreScaffold()));
            var current = Xamarin.Forms.Application.Current;
            Xamarin.Forms.Application.Current = new Xamarin.Forms.Application { MainPage = new Xamarin.Forms.NavigationPage(new Xamarin.Forms.ContentPage()) };
            UserDialogs.Instance = DispatchProxy.Create<IUserDialogs, Prompts>();

            // Signed in at the pharmacy, 70 m from it; then the device goes 1 km away.
            Environment.SetEnvironmentVariable("LANVOBEX_LOCATION", "32.0500,118.7900");
            StoreRoom.Default.DbContext.InsertAsync(new CustomerEntity { Id = 2600101, Name = "康康大药房珠江路店", BussLineId = (long)BusinessLineEnum.Cp,
                CustChannelTypeId = (long)CpChannelType.Pharmacy, Latitude = 32.0504, Longitude = 118.7906, IsValid = true }).Wait();
            new AppVisitService().SignInAsync(new SignInDto { CustId = 2600101, BussLineId = BusinessLineEnum.Cp, EmpId = 20001, SignInTime = DateTime.Now,
                SignInLatitude = 32.05, SignInLongitude = 118.79, SignInKey = Guid.NewGuid().ToString("N") }).Wait();
            Environment.SetEnvironmentVariable("LANVOBEX_LOCATION", "32.0590,118.7900");
            MainLooper.Run(() =>
            {
                AutoSignOutService.Instance?.Stop();
                AutoSignOutService.Init();
                AutoSignOutService.Instance.Start();
            });
            Until(() => Prompts.Asked.Count > 0);
            MainLooper.Run(AutoSignOutService.Instance.Stop);
            Xamarin.Forms.Application.Current = current;
            UserDialogs.Instance = null;

            Assert.Equal("已经离开客户\"康康大药房珠江路店\"的签退范围，是否现在进行签退？", Assert.Single(Prompts.Asked));
        }

        /// <summary>The user's answers to the app's dialogs: 稍后提醒我 to each question.</summary>
        public class Prompts : DispatchProxy
        {
            public static readonly List<string> Asked = new List<string>();

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                if (targetMethod.Name == nameof(IUserDialogs.ConfirmAsync)) Asked.Add((string)args[0]);
                return targetMethod.ReturnType == typeof(Task<bool>) ? Task.FromResult(false) : null;
            }
        }

        private static void Until(Func<bool> condition)
        {
            var deadline = DateTime.UtcNow.AddSeconds(15);
            while (!condition() && DateTime.UtcNow < deadline) Thread.Sleep(50);
        }
    }
}
