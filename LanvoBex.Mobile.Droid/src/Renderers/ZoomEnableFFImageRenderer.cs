/*
 * Renders ZoomEnableFFImage with PhotoView, a CachedImageView driven by a PhotoViewAttacher, so
 * images can be pinch-zoomed. The renderer sets the attacher's Zoomable from ZoomEnable and routes
 * taps to ImageTappedCommand. It also feeds intercepted touches to a separate
 * ScaleGestureDetector, so parent views stop taking a pinch once the fingers spread past the touch
 * slop. PhotoView passes scale type and matrix through the attacher and makes it recompute after
 * every image or frame change.
 */
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Com.Github.Chrisbanes.Photoview;
using FFImageLoading;
using FFImageLoading.Forms;
using FFImageLoading.Forms.Platform;
using Java.Lang;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(ZoomEnableFFImage), typeof(ZoomEnableFFImageRenderer))]
namespace LanvoBex.Mobile.Droid.Renderers
{
    public class ZoomEnableFFImageRenderer : CachedImageRenderer
    {
        PhotoViewAttacher _photoViewAttacher;
        ScaleGestureDetector _monitorGestureDetector;
        /// <summary>
        /// System touch slop in pixels, used as the pinch-span threshold in OnInterceptTouchEvent.
        /// </summary>
        int _disAllowTouchSlop;
        internal bool _disposed;
        public ZoomEnableFFImageRenderer(Context context) : base(context)
        {
            _disAllowTouchSlop = ViewConfiguration.Get(context).ScaledTouchSlop;
            _monitorGestureDetector = new ScaleGestureDetector(context, new MonitorScaleGestureListener());
        }
        protected override void OnElementChanged(ElementChangedEventArgs<CachedImage> e)
        {
            // The PhotoView is installed as the native control once, before the base call, so
            // later element changes reuse it and _photoViewAttacher is already set when
            // UpdateZoomEnable runs.
            if (Control == null)
            {
                var image = new PhotoView(Context);
                _photoViewAttacher = image.PhotoViewAttacher;
                SetNativeControl(image);
            }
            base.OnElementChanged(e);

            UpdateZoomEnable();
            if (Element != null)
            {
                // New listeners are created for each new element, so taps reach the current
                // element; when there is no element, both listeners are cleared.
                _photoViewAttacher.SetOnViewTapListener(new ViewTapListener(Element));
                _photoViewAttacher.SetOnScaleChangeListener(new OnScaleChangeListener(this));
            }
            else if (_photoViewAttacher != null)
            {
                _photoViewAttacher.SetOnViewTapListener(null);
                _photoViewAttacher.SetOnScaleChangeListener(null);
            }
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName.Equals(nameof(ZoomEnableFFImage.ZoomEnable)))
            {
                UpdateZoomEnable();
            }
        }

        /// <summary>
        /// Copies ZoomEnable into the attacher's Zoomable; for other CachedImage elements, Zoomable
        /// keeps its value.
        /// </summary>
        void UpdateZoomEnable()
        {
            var element = Element as ZoomEnableFFImage;
            if (element != null)
            {
                _photoViewAttacher.Zoomable = element.ZoomEnable;
            }
        }
        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            // Every intercepted event goes to the detector, so its span stays current even though
            // this method never consumes the gesture.
            _monitorGestureDetector.OnTouchEvent(ev);
            // For example, if the slop were 16 px, two fingers 40 px apart during a move would
            // make the parent stop intercepting for the rest of the gesture.
            if (ev.Action == MotionEventActions.Move)
            {
                // Prevent parent to intercept touch event if scale large then detect limit
                if (_monitorGestureDetector.CurrentSpan > _disAllowTouchSlop)
                    Parent?.RequestDisallowInterceptTouchEvent(true);
            }
            return base.OnInterceptTouchEvent(ev);
        }
        /// <summary>
        /// The listeners are detached before the base dispose, so the attacher stops holding the
        /// element and this renderer; _disposed is set only after the base dispose returns.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _photoViewAttacher?.SetOnViewTapListener(null);
            _photoViewAttacher?.SetOnScaleChangeListener(null);
            base.Dispose(disposing);
            _disposed = true;
        }
    }
    /// <summary>
    /// Runs ImageTappedCommand when the image is tapped; the tap coordinates are not used, and
    /// elements that aren't ZoomEnableFFImage are ignored.
    /// </summary>
    public class ViewTapListener : Java.Lang.Object, IOnViewTapListener
    {
        CachedImage _element;
        public ViewTapListener(CachedImage element)
        {
            _element = element;
        }
        public void OnViewTap(Android.Views.View view, float p1, float p2)
        {
            if (_element is ZoomEnableFFImage element)
            {
                element.ImageTappedCommand?.Execute(null);
            }
        }
    }
    /// <summary>
    /// All three callbacks accept the gesture and take no action; the detector is only used to read
    /// CurrentSpan.
    /// </summary>
    public class MonitorScaleGestureListener : Java.Lang.Object, ScaleGestureDetector.IOnScaleGestureListener
    {
        public bool OnScale(ScaleGestureDetector detector)
        {
            return true;
        }

        public bool OnScaleBegin(ScaleGestureDetector detector)
        {
            return true;
        }

        public void OnScaleEnd(ScaleGestureDetector detector)
        {
        }
    }

    public class OnScaleChangeListener : Java.Lang.Object, IOnScaleChangedListener
    {
        ZoomEnableFFImageRenderer _controller;
        public OnScaleChangeListener(ZoomEnableFFImageRenderer controller)
        {
            _controller = controller;
        }

        public void OnScaleChange(float p0, float p1, float p2)
        {
        } 
    } 
    /// <summary>
    /// ImageView that reports itself as the Matrix scale type, while the attacher holds the real
    /// scale type and matrix.
    /// </summary>
    public class PhotoView : CachedImageView
    {
        public PhotoView(Android.Content.Context context) : base(context)
        {
            Init();
        }

        public PhotoView(Android.Content.Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
        {
            Init();
        }

        void Init()
        {
            // The attacher must exist before the SetScaleType call below, which would otherwise
            // only store the type as pending.
            PhotoViewAttacher = new PhotoViewAttacher(this);
            // We always pose as a Matrix scale type, though we can change to another scale type
            // via the attacher
            base.SetScaleType(ScaleType.Matrix);
            // Apply the previously applied scale type
            if (_pendingScaleType != null)
            {
                SetScaleType(_pendingScaleType);
            }
        }

        ScaleType _pendingScaleType;
        /// <summary>
        /// Calls made while the attacher is null, such as any made from the base constructor before
        /// Init runs, are kept in _pendingScaleType and applied by Init; later calls go straight to
        /// the attacher.
        /// </summary>
        public override void SetScaleType(ImageView.ScaleType scaleType)
        {
            if (PhotoViewAttacher == null)
            {
                _pendingScaleType = scaleType;
            }
            else
            {
                PhotoViewAttacher.ScaleType = scaleType;
            }
        }

        /// <summary>
        /// After each image change the attacher recomputes its matrix for the new drawable.
        /// </summary>
        public override void SetImageResource(int resId)
        {
            base.SetImageResource(resId);
            PhotoViewAttacher?.Update();
        }

        public override void SetImageDrawable(Drawable drawable)
        {
            base.SetImageDrawable(drawable);
            PhotoViewAttacher?.Update();
        }

        public override void SetImageURI(global::Android.Net.Uri uri)
        {
            base.SetImageURI(uri);
            PhotoViewAttacher?.Update();
        }
        /// <summary>
        /// Recomputes only when the view's bounds actually changed, and returns the base result
        /// either way.
        /// </summary>
        protected override bool SetFrame(int l, int t, int r, int b)
        {
            bool changed = base.SetFrame(l, t, r, b);
            if (changed)
            {
                PhotoViewAttacher?.Update();
            }
            return changed;
        }
        /// <summary>
        /// The attacher is released after the base view and then set to null, so later
        /// null-conditional calls on it do nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (PhotoViewAttacher != null)
            {
                PhotoViewAttacher.TryDispose();
                PhotoViewAttacher = null;
            }
        }

        /// <summary>
        /// Returns the attacher's matrix instead of the ImageView's own, or null once the attacher
        /// is gone.
        /// </summary>
        public override Android.Graphics.Matrix ImageMatrix
        {
            get
            {
                return PhotoViewAttacher?.ImageMatrix;
            }
        }

        /// <summary>
        /// Returns the attacher's scale type, not the Matrix type the base view is set to.
        /// </summary>
        public override ScaleType GetScaleType()
        {
            return PhotoViewAttacher?.ScaleType;
        }

        public PhotoViewAttacher PhotoViewAttacher
        {
            get;
            private set;
        }
    }
}
