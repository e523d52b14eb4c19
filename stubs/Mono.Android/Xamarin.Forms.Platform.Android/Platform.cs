// Stand-in for Xamarin.Forms.Platform.Android.Platform: each element shown on the screen gets its renderer (the one
// the app exports for its type, else the text screen's, stubs/AndroidDevice), so elements see their "Renderer"
// property change as on Android.
namespace Xamarin.Forms.Platform.Android
{
    public interface IVisualElementRenderer
    {
        VisualElement Element { get; }

        /// <summary>The native view that shows the element (none for the text screen's own renderer).</summary>
        global::Android.Views.View View => null;
    }

    public static class Platform
    {
        public static readonly BindableProperty RendererProperty =
            BindableProperty.CreateAttached("Renderer", typeof(IVisualElementRenderer), typeof(Platform), default(IVisualElementRenderer));

        public static IVisualElementRenderer GetRenderer(VisualElement bindable) => (IVisualElementRenderer)bindable.GetValue(RendererProperty);

        public static void SetRenderer(VisualElement bindable, IVisualElementRenderer value) => bindable.SetValue(RendererProperty, value);

        /// <summary>The renderer the app exports for the element's type ([assembly: ExportRenderer]), given the
        /// element; null when the app exports none (the text screen then shows the element itself).</summary>
        public static IVisualElementRenderer CreateRendererWithContext(VisualElement element, global::Android.Content.Context context)
        {
            var type = Xamarin.Forms.Internals.Registrar.Registered.GetHandlerTypeForObject(element);
            if (type == null || !typeof(INativeElementRenderer).IsAssignableFrom(type)) return null;
            var withContext = type.GetConstructor(new[] { typeof(global::Android.Content.Context) });
            var renderer = (INativeElementRenderer)(withContext != null
                ? withContext.Invoke(new object[] { context ?? Forms.Context })
                : System.Activator.CreateInstance(type));
            renderer.SetElement(element);
            // The renderer's view goes into the activity's window, as the platform's view tree holds every renderer:
            // its views are found there by id (e.g. a fragment's container) and it is told it is attached.
            if (renderer is global::Android.Views.View view && (context ?? Forms.Context) is global::Android.App.Activity activity
                && activity.Window?.DecorView is global::Android.Views.ViewGroup root)
            {
                root.AddView(view);
                view.DispatchAttachedToWindow(true);
            }
            return renderer;
        }
    }
}
