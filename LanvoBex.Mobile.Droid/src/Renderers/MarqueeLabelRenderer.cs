/*
 * Makes a MarqueeLabel's Android TextView scroll its text horizontally and without end. When an
 * element arrives, the view is set to single-line marquee truncation, made focusable and given
 * focus, because a TextView animates its marquee only while focused or selected. Each later Text
 * change requests focus again so the new text keeps scrolling. If another view takes focus, the
 * scrolling stops until the next text change.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Media;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Controls.LabelControl;
using LanvoBex.Mobile.Droid.Renderers;
using Java.Lang;
using Plugin.Media.Abstractions;
using Plugin.Media;
using Xamarin.Forms.Internals;
using Xamarin.Forms.PlatformConfiguration;
using Microsoft.AppCenter.Analytics;
using Xamarin.Essentials;
using Android.Locations;

[assembly: ExportRenderer(typeof(MarqueeLabel), typeof(MarqueeLabelRenderer))]

namespace LanvoBex.Mobile.Droid.Renderers
{
    public class MarqueeLabelRenderer : LabelRenderer
    {

        Handler handler = new Handler(Looper.MainLooper);

        public MarqueeLabelRenderer(Context context) : base(context)
        {

        }

        /// <summary>
        ///  这个地方要注意一下,
        ///  Lable如果不设置宽度,设置了内容也不会显示跑马灯效果    
        /// </summary>      
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Label> e)
        {
            base.OnElementChanged(e);
            if (e.NewElement != null)
            {
                this.ensureMarqueeEnable();

            }


        }


        /// <summary>
        /// Control can be null before the native view exists, and then nothing is configured. All
        /// these settings are needed together: marquee truncation applies only to a single line,
        /// and the focus request succeeds only on a focusable view.
        /// </summary>
        private void ensureMarqueeEnable()
        {

            if (this.Control != null)
            {
                this.Control.Ellipsize = TextUtils.TruncateAt.Marquee;
                this.Control.Focusable = true;
                this.Control.FocusableInTouchMode = true;
                this.Control.SetSingleLine(true);


                // -1 repeats the marquee forever instead of stopping after a fixed number of
                // passes.
                this.Control.SetMarqueeRepeatLimit(-1);
                this.Control.RequestFocus();
            }


        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // Only Text changes re-request focus; other property changes leave the marquee as it
            // is.
            if (string.Equals(e.PropertyName, Label.TextProperty.PropertyName))
            {
                if (this.Control != null)
                {
                    this.Control.RequestFocus();



                }


            }
        }
    }
}
