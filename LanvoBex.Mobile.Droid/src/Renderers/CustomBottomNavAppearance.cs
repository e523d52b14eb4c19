/*
 * Bottom-navigation appearance tracker for Shell items that adds nothing to the base tracker and
 * only passes the shell context and item through.
 */
using Android.Content;
using LanvoBex.Mobile.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AColor = Android.Graphics.Color;

namespace LanvoBex.Mobile.Droid.Renderers
{
    public class CustomBottomNavAppearance : ShellBottomNavViewAppearanceTracker
    {
        public CustomBottomNavAppearance(IShellContext shellContext, ShellItem shellItem)
            : base(shellContext, shellItem)
        {
        }
    }
}
