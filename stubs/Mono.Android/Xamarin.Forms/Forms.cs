// Stand-in for Xamarin.Forms.Forms of Xamarin.Forms.Platform.Android: Init sets up Xamarin.Forms on the device:
// its platform services (main thread, timers, sizes, browser), the screen's facts, the system styles, and the
// dialogs that pages ask for (DisplayAlert, DisplayActionSheet, DisplayPromptAsync).
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            if (IsInitialized) return;
            Device.PlatformServices = new AndroidPlatformServices(activity);
            Device.Info = new AndroidDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            Device.SetFlowDirection(FlowDirection.LeftToRight);
            DependencyService.Register<ISystemResourcesProvider, ResourcesProvider>();
            PopupManager.Subscribe();
            IsInitialized = true;
        }
    }
}
