// Stand-in for Android.Views.Surface, ISurfaceHolder and Android.Graphics.ImageFormat: a surface a producer (a camera)
// draws into, made on a surface texture; a surface holder tells its callback when its surface changes.
using Android.Graphics;

namespace Android.Graphics
{
    public static class ImageFormat
    {
        /// <summary>The bits a pixel takes in a format (-1 when it has no fixed size, as JPEG).</summary>
        public static int GetBitsPerPixel(ImageFormatType format)
        {
            switch (format)
            {
                case ImageFormatType.Nv21:
                case ImageFormatType.Yuv420888:
                    return 12;
                default:
                    return -1;
            }
        }
    }
}

namespace Android.Views
{
    public class Surface : Java.Lang.Object
    {
        public Surface(SurfaceTexture surfaceTexture)
        {
            SurfaceTexture = surfaceTexture;
        }

        internal SurfaceTexture SurfaceTexture { get; }

        public bool IsValid { get; private set; } = true;

        public void Release() => IsValid = false;
    }

    public interface ISurfaceHolder
    {
        Surface Surface { get; }
    }

    public interface ISurfaceHolderCallback
    {
        void SurfaceCreated(ISurfaceHolder holder);

        void SurfaceChanged(ISurfaceHolder holder, Format format, int width, int height);

        void SurfaceDestroyed(ISurfaceHolder holder);
    }

    public partial class View
    {
        /// <summary>The screen the view is shown on.</summary>
        public Display Display => new Display();
    }
}
