/*
 * Resolves a base directory for app files, and a Pdf folder under it, creating each one when it is
 * absent. GetFileDir prefers the app-specific external files directory and falls back to the
 * internal FilesDir. When both are null it builds a path from the package name.
 */
using Android.Content;
using Java.IO;

namespace LanvoBex.Mobile.Droid.Extension
{
    public static class FileExtension
    {
        public static Java.IO.File GetFileDir(this Context context)
        {
            var dir = context.GetExternalFilesDir(null);
            if (dir == null)
            {
                dir = context.FilesDir;
            }
            if (dir == null)
            {
                dir = new Java.IO.File("/data/data/" + context.PackageName + "/file");
            }
            // Mkdirs also creates any missing parent directories.
            if (!dir.Exists())
            {
                dir.Mkdirs();
            }

            return dir;
        }

        /// <summary>
        /// 获取存放Pdf文件的文件夹
        /// </summary>
        public static Java.IO.File GetSavePdfDir(this Context context)
        {
            var file = context.GetFileDir();
            // Although the child path starts with a slash, it is resolved under the base
            // directory, giving base/Pdf.
            file = new Java.IO.File(file, "/Pdf");
            if (!file.Exists())
            {
                file.Mkdirs();
            }

            return file;
        }
    }
}
