// Stand-in for Android.Util.Size: a width and a height (of a camera output, a picture).
namespace Android.Util
{
    public sealed class Size : Java.Lang.Object
    {
        public Size(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }

        public override bool Equals(object obj) => obj is Size other && other.Width == Width && other.Height == Height;

        public override int GetHashCode() => Width * 31 + Height;

        public override string ToString() => Width + "x" + Height;
    }
}
