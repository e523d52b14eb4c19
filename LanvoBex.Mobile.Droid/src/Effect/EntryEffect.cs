/*
 * When an Entry's KeyboardExtesion platform-specific equals NoExtesion, clears the
 * capitalize-words flag from the native text view's input type. This happens on attach and each
 * time that property changes. Any other value leaves the input type as it is, so changing the
 * setting back does not put the flag back.
 */
using System;
using System.ComponentModel;
using Android.Text;
using LanvoBex.Mobile.Forms.PlatformConfiguration.Android;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;


[assembly: Xamarin.Forms.ExportEffect(typeof(LanvoBex.Mobile.Droid.Effect.EntryEffect), "Entry")]
namespace LanvoBex.Mobile.Droid.Effect
{
    public class EntryEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            UpdateEditorKeyboardExtesion();
        }

        protected override void OnDetached()
        {
        }

        protected override void OnElementPropertyChanged(PropertyChangedEventArgs args)
        {
            base.OnElementPropertyChanged(args);

            if (string.Equals(args.PropertyName, EntrySpecific.KeyboardExtesionProperty.PropertyName))
            {
                UpdateEditorKeyboardExtesion();
            }
        }

        void UpdateEditorKeyboardExtesion()
        {
            // Elements that are not Entry controls, or that have no native Control yet, are left
            // untouched.
            if (Element is Entry entry && Control != null)
            {
                var useExtesion = entry.OnThisPlatform().KeyboardExtesion();
                if (useExtesion == Core.Shared.KeyboardExtesion.NoExtesion)
                {
                    // 具体的开关
                    if (Control is Android.Widget.TextView textView)
                    {
                       // ANDing with the complement clears only TextFlagCapWords and keeps every
                       // other input-type bit, such as the text class or a password variation.
                       textView.InputType &= ~InputTypes.TextFlagCapWords;  
                    }
                }
            }
        }
    }
}
