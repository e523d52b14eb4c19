/*
 * Builds the item template for a photo list, turning each bound item into a fixed-size rounded
 * thumbnail. Tapping a thumbnail runs the page view model's PreviewPhotoCommand with that item.
 */
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Data.Enums;
using FFImageLoading.Cache;
using FFImageLoading.Forms;
using Refit;
using System.Linq;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views
{
    public partial class CustomerDetailPage : BasePage
    {
        private DataTemplate CreatePhotoItemTemplate()
        {
            // The factory runs once per created item view, so each thumbnail gets its own image
            // and tap recognizer.
            return new DataTemplate(() =>
            {
                var image = new CachedImage
                {
                    Aspect = Aspect.AspectFill,
                    BitmapOptimizations = true,
                    CacheType = CacheType.All,
                    DownsampleToViewSize = true,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    LoadingPlaceholder = (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("IMAGE_PLACEHOLDER"),
                    VerticalOptions = LayoutOptions.Fill
                };
                // The binding path "." uses the item itself as the image source.
                image.SetBinding(CachedImage.SourceProperty, new Binding("."));

                var tapGesture = new TapGestureRecognizer
                {
                    NumberOfTapsRequired = 1
                };
                // The source is set to the page because each item's own binding context is the
                // photo, not the view model that holds the command.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.PreviewPhotoCommand", source: this));
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                image.GestureRecognizers.Add(tapGesture);

                // IsClippedToBounds keeps the AspectFill crop inside the 110x80 rounded frame;
                // downsampling decodes the image near that size.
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
