/*
 * A popup page that shifts its content by horizontal and vertical offsets, and can push it further
 * down by a status bar height. Changing either offset clears a one-shot flag and forces a layout.
 * The next positive size allocation then shrinks the page by the offsets and pins the result as
 * its width and height requests. Later allocations pass through unchanged until an offset changes
 * again. A protected helper triggers the base popup's background-click handling through
 * reflection.
 */
using System;
using Xamarin.Forms;
using Rg.Plugins.Popup.Pages;
using System.Reflection;

namespace LanvoBex.Mobile.Core.Controls
{
    public class LayoutPopupPage : PopupPage
    {
        public static readonly BindableProperty OffsetXProperty =
            BindableProperty.Create("OffsetX", typeof(double), typeof(LayoutPopupPage), 0.0, BindingMode.OneWay,
                propertyChanged: OffsetXChanged);

        public static readonly BindableProperty OffsetYProperty =
            BindableProperty.Create("OffsetY", typeof(double), typeof(LayoutPopupPage), 0.0, BindingMode.OneWay,
                propertyChanged: OffsetYChanged);

        /// <summary>
        /// Toggling this only triggers a re-measure; StatusBarHeight is a plain property, so
        /// setting it alone does not re-run layout.
        /// </summary>
        public static readonly BindableProperty ContainsStatusBarHeightProperty =
            BindableProperty.Create("ContainsStatusBarHeight", typeof(bool), typeof(LayoutPopupPage), default(bool), BindingMode.OneWay,
                propertyChanged: (bindable, old, neo) => ((LayoutPopupPage)bindable).InvalidateMeasure());

        public LayoutPopupPage() : base()
        {
            NavigationPage.SetHasNavigationBar(this, false);
        }


        public double OffsetX
        {
            get { return (double)this.GetValue(OffsetXProperty); }
            set { this.SetValue(OffsetXProperty, value); }
        }

        public double OffsetY
        {
            get { return (double)this.GetValue(OffsetYProperty); }
            set { this.SetValue(OffsetYProperty, value); }
        }

        public bool ContainsStatusBarHeight
        {
            get { return (bool)this.GetValue(ContainsStatusBarHeightProperty); }
            set { this.SetValue(ContainsStatusBarHeightProperty, value); }
        }

        public double StatusBarHeight { get; set; }

        private static void OffsetXChanged(BindableObject bindable, object old, object neo)
        {
            var self = (LayoutPopupPage)bindable;
            self.isForceMeasure = false;
            self.ForceLayout();
        }

        private static void OffsetYChanged(BindableObject bindable, object old, object neo)
        {
            var self = (LayoutPopupPage)bindable;
            self.isForceMeasure = false;
            self.ForceLayout();
        }

        /// <summary>
        /// Set after the first sized allocation so the requested size is fixed once; offset changes
        /// reset it.
        /// </summary>
        private bool isForceMeasure = false;

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            var verticalOffset = y + this.OffsetY;
            if (ContainsStatusBarHeight)
                verticalOffset += StatusBarHeight;
            // The height loses the offset added to y. For example, y 0, OffsetY 20 and
            // StatusBarHeight 24 with the flag set start the children at 44, and a height of 800
            // becomes 756.
            base.LayoutChildren(x + this.OffsetX, verticalOffset, width, height - (verticalOffset - y));
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            // Zero or negative sizes pass through untouched. For example, 400 by 800 with OffsetX
            // 10 and OffsetY 20 requests 390 by 780, and an offset larger than the size clamps
            // that dimension to 0.
            if (width > 0 && height > 0 && !isForceMeasure)
            {
                width = Math.Max(width - this.OffsetX, 0);
                height = Math.Max(height - this.OffsetY, 0);

                isForceMeasure = true;

                this.HeightRequest = height;
                this.WidthRequest = width;
            }

            base.OnSizeAllocated(width, height);
        }

        protected void SendBackgroundClicked()
        {

            // Looks up the non-public method on the base type of the runtime type; if no such
            // method is found, the call does nothing.
            var mi = this.GetType().BaseType.GetMethod("SendBackgroundClick", BindingFlags.NonPublic | BindingFlags.Instance);
            mi?.Invoke(this, null);
        }

    }
}
