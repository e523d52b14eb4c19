/*
 * Clears the window's secure flag whenever a main page receives its element, undoing the flag that
 * LoginPageRenderer sets, so these screens can be captured again.
 */
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace LanvoBex.Mobile.Droid.Renderers
{
    public class MainPageRenderer : PageRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Page> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null)
            {                
                (Context as Android.App.Activity)?.Window?.ClearFlags(Android.Views.WindowManagerFlags.Secure);
            }
        }
    }
}
