// Stand-in for more of Android.Views.View (the parts effects, listeners and services use): long clicks, a touch
// listener (it hears the touches the view is given before the view does), listeners of the view's attachment to a
// window, the root of its view tree, its background colour, the window token and the tree observer of its window.
using System;
using System.Collections.Generic;

namespace Android.Views
{
    /// <summary>The system UI visibility flags of a view (SystemUiFlags values).</summary>
    public enum StatusBarVisibility
    {
        Visible = 0,
        Hidden = 1
    }

    public partial class View
    {
        private IOnTouchListener _touchListener;
        private List<IOnAttachStateChangeListener> _attachListeners;
        private ViewTreeObserver _treeObserver;

        public bool LongClickable { get; set; }

        /// <summary>The listener of the window insets (ViewCompat.SetOnApplyWindowInsetsListener).</summary>
        internal AndroidX.Core.View.IOnApplyWindowInsetsListener ApplyWindowInsetsListener { get; set; }

        public event EventHandler<LongClickEventArgs> LongClick;

        /// <summary>A long press on the view: its LongClick handlers run; true when one handled it.</summary>
        public virtual bool PerformLongClick()
        {
            if (!LongClickable || LongClick == null) return false;
            var args = new LongClickEventArgs(true);
            LongClick(this, args);
            return args.Handled;
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled) => Handled = handled;

            public bool Handled { get; set; }
        }

        public interface IOnTouchListener
        {
            bool OnTouch(View v, MotionEvent e);
        }

        public void SetOnTouchListener(IOnTouchListener listener) => _touchListener = listener;

        /// <summary>A touch given to the view: its touch listener first; what it does not consume goes to the view.</summary>
        public bool DispatchTouchToListener(MotionEvent e) =>
            (_touchListener != null && _touchListener.OnTouch(this, e)) || DispatchTouchEvent(e);

        public interface IOnAttachStateChangeListener
        {
            void OnViewAttachedToWindow(View attachedView);

            void OnViewDetachedFromWindow(View detachedView);
        }

        public void AddOnAttachStateChangeListener(IOnAttachStateChangeListener listener) =>
            (_attachListeners ??= new List<IOnAttachStateChangeListener>()).Add(listener);

        public void RemoveOnAttachStateChangeListener(IOnAttachStateChangeListener listener) => _attachListeners?.Remove(listener);

        /// <summary>The topmost view of the tree the view is in (the view itself when it has no parent).</summary>
        public View RootView
        {
            get
            {
                var view = this;
                while (view.Parent is View parent) view = parent;
                return view;
            }
        }

        public Android.Graphics.Color BackgroundColor { get; private set; }

        public virtual void SetBackgroundColor(Android.Graphics.Color color) => BackgroundColor = color;

        /// <summary>The token of the window the view is in (the view tree's root stands for it).</summary>
        public Android.OS.IBinder WindowToken => RootView.OwnWindowToken;

        private Android.OS.Binder _ownWindowToken;

        /// <summary>The token a view tree's root holds for its window.</summary>
        private Android.OS.Binder OwnWindowToken => _ownWindowToken ??= new Android.OS.Binder();

        /// <summary>The observer of the view tree the view is in (one per tree).</summary>
        public ViewTreeObserver ViewTreeObserver
        {
            get
            {
                var root = RootView;
                return root == this ? _treeObserver ??= new ViewTreeObserver() : root.ViewTreeObserver;
            }
        }
    }

    /// <summary>Listeners of a view tree's global layout: told each time the tree has been laid out.</summary>
    public sealed class ViewTreeObserver : Java.Lang.Object
    {
        private readonly List<IOnGlobalLayoutListener> _listeners = new List<IOnGlobalLayoutListener>();

        public interface IOnGlobalLayoutListener
        {
            void OnGlobalLayout();
        }

        public bool IsAlive => true;

        public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener listener) => _listeners.Add(listener);

        public void RemoveOnGlobalLayoutListener(IOnGlobalLayoutListener listener) => _listeners.Remove(listener);

        /// <summary>The tree has been laid out: each listener hears it.</summary>
        public void DispatchOnGlobalLayout()
        {
            foreach (var listener in _listeners.ToArray()) listener.OnGlobalLayout();
        }
    }
}
