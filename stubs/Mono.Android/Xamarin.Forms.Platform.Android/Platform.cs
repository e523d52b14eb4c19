// Stand-in for Xamarin.Forms.Platform.Android.Platform: each element shown on the screen gets its renderer (the
// text screen's, stubs/AndroidDevice), so elements see their "Renderer" property change as on Android.
namespace Xamarin.Forms.Platform.Android
{
    public interface IVisualElementRenderer
    {
        VisualElement Element { get; }
    }

    public static class Platform
    {
        public static readonly BindableProperty RendererProperty =
            BindableProperty.CreateAttached("Renderer", typeof(IVisualElementRenderer), typeof(Platform), default(IVisualElementRenderer));

        public static IVisualElementRenderer GetRenderer(VisualElement bindable) => (IVisualElementRenderer)bindable.GetValue(RendererProperty);

        public static void SetRenderer(VisualElement bindable, IVisualElementRenderer value) => bindable.SetValue(RendererProperty, value);
    }
}
