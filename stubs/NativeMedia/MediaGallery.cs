// Stand-in for NativeMedia: saving a picture or video to the device gallery. The stand-in device's gallery is
// the Gallery folder under the app data folder (Pictures or Movies inside it); saving needs SaveMediaPermission.
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace NativeMedia
{
    public enum MediaFileType
    {
        Image,
        Video
    }

    /// <summary>The right to add files to the gallery, asked for through Xamarin.Essentials' Permissions.</summary>
    public class SaveMediaPermission : Permissions.BasePlatformPermission
    {
    }

    public static class MediaGallery
    {
        /// <summary>Copies the file into the gallery, under a new name when one of that name is there already.</summary>
        public static Task SaveAsync(MediaFileType type, string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
                throw new ArgumentNullException(nameof(filePath));
            if (!File.Exists(filePath))
                throw new FileNotFoundException("The file to save was not found.", filePath);

            var dir = Path.Combine(FileSystem.AppDataDirectory, "Gallery", type == MediaFileType.Image ? "Pictures" : "Movies");
            Directory.CreateDirectory(dir);
            var name = Path.GetFileNameWithoutExtension(filePath);
            var extension = Path.GetExtension(filePath);
            var target = Path.Combine(dir, name + extension);
            for (int i = 1; File.Exists(target); i++)
                target = Path.Combine(dir, name + "(" + i + ")" + extension);

            File.Copy(filePath, target);
            Console.WriteLine("[gallery] saved " + target);
            return Task.CompletedTask;
        }
    }
}
