/*
 * Builds the item template for the customer detail page's photo list, where each item is a cached,
 * downsampled image inside a fixed-size rounded frame. The image source comes from the item itself
 * through the page's PhotoPathConverter resource. A single tap runs the ShowPhotoCommand of the
 * page's binding context, passing the tapped item.
 */
using System;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace LanvoBex.Mobile.Core.Views.Kv
{
    public partial class CustomerKvDetailPage : BasePage
    {
        private DataTemplate CreatePhotoItemTemplate()
        {
            // The factory runs for each created item, so every row gets its own image, tap
            // recognizer and frame.
            var dataRowTemplate = new DataTemplate(() =>
            {
                var photo = new FFImageLoading.Forms.CachedImage
                {
                    DownsampleToViewSize = true,
                    CacheType = FFImageLoading.Cache.CacheType.All,
                    Aspect = Aspect.AspectFill,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    BitmapOptimizations = true,
                    LoadingPlaceholder = (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("IMAGE_PLACEHOLDER"),
                };
                // Path "." hands the whole item to the converter, along with the placeholder key
                // as its parameter.
                photo.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, new Binding
                {
                    Converter = (IValueConverter)Resources["PhotoPathConverter"],
                    ConverterParameter = "IMAGE_PLACEHOLDER",
                    Path = ".",
                });

                var tap = new TapGestureRecognizer
                {
                    NumberOfTapsRequired = 1,
                };
                // Inside the template the binding context is the photo item, so the command is
                // resolved through pageRef instead.
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding
                {
                    Source = pageRef,
                    Path = "BindingContext.ShowPhotoCommand"
                });
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding
                {
                    Path = "."
                });
                photo.GestureRecognizers.Add(tap);

                // Zero padding and clipping let the AspectFill image cover the 110 by 80 frame,
                // cropped to its rounded corners.
                var dataRow = new Frame
                {
                    CornerRadius = 5,
                    HasShadow = false,
                    Padding = new Thickness(0, 0),
                    Margin = new Thickness(8, 5, 0, 0),
                    IsClippedToBounds = true,
                    HeightRequest = 80,
                    WidthRequest = 110,
                    Content = photo
                };

                return dataRow;
            });
            return dataRowTemplate;
        }
    }
}
