/*
 * Builds a fixed-size cached image view whose source is bound to the ImageFullUrl of its binding
 * context, passed through a converter found in page or application resources.
 */
using FFImageLoading.Cache;
using FFImageLoading.Forms;
using LanvoBex.Mobile.Component.Behaviors;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder {
    public partial class SelectSedoPage : LanvoBex.Mobile.Core.Views.Base.BasePage {
        /// <summary>
        /// Resolved on every access: the page's own resources win, and the application dictionary
        /// is consulted only as a fallback, whose indexer throws if the key is absent there too.
        /// </summary>
        private IValueConverter PhotoPathConverter =>
            Resources.TryGetValue("PhotoPathConverter", out var converter)
                ? (IValueConverter)converter
                : (IValueConverter)Application.Current.Resources["PhotoPathConverter"];

        private object LoadSedoImageTemplate() {
            // Downsampling to the 56 by 56 request with AspectFill crops rather than letterboxes,
            // and the same placeholder covers both loading and failure.
            var cachedImage = new CachedImage {
                CacheType = CacheType.All,
                LoadingPlaceholder = (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("IMAGE_PLACEHOLDER"),
                ErrorPlaceholder = (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("IMAGE_PLACEHOLDER"),
                WidthRequest = 56,
                HeightRequest = 56,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, 0, 8, 0),
                DownsampleToViewSize = true,
                Aspect = Aspect.AspectFill
            };
            // Each item's URL reaches the image only after passing through the converter.
            cachedImage.SetBinding(CachedImage.SourceProperty, new Binding("ImageFullUrl", converter: PhotoPathConverter));
            cachedImage.Behaviors.Add(new CustomCacheKeyBehavior());
            return cachedImage;
        }
    }
}
