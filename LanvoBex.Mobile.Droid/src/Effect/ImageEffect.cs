/*
 * Copies the AdjustBound platform-specific of a Forms Image onto the native ImageView's
 * adjust-view-bounds setting, on attach and each time that property changes.
 */
using System;
using LanvoBex.Mobile.Forms.PlatformConfiguration.Android;
using Android.Widget;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;
using System.ComponentModel;

[assembly: Xamarin.Forms.ExportEffect(typeof(LanvoBex.Mobile.Droid.Effect.ImageEffect), "Image")]
namespace LanvoBex.Mobile.Droid.Effect
{
    public class ImageEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            ChangeAdjustBound();
        }

        protected override void OnDetached()
        {
            
        } 

        protected override void OnElementPropertyChanged(PropertyChangedEventArgs args)
        {
            base.OnElementPropertyChanged(args);

            if (args.PropertyName.Equals(ImageSpecific.AdjustBoundProperty.PropertyName))
            {
                ChangeAdjustBound();
            }
        }
        
        /// <summary>
        /// When Control is not an ImageView, the null-conditional skips the whole call, argument
        /// included, so the cast to Image runs only for ImageView controls. That cast throws if the
        /// element is not a Forms Image.
        /// </summary>
        private void ChangeAdjustBound()
        {
            (Control as ImageView)?.SetAdjustViewBounds(ImageSpecific.AdjustBound(((Xamarin.Forms.Image)Element).OnThisPlatform()));
        }
    }
}
