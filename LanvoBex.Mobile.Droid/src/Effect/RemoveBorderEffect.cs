/*
 * When the native control is an EditText, sets its background to transparent on attach, which
 * replaces its background drawable together with the default underline. Detach puts nothing back.
 */
using Android.Widget;
using Android.Graphics;
using Xamarin.Forms.Platform.Android;
[assembly: Xamarin.Forms.ExportEffect(typeof(LanvoBex.Mobile.Droid.Effect.RemoveBorderEffect), "RemoveBorderEffect")]
namespace LanvoBex.Mobile.Droid.Effect
{
    public class RemoveBorderEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            // Other control types are left unchanged.
            if (Control is EditText)
            {
                Control.SetBackgroundColor(Color.Transparent);
            }
        }

        protected override void OnDetached()
        {

        }
    }
}
