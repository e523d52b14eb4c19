using System;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// Gives its content WidthRatio (0 to 1) of the width it gets, from the start edge; used for
    /// progress bars.
    /// </summary>
    public class ConstraintWidthBoxView : ContentView
    {
        public static readonly BindableProperty WidthRatioProperty =
            BindableProperty.Create(nameof(WidthRatio), typeof(double), typeof(ConstraintWidthBoxView), 0d,
                propertyChanged: (bindable, oldValue, newValue) => ((ConstraintWidthBoxView)bindable).InvalidateLayout());

        public double WidthRatio
        {
            get => (double)GetValue(WidthRatioProperty);
            set => SetValue(WidthRatioProperty, value);
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            if (Content != null)
            {
                var ratio = Math.Max(0, Math.Min(1, WidthRatio));
                LayoutChildIntoBoundingRegion(Content, new Rectangle(x, y, width * ratio, height));
            }
        }
    }
}
