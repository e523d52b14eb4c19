/*
 * Maps the app's StatusBarTypes to the iOS StatusBarHiddenMode of Xamarin.Forms. Immerse hides the
 * status bar.
 */
using LanvoBex.Mobile.Forms.PlatformConfiguration.Android;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;


namespace LanvoBex.Mobile.Core.Extensions.UI
{
    public static class StatusBarTypeExtension
    {
        public static StatusBarHiddenMode ToStatusBarHiddenMode(this StatusBarTypes statusBarTypes)
        {
            switch (statusBarTypes)
            {
                case StatusBarTypes.Immerse:
                    return StatusBarHiddenMode.True;
                case StatusBarTypes.Default:
                    return StatusBarHiddenMode.Default;
                // Any value other than Immerse, including values added to StatusBarTypes later,
                // keeps the platform default.
                default:
                    return StatusBarHiddenMode.Default;
            }
        }
    }
}
