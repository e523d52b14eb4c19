/*
 * Shows an image in a popup page that scales in, fits the image to the screen, and closes when the
 * image or the background around it is tapped. Callers go through the static Show method, which
 * builds the page with the private constructor and pushes it with NavigationHelper; Hide pops it
 * the same way.
 */
using System;
using System.Threading.Tasks;
using FFImageLoading.Forms;
using LanvoBex.Mobile.Core.Animations;
using LanvoBex.Mobile.Core.Helpers;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    public class ImagePreviewPopup : PopupPage
    {
        /// <summary>
        /// Private, so the popup is only created through Show.
        /// </summary>
        private ImagePreviewPopup(ImageSource src)
        {
            CloseWhenBackgroundIsClicked = true;
            Animation = new PopupScaleAnimation();
            // AspectFit with fill-and-expand options keeps the whole image visible at the largest
            // size the page allows. The same placeholder string serves both while loading and when
            // loading fails.
            var image = new CachedImage()
            {
                Source = src,
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                LoadingPlaceholder = "IMAGE_PLACEHOLDER",
                ErrorPlaceholder = "IMAGE_PLACEHOLDER",
            };
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += Hide;
            image.GestureRecognizers.Add(tapGestureRecognizer);
            Content = image;
        }

        /// <summary>
        /// Async void because it is wired to the Tapped event, which cannot await a Task.
        /// </summary>
        private async void Hide(object sender, EventArgs e)
        {
            await NavigationHelper.PopPopupAsync(false);
        }

        public static async Task Show(ImageSource src)
        {
            await NavigationHelper.PushPopupAsync(new ImagePreviewPopup(src));
        }
    }
}
