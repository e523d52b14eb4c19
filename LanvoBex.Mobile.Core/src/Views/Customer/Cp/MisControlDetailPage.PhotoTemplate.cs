/*
 * Builds the data template for the page's photos. Each item becomes a rounded, clipped frame
 * holding a cached image whose source is bound to the item itself through a converter found by
 * resource key. Image sizes come from an auto-zoom markup extension that is evaluated in code.
 */
using FFImageLoading.Cache;
using FFImageLoading.Forms;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.ViewModels.Customer.Cp;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp
{
    public partial class MisControlDetailPage : ToolbarPage
    {
        private DataTemplate CreatePhotoTemplate()
        {
            return new DataTemplate(() =>
            {
                var image = new CachedImage
                {
                    DownsampleToViewSize = true,
                    CacheType = CacheType.All,
                    Aspect = Aspect.AspectFill,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    HeightRequest = ProvideZoomedSize("110"),
                    WidthRequest = ProvideZoomedSize("80"),
                    Margin = new Thickness(2, 4, 2, 2),
                    ErrorPlaceholder = "IMAGE_PLACEHOLDER",
                    LoadingPlaceholder = "IMAGE_PLACEHOLDER"
                };
                // Path "." binds the whole item. If neither resource dictionary yields a
                // converter, the binding receives null and the item is used without conversion.
                image.SetBinding(CachedImage.SourceProperty,
                    new Binding(".", converter: FindConverter("PhotoPathConverter"), converterParameter: "IMAGE_PLACEHOLDER"));

                // Zero padding plus clipping lets the 12-unit corner radius cut the image's own
                // edges.
                return new Frame
                {
                    CornerRadius = 12,
                    IsClippedToBounds = true,
                    HasShadow = false,
                    Padding = new Thickness(0),
                    Content = image
                };
            });
        }

        private static double ProvideZoomedSize(string value)
        {
            var extension = new AutoZoomExtension { Value = value };
            extension.SetValue(AutoZoomExtension.IncludeAndroidProperty, true);
            // The extension is called directly with a null service provider, and its result is
            // unboxed as a double.
            return (double)((IMarkupExtension)extension).ProvideValue(null);
        }

        private IValueConverter FindConverter(string key)
        {
            // Page resources are checked before application resources, so a page key shadows an
            // app key. A matching resource that is not a converter returns null without falling
            // back.
            if (Resources != null && Resources.TryGetValue(key, out var resource))
                return resource as IValueConverter;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out resource))
                return resource as IValueConverter;
            return null;
        }
    }
}
