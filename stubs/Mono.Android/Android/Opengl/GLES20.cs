// Stand-in for Android.Opengl's GLES20, EGL14 and Matrix: OpenGL ES 2.0 calls and the 4x4 matrix helpers. The stand-in
// device has no GPU: GL objects (programs, shaders, textures) are numbered and their state kept (a program links when
// its shaders have source); drawing and buffer swaps draw nothing. Matrix does the real arithmetic (column-major).
using System;
using System.Collections.Generic;
using System.Threading;

namespace Android.Opengl
{
    public static class GLES20
    {
        public const int GlTriangles = 4;
        public const int GlTriangleFan = 6;
        public const int GlFragmentShader = 35632;
        public const int GlVertexShader = 35633;
        public const int GlCompileStatus = 35713;
        public const int GlLinkStatus = 35714;

        private static int _next;
        private static readonly Dictionary<int, string> ShaderSources = new Dictionary<int, string>();
        private static readonly Dictionary<int, List<int>> ProgramShaders = new Dictionary<int, List<int>>();
        private static readonly HashSet<int> Linked = new HashSet<int>();

        public static int CurrentProgram { get; private set; }

        private static int Next() => Interlocked.Increment(ref _next);

        public static int GlCreateProgram()
        {
            var program = Next();
            lock (ProgramShaders) ProgramShaders[program] = new List<int>();
            return program;
        }

        public static int GlCreateShader(int type) => Next();

        public static void GlShaderSource(int shader, string source)
        {
            lock (ShaderSources) ShaderSources[shader] = source;
        }

        public static void GlCompileShader(int shader)
        {
        }

        public static void GlAttachShader(int program, int shader)
        {
            lock (ProgramShaders)
                if (ProgramShaders.TryGetValue(program, out var shaders)) shaders.Add(shader);
        }

        /// <summary>Links the program: it links when it has two shaders, each with source.</summary>
        public static void GlLinkProgram(int program)
        {
            lock (ProgramShaders)
                lock (ShaderSources)
                    if (ProgramShaders.TryGetValue(program, out var shaders) && shaders.Count >= 2
                        && shaders.TrueForAll(s => ShaderSources.TryGetValue(s, out var source) && !string.IsNullOrWhiteSpace(source)))
                        Linked.Add(program);
        }

        public static void GlGetProgramiv(int program, int pname, int[] @params, int offset)
        {
            if (pname == GlLinkStatus)
                lock (ProgramShaders) @params[offset] = Linked.Contains(program) ? 1 : 0;
        }

        public static void GlUseProgram(int program) => CurrentProgram = program;

        public static void GlGenTextures(int n, int[] textures, int offset)
        {
            for (var i = 0; i < n; i++) textures[offset + i] = Next();
        }

        public static void GlViewport(int x, int y, int width, int height)
        {
        }

        public static void GlDrawArrays(int mode, int first, int count)
        {
        }
    }

    public static class EGL14
    {
        public const int EglDraw = 12377;

        public static Java.Lang.Object EglGetCurrentDisplay() => null;

        public static Java.Lang.Object EglGetCurrentSurface(int readdraw) => null;

        public static bool EglSwapBuffers(Java.Lang.Object dpy, Java.Lang.Object surface) => false;
    }

    public static class Matrix
    {
        public static void SetIdentityM(float[] sm, int smOffset)
        {
            for (var i = 0; i < 16; i++) sm[smOffset + i] = i % 5 == 0 ? 1 : 0;
        }

        public static void TranslateM(float[] m, int mOffset, float x, float y, float z)
        {
            for (var i = 0; i < 4; i++)
                m[12 + i + mOffset] += m[i + mOffset] * x + m[4 + i + mOffset] * y + m[8 + i + mOffset] * z;
        }

        public static void ScaleM(float[] m, int mOffset, float x, float y, float z)
        {
            for (var i = 0; i < 4; i++)
            {
                m[i + mOffset] *= x;
                m[4 + i + mOffset] *= y;
                m[8 + i + mOffset] *= z;
            }
        }

        /// <summary>Rotates m by a degrees about the axis (x, y, z).</summary>
        public static void RotateM(float[] m, int mOffset, float a, float x, float y, float z)
        {
            var rotation = new float[16];
            SetRotateM(rotation, 0, a, x, y, z);
            var result = new float[16];
            MultiplyMM(result, 0, m, mOffset, rotation, 0);
            Array.Copy(result, 0, m, mOffset, 16);
        }

        public static void SetRotateM(float[] rm, int rmOffset, float a, float x, float y, float z)
        {
            SetIdentityM(rm, rmOffset);
            var length = (float)Math.Sqrt(x * x + y * y + z * z);
            if (length == 0) return;
            x /= length;
            y /= length;
            z /= length;
            var radians = a * Math.PI / 180;
            var s = (float)Math.Sin(radians);
            var c = (float)Math.Cos(radians);
            var nc = 1 - c;
            rm[rmOffset + 0] = x * x * nc + c;
            rm[rmOffset + 4] = x * y * nc - z * s;
            rm[rmOffset + 8] = z * x * nc + y * s;
            rm[rmOffset + 1] = x * y * nc + z * s;
            rm[rmOffset + 5] = y * y * nc + c;
            rm[rmOffset + 9] = y * z * nc - x * s;
            rm[rmOffset + 2] = z * x * nc - y * s;
            rm[rmOffset + 6] = y * z * nc + x * s;
            rm[rmOffset + 10] = z * z * nc + c;
        }

        public static void MultiplyMM(float[] result, int resultOffset, float[] lhs, int lhsOffset, float[] rhs, int rhsOffset)
        {
            for (var column = 0; column < 4; column++)
                for (var row = 0; row < 4; row++)
                {
                    float sum = 0;
                    for (var k = 0; k < 4; k++) sum += lhs[lhsOffset + k * 4 + row] * rhs[rhsOffset + column * 4 + k];
                    result[resultOffset + column * 4 + row] = sum;
                }
        }
    }
}
