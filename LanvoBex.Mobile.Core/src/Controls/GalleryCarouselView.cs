using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// Carousel of the photos of a gallery.
    /// </summary>
    public class GalleryCarouselView : CarouselView
    {
    }
}
