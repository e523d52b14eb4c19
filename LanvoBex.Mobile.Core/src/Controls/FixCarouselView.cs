using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// Carousel whose pages the Android renderer (FixCarouselViewRenderer) keeps alive off screen:
    /// PageScreenLimit pages on each side of the current one.
    /// </summary>
    public class FixCarouselView : CarouselView
    {
        public static readonly BindableProperty PageScreenLimitProperty =
            BindableProperty.Create(nameof(PageScreenLimit), typeof(int), typeof(FixCarouselView), 1);

        public int PageScreenLimit
        {
            get => (int)GetValue(PageScreenLimitProperty);
            set => SetValue(PageScreenLimitProperty, value);
        }
    }
}
