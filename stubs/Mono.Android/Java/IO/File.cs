// Stand-in for Java.IO.File: a path in the device's storage (a folder of this machine, see Android.Content.Context).
namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(File parent, string child) : this(System.IO.Path.Combine(parent.Path, (child ?? "").TrimStart('/')))
        {
        }

        public File(string path) : base(path)
        {
            Path = path;
        }

        public string Path { get; }

        public string AbsolutePath => System.IO.Path.GetFullPath(Path);

        public bool Exists() => System.IO.File.Exists(Path) || System.IO.Directory.Exists(Path);

        public bool Mkdirs()
        {
            if (System.IO.Directory.Exists(Path)) return false;
            System.IO.Directory.CreateDirectory(Path);
            return true;
        }
    }
}
