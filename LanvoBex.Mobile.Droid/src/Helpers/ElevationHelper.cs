using Xamarin.Forms.Platform.Android;
using AView = Android.Views.View;

namespace LanvoBex.Mobile.Droid.Helpers
{
    /// <summary>
    /// Gives a native view the elevation its element sets through the Android platform
    /// configuration (in units, converted to pixels); an element without one leaves the view as
    /// it is.
    /// </summary>
    public static class ElevationHelper
    {
        public static void SetElevation(AView view, Xamarin.Forms.VisualElement element)
        {
            if (view == null || element == null)
                return;

            var elevation = Xamarin.Forms.PlatformConfiguration.AndroidSpecific.VisualElement.GetElevation(element);
            if (elevation.HasValue)
                view.Elevation = view.Context.ToPixels(elevation.Value);
        }
    }
}
