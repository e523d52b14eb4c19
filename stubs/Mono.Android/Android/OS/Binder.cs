// Stand-in for Android.OS.IBinder and Binder: a token that stands for something in the system (e.g. a window, for the
// keyboard); nothing crosses processes here, so it is a plain object.
namespace Android.OS
{
    public interface IBinder : Android.Runtime.IJavaObject
    {
    }

    public class Binder : Java.Lang.Object, IBinder
    {
    }
}
