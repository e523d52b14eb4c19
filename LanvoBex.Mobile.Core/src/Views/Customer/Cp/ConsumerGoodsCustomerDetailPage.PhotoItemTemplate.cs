/*
 * Builds the data template for the page's photo items. Each item becomes a rounded 110 by 80 frame
 * holding a cached image bound to the item itself. A single tap on the image sends that same item
 * to a preview command, which is looked up through pageRef rather than through the item.
 */
using FFImageLoading.Cache;
using FFImageLoading.Forms;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp
{
    public partial class ConsumerGoodsCustomerDetailPage : BasePage
    {
        private DataTemplate CreatePhotoItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var image = new CachedImage
                {
                    Aspect = Aspect.AspectFill,
                    BitmapOptimizations = true,
                    CacheType = CacheType.All,
                    DownsampleToViewSize = true,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    LoadingPlaceholder = "IMAGE_PLACEHOLDER",
                    VerticalOptions = LayoutOptions.Fill
                };
                image.SetBinding(CachedImage.SourceProperty, ".");

                var tapGesture = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                // The command is read from pageRef's BindingContext because, inside the template,
                // the binding context is the photo item.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("BindingContext.PreviewPhotoCommand", source: pageRef));
                // The "." path passes the tapped item itself, so the command receives exactly the
                // photo that was shown.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                image.GestureRecognizers.Add(tapGesture);

                // IsClippedToBounds together with CornerRadius cuts the AspectFill image, which
                // can overflow, to the frame's rounded shape.
                return new Frame
                {
                    Margin = new Thickness(8, 5, 0, 0),
                    Padding = new Thickness(0),
                    CornerRadius = 5,
                    HasShadow = false,
                    HeightRequest = 80,
                    IsClippedToBounds = true,
                    WidthRequest = 110,
                    Content = image
                };
            });
        }
    }
}
