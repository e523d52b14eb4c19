using Android.App;
using Android.Content.PM;
using Android.OS;
using LanvoBex.Mobile.Core;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Services.App;
using LanvoBex.Mobile.Core.Shared;
using LanvoBex.Mobile.Droid.ALocation;
using LanvoBex.Mobile.Droid.Helpers;
using LanvoBex.Mobile.Droid.Services;
using LanvoBex.Mobile.Logging;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace LanvoBex.Mobile.Droid
{
    /// <summary>
    /// The app's start on Android: sets up Xamarin.Forms, registers the services only the platform
    /// implements, and shows the application.
    /// </summary>
    [Activity(Label = "LanvoBex", MainLauncher = true, LaunchMode = LaunchMode.SingleTask,
        ScreenOrientation = ScreenOrientation.Portrait,
        ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode |
                               ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize)]
    public class MainActivity : FormsAppCompatActivity
    {
        /// <summary>The running activity, for the platform services that need one.</summary>
        public static MainActivity Instance { get; private set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            Instance = this;
            base.OnCreate(savedInstanceState);

            Xamarin.Forms.Forms.Init(this, savedInstanceState);

            // The NLog configuration is loaded before the app logs.
            DependencyService.Register<ILoggerFactory, LoggerFactory>();
            DependencyService.Get<ILoggerFactory>().CreateLogger();

            // Platform services Core resolves; the App's constructor already needs the service
            // factory (view models get their services through it).
            DependencyService.Register<IServiceFactory, ServiceFactory>();
            DependencyService.Register<IPlatformService, PlatformService>();
            DependencyService.Register<IDeviceInfoService, DeviceInfoService>();
            DependencyService.Register<IToastService, ToastService>();
            DependencyService.Register<ISettingService, SettingService>();
            DependencyService.Register<IMediaHelper, MediaHelper>();
            DependencyService.Register<IScanCodeService, ScanCodeService>();
            DependencyService.Register<IKxMediaService, KxMediaService>();
            DependencyService.Register<IWechatService, WechatService>();
            DependencyService.Register<IKeyboardService, KeyboardService>();
            DependencyService.Register<IUpdateService, UpdateService>();
            DependencyService.Register<IAMapService, AMapService>();
            DependencyService.Register<LanvoBex.Mobile.Core.Widget.ICustServiceFloatingButton, CustServiceFloatingButton>();
            WPlatform.Init(new WPlatform.Configraution
            {
                LocationFactory = new LocationFactory(),
                AppServiceFactory = new CrossPlatformAppServiceFactory()
            });

            LanvoBex.Mobile.Core.Platform.A1Platform.Register(() => new LanvoBex.Mobile.Droid.Authentication.BiometricAuth(this));

            // The Bluetooth printer's helper works through this activity (permissions, discovery).
            LanvoBex.Mobile.Printer.Droid.BLEDeviceHelper.Init(this);

            LoadApplication(new App());
        }
    }
}
