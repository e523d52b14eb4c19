/*
 * Copies a Label's PlaceHolder platform-specific into the native TextView's hint on attach, on
 * detach, and whenever a property named "PlaceHolder" changes. Each update is queued to the main
 * thread, so Control and Element are read when it runs rather than when it is requested.
 */
using System;
using System.ComponentModel;
using LanvoBex.Mobile.Forms.PlatformConfiguration.Android;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportEffect(typeof(LanvoBex.Mobile.Droid.Effect.LabelEffect), "Label")]
namespace LanvoBex.Mobile.Droid.Effect
{
    public class LabelEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            UpdatePlaceHolder();
        }

        protected override void OnDetached()
        {
            UpdatePlaceHolder();
        }


        protected override void OnElementPropertyChanged(PropertyChangedEventArgs args)
        {
            base.OnElementPropertyChanged(args);
            // The property is matched by its literal name, so renaming the platform-specific
            // property needs this string changed too.
            if (string.Equals(args.PropertyName, "PlaceHolder"))
            {
                UpdatePlaceHolder();
            }
        }

        void UpdatePlaceHolder()
        {
            // Non-TextView controls are skipped inside the queued action.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (Control is TextView textView)
                {
                    textView.Hint = (Element as Label)
                        .OnThisPlatform()
                        .PlaceHolder();
                }
            });
        }
    }
}
