// Stand-in for Xamarin.Forms.Platform.Android.FastRenderers.VisualElementRenderer: the touch side of a fast renderer.
// A touch that ends on the element (the finger lifted) is a tap: the element's tap gesture recognizers get it.
using System;
using System.Linq;
using Android.Views;

namespace Xamarin.Forms.Platform.Android.FastRenderers
{
    public class VisualElementRenderer : IDisposable
    {
        private IVisualElementRenderer _renderer;

        public VisualElementRenderer(IVisualElementRenderer renderer)
        {
            _renderer = renderer;
        }

        /// <summary>True when the element took the touch.</summary>
        public bool OnTouchEvent(MotionEvent e)
        {
            if (!(_renderer?.Element is View view) || !view.IsEnabled || view.InputTransparent) return false;
            var taps = view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
            if (taps.Count == 0) return false;
            if (e.Action == MotionEventActions.Up)
                foreach (var tap in taps)
                    tap.SendTapped(view);
            return true;
        }

        public void Dispose() => _renderer = null;
    }
}
