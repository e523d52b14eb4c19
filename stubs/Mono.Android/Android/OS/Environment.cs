// Stand-in for Android.OS.Environment: the shared storage's folders ("sdcard" in the device's storage).
namespace Android.OS
{
    public static class Environment
    {
        public const string DirectoryDcim = "DCIM";
        public const string DirectoryPictures = "Pictures";
        public const string DirectoryDownloads = "Download";

        public static Java.IO.File GetExternalStoragePublicDirectory(string type) => Android.Content.Context.Folder("sdcard", type);
    }
}
