// Stand-in for Android.Views.OrientationEventListener and SurfaceOrientation: told how the device is turned (in
// degrees) while enabled. The stand-in phone is held upright and does not turn: enabling tells 0 degrees once.
using System;
using Android.Content;
using Android.Hardware;
using Android.Runtime;

namespace Android.Views
{
    public enum SurfaceOrientation
    {
        Rotation0 = 0,
        Rotation90 = 1,
        Rotation180 = 2,
        Rotation270 = 3
    }

    public abstract class OrientationEventListener : Java.Lang.Object
    {
        public const int OrientationUnknown = -1;

        protected OrientationEventListener(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected OrientationEventListener(Context context) : this(context, SensorDelay.Normal)
        {
        }

        protected OrientationEventListener(Context context, SensorDelay rate)
        {
            Context = context;
        }

        public Context Context { get; }

        public bool IsEnabled { get; private set; }

        public bool CanDetectOrientation() => true;

        public void Enable()
        {
            if (IsEnabled) return;
            IsEnabled = true;
            OnOrientationChanged(0);
        }

        public void Disable() => IsEnabled = false;

        public abstract void OnOrientationChanged(int orientation);
    }
}
