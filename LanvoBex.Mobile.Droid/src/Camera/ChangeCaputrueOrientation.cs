/*
 * Orientation listener that keeps the CameraFragment's ImageCapture rotation in step with the
 * device. Each sensor angle in degrees is converted by the fragment into a surface rotation and
 * written to TargetRotation.
 */
using Android.Content;

namespace LanvoBex.Mobile.Droid.Camera
{
    using System;
    using global::Android.Content;
    using global::Android.Hardware;
    using global::Android.Runtime;
    using global::Android.Views;

    internal class ChangeCaputrueOrientation : OrientationEventListener
    {
        private CameraFragment _cameraFragment;

        /// <summary>
        /// RequireContext throws if the fragment is not attached, so this listener can be built
        /// only after attachment.
        /// </summary>
        internal ChangeCaputrueOrientation(CameraFragment fragment) : base(fragment.RequireContext())
        {
            _cameraFragment = fragment;
        }

        public ChangeCaputrueOrientation(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ChangeCaputrueOrientation(Context context) : base(context)
        {
        }

        public ChangeCaputrueOrientation(Context context, [GeneratedEnum] SensorDelay rate) : base(context, rate)
        {
        }

        public override void OnOrientationChanged(int orientation)
        {
            var targerRotation = _cameraFragment.GetSurfaceOrientation(orientation);
            _cameraFragment._imageCapture.TargetRotation = targerRotation;
        }
    }
}
