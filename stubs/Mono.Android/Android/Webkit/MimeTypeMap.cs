// Stand-in for Android.Webkit.MimeTypeMap: the MIME types of file extensions (a table of the common ones) and the
// extension of a URL's file.
using System.Collections.Generic;

namespace Android.Webkit
{
    public sealed class MimeTypeMap : Java.Lang.Object
    {
        private static readonly Dictionary<string, string> Types = new Dictionary<string, string>
        {
            ["jpg"] = "image/jpeg", ["jpeg"] = "image/jpeg", ["png"] = "image/png", ["gif"] = "image/gif",
            ["webp"] = "image/webp", ["bmp"] = "image/bmp", ["mp4"] = "video/mp4", ["3gp"] = "video/3gpp",
            ["mp3"] = "audio/mpeg", ["aac"] = "audio/aac", ["wav"] = "audio/x-wav", ["pdf"] = "application/pdf",
            ["doc"] = "application/msword", ["docx"] = "application/vnd.openxmlformats-officedocument.wordprocessingml.document",
            ["xls"] = "application/vnd.ms-excel", ["xlsx"] = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet",
            ["ppt"] = "application/vnd.ms-powerpoint", ["pptx"] = "application/vnd.openxmlformats-officedocument.presentationml.presentation",
            ["txt"] = "text/plain", ["html"] = "text/html", ["htm"] = "text/html", ["json"] = "application/json",
            ["xml"] = "text/xml", ["zip"] = "application/zip", ["apk"] = "application/vnd.android.package-archive"
        };

        public static MimeTypeMap Singleton { get; } = new MimeTypeMap();

        public string GetMimeTypeFromExtension(string extension) =>
            extension != null && Types.TryGetValue(extension, out var type) ? type : null;

        public bool HasExtension(string extension) => extension != null && Types.ContainsKey(extension);

        /// <summary>The extension of the file a URL names ("" when it has none), without query or fragment.</summary>
        public static string GetFileExtensionFromUrl(string url)
        {
            if (string.IsNullOrEmpty(url)) return "";
            var end = url.IndexOfAny(new[] { '?', '#' });
            if (end >= 0) url = url.Substring(0, end);
            var name = url.Substring(url.LastIndexOf('/') + 1);
            var dot = name.LastIndexOf('.');
            return dot >= 0 ? name.Substring(dot + 1) : "";
        }
    }
}
