// Stand-in for Android.Views.View: a rectangle on the screen that draws itself and handles touches. Its place is
// set by Layout (OnSizeChanged / OnLayout follow); Invalidate draws it again on the main thread (onto a picture of
// its size, with Skia, as Android draws into its window); posted work runs on the main thread. Without a running
// device (no main looper: the view is in no window) nothing is drawn and posted work waits, as Android keeps it
// until the view is attached. The text screen (stubs/AndroidDevice) reads a native view as an accessibility
// service does: its text or ContentDescription, a click (PerformClick), and text set through
// PerformAccessibilityAction(SetText).
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    public interface IViewParent
    {
        /// <summary>A child asks its parents not to take over the touches it is handling.</summary>
        void RequestDisallowInterceptTouchEvent(bool disallowIntercept);
    }

    public partial class View : Java.Lang.Object
    {
        private static Handler _mainHandler;
        private bool _drawPending;

        public View(Context context)
        {
            Context = context;
        }

        public View(Context context, IAttributeSet attrs) : this(context)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context)
        {
        }

        private readonly System.Collections.Generic.List<System.Action> _runQueue = new System.Collections.Generic.List<System.Action>();

        private static Handler MainHandler => Looper.MainLooper == null ? null : _mainHandler ??= new Handler(Looper.MainLooper);

        public Context Context { get; }

        public virtual int Id { get; set; }

        public virtual ViewStates Visibility { get; set; }

        public IViewParent Parent { get; internal set; }

        public string ContentDescription { get; set; }

        public int Left { get; private set; }

        public int Top { get; private set; }

        public int Right { get; private set; }

        public int Bottom { get; private set; }

        public int Width => Right - Left;

        public int Height => Bottom - Top;

        public event EventHandler Click;

        /// <summary>Puts the view in its place in its parent; a new size is told to OnSizeChanged.</summary>
        public void Layout(int l, int t, int r, int b)
        {
            int oldWidth = Width, oldHeight = Height;
            var changed = l != Left || t != Top || r != Right || b != Bottom;
            int oldLeft = Left, oldTop = Top, oldRight = Right, oldBottom = Bottom;
            Left = l;
            Top = t;
            Right = r;
            Bottom = b;
            if (oldWidth != Width || oldHeight != Height)
                OnSizeChanged(Width, Height, oldWidth, oldHeight);
            OnLayout(changed, l, t, r, b);
            if (changed) LayoutChange?.Invoke(this, new LayoutChangeEventArgs(this, l, t, r, b, oldLeft, oldTop, oldRight, oldBottom));
            if (changed) Invalidate();
        }

        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
        }

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
        }

        public T FindViewById<T>(int id) where T : View => FindViewTraversal(id) as T;

        public View FindViewById(int id) => FindViewTraversal(id);

        internal virtual View FindViewTraversal(int id) => Id == id ? this : null;

        public bool Post(System.Action action) => PostDelayed(action, 0);

        public bool PostDelayed(System.Action action, long delayMillis)
        {
            var handler = MainHandler;
            if (handler != null) return handler.PostDelayed(action, delayMillis);
            _runQueue.Add(action);
            return true;
        }

        public bool RemoveCallbacks(System.Action action)
        {
            MainHandler?.RemoveCallbacks(action);
            _runQueue.Remove(action);
            return true;
        }

        /// <summary>Asks for the view to be drawn again: it is drawn once on the main thread.</summary>
        public void Invalidate()
        {
            var handler = MainHandler;
            if (_drawPending || handler == null) return;
            _drawPending = true;
            handler.Post(() =>
            {
                _drawPending = false;
                if (Width <= 0 || Height <= 0 || Visibility != ViewStates.Visible) return;
                using (var bitmap = Bitmap.CreateBitmap(Width, Height, Bitmap.Config.Argb8888, true))
                using (var canvas = new Canvas(bitmap))
                    Draw(canvas);
            });
        }

        public virtual void Draw(Canvas canvas)
        {
            OnDraw(canvas);
            DispatchDraw(canvas);
        }

        protected virtual void OnDraw(Canvas canvas)
        {
        }

        protected virtual void DispatchDraw(Canvas canvas)
        {
        }

        public virtual bool DispatchTouchEvent(MotionEvent e) => Visibility == ViewStates.Visible && OnTouchEvent(e);

        public virtual bool OnTouchEvent(MotionEvent e) => false;

        public virtual bool PerformClick()
        {
            var click = Click;
            if (click == null) return false;
            click(this, EventArgs.Empty);
            return true;
        }

        /// <summary>What an accessibility service (here the text screen) asks of the view: a click; other actions
        /// the view doesn't take.</summary>
        public virtual bool PerformAccessibilityAction(Accessibility.Action action, Bundle arguments) =>
            action == Accessibility.Action.Click && PerformClick();
    }
}
