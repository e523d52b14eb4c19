/*
 * Compiles a vertex shader and a fragment shader from source, links them into one GLES 2.0
 * program, and records whether linking succeeded. Every call needs a current GL context on the
 * calling thread. Construct the program and call Use from the GL rendering thread.
 */
using Android.Opengl;
using Android.Util;

namespace LanvoBex.Mobile.Droid.GL
{
    public class ShaderProgram
    {
        const string LogTag = "ShaderProgram";

        /// <summary>
        /// Program handle from GlCreateProgram; it stays assigned even when linking fails.
        /// </summary>
        int glProgram;

        public bool IsProgramPrepared { get; set; }

        public ShaderProgram(string vertexSource, string fragmentSource)
        {
            glProgram = Android.Opengl.GLES20.GlCreateProgram();

            var vertexShader = Android.Opengl.GLES20.GlCreateShader(GLES20.GlVertexShader);
            var fragmentShader = Android.Opengl.GLES20.GlCreateShader(GLES20.GlFragmentShader);
            Android.Opengl.GLES20.GlShaderSource(vertexShader, vertexSource);
            Android.Opengl.GLES20.GlShaderSource(fragmentShader, fragmentSource);
            Android.Opengl.GLES20.GlCompileShader(vertexShader);
            Android.Opengl.GLES20.GlCompileShader(fragmentShader);

            Android.Opengl.GLES20.GlAttachShader(glProgram, vertexShader);
            Android.Opengl.GLES20.GlAttachShader(glProgram, fragmentShader);

            Android.Opengl.GLES20.GlLinkProgram(glProgram);

            var links = new int[1];
            Android.Opengl.GLES20.GlGetProgramiv(glProgram, GLES20.GlLinkStatus, links, 0);
            // 1 is GL_TRUE. On failure the constructor logs and returns with IsProgramPrepared
            // still false. Compile errors are not checked separately and only show up here as a
            // link failure.
            if (links[0] != 1)
            {
                Log.Error(LogTag, "gles link error!");
                return;
            }
            IsProgramPrepared = true;
        }

        /// <summary>
        /// Binds the program whether or not IsProgramPrepared is set.
        /// </summary>
        public void Use()
        {
            Android.Opengl.GLES20.GlUseProgram(glProgram);
        }
    }
}
