/*
 * Hides a page's navigation bar and turns on the iOS safe area.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Essentials;

namespace LanvoBex.Mobile.Core.Extensions
{
    public static class PageExtensions
    {
        public static void HideNavigationBar(this Xamarin.Forms.Page page)
        {
            Xamarin.Forms.NavigationPage.SetHasNavigationBar(page, false);
            page.On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);

            // fix ios10.3 ios10.3.2
            if (Device.RuntimePlatform == Device.iOS && DeviceInfo.Version.Major <= 10)
            {
                // On iOS 10 and below the page also gets 20 units of top padding, and this
                // replaces any padding it already had.
                page.Padding = new Thickness(0, 20, 0, 0);
            }
        }
    }
}
