// Stand-in for Android.Graphics.BitmapFactory, continued: a picture decoded from a stream (e.g. an asset).
using System.IO;

namespace Android.Graphics
{
    public static partial class BitmapFactory
    {
        public static Bitmap DecodeStream(Stream stream)
        {
            using var buffer = new MemoryStream();
            stream.CopyTo(buffer);
            var data = buffer.ToArray();
            return DecodeByteArray(data, 0, data.Length, null);
        }
    }
}
