// Stand-in for Android.Views.View.MeasureSpec and the view's Inflate helper: a measure spec packs a mode (exactly,
// at most, unspecified) in its top two bits and a size in the rest.
using System;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Views
{
    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 1073741824,
        AtMost = -2147483648
    }

    public partial class View
    {
        public Resources Resources => Context?.Resources ?? Resources.System;

        public View(Context context, Android.Util.IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context, attrs, defStyleAttr)
        {
        }

        /// <summary>Inflates one of the app's layouts into the root.</summary>
        public static View Inflate(Context context, int resource, ViewGroup root) => LayoutInflater.From(context).Inflate(resource, root);

        public static class MeasureSpec
        {
            private const int ModeMask = unchecked((int)0xC0000000);

            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & ~ModeMask) | ((int)mode & ModeMask);

            public static int GetMode(int measureSpec) => measureSpec & ModeMask;

            public static int GetSize(int measureSpec) => measureSpec & ~ModeMask;
        }
    }

    /// <summary>A view that shows a stream of pictures (a camera's preview) on its surface texture.</summary>
    public class TextureView : View
    {
        public interface ISurfaceTextureListener
        {
            void OnSurfaceTextureAvailable(Android.Graphics.SurfaceTexture surface, int width, int height);

            bool OnSurfaceTextureDestroyed(Android.Graphics.SurfaceTexture surface);

            void OnSurfaceTextureSizeChanged(Android.Graphics.SurfaceTexture surface, int width, int height);

            void OnSurfaceTextureUpdated(Android.Graphics.SurfaceTexture surface);
        }

        public TextureView(Context context) : base(context)
        {
        }

        public ISurfaceTextureListener SurfaceTextureListener { get; set; }
    }
}

namespace Android.Graphics
{
    /// <summary>The surface a camera draws its preview on.</summary>
    public class SurfaceTexture : Java.Lang.Object
    {
        public SurfaceTexture(int texName)
        {
            TextureName = texName;
        }

        public int TextureName { get; }

        public void SetDefaultBufferSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

        internal int Width { get; private set; }

        internal int Height { get; private set; }
    }
}
