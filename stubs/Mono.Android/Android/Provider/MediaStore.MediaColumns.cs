// Stand-in for Android.Provider.MediaStore.MediaColumns: the column names of media entries (as IMediaColumns), and
// is_pending, which hides an entry from other apps while it is being written.
namespace Android.Provider
{
    public static partial class MediaStore
    {
        public static class MediaColumns
        {
            public const string DisplayName = IMediaColumns.DisplayName;
            public const string MimeType = IMediaColumns.MimeType;
            public const string RelativePath = IMediaColumns.RelativePath;
            public const string IsPending = "is_pending";
        }
    }
}
