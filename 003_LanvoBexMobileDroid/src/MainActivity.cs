using Android.App;
using Android.Content.PM;
using Android.OS;
using LanvoBex.Mobile.Core;
using LanvoBex.Mobile.Logging;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace LanvoBex.Mobile.Droid
{
    /// <summary>
    /// The app's start on Android: sets up Xamarin.Forms and shows the application.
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

            Forms.Init(this, savedInstanceState);

            // The NLog configuration is loaded before the app logs.
            DependencyService.Register<ILoggerFactory, LoggerFactory>();
            DependencyService.Get<ILoggerFactory>().CreateLogger();

            LoadApplication(new App());
        }
    }
}
