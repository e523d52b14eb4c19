// Stand-in for Android.Graphics.ImageFormatType: the formats of camera images.
namespace Android.Graphics
{
    public enum ImageFormatType
    {
        Unknown = 0,
        Nv21 = 17,
        Yuv420888 = 35,
        Jpeg = 256
    }
}
