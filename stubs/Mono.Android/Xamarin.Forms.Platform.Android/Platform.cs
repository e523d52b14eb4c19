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

        /// <summary>The native view, when it holds the child renderers' views.</summary>
        global::Android.Views.ViewGroup ViewGroup => View as global::Android.Views.ViewGroup;

        VisualElementTracker Tracker => null;

        /// <summary>Hands the renderer its element (the platform's renderers take it through SetElement).</summary>
        void SetElement(VisualElement element)
        {
            if (this is INativeElementRenderer renderer) renderer.SetElement(element);
        }

        SizeRequest GetDesiredSize(int widthConstraint, int heightConstraint) => new SizeRequest(new Size(widthConstraint, heightConstraint));

        void SetLabelFor(int? id)
        {
            if (View != null && id.HasValue) AndroidX.Core.View.ViewCompat.SetLabelFor(View, id.Value);
        }

        void UpdateLayout() => Tracker?.UpdateLayout();
    }

    /// <summary>A renderer whose native view takes the focus when tabbed to.</summary>
    public interface ITabStop
    {
        global::Android.Views.View TabStop { get; }
    }

    /// <summary>A renderer that measures its native view to the element's exact size.</summary>
    public interface IViewRenderer
    {
        void MeasureExactly();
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
