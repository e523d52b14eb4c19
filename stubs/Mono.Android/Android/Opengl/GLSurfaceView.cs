// Stand-in for Android.Opengl.GLSurfaceView: a view an OpenGL renderer draws in (this device has no GPU, so nothing
// draws; the renderer is kept).
using Android.Content;
using Android.Runtime;
using Java.Interop;

namespace Android.Opengl
{
    public class GLSurfaceView : Android.Views.View
    {
        public GLSurfaceView(Context context) : base(context)
        {
        }

        public IRenderer Renderer { get; private set; }

        public void SetRenderer(IRenderer renderer) => Renderer = renderer;

        /// <summary>Runs r on the render thread; this device has none, so it runs at once.</summary>
        public void QueueEvent(Java.Lang.IRunnable r) => r?.Run();

        public interface IRenderer : IJavaObject, IJavaPeerable
        {
            void OnDrawFrame(Javax.Microedition.Khronos.Opengles.IGL10 gl);

            void OnSurfaceChanged(Javax.Microedition.Khronos.Opengles.IGL10 gl, int width, int height);

            void OnSurfaceCreated(Javax.Microedition.Khronos.Opengles.IGL10 gl, Javax.Microedition.Khronos.Egl.EGLConfig config);
        }
    }
}
