/*
 * Shrinks a container when the soft keyboard opens, by re-laying it out with a smaller bottom
 * edge. Attach installs a TranslateKeboardOffsetListener as the container's window-insets
 * listener, and detach removes it. The listener records the container's height after a posted
 * pass. On each insets dispatch it lays the container out with its bottom at that height minus the
 * keyboard (IME) inset, then returns the insets.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using AndroidX.Core.Graphics;
using AndroidX.Core.View;
using static AndroidX.Core.View.WindowInsetsCompat;
using AView = Android.Views.View;
using XF = Xamarin.Forms;
using XFD = Xamarin.Forms.Platform;
using XFDA = Xamarin.Forms.Platform.Android;
[assembly: Xamarin.Forms.ExportEffect(typeof(LanvoBex.Mobile.Droid.Effect.KeyboardPaddingEffect), "KeyboardPaddingEffect")]
namespace LanvoBex.Mobile.Droid.Effect
{
    public class KeyboardPaddingEffect : XFDA.PlatformEffect
    {
        protected override void OnAttached()
        {
            ViewCompat.SetOnApplyWindowInsetsListener(Container, new TranslateKeboardOffsetListener(this));
        }

        protected override void OnDetached()
        {
            ViewCompat.SetOnApplyWindowInsetsListener(Container, null);
        }
    }

    /// <summary>
    /// Holds the effect through a WeakReference, so the listener kept by the native view does not
    /// keep the effect reachable; insets after collection are passed through unchanged.
    /// </summary>
    public class TranslateKeboardOffsetListener : Java.Lang.Object, IOnApplyWindowInsetsListener
    {
        private WeakReference<XFDA.PlatformEffect> _pageEffect;
        private int _originHeight;
        private int _originPaddingBottom;
        private int _lastHeight;

        public TranslateKeboardOffsetListener(XFDA.PlatformEffect effect)
        {
            _pageEffect = new WeakReference<XFDA.PlatformEffect>(effect);

            if (_pageEffect.TryGetTarget(out var pageEffect)
                && pageEffect.Container != null)
            {

                // The height is read in a posted runnable because the container may not be laid
                // out yet. Until that runs, _originHeight is 0.
                pageEffect.Container.Post(() =>
                {
                    _originHeight = pageEffect.Container.Height;
                });

                _originPaddingBottom = pageEffect.Container.PaddingBottom;
            }
        }

        public WindowInsetsCompat OnApplyWindowInsets(AView v, WindowInsetsCompat insets)
        {
            var windowI = insets.ToWindowInsets();
            // Insets are rebuilt from their platform form when one is available; otherwise the
            // received object is returned as it is.
            WindowInsetsCompat base_insets = windowI == null ? insets : WindowInsetsCompat.ToWindowInsetsCompat(windowI);
            if (_pageEffect.TryGetTarget(out var pageEffect))
            {
                var container = pageEffect.Container;
                var ime = insets.GetInsets(WindowInsetsCompat.Type.Ime());

                // For example, an original height of 2000 px and a keyboard inset of 800 give
                // 1200. When the keyboard closes, the inset is 0 and the height goes back to 2000.
                int nextHeight = _originHeight - ime.Bottom;

                // _lastHeight starts at 0 and skips a relayout when the computed bottom has not
                // changed between dispatches.
                if (_lastHeight != nextHeight)
                {
                    _lastHeight = nextHeight;
                    // Layout sets the bounds directly: left, top and right are kept and nextHeight
                    // is used as the bottom coordinate.
                    container.Layout(container.Left, container.Top, container.Right, nextHeight);
                }
            }
            return base_insets;
        }
    }
}
