// Stand-in for Xamarin.Forms.Platform.Android.PlatformEffect: an effect on Android, given the native views of the
// element it is attached to (its container and its control) by the renderer that shows the element.
using System.Reflection;
using AView = Android.Views.View;

namespace Xamarin.Forms.Platform.Android
{
    public abstract class PlatformEffect : PlatformEffect<global::Android.Views.ViewGroup, AView>
    {
        /// <summary>The renderer hands the effect its element's native views (before it is attached).</summary>
        internal void SetNativeViews(global::Android.Views.ViewGroup container, AView control)
        {
            var type = typeof(PlatformEffect<global::Android.Views.ViewGroup, AView>);
            type.GetProperty(nameof(Container))?.GetSetMethod(true)?.Invoke(this, new object[] { container });
            type.GetProperty(nameof(Control))?.GetSetMethod(true)?.Invoke(this, new object[] { control });
        }
    }
}
