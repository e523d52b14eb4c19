// Stand-in for Android.Content.Res.AssetManager and AssetFileDescriptor: the files the app carries in its package
// (on this device: the "assets" folder of the app's storage, see Context.StorageRoot).
using System.IO;

namespace Android.Content.Res
{
    public sealed class AssetManager : Java.Lang.Object
    {
        internal AssetManager()
        {
        }

        internal static string Root => Path.Combine(Context.StorageRoot, "assets");

        public Stream Open(string fileName) => File.OpenRead(Find(fileName));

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
