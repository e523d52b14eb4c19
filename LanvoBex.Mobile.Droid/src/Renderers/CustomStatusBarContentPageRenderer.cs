/*
 * Tints the activity's status bar with the page's StatusBarColor while the page's native view is
 * attached to a window, and puts back the colour read at construction when it detaches. The
 * original colour is read once, in the constructor. When the context is not an Activity, both
 * hooks leave the status bar alone.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Microsoft.AppCenter.Analytics;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Droid.Renderers;
using Java.IO;
using Application = Android.App.Application;
using Color = Android.Graphics.Color;
using Type = System.Type;

[assembly: ExportRenderer(typeof(CustomStatusBarContentPage), typeof(CustomStatusBarContentPageRenderer))]
namespace LanvoBex.Mobile.Droid.Renderers
{
    public class CustomStatusBarContentPageRenderer : PageRenderer
    {
        readonly Android.App.Activity activity;
        /// <summary>
        /// Status bar colour as an ARGB int, read from the window before this page changes it. It
        /// stays 0 when the context is not an Activity, but then it is never applied.
        /// </summary>
        readonly int statusBarColor;

        public CustomStatusBarContentPageRenderer(Context context) : base(context)
        {
            
            activity = context as Android.App.Activity;
            if (activity != null)
            {
                statusBarColor = activity.Window.StatusBarColor;
            }
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            
            if (activity != null)
            {
                // Element is cast with 'as', so it must be a CustomStatusBarContentPage here.
                // ToAndroid converts the Forms colour to an Android colour.
                activity.Window.SetStatusBarColor((Element as CustomStatusBarContentPage).StatusBarColor.ToAndroid());
            }
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();

            if (activity != null)
            {
                activity.Window.SetStatusBarColor(new Color(statusBarColor));
            }
        }

    }
}
