using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace LanvoBex.Mobile.Common.Helpers
{
    /// <summary>
    /// File type helpers for uploads: content type by extension and image checks by file header.
    /// </summary>
    public static class FileHelper
    {
        private static readonly Dictionary<string, string> ContentTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            [".jpg"] = "image/jpeg",
            [".jpeg"] = "image/jpeg",
            [".png"] = "image/png",
            [".gif"] = "image/gif",
            [".bmp"] = "image/bmp",
            [".webp"] = "image/webp",
            [".mp4"] = "video/mp4",
            [".mp3"] = "audio/mpeg",
            [".pdf"] = "application/pdf",
            [".txt"] = "text/plain",
            [".json"] = "application/json",
            [".zip"] = "application/zip",
            [".xls"] = "application/vnd.ms-excel",
            [".xlsx"] = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet",
            [".doc"] = "application/msword",
            [".docx"] = "application/vnd.openxmlformats-officedocument.wordprocessingml.document",
        };

        private static readonly byte[][] ImageHeaders =
        {
            new byte[] { 0xFF, 0xD8, 0xFF },                 // jpeg
            new byte[] { 0x89, 0x50, 0x4E, 0x47 },           // png
            new byte[] { 0x47, 0x49, 0x46, 0x38 },           // gif
            new byte[] { 0x42, 0x4D },                       // bmp
        };

        public static string GetContentTypeByFileName(string fileName)
        {
            var extension = Path.GetExtension(fileName ?? string.Empty);
            return ContentTypes.TryGetValue(extension, out var contentType) ? contentType : "application/octet-stream";
        }

        public static bool IsImageExtension(string fileName)
        {
            return GetContentTypeByFileName(fileName).StartsWith("image/", StringComparison.Ordinal);
        }

        /// <summary>
        /// True when the bytes start with a known image header (webp: RIFF....WEBP).
        /// </summary>
        public static bool IsImage(byte[] data)
        {
            if (data == null)
            {
                return false;
            }

            if (ImageHeaders.Any(header => data.Length >= header.Length && data.Take(header.Length).SequenceEqual(header)))
            {
                return true;
            }

            return data.Length >= 12
                   && data[0] == 0x52 && data[1] == 0x49 && data[2] == 0x46 && data[3] == 0x46
                   && data[8] == 0x57 && data[9] == 0x45 && data[10] == 0x42 && data[11] == 0x50;
        }
    }
}
