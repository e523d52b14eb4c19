/*
 * Reads an embedded resource of this assembly by its manifest name and decodes its bytes as UTF-8
 * text; an unknown name gives an empty string rather than an exception.
 */
using System.Reflection;
using System.Text;

namespace LanvoBex.Mobile.Core.Helpers
{
    public class EmbeddedResourceHelper
    {
        public static string ReadText(string resourceName)
        {
            var assembly = Assembly.GetExecutingAssembly();
            using (var stream = assembly.GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                {
                    return string.Empty; 
                }
                var data = new byte[stream.Length];
                stream.Read(data, 0, data.Length);
                return Encoding.UTF8.GetString(data);
            }
        }
    }
}
