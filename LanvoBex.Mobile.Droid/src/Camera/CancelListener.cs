/*
 * Cancel listener for the camera dialog: it deletes any photo the CameraFragment has already
 * written to _savePath, then has the fragment report the cancellation.
 */
using Android.Content;

namespace LanvoBex.Mobile.Droid.Camera
{
    using System.IO;
    using global::Android.Content;
    using Java.Lang;
    using Object = Java.Lang.Object;

    internal class CancelListener : Object, IDialogInterfaceOnCancelListener
    {
        private CameraFragment _cameraFragment;

        internal CancelListener(CameraFragment cameraFragment)
        {
            _cameraFragment = cameraFragment;
        }

        public void OnCancel(IDialogInterface dialog)
        {
            if (!string.IsNullOrEmpty(_cameraFragment._savePath) && File.Exists(_cameraFragment._savePath))
            {
                File.Delete(_cameraFragment._savePath);
            }

            _cameraFragment.SendCanceld();
        }
    }
}
