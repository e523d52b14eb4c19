// Stand-in for Android.Content.Res.AssetManager and AssetFileDescriptor: the files the app carries in its package
// (on this device: the "Assets" folder beside the program, where the app's project puts them). Most of the package's
// pictures are not among the sources: a picture the folder doesn't hold (e.g. a map marker's ICON_MARKER_*.png) opens as a blank,
// transparent picture, as the resource drawables draw nothing.
using System;
using System.IO;
using SkiaSharp;

namespace Android.Content.Res
{
    public sealed class AssetManager : Java.Lang.Object
    {
        internal AssetManager()
        {
        }

        internal static string Root => Path.Combine(AppContext.BaseDirectory, "Assets");

        private static readonly string[] PictureTypes = { ".png", ".jpg", ".jpeg", ".webp", ".gif", ".bmp" };

        public Stream Open(string fileName)
        {
            var path = Path.Combine(Root, fileName);
            if (!File.Exists(path) && Array.IndexOf(PictureTypes, Path.GetExtension(fileName).ToLowerInvariant()) >= 0)
                return BlankPicture();
            return File.OpenRead(Find(fileName));
        }

        /// <summary>A blank (transparent) 48 x 48 PNG.</summary>
        private static Stream BlankPicture()
        {
            using var bitmap = new SKBitmap(new SKImageInfo(48, 48, SKColorType.Rgba8888, SKAlphaType.Premul));
            bitmap.Erase(SKColors.Transparent);
            using var image = SKImage.FromBitmap(bitmap);
            using var data = image.Encode(SKEncodedImageFormat.Png, 100);
            return new MemoryStream(data.ToArray());
        }

        public AssetFileDescriptor OpenFd(string fileName) => new AssetFileDescriptor(Find(fileName));

        private static string Find(string fileName)
        {
            var path = Path.Combine(Root, fileName);
            if (!File.Exists(path)) throw new Java.IO.FileNotFoundException(fileName);
            return path;
        }
    }

    public sealed class AssetFileDescriptor : Java.Lang.Object
    {
        internal AssetFileDescriptor(string path) => Path = path;

        internal string Path { get; }

        public long Length => new FileInfo(Path).Length;
    }
}
