using FFImageLoading.Forms;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Customer.Subsidiary {
    public partial class SubsidiaryCustomerVisitActiveDetailPage : global::LanvoBex.Mobile.Core.Views.Base.BasePage {
        private DataTemplate CreatePhotoItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var cachedImage = new CachedImage
                {
                    DownsampleToViewSize = true,
                    Aspect = Aspect.AspectFill,
                    LoadingPlaceholder = (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("IMAGE_PLACEHOLDER"),
                    ErrorPlaceholder = (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("IMAGE_PLACEHOLDER")
                };
                cachedImage.SetBinding(CachedImage.SourceProperty, "PhotoPath");

                var tapGestureRecognizer = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("CheckPhotosCommand", source: this.FindByName("viewModel")));
                tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                cachedImage.GestureRecognizers.Add(tapGestureRecognizer);

                var relativeLayout = new RelativeLayout();
                relativeLayout.Children.Add(
                    cachedImage,
                    widthConstraint: Constraint.RelativeToParent(parent => parent.Height),
                    heightConstraint: Constraint.RelativeToParent(parent => parent.Width));
                return relativeLayout;
            });
        }
    }
}
