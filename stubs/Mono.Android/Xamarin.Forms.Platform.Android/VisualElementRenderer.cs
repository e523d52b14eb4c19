// Stand-in for Xamarin.Forms.Platform.Android.VisualElementRenderer and ViewRenderer: the native view group that
// shows one element. SetElement hands it the element (OnElementChanged, then OnElementPropertyChanged for each
// change); it is laid out to the element's bounds (in pixels) as they change, its native control over its whole area.
// Made without a context, it takes the one Forms.Init was given (the application's before Init).
using System;
using System.ComponentModel;
using Android.Content;
using Android.Util;
using AView = Android.Views.View;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>What the platform and the text screen need of a renderer: to be given its element, and its native
    /// control (if it shows one).</summary>
    internal interface INativeElementRenderer : IVisualElementRenderer
    {
        void SetElement(VisualElement element);

        AView NativeControl { get; }
    }

    public abstract class VisualElementRenderer<TElement> : global::Android.Views.ViewGroup, INativeElementRenderer where TElement : VisualElement
    {
        protected VisualElementRenderer(Context context) : base(context)
        {
        }

        [Obsolete("This constructor is obsolete as of version 2.5. Please use VisualElementRenderer(Context) instead.")]
        protected VisualElementRenderer() : this(Forms.Context ?? global::Android.App.Application.Context)
        {
        }

        public TElement Element { get; private set; }

        VisualElement IVisualElementRenderer.Element => Element;

        AView IVisualElementRenderer.View => this;

        internal virtual AView NativeControl => null;

        AView INativeElementRenderer.NativeControl => NativeControl;

        public event EventHandler<ElementChangedEventArgs<TElement>> ElementChanged;

        public event EventHandler<PropertyChangedEventArgs> ElementPropertyChanged;

        void INativeElementRenderer.SetElement(VisualElement element) => SetElement((TElement)element);

        public void SetElement(TElement element)
        {
            var oldElement = Element;
            if (oldElement != null)
            {
                oldElement.PropertyChanged -= OnPropertyChanged;
                oldElement.SizeChanged -= OnSizeChanged;
            }
            Element = element;
            if (element != null)
            {
                element.PropertyChanged += OnPropertyChanged;
                element.SizeChanged += OnSizeChanged;
            }
            OnElementChanged(new ElementChangedEventArgs<TElement>(oldElement, element));
            if (element != null) OnSizeChanged(element, EventArgs.Empty);
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e) => ElementChanged?.Invoke(this, e);

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) => ElementPropertyChanged?.Invoke(this, e);

        public virtual SizeRequest GetDesiredSize(int widthConstraint, int heightConstraint) =>
            new SizeRequest(new Size(widthConstraint, heightConstraint));

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e) => OnElementPropertyChanged(sender, e);

        private void OnSizeChanged(object sender, EventArgs e)
        {
            if (Element == null || Element.Width < 0 || Element.Height < 0) return;
            var metrics = Context?.Resources?.DisplayMetrics ?? new DisplayMetrics();
            Layout(0, 0, (int)Math.Round(Element.Width * metrics.Density), (int)Math.Round(Element.Height * metrics.Density));
        }
    }

    public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : AView
    {
        protected ViewRenderer(Context context) : base(context)
        {
        }

        [Obsolete("This constructor is obsolete as of version 2.5. Please use ViewRenderer(Context) instead.")]
        protected ViewRenderer()
        {
        }

        public TNativeView Control { get; private set; }

        internal override AView NativeControl => Control;

        protected virtual TNativeView CreateNativeControl() => default;

        protected void SetNativeControl(TNativeView control)
        {
            if (Control != null) RemoveView(Control);
            Control = control;
            if (control != null) AddView(control);
        }
    }
}
