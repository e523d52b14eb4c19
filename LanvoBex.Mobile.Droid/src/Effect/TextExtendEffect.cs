/*
 * For an Entry, maps the Ellipsize platform-specific to where the native TextView truncates text.
 * This runs on attach and whenever a property named "Ellipsize" changes. Start maps to Start,
 * Center to Middle and End to End. Any other value leaves the current truncation setting as it is.
 */
using System;
using System.ComponentModel;
using Android.Text;
using LanvoBex.Mobile.Forms.PlatformConfiguration.Android;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using XF = Xamarin.Forms;

[assembly: Xamarin.Forms.ExportEffect(typeof(LanvoBex.Mobile.Droid.Effect.TextExtendEffect), "TextExtend")]
namespace LanvoBex.Mobile.Droid.Effect
{
    public class TextExtendEffect : PlatformEffect
    {


        protected override void OnAttached()
        {
            UpdateEllipsize();
        }

        protected override void OnDetached()
        {

        }

        protected override void OnElementPropertyChanged(PropertyChangedEventArgs args)
        {
            base.OnElementPropertyChanged(args);

            // The property is matched by its literal name string.
            if (string.Equals("Ellipsize", args.PropertyName))
            {
                UpdateEllipsize();
            }
        }

        void UpdateEllipsize()
        {
            // Elements that are not Entry controls are ignored.
            if (Element is XF.Entry entry)
            {
                switch (entry.OnThisPlatform().Ellipsize())
                {
                    case TextExtendSpecific.Start:
                        (Control as TextView).Ellipsize = TextUtils.TruncateAt.Start;
                        break;
                    case TextExtendSpecific.Center:
                        (Control as TextView).Ellipsize = TextUtils.TruncateAt.Middle;
                        break;
                    case TextExtendSpecific.End:
                        (Control as TextView).Ellipsize = TextUtils.TruncateAt.End;
                        break;
                }
            }
        }
    }
}
