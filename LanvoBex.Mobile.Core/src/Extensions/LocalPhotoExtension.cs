/*
 * Resolves a photo's PhotoKey to a file on the device and can read that file as a Base64 string.
 * GetPath tries three image folders in a fixed order, and GetSourceWithBase64 reads whichever path
 * it yields.
 */
using LanvoBex.Mobile.Data.Models.Local;
using System;
using System.IO;

namespace LanvoBex.Mobile.Core.Extensions
{
    public static class LocalPhotoExtension
    {
        public static string GetPath(this IPhoto photo)
        {
            var paths = new string[] { Constants.LocalImagesPath + "/" + photo.PhotoKey, Constants.OldImagePath + "/" + photo.PhotoKey, Constants.FixImagePath + "/" + photo.PhotoKey };
            foreach (var path in paths)
            {
                // Collapses the doubled slash that appears when a folder constant already ends in
                // '/'.
                var filePath = path.Replace("//", "/");
                if (File.Exists(filePath))
                {
                    return filePath;
                }
            }
            // When no folder holds the file, the bare key is returned, and the Base64 reader then
            // treats it as a path.
            return photo.PhotoKey;
        }
        
        public static string GetSourceWithBase64(this IPhoto photo)
        {
            if (photo == null) return null;
            
            return GetSourceWithBase64(photo.GetPath());
        }
        public static string GetSourceWithBase64(string path)
        {
            // A missing file or any read error gives null.
            if (!File.Exists(path)) return null;

            try
            {
                using (var fileStream = File.OpenRead(path))
                {
                    byte[] bytes = new byte[fileStream.Length];
                    fileStream.Read(bytes, 0, bytes.Length);

                    return Convert.ToBase64String(bytes);
                }
            }
            catch (Exception e)
            {
            }

            return null;
        }
    }
}
