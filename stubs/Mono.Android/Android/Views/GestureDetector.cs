// Stand-in for Android.Views.GestureDetector and AndroidX.Core.View.GestureDetectorCompat: turn the touches a view is
// given into gestures for a listener: a press (OnDown), a tap (OnSingleTapUp, when the finger lifts near where it went
// down) and a scroll (OnScroll, while it moves).
using Android.Content;

namespace Android.Views
{
    public class GestureDetector : Java.Lang.Object
    {
        private readonly IOnGestureListener _listener;
        private MotionEvent _down;
        private MotionEvent _last;
        private bool _moved;

        public GestureDetector(Context context, IOnGestureListener listener)
        {
            _listener = listener;
        }

        public interface IOnGestureListener
        {
            bool OnDown(MotionEvent e);

            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);

            void OnLongPress(MotionEvent e);

            bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);

            void OnShowPress(MotionEvent e);

            bool OnSingleTapUp(MotionEvent e);
        }

        public class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener
        {
            public virtual bool OnDown(MotionEvent e) => false;

            public virtual bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) => false;

            public virtual void OnLongPress(MotionEvent e)
            {
            }

            public virtual bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY) => false;

            public virtual void OnShowPress(MotionEvent e)
            {
            }

            public virtual bool OnSingleTapUp(MotionEvent e) => false;

            public virtual bool OnDoubleTap(MotionEvent e) => false;
        }

        /// <summary>A touch: true when the listener used it.</summary>
        public bool OnTouchEvent(MotionEvent e)
        {
            const float slop = 24f;
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    _down = _last = e;
                    _moved = false;
                    return _listener.OnDown(e);
                case MotionEventActions.Move:
                    if (_down == null) return false;
                    if (System.Math.Abs(e.RawX - _down.RawX) > slop || System.Math.Abs(e.RawY - _down.RawY) > slop) _moved = true;
                    var scrolled = _moved && _listener.OnScroll(_down, e, _last.RawX - e.RawX, _last.RawY - e.RawY);
                    _last = e;
                    return scrolled;
                case MotionEventActions.Up:
                    var down = _down;
                    _down = null;
                    return down != null && !_moved && _listener.OnSingleTapUp(e);
                default:
                    _down = null;
                    return false;
            }
        }
    }
}

namespace AndroidX.Core.View
{
    public class GestureDetectorCompat : Java.Lang.Object
    {
        private readonly Android.Views.GestureDetector _detector;

        public GestureDetectorCompat(Android.Content.Context context, Android.Views.GestureDetector.IOnGestureListener listener)
        {
            _detector = new Android.Views.GestureDetector(context, listener);
        }

        public bool OnTouchEvent(Android.Views.MotionEvent e) => _detector.OnTouchEvent(e);
    }
}
