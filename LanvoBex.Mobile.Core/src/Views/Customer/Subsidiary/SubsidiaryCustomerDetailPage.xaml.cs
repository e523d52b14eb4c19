/*
 * Holds part of a customer detail page: it loads the page's XAML at runtime and looks up its named
 * elements, and it builds a template that shows each photo item as a tappable thumbnail. Tapping a
 * thumbnail runs the page view model's preview command with that item.
 */
using FFImageLoading.Cache;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Subsidiary
{
    public partial class SubsidiaryCustomerDetailPage : Views.Base.BasePage
    {
        private void __InitComponentRuntime()
        {
            this.LoadFromXaml(typeof(SubsidiaryCustomerDetailPage));
            // The template reads pageRef each time it builds an item, so it must be set here
            // before any photo is shown.
            pageRef = this.FindByName<Views.Base.BasePage>("pageRef");
            VisitEmptyLayout = this.FindByName<AbsoluteLayout>("VisitEmptyLayout");
        }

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
                    VerticalOptions = LayoutOptions.Fill,
                    BitmapOptimizations = true,
                    LoadingPlaceholder = "IMAGE_PLACEHOLDER"
                };
                // The item itself is the image source, so the bound collection must hold values
                // CachedImage accepts as a source.
                image.SetBinding(CachedImage.SourceProperty, ".");

                var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                // The binding goes through pageRef because inside the template the binding context
                // is the photo item, not the page's view model.
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.PreviewPhotoCommand", source: pageRef));
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                image.GestureRecognizers.Add(tap);

                // With zero padding and clipping on, the frame rounds the image's corners at 110
                // by 80 units.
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
    }
}
