// Stand-in for Android.Media.ImageReader: where a camera delivers its frames; its listener is told when one is there.
namespace Android.Media
{
    public class ImageReader : Java.Lang.Object
    {
        public interface IOnImageAvailableListener
        {
            void OnImageAvailable(ImageReader reader);
        }
    }
}
