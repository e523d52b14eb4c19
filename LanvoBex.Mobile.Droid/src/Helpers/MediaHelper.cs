/*
 * Supplies the shared IMediaHelper for Android: a scratch directory for photos, and a copy of a
 * finished image into the public gallery under DCIM/Lorlarel. Before Android 10 the copy goes
 * straight into the shared DCIM folder by file path. From Android 10 on, it creates a MediaStore
 * entry with name, MIME type and relative path, then streams the bytes into the returned content
 * URI. Both paths copy in 8 KB chunks, so the whole file is never loaded at once.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using LanvoBex.Mobile.Core.Helpers;
using System;
using System.IO;
using Path = System.IO.Path;

namespace LanvoBex.Mobile.Droid.Helpers
{
    public class MediaHelper : IMediaHelper
    {
        /// <summary>
        /// Always the application context, so the helper holds no activity reference.
        /// </summary>
        private Context CurrentContext
        {
            get
            {
                return global::Android.App.Application.Context;
            }
        }

        public string GetPhotoDirectory()
        {
            // Returns the app's external Pictures directory plus "temp"; the temp folder itself is
            // not created here.
            var directory = CurrentContext.GetExternalFilesDir(Android.OS.Environment.DirectoryPictures).AbsolutePath;

            return Path.Combine(directory, "temp");
        }

        /// <summary>
        /// Being async void, the method hands control back at its first await while the copy
        /// continues. The caller cannot await completion or observe exceptions.
        /// </summary>
        public async void SaveToGallery(string filePath)
        {
            var directoryName = "Lorlarel";

            // Below API 29 the file is copied directly into DCIM/Lorlarel on shared storage by
            // path.
            if (Build.VERSION.SdkInt < BuildVersionCodes.Q)
            {
                var dcimFile = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDcim);
                if (dcimFile is null)
                    return;

                // For example, a DCIM path of /storage/emulated/0/DCIM gives
                // /storage/emulated/0/DCIM/Lorlarel.
                string lorlarelPath = Path.Combine(dcimFile.Path, directoryName);
                if (!Directory.Exists(lorlarelPath))
                {
                    Directory.CreateDirectory(lorlarelPath);
                }

                // The destination keeps the source file name, so saving the same file twice writes
                // to the same path.
                string fileName = Path.GetFileName(filePath);
                string destinationFileName = Path.Combine(lorlarelPath, fileName);
                using (FileStream readStream = File.OpenRead(filePath))
                using (FileStream savStream = File.OpenWrite(destinationFileName))
                {
                    byte[] buffer = new byte[8192];
                    int actualBytesReaded = 0;
                    // Copies up to 8192 bytes per read, and a read of 0 ends the loop. For
                    // example, a 20000-byte file takes reads of 8192, 8192 and 3616.
                    while ((actualBytesReaded = await readStream.ReadAsync(buffer, 0, buffer.Length)) > 0)
                    {
                        await savStream.WriteAsync(buffer, 0, actualBytesReaded);
                    }
                }
                return;
            }


            var name = Path.GetFileName(filePath);
            // Relative to the storage root, e.g. "DCIM/Lorlarel"; MediaStore places the entry
            // there.
            string photoPath = Path.Combine(global::Android.OS.Environment.DirectoryDcim, directoryName);
            var save = new Android.Content.ContentValues();
            var option = new BitmapFactory.Options();
            // Bounds-only decoding reads the image header without allocating pixels. OutMimeType
            // comes from that header, and image/jpeg is used when it cannot be determined.
            option.InJustDecodeBounds = true;
            await BitmapFactory.DecodeFileAsync(filePath, option);
            var mimeType = option.OutMimeType ?? "image/jpeg";
            save.Put(MediaStore.IMediaColumns.DisplayName, name);
            save.Put(MediaStore.IMediaColumns.MimeType, mimeType);
            // "relative_path" is the MediaStore column for the folder below the volume root.
            save.Put("relative_path", photoPath);
            Android.Net.Uri uri = null;
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Q)
            {
                // Uses the external_primary volume when it yields a URI, otherwise the default
                // external images URI.
                uri = MediaStore.Images.Media.GetContentUri("external_primary") ?? MediaStore.Images.Media.ExternalContentUri;
            }
            else
            {
                uri = MediaStore.Images.Media.ExternalContentUri;
            }
            if (uri != null)
            {
                // Insert returns the new entry's content URI. When it returns null, nothing is
                // written.
                var action = CurrentContext.ContentResolver?.Insert(uri, save);
                if (action == null)
                    return;
                // Bytes go into the MediaStore entry through the content resolver, not by file
                // path.
                using (Stream saveStream = global::Android.App.Application.Context.ContentResolver.OpenOutputStream(action))
                {
                    using (FileStream readStream = File.OpenRead(filePath))
                    {
                        byte[] buffer = new byte[8192];
                        int readBytes = 0;
                        while ((readBytes = await readStream.ReadAsync(buffer, 0, buffer.Length)) > 0)
                        {
                            await saveStream.WriteAsync(buffer, 0, readBytes);
                        }
                    }
                }
            }
        }
    }
}
