// Stand-in for Android.Provider.MediaStore: the shared media collections (the gallery). Their entries are files
// under "sdcard" in the device's storage (see Android.Content.ContentResolver.Insert).
using Android.Content;

namespace Android.Provider
{
    public static partial class MediaStore
    {
        private const string ImagesExternal = "content://media/external/images/media";

        internal static bool IsCollection(Android.Net.Uri uri) => uri != null && uri.ToString().StartsWith("content://media/");

        public interface IMediaColumns
        {
            public const string DisplayName = "_display_name";
            public const string MimeType = "mime_type";
            public const string RelativePath = "relative_path";
        }

        public static class Images
        {
            public static class Media
            {
                public static Android.Net.Uri ExternalContentUri => Android.Net.Uri.Parse(ImagesExternal);

                public static Android.Net.Uri GetContentUri(string volumeName) =>
                    Android.Net.Uri.Parse("content://media/" + volumeName + "/images/media");
            }
        }
    }
}
