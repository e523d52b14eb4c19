/*
 * Builds the item template for the customer's photo list. Each item becomes a fixed-size rounded
 * frame holding a cached, downsampled image. The image source comes from the bound item through a
 * converter looked up in resources, and a tap sends that item to the view model's
 * ShowPhotoCommand.
 */
using FFImageLoading.Cache;
using FFImageLoading.Forms;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.KeyAccount.ECommerce
{
    public partial class CommerceCustomerDetailPage : global::LanvoBex.Mobile.Core.Controls.ToolbarPage
    {
        private DataTemplate CreatePhotoItemTemplate()
        {
            // The factory runs for each created item, so every item gets its own image and tap
            // recognizer.
            return new DataTemplate(() =>
            {
                var image = new CachedImage
                {
                    DownsampleToViewSize = true,
                    CacheType = CacheType.All,
                    Aspect = Aspect.AspectFill,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    BitmapOptimizations = true,
                    LoadingPlaceholder = (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("IMAGE_PLACEHOLDER")
                };
                image.SetBinding(CachedImage.SourceProperty, new Binding(".", converter: FindPhotoPathConverter(), converterParameter: "IMAGE_PLACEHOLDER"));

                var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                // The source is set explicitly because the item's binding context is the photo,
                // not the page's viewModel.
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ShowPhotoCommand", source: viewModel));
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                image.GestureRecognizers.Add(tap);

                // Zero padding with clipping lets the rounded corners crop the AspectFill image.
                return new Frame
                {
                    CornerRadius = 5f,
                    HasShadow = false,
                    Padding = new Thickness(0d, 0d),
                    Margin = new Thickness(8d, 5d, 0d, 0d),
                    IsClippedToBounds = true,
                    HeightRequest = 80d,
                    WidthRequest = 110d,
                    Content = image
                };
            });
        }

        private IValueConverter FindPhotoPathConverter()
        {
            // Page resources win over application resources. A match that is not an
            // IValueConverter returns null without checking the application resources.
            if (Resources != null && Resources.TryGetValue("PhotoPathConverter", out var value))
                return value as IValueConverter;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue("PhotoPathConverter", out value))
                return value as IValueConverter;
            return null;
        }
    }
}
