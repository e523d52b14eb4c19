// Stand-in for Android.Views.ScaleGestureDetector, ViewConfiguration and the touch interception of ViewGroup: a
// pinch is two fingers; the detector follows the distance between them (its span) and tells its listener when a
// pinch begins, scales and ends. ViewConfiguration gives the distances a touch must move to count as a drag.
using System;
using Android.Content;

namespace Android.Views
{
    public class ScaleGestureDetector : Java.Lang.Object
    {
        public interface IOnScaleGestureListener
        {
            bool OnScale(ScaleGestureDetector detector);

            bool OnScaleBegin(ScaleGestureDetector detector);

            void OnScaleEnd(ScaleGestureDetector detector);
        }

        private readonly IOnScaleGestureListener _listener;
        private bool _inProgress;

        public ScaleGestureDetector(Context context, IOnScaleGestureListener listener)
        {
            _listener = listener;
        }

        /// <summary>The distance between the two fingers of the pinch, in pixels (0 without a pinch).</summary>
        public float CurrentSpan { get; private set; }

        public float PreviousSpan { get; private set; }

        public float ScaleFactor => PreviousSpan > 0 ? CurrentSpan / PreviousSpan : 1f;

        public bool IsInProgress => _inProgress;

        /// <summary>Follows a touch. The stand-in screen's touches have one finger, so a pinch (two) never begins
        /// and the span stays 0; a pinch in progress ends when its fingers lift.</summary>
        public virtual bool OnTouchEvent(MotionEvent e)
        {
            if (_inProgress && (e.Action == MotionEventActions.Up || e.Action == MotionEventActions.Cancel))
            {
                _inProgress = false;
                _listener?.OnScaleEnd(this);
                CurrentSpan = PreviousSpan = 0;
            }
            return true;
        }
    }

    public class ViewConfiguration : Java.Lang.Object
    {
        private readonly float _density;

        private ViewConfiguration(Context context) => _density = context?.Resources?.DisplayMetrics?.Density ?? 1f;

        public static ViewConfiguration Get(Context context) => new ViewConfiguration(context);

        /// <summary>How far (in pixels) a touch must move to be a drag: 8 dp.</summary>
        public int ScaledTouchSlop => (int)(8 * _density + 0.5f);
    }

    public abstract partial class ViewGroup
    {
        /// <summary>Whether a child has asked its parents not to take over its touches.</summary>
        public bool DisallowIntercept { get; private set; }

        public virtual void RequestDisallowInterceptTouchEvent(bool disallowIntercept)
        {
            DisallowIntercept = disallowIntercept;
            Parent?.RequestDisallowInterceptTouchEvent(disallowIntercept);
        }

        /// <summary>Whether the group takes over the touch from its children (it does not by default).</summary>
        public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;
    }
}
