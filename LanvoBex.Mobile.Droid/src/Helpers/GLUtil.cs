/*
 * Reads GLSL shader text as UTF-8 from the GLSL folder of the app's assets and builds a
 * ShaderProgram from it. The constructor issues GL calls, so LoadProgram must run on a thread with
 * a current GL context.
 */
using Android.App;
using LanvoBex.Mobile.Droid.GL;
using System.IO;

namespace LanvoBex.Mobile.Droid.Helpers
{
    public class GLUtil
    {
        public static ShaderProgram LoadProgram(string vertexName, string fragmentName)
        {
            var vertexSource = OpenSource(vertexName);
            var fragmentSource = OpenSource(fragmentName);
            return new ShaderProgram(vertexSource, fragmentSource);
        }

        static string OpenSource(string fileName)
        {
            using Stream stream = Application.Context.Assets.Open($"GLSL/{fileName}");
            using var reader = new System.IO.StreamReader(stream, System.Text.Encoding.UTF8);
            return reader.ReadToEnd();
        }
    }
}
