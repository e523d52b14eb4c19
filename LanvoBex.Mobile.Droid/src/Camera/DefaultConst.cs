/*
 * Enumerations used by the camera code for aspect ratio, camera device and capture action, with
 * default values numbered from zero.
 */
namespace LanvoBex.Mobile.Droid.Camera
{
    public enum AspectRatio
    {
        Aspect43,
        Aspect96,
        AspectFullScreen,
        AspectFullContent
    }

    public enum CameraDevice
    {
        Back,
        Font
    }

    
    public enum CaptureAct
    {
        Destroy,
        Confrim
    }
}
