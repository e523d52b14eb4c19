// Stand-in for Xamarin.Forms.Platform.Android's VisualElementTracker and VisualElementExtensions: the tracker keeps a
// renderer's native view laid out to its element's bounds (in pixels); GetRenderer gives an element's renderer.
using System;
using Android.Util;

namespace Xamarin.Forms.Platform.Android
{
    public class VisualElementTracker : IDisposable
    {
        private readonly IVisualElementRenderer _renderer;

        public VisualElementTracker(IVisualElementRenderer renderer)
        {
            _renderer = renderer ?? throw new ArgumentNullException(nameof(renderer));
        }

        /// <summary>Puts the native view where the element is.</summary>
        public void UpdateLayout()
        {
            var element = _renderer.Element;
            var view = _renderer.View;
            if (element == null || view == null || element.Width < 0 || element.Height < 0) return;
            var density = view.Context?.Resources?.DisplayMetrics?.Density ?? new DisplayMetrics().Density;
            var left = (int)Math.Round(element.X * density);
            var top = (int)Math.Round(element.Y * density);
            view.Layout(left, top, left + (int)Math.Round(element.Width * density), top + (int)Math.Round(element.Height * density));
        }

        public void Dispose()
        {
        }
    }

    public static class VisualElementExtensions
    {
        public static IVisualElementRenderer GetRenderer(this VisualElement self) => Platform.GetRenderer(self);
    }
}
