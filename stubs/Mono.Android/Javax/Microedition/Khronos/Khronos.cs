// Stand-in for Javax.Microedition.Khronos (the OpenGL ES interfaces a GLSurfaceView renderer is handed).
using Android.Runtime;
using Java.Interop;

namespace Javax.Microedition.Khronos.Opengles
{
    public interface IGL : IJavaObject, IJavaPeerable
    {
    }

    public interface IGL10 : IGL
    {
    }
}

namespace Javax.Microedition.Khronos.Egl
{
    public abstract class EGLConfig : Java.Lang.Object
    {
    }
}
