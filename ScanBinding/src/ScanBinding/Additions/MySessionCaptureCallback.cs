/*
 * Registers an empty managed class under the Java name of BasePreviewCameraFragment's nested
 * MySessionCaptureCallback.
 */
using Android.Runtime;

namespace ScanBinding.Additions
{
    [Android.Runtime.Register("com.renvedex.scancodelib.camera.BasePreviewCameraFragment$MySessionCaptureCallback")]
    public class MySessionCaptureCallback
    {
        public MySessionCaptureCallback()
        {
        }
    }

}
