// Stand-in for Xamarin.Forms.Platform.Android.ViewRenderer (the renderer of a plain view whose native control is any
// Android view) and its TryDispose helper for Java objects.
using Android.Content;

namespace Xamarin.Forms.Platform.Android
{
    public class ViewRenderer : ViewRenderer<View, global::Android.Views.View>
    {
        public ViewRenderer(Context context) : base(context)
        {
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public static class JavaObjectExtensions
    {
        /// <summary>Disposes the Java object, ignoring one that is already gone.</summary>
        public static void TryDispose(this Java.Lang.Object obj)
        {
            try
            {
                obj?.Dispose();
            }
            catch (System.ObjectDisposedException)
            {
            }
        }
    }
}
