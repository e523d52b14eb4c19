/*
 * Derives a MIME type from a file path's extension using Android's MimeTypeMap. It falls back to
 * application/octet-stream for blank paths, paths with no readable extension, and extensions the
 * map does not know.
 */
using Android.Webkit;

namespace LanvoBex.Mobile.Droid.Extension
{
    public static class StringExtension
    {
        public static string MimeType(this string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                return "application/octet-stream";
            }

            var extension = MimeTypeMap.GetFileExtensionFromUrl(filePath);
            if (string.IsNullOrWhiteSpace(extension))
            {
                return "application/octet-stream";
            }

            // Lowercasing lets "photo.JPG" resolve the same way as "photo.jpg", to image/jpeg.
            var mimeType = MimeTypeMap.Singleton.GetMimeTypeFromExtension(extension.ToLower());
            if (!string.IsNullOrWhiteSpace(mimeType))
            {
                return mimeType;
            }

            return "application/octet-stream";
        }
    }
}
