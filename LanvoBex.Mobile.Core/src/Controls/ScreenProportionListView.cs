/*
 * A list view that sizes itself from the device's scaled screen instead of its layout constraints,
 * with HeightRatio choosing what fraction of the screen's long side it takes as height.
 */
namespace LanvoBex.Mobile.Core.Controls
{
    public class ScreenProportionListView : LoadMoreListView
    {
        public static readonly Xamarin.Forms.BindableProperty HeightRatioProperty =
            Xamarin.Forms.BindableProperty.Create("HeightRatio", typeof(double), typeof(ScreenProportionListView), null,
                Xamarin.Forms.BindingMode.OneWay, null,
                (bindable, old, neo) => ((ScreenProportionListView)bindable).InvalidateMeasure());

        public double HeightRatio
        {
            get => (double)GetValue(HeightRatioProperty);
            set => SetValue(HeightRatioProperty, value);
        }

        /// <summary>
        /// Both constraints are ignored, and 40x40 is passed as the minimum size.
        /// </summary>
        protected override Xamarin.Forms.SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            var minimumSize = new Xamarin.Forms.Size(40, 40);
            // Taking the shorter and longer sides makes the result the same in portrait and
            // landscape.
            var screenWidth = System.Math.Min(Xamarin.Forms.Device.Info.ScaledScreenSize.Width,
                Xamarin.Forms.Device.Info.ScaledScreenSize.Height);
            var screenHeight = System.Math.Max(Xamarin.Forms.Device.Info.ScaledScreenSize.Width,
                Xamarin.Forms.Device.Info.ScaledScreenSize.Height);
            // Ratios outside 0 to 1 are clamped. For example, on a 400x800 screen a ratio of 0.5
            // requests 400x400, and 1.5 requests 400x800.
            var ratio = HeightRatio;
            if (ratio < 0)
                ratio = 0;
            else if (ratio > 1)
                ratio = 1;
            screenHeight = screenHeight * ratio;

            return new Xamarin.Forms.SizeRequest(new Xamarin.Forms.Size(screenWidth, screenHeight), minimumSize);
        }
    }
}
