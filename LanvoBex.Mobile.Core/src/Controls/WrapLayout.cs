using System;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// Lays its children out left to right and starts a new row when the next one does not fit.
    /// </summary>
    public class WrapLayout : Layout<View>
    {
        public static readonly BindableProperty ColumnSpacingProperty =
            BindableProperty.Create(nameof(ColumnSpacing), typeof(double), typeof(WrapLayout), 0d,
                propertyChanged: (bindable, oldValue, newValue) => ((WrapLayout)bindable).InvalidateLayout());

        public static readonly BindableProperty RowSpacingProperty =
            BindableProperty.Create(nameof(RowSpacing), typeof(double), typeof(WrapLayout), 0d,
                propertyChanged: (bindable, oldValue, newValue) => ((WrapLayout)bindable).InvalidateLayout());

        public double ColumnSpacing
        {
            get => (double)GetValue(ColumnSpacingProperty);
            set => SetValue(ColumnSpacingProperty, value);
        }

        public double RowSpacing
        {
            get => (double)GetValue(RowSpacingProperty);
            set => SetValue(RowSpacingProperty, value);
        }

        /// <summary>
        /// Places the visible children row by row within the given width; returns the size used.
        /// </summary>
        private Size Arrange(double x, double y, double width, bool layout)
        {
            double rowX = 0, rowY = 0, rowHeight = 0, usedWidth = 0;
            foreach (var child in Children)
            {
                if (!child.IsVisible)
                {
                    continue;
                }
                var size = child.Measure(width, double.PositiveInfinity, MeasureFlags.IncludeMargins).Request;
                if (rowX > 0 && rowX + size.Width > width)
                {
                    rowX = 0;
                    rowY += rowHeight + RowSpacing;
                    rowHeight = 0;
                }
                if (layout)
                {
                    LayoutChildIntoBoundingRegion(child, new Rectangle(x + rowX, y + rowY, size.Width, size.Height));
                }
                rowX += size.Width + ColumnSpacing;
                usedWidth = Math.Max(usedWidth, rowX - ColumnSpacing);
                rowHeight = Math.Max(rowHeight, size.Height);
            }
            return new Size(usedWidth, rowY + rowHeight);
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            return new SizeRequest(Arrange(0, 0, widthConstraint, false));
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            Arrange(x, y, width, true);
        }
    }
}
