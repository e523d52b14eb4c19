/*
 * Builds the photo inspection detail page: the constructor puts a new view model over a new store
 * in both the binding context and _viewmodel. Photo cells come from a template of fixed-size
 * cached images whose source is bound through a converter found by key, and each cell sends single
 * taps to HandleImageTappedEvent.
 */
using FFImageLoading.Cache;
using FFImageLoading.Forms;
using LanvoBex.Mobile.Core.ViewModels.PhotoInspection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.PhotoInspection {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class PhotoInspectionDetailPage : ContentPage {
        public PhotoInspectionDetailPage () {
            InitializeComponent ();

            var model = new PhotoInspectionDetailViewModel (new PhotoInspectionStore());
            this.BindingContext = model;
            _viewmodel = model;
        }

        private DataTemplate CreatePhotoItemTemplate () {
            // The factory runs once per item, so every cell gets its own image and tap recognizer.
            return new DataTemplate (() => {
                var image = new CachedImage {
                    DownsampleToViewSize = true,
                    CacheType = CacheType.All,
                    Aspect = Aspect.AspectFill,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    HeightRequest = 100,
                    WidthRequest = 100,
                    Margin = new Thickness (0),
                    ErrorPlaceholder = ImageSource.FromFile ("IMAGE_PLACEHOLDER"),
                    LoadingPlaceholder = ImageSource.FromFile ("IMAGE_PLACEHOLDER")
                };

                // Path "." hands the whole item to the converter; a null converter binds the item
                // directly.
                image.SetBinding (CachedImage.SourceProperty,
                    new Binding (".", converter: FindConverter ("PhotoPathConverter"), converterParameter: "IMAGE_PLACEHOLDER"));

                var tapGesture = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                tapGesture.Tapped += HandleImageTappedEvent;
                image.GestureRecognizers.Add (tapGesture);

                return image;
            });
        }

        private IValueConverter FindConverter (string key) {
            // Page resources take precedence; a non-converter value stored under the key returns
            // null without checking application resources.
            if (Resources != null && Resources.TryGetValue (key, out var value))
                return value as IValueConverter;

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue (key, out var appValue))
                return appValue as IValueConverter;

            return null;
        }
    }
}
