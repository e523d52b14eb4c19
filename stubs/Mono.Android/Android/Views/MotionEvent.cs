// Stand-in for Android.Views.MotionEvent: one touch event (down, move, up) at a point of the view, in pixels.
namespace Android.Views
{
    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3
    }

    public sealed class MotionEvent : Java.Lang.Object
    {
        private readonly float _x, _y;

        private MotionEvent(MotionEventActions action, float x, float y)
        {
            Action = action;
            _x = x;
            _y = y;
        }

        public MotionEventActions Action { get; }

        public MotionEventActions ActionMasked => Action;

        public float GetX() => _x;

        public float GetY() => _y;

        public float RawX => _x;

        public float RawY => _y;

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, MetaKeyStates metaState) =>
            new MotionEvent(action, x, y);

        public void Recycle()
        {
        }
    }

    public enum MetaKeyStates
    {
        None = 0
    }
}
