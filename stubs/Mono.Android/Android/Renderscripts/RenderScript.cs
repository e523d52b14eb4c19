// Stand-in for Android.Renderscripts (RenderScript, Element, Type, Allocation, ScriptIntrinsicYuvToRGB): compute
// scripts over allocations of data. The one script used turns an NV21 (YUV) picture into RGB pixels; here it is
// computed on the CPU into the output allocation's bitmap.
using System;
using Android.Content;
using Android.Graphics;
using SkiaSharp;

namespace Android.Renderscripts
{
    public class RenderScript : Java.Lang.Object
    {
        private RenderScript()
        {
        }

        public static RenderScript Create(Context context) => new RenderScript();
    }

    public class Element : Java.Lang.Object
    {
        private Element(string kind) => Kind = kind;

        internal string Kind { get; }

        public static Element U8_4(RenderScript rs) => new Element("U8_4");

        public static Element YUV(RenderScript rs) => new Element("YUV");
    }

    public class Type : Java.Lang.Object
    {
        private Type(Element element, int yuvFormat)
        {
            Element = element;
            YuvFormat = yuvFormat;
        }

        public Element Element { get; }

        public int YuvFormat { get; }

        public class Builder : Java.Lang.Object
        {
            private readonly Element _element;
            private int _yuvFormat;

            public Builder(RenderScript rs, Element e) => _element = e;

            public Builder SetYuvFormat(int yuvFormat)
            {
                _yuvFormat = yuvFormat;
                return this;
            }

            public Type Create() => new Type(_element, _yuvFormat);
        }
    }

    public class Allocation : Java.Lang.Object
    {
        private Allocation()
        {
        }

        internal byte[] Bytes { get; private set; }

        internal Bitmap Bitmap { get; private set; }

        public static Allocation CreateSized(RenderScript rs, Element e, int count) => new Allocation { Bytes = new byte[count] };

        public static Allocation CreateFromBitmap(RenderScript rs, Bitmap b) => new Allocation { Bitmap = b };

        public void CopyFrom(byte[] d) => Array.Copy(d, Bytes, Math.Min(d.Length, Bytes.Length));

        /// <summary>The allocation's pixels are its bitmap's already (the script wrote them there).</summary>
        public void CopyTo(Bitmap b)
        {
        }
    }

    public class ScriptIntrinsicYuvToRGB : Java.Lang.Object
    {
        private Allocation _input;

        private ScriptIntrinsicYuvToRGB()
        {
        }

        public static ScriptIntrinsicYuvToRGB Create(RenderScript rs, Element e) => new ScriptIntrinsicYuvToRGB();

        public void SetInput(Allocation ain) => _input = ain;

        /// <summary>Converts the NV21 input (a Y plane, then interleaved V and U at half size) into the output's pixels.</summary>
        public void ForEach(Allocation aout)
        {
            var bitmap = aout.Bitmap?.Native;
            var yuv = _input?.Bytes;
            if (bitmap == null || yuv == null) return;
            int width = bitmap.Width, height = bitmap.Height, frame = width * height;
            for (var y = 0; y < height; y++)
                for (var x = 0; x < width; x++)
                {
                    var luma = y * width + x;
                    var chroma = frame + (y / 2) * width + (x / 2) * 2;
                    if (chroma + 1 >= yuv.Length) return;
                    var Y = yuv[luma] & 0xff;
                    var V = (yuv[chroma] & 0xff) - 128;
                    var U = (yuv[chroma + 1] & 0xff) - 128;
                    var r = Math.Clamp((int)(Y + 1.402f * V), 0, 255);
                    var g = Math.Clamp((int)(Y - 0.344f * U - 0.714f * V), 0, 255);
                    var b = Math.Clamp((int)(Y + 1.772f * U), 0, 255);
                    bitmap.SetPixel(x, y, new SKColor((byte)r, (byte)g, (byte)b));
                }
        }
    }
}
