/*
 * Renders a CustomFrame as a FrameLayout that acts as its own IVisualElementRenderer, building
 * child renderers through a VisualElementPackager and tracking layout through a
 * VisualElementTracker. Setting Element subscribes to property changes, and each shadow,
 * background or border change is written into the fill and stroke Paint objects. OnMeasure grows
 * the measured size by ShadowSize on every side and flags the layout. The next OnLayout moves the
 * bounds out by the same amount and lays out the child renderers in a nested pass. Touch events go
 * to the VisualElementRenderer, then the base view, then the motion helper.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using AndroidX.Core.View;
using Java.Lang;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Droid.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.FastRenderers;
using FrameLayout = Android.Widget.FrameLayout;
using IVisualElementRenderer = Xamarin.Forms.Platform.Android.IVisualElementRenderer;
using View = Android.Views.View;

namespace LanvoBex.Mobile.Droid.Renderers
{
    public class CustomFrameRenderer : FrameLayout, IVisualElementRenderer, ITabStop, IViewRenderer
    {
        public event EventHandler<VisualElementChangedEventArgs> ElementChanged;
        public event EventHandler<PropertyChangedEventArgs> ElementPropertyChanged;
        #region  Fields
        private VisualElementPackager _visualElementPackager;
        private VisualElementTracker _visualElementTracker;
        private VisualElementRenderer _visualElementRenderer;
        private float _defaultElevation = -1f;
        private float _defaultCornerRadius = -1f;
        /// <summary>
        /// The view's own label-for id, captured on the first SetLabelFor call so that a null id
        /// restores it.
        /// </summary>
        private System.Nullable<int> _defaultLabelFor;
        private bool _disposed;
        private readonly LanvoBex.Mobile.Droid.Helpers.MotionEventHelper _motionEventHelper = new LanvoBex.Mobile.Droid.Helpers.MotionEventHelper();
        #endregion Fields
        
        private LanvoBex.Mobile.Core.Controls.CustomFrame _element;

        private Paint _bgPaint;
        private RectF _bgRect = new RectF();
        private RectF _storkeRect = new RectF();
        private Paint _strokePaint;
        /// <summary>
        /// True when the next OnLayout must first expand the bounds by ShadowSize. OnMeasure sets
        /// it, the expanding pass clears it, and the child layout pass sets it again.
        /// </summary>
        private bool _invaledLayout = true;

        public CustomFrameRenderer(Context context) : base(context)
        {
            _visualElementRenderer = new VisualElementRenderer(this);
            InitBgPaint();
        }
        #region ctor

        protected FrameLayout Control => this;

        View ITabStop.TabStop => this;

        #endregion
        protected LanvoBex.Mobile.Core.Controls.CustomFrame Element
        {
            get => _element;
            set
            {
                // Assigning the same element again does nothing. Any other value raises
                // OnElementChanged with the old and new elements.
                if (_element == value)
                {
                    return;
                }

                var oldElement = _element;
                _element = value;
                OnElementChanged(new ElementChangedEventArgs<Xamarin.Forms.Frame>(oldElement, _element));
            }
        }
        VisualElement IVisualElementRenderer.Element => Element;

        Android.Views.ViewGroup IVisualElementRenderer.ViewGroup => this;

        Android.Views.View IVisualElementRenderer.View => this;

        #region Primary Function & Event

        private Android.Graphics.Color ShadowColor 
        { 
            // A null element or a default shadow colour falls back to a fixed colour string.
            // Otherwise the element's colour is converted to an Android colour.
            get {
                if (Element == null || Element.ShadowColor.IsDefault)
                    return Android.Graphics.Color.ParseColor("#37000000");
                else
                    return Element.ShadowColor.ToAndroid();
            }
        }
        /// <summary>
        /// Negative radii become 0, and other values are converted from units to pixels.
        /// </summary>
        private float CornerRadius => Element.CornerRadius < 0 ? 0 : base.Context.ToPixels(Element.CornerRadius);
        /// <summary>
        /// A size of 0 or less falls back to 3 units. On a density of 2, an unset size gives 6 px
        /// and a size of 4 gives 8 px.
        /// </summary>
        private float ShadowSize => Element.ShadowSize > 0 ? base.Context.ToPixels((double)Element.ShadowSize) : Context.ToPixels(3);
        void InitBgPaint()
        {
            // Paint shadow layers on shapes are drawn only with software rendering, so the view
            // switches to a software layer before the paints are made.
            SetLayerType(Android.Views.LayerType.Software, null);
            _bgPaint = new Android.Graphics.Paint
            {
                AntiAlias = true
            };
            _bgPaint.SetStyle(Android.Graphics.Paint.Style.Fill);

            _strokePaint = new Paint()
            {
                AntiAlias = true
            };
            _strokePaint.SetStyle(Android.Graphics.Paint.Style.Stroke);
        }
        /// <summary>
        /// Returns a fixed 20 by 20 unit request and ignores both constraints.
        /// </summary>
        SizeRequest IVisualElementRenderer.GetDesiredSize(int widthConstraint, int heightConstraint)
        {
            var ctx = Context;
            return new SizeRequest(new Size(ctx.ToPixels(20), ctx.ToPixels(20)));
        }

        /// <summary>
        /// Turning off clipping on the parent lets drawing outside this view's bounds, such as the
        /// shadow area, stay visible.
        /// </summary>
        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            (Parent as Android.Views.ViewGroup)?.SetClipChildren(false);
        }

        void IVisualElementRenderer.SetElement(VisualElement element)
        {
            // Any element that is not a CustomFrame, including null, throws. A non-empty
            // AutomationId is copied to ContentDescription.
            var frame = element as Mobile.Core.Controls.CustomFrame;
            
            if (frame == null)
            {
                throw new ArgumentException("Element must be of type Frame");
            }

            Element = frame;
            _motionEventHelper.UpdateElement(frame);

            if (!string.IsNullOrEmpty(Element.AutomationId))
            {
                ContentDescription = Element.AutomationId;
            }
        }

        void IVisualElementRenderer.SetLabelFor(int? id)
        {
            if (!_defaultLabelFor.HasValue)
            {
                _defaultLabelFor = ViewCompat.GetLabelFor(this);
            }

            ViewCompat.SetLabelFor(this, (int)(id ?? _defaultLabelFor));
        }

        VisualElementTracker IVisualElementRenderer.Tracker => _visualElementTracker;

        void IVisualElementRenderer.UpdateLayout()
        {
            _visualElementTracker?.UpdateLayout();
        }
        void IViewRenderer.MeasureExactly()
        {
            CallMeasure();
        }

        private void CallMeasure()
        {
            try
            {
                // Calls the non-public static ViewRenderer.MeasureExactly through reflection,
                // passing this view, the element and the context. Any exception, including one
                // from a lookup that finds no such method, is caught and only its stack trace is
                // read.
                typeof(ViewRenderer).GetMethod("MeasureExactly",
                       System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static,
                       null, new System.Type[] { typeof(View), typeof(VisualElement), typeof(Context)}, null).Invoke(typeof(ViewRenderer), new object[] { this, Element, Context });
            }
            catch (System.Exception e)
            {
                var _x = e.StackTrace;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;

            if (disposing)
            {
                // Teardown order: stop listening to the element, then dispose the tracker,
                // packager, fill paint and renderer, then every child view, and finally the base
                // view.
                if (Element != null)
                {
                    Element.PropertyChanged -= OnElementPropertyChanged;
                }

                if (_visualElementTracker != null)
                {
                    _visualElementTracker.Dispose();
                    _visualElementTracker = null;
                }

                if (_visualElementPackager != null)
                {
                    _visualElementPackager.Dispose();
                    _visualElementPackager = null;
                }

                _bgPaint.Dispose();

                if (_visualElementRenderer != null)
                {
                    _visualElementRenderer.Dispose();
                    _visualElementRenderer = null;
                }

                var childCount = this.ChildCount;
                for (var i = 0; i < childCount; i++)
                {
                    this.GetChildAt(i).Dispose();
                }

                if (Element != null)
                {
                    Xamarin.Forms.Platform.Android.Platform.GetRenderer(Element);
                }
            }

            base.Dispose(disposing);
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Frame> e)
        {
            // ElementChanged subscribers are notified before the old element is unsubscribed and
            // the new one is set up.
            ElementChanged?.Invoke(this, new VisualElementChangedEventArgs(e.OldElement, e.NewElement));

            if (e.OldElement != null)
            {
                ((Xamarin.Forms.BindableObject)e.OldElement).PropertyChanged -= new PropertyChangedEventHandler(OnElementPropertyChanged);
            }

            if (e.NewElement != null)
            {
                this.EnsureId();

                // The tracker and packager are created once, for the first element, and Load
                // builds the renderers for the frame's content.
                if (_visualElementTracker == null)
                {
                    _visualElementTracker = new VisualElementTracker(this);
                    _visualElementPackager = new VisualElementPackager(this);
                    _visualElementPackager.Load();
                }

                e.NewElement.PropertyChanged += OnElementPropertyChanged;
                                
                // Pushes every visual property into the paints and the view, so a new element does
                // not keep the previous one's look.
                UpdateShadow();
                UpdateBackgroundColor();
                UpdateBorderColor();
                UpdateClippedToBounds();
                ElevationHelper.SetElevation(this, this.Element);
            }
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            if (ShadowSize>0)
            {

                // For example, a 100 px width spec with a 6 px shadow measures 112 px. ForceLayout
                // and the flag make the next layout pass expand the bounds.
                var measureW = View.MeasureSpec.GetSize(widthMeasureSpec) + ShadowSize * 2;
                var measureH = View.MeasureSpec.GetSize(heightMeasureSpec) + ShadowSize * 2;
                SetMeasuredDimension((int)measureW, (int)measureH);
                ForceLayout();
                _invaledLayout = true;
            }
        }

        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            if (ShadowSize > 0 && _invaledLayout)
            {
                _invaledLayout = false;
                // The nested Layout call moves the bounds out by ShadowSize on each side and
                // re-enters OnLayout with the flag cleared, and that inner call lays out the
                // children. The outer call then returns here.
                base.Layout((int)(left - ShadowSize), (int)(top - ShadowSize), (int)(right + ShadowSize), (int)(bottom + ShadowSize));
                return;
            }
            if (Element == null)
            {
                return;
            }
            // Each logical child that is a VisualElement has its renderer, when one exists, update
            // its own layout.
            var childeren = ((IElementController)this.Element).LogicalChildren;
            for (var i = 0; i < childeren.Count; i++)
            {
                if (childeren[i] is VisualElement element)
                {
                    var render = Xamarin.Forms.Platform.Android.Platform.GetRenderer(element);
                    render?.UpdateLayout();
                }
                
            }

            _invaledLayout = true;
        }

        public override bool OnTouchEvent(Android.Views.MotionEvent e)
        {
            // The VisualElementRenderer gets the first chance, then the base FrameLayout. Only an
            // event neither one handles goes to the motion helper along with the parent view.
            if (_visualElementRenderer.OnTouchEvent(e) || base.OnTouchEvent(e))
                return true;
            return _motionEventHelper.HandleMotionEvent(Parent, e);
        }
        #endregion Primary Function & Event

        #region Other methods        

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ElementPropertyChanged?.Invoke(this, e);

            // All four shadow properties rebuild the shadow layer. ShadowColor reaches the same
            // UpdateShadow through UpdateShadowColor.
            if (e.PropertyName == Xamarin.Forms.Frame.HasShadowProperty.PropertyName||
                e.PropertyName == CustomFrame.ShadowSizeProperty.PropertyName||
                e.PropertyName == CustomFrame.ShadowDxProperty.PropertyName||
                e.PropertyName == CustomFrame.ShadowDyProperty.PropertyName)
            {
                UpdateShadow();
            }
            else if (e.PropertyName == Xamarin.Forms.VisualElement.BackgroundColorProperty.PropertyName)
            {
                UpdateBackgroundColor();
            }
            else if(e.PropertyName == Frame.BorderColorProperty.PropertyName)
            {
                UpdateBorderColor();
            }
            else if(e.PropertyName == CustomFrame.IsClippedToBoundsProperty.PropertyName)
            {
                UpdateClippedToBounds();
            }
            else if(e.PropertyName == CustomFrame.ShadowColorProperty.PropertyName)
            {
                UpdateShadowColor();
            }
        }
        void UpdateClippedToBounds()
        {
            ViewExtensions.SetClipToOutline(this, Element.IsClippedToBounds);
        }

        void UpdateBackgroundColor()
        {
            // The paints belong to this view, so updates after disposal are skipped.
            if (_disposed)
                return;

            _bgPaint.Color = BackgroundColor.ToAndroid();
        }

        void UpdateBorderColor()
        {
            if (_disposed)
                return;

            var color = _element.BorderColor;
            // A set border colour gives a 1-unit stroke in that colour. The default colour sets
            // the stroke width to 0 and leaves the old colour in place.
            if (!color.IsDefault) {
                _strokePaint.StrokeWidth = this.Context.ToPixels(1);
                _strokePaint.Color = color.ToAndroid();
            }
            else
            {
                _strokePaint.StrokeWidth = 0;
            }
        }

        void UpdateShadow()
        {
            if (_disposed)
                return;

            // With HasShadow, the blur radius is ShadowSize and the offsets are ShadowDx and
            // ShadowDy converted to pixels. Without it, the shadow layer is removed.
            if (_element.HasShadow)
            {
                var size = ShadowSize;
                _bgPaint.SetShadowLayer(size,
                    Context.ToPixels(Element.ShadowDx),
                    Context.ToPixels(Element.ShadowDy),
                    ShadowColor);
            }
            else
            {
                _bgPaint.ClearShadowLayer();
            }
        }

        private Xamarin.Forms.Color BackgroundColor
        {
            get
            {
                // A default background colour falls back to white.
                if (!_element.BackgroundColor.IsDefault)
                {
                    return _element.BackgroundColor;
                }
                
                return Xamarin.Forms.Color.White;
            }
        }
        void UpdateShadowColor()
        {
            if (_disposed)
                return;

            UpdateShadow();
            
        }
        #endregion Other methods
    }
}
