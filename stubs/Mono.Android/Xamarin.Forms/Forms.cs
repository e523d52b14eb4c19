// Stand-in for Xamarin.Forms.Forms of Xamarin.Forms.Platform.Android: Init sets up Xamarin.Forms on the device:
// its platform services (main thread, timers, sizes, browser), the screen's facts, the system styles, and the
// dialogs that pages ask for (DisplayAlert, DisplayActionSheet, DisplayPromptAsync), and the renderers the app exports.
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static bool IsInitialized { get; private set; }

        /// <summary>The activity Init was given.</summary>
        public static Context Context { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            // Each activity that starts Xamarin.Forms gets platform services of its own (on the main thread it
            // runs on) and the renderers (and effects) that the app's assemblies loaded by then export; the rest
            // is set up once.
            Context = activity;
            Device.PlatformServices = new AndroidPlatformServices(activity);
            Device.Info = new AndroidDeviceInfo();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
            if (IsInitialized) return;
            Device.SetIdiom(TargetIdiom.Phone);
            Device.SetFlowDirection(FlowDirection.LeftToRight);
            DependencyService.Register<ISystemResourcesProvider, ResourcesProvider>();
            PopupManager.Subscribe();
            IsInitialized = true;
        }
    }
}
