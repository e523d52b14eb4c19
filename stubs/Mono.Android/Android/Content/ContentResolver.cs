// Stand-in for Android.Content.ContentResolver and ContentValues: the app's access to content by address. A file:
// address is a file of the device's storage; the shared media collections (Android.Provider.MediaStore) keep their
// entries as files under "sdcard" in that storage, at the entry's relative_path and display name.
using System;
using System.Collections.Generic;
using System.IO;

namespace Android.Content
{
    public partial class ContentValues : Java.Lang.Object
    {
        internal Dictionary<string, object> Values { get; } = new Dictionary<string, object>();

        public void Put(string key, string value) => Values[key] = value;

        public void Put(string key, Java.Lang.Integer value) => Values[key] = value;

        public string GetAsString(string key) => Values.TryGetValue(key, out var value) ? value?.ToString() : null;
    }

    public partial class ContentResolver : Java.Lang.Object
    {
        internal static ContentResolver Instance { get; } = new ContentResolver();

        public Stream OpenInputStream(Android.Net.Uri uri) => File.OpenRead(LocalPath(uri));

        public Stream OpenOutputStream(Android.Net.Uri uri)
        {
            var path = LocalPath(uri);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            return File.Create(path);
        }

        /// <summary>Adds an entry to a media collection; its address is that of the file that will hold it.</summary>
        public Android.Net.Uri Insert(Android.Net.Uri url, ContentValues values)
        {
            if (!Android.Provider.MediaStore.IsCollection(url)) return null;
            var name = values.GetAsString(Android.Provider.MediaStore.IMediaColumns.DisplayName);
            if (string.IsNullOrEmpty(name)) return null;
            var folder = Context.Folder("sdcard", values.GetAsString("relative_path") ?? Android.OS.Environment.DirectoryPictures);
            return Android.Net.Uri.FromFile(new Java.IO.File(Path.Combine(folder.Path, name)));
        }

        private static string LocalPath(Android.Net.Uri uri) =>
            uri?.Path ?? throw new FileNotFoundException("No content provider: " + uri);
    }
}
