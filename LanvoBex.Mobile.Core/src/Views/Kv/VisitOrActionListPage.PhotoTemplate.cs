/*
 * Builds the item template for photo rows: each row is a 56×56 cached image whose source is bound
 * to the item's PhotoPathUrl through a converter found by resource key, and a single tap calls
 * ViewPhoto. Converter lookup checks the page's resources first, then the application's.
 */
using System.Linq;
using FFImageLoading.Cache;
using FFImageLoading.Forms;
using Microsoft.AspNetCore.WebUtilities;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Kv
{
    public partial class VisitOrActionListPage : ContentPage
    {
        private DataTemplate CreatePhotoTemplate()
        {
            // The factory runs for each row it creates, so every row gets its own image and tap
            // recognizer.
            return new DataTemplate(() =>
            {
                var photo = new CachedImage
                {
                    CacheType = CacheType.All,
                    HorizontalOptions = LayoutOptions.Start,
                    LoadingPlaceholder = ImageSource.FromFile("IMAGE_PLACEHOLDER"),
                    ErrorPlaceholder = ImageSource.FromFile("IMAGE_PLACEHOLDER"),
                    WidthRequest = 56d,
                    HeightRequest = 56d,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(0d, 0d, 8d, 0d),
                    DownsampleToViewSize = true,
                    Aspect = Aspect.AspectFill
                };

                // When no converter is found, the binding gets a null converter and PhotoPathUrl
                // reaches the image unconverted.
                photo.SetBinding(CachedImage.SourceProperty,
                    new Binding("PhotoPathUrl", converter: FindConverter("PhotoPathConverter")));

                var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                tap.Tapped += ViewPhoto;
                photo.GestureRecognizers.Add(tap);

                return photo;
            });
        }

        private IValueConverter FindConverter(string key)
        {
            // A page resource under this key hides any application resource of the same key; if it
            // isn't an IValueConverter, null comes back with no fallback.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value as IValueConverter;
            }

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value as IValueConverter;
            }

            return null;
        }
    }
}
