// Stand-in for Android.Graphics.Path: lines and curves to draw on a canvas, kept as a Skia path.
using SkiaSharp;

namespace Android.Graphics
{
    public class Path : Java.Lang.Object
    {
        internal SKPath Native { get; } = new SKPath();

        public void MoveTo(float x, float y) => Native.MoveTo(x, y);

        public void LineTo(float x, float y) => Native.LineTo(x, y);

        public void Reset() => Native.Reset();

        protected override void Dispose(bool disposing)
        {
            if (disposing) Native.Dispose();
            base.Dispose(disposing);
        }
    }
}
