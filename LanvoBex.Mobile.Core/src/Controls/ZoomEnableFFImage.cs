using System.Windows.Input;
using FFImageLoading.Forms;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// Cached image that can be zoomed with the fingers when ZoomEnable is set; the platform
    /// renderer does the zooming and runs ImageTappedCommand when the image is tapped.
    /// </summary>
    public class ZoomEnableFFImage : CachedImage
    {
        public static readonly BindableProperty ZoomEnableProperty =
            BindableProperty.Create(nameof(ZoomEnable), typeof(bool), typeof(ZoomEnableFFImage), false);

        public static readonly BindableProperty ImageTappedCommandProperty =
            BindableProperty.Create(nameof(ImageTappedCommand), typeof(ICommand), typeof(ZoomEnableFFImage), null);

        public bool ZoomEnable
        {
            get => (bool)GetValue(ZoomEnableProperty);
            set => SetValue(ZoomEnableProperty, value);
        }

        public ICommand ImageTappedCommand
        {
            get => (ICommand)GetValue(ImageTappedCommandProperty);
            set => SetValue(ImageTappedCommandProperty, value);
        }
    }
}
