/*
 * Holds the window layout for a floating customer service button, a 60-unit square, non-focusable
 * application window anchored at the top-left. Its starting position is computed from the display
 * size, and the layout is built lazily on first access.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.View;
using LanvoBex.Mobile.Core.Widget;
using LanvoBex.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Views;
using Xamarin.Forms;
using Application = Android.App.Application;

namespace LanvoBex.Mobile.Droid.Services
{
    public class CustServiceFloatingButton : ICustServiceFloatingButton
    {
        private FrameLayout _serviceButton;
        private IWindowManager _windowManager;
        private bool _isHidden;

        public void AttachToWindow()
        {
        }


        public void Hide()
        {
        }

        public void Show()
        {
        }

        public void Detach()
        {
        }

        /// <summary>
        /// Built once on first use, and at that point MainApplication.CurrentActivity must already
        /// be set.
        /// </summary>
        private Lazy<WindowManagerLayoutParams> _layoutParams = new Lazy<WindowManagerLayoutParams>(() =>
        {
            var size = (int)RendererHelper.ConvertToPixel(MainApplication.CurrentActivity.ApplicationContext, 60f);

            var layoutParams = new WindowManagerLayoutParams(
                size,
                size,
                WindowManagerTypes.Application,
                WindowManagerFlags.NotFocusable | WindowManagerFlags.LayoutInScreen,
                Format.Translucent)
            {
                Gravity = GravityFlags.Top | GravityFlags.Left
            };

            // The metrics stay at zero when the window service or the display is unavailable, so X
            // and Y then come out negative.
            var windowsManager = MvxAndroidApplication.Instance?.GetSystemService("window")?.JavaCast<IWindowManager>();
            var windowDisplayMetrics = new DisplayMetrics();
            windowsManager?.DefaultDisplay?.GetMetrics(windowDisplayMetrics);
            var width = windowDisplayMetrics.WidthPixels;
            var height = windowDisplayMetrics.HeightPixels;

            // X and Y are offsets from the top-left because of the gravity above; on a
            // 1080-pixel-wide screen where ConvertToPixel turns 20 into 60, X = 1080 - 60 = 1020.
            layoutParams.X = width - (int)RendererHelper.ConvertToPixel(MvxAndroidApplication.Instance, 20f);
            layoutParams.Y = height - (int)RendererHelper.ConvertToPixel(MvxAndroidApplication.Instance, 220f);
            return layoutParams;
        });
    }
}
