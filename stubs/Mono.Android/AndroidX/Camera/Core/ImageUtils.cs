// Stand-in for CameraX's image helpers: Exif (AndroidX.Camera.Core.Impl.Utils: the orientation a picture file or a
// captured image records) and ImageUtil (AndroidX.Camera.Core.Internal.Utils: a captured image as JPEG bytes,
// cropped to its crop rectangle). The stand-in camera captures JPEG only.
using System;
using System.IO;
using Android.Graphics;
using AndroidX.Camera.Core;
using SkiaSharp;

namespace AndroidX.Camera.Core.Impl.Utils
{
    public sealed class Exif : Java.Lang.Object
    {
        private Exif(SKEncodedOrigin origin) => Origin = origin;

        private SKEncodedOrigin Origin { get; }

        public static Exif CreateFromFile(Java.IO.File file)
        {
            using (var codec = SKCodec.Create(file.Path))
                return new Exif(codec?.EncodedOrigin ?? SKEncodedOrigin.TopLeft);
        }

        public static Exif CreateFromImageProxy(IImageProxy image)
        {
            if (image is JpegImageProxy jpeg)
                using (var codec = SKCodec.Create(new MemoryStream(jpeg.Jpeg)))
                    return new Exif(codec?.EncodedOrigin ?? SKEncodedOrigin.TopLeft);
            return new Exif(SKEncodedOrigin.TopLeft);
        }

        /// <summary>The clockwise turn that shows the picture upright: 0, 90, 180 or 270.</summary>
        public int Rotation
        {
            get
            {
                switch (Origin)
                {
                    case SKEncodedOrigin.BottomRight:
                    case SKEncodedOrigin.BottomLeft:
                        return 180;
                    case SKEncodedOrigin.RightTop:
                    case SKEncodedOrigin.LeftTop:
                        return 90;
                    case SKEncodedOrigin.LeftBottom:
                    case SKEncodedOrigin.RightBottom:
                        return 270;
                    default:
                        return 0;
                }
            }
        }

        public bool IsFlippedHorizontally => Origin == SKEncodedOrigin.TopRight || Origin == SKEncodedOrigin.LeftTop;

        public bool IsFlippedVertically => Origin == SKEncodedOrigin.BottomLeft || Origin == SKEncodedOrigin.RightBottom;
    }
}

namespace AndroidX.Camera.Core.Internal.Utils
{
    public static class ImageUtil
    {
        /// <summary>Whether the image's crop rectangle leaves out part of it.</summary>
        public static bool ShouldCropImage(IImageProxy image)
        {
            var crop = image.CropRect;
            return crop != null && (crop.Left != 0 || crop.Top != 0 || crop.Width() != image.Width || crop.Height() != image.Height);
        }

        public static byte[] JpegImageToJpegByteArray(IImageProxy image) => (image as JpegImageProxy)?.Jpeg;

        public static byte[] JpegImageToJpegByteArray(IImageProxy image, Rect cropRect, int jpegQuality)
        {
            var jpeg = JpegImageToJpegByteArray(image);
            if (jpeg == null || cropRect == null) return jpeg;
            using (var bitmap = SKBitmap.Decode(jpeg))
            using (var cropped = new SKBitmap(Math.Max(1, cropRect.Width()), Math.Max(1, cropRect.Height())))
            {
                if (bitmap == null || !bitmap.ExtractSubset(cropped, new SKRectI(cropRect.Left, cropRect.Top, cropRect.Right, cropRect.Bottom)))
                    return jpeg;
                using (var data = SKImage.FromBitmap(cropped).Encode(SKEncodedImageFormat.Jpeg, jpegQuality))
                    return data.ToArray();
            }
        }

        /// <summary>A YUV image as JPEG: the stand-in camera gives JPEG images, which are taken as they are.</summary>
        public static byte[] YuvImageToJpegByteArray(IImageProxy image, Rect cropRect, int jpegQuality) =>
            cropRect == null ? JpegImageToJpegByteArray(image) : JpegImageToJpegByteArray(image, cropRect, jpegQuality);
    }
}
