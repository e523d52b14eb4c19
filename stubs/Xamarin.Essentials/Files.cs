// Stand-in for Xamarin.Essentials (FileResult, FilePickerFileType, MediaPicker): a photo pick asks for the
// path of an image file through the page's prompt, which the stand-in host answers from its input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Xamarin.Essentials
{
    public class FileResult
    {
        public FileResult(string fullPath)
        {
            FullPath = fullPath ?? throw new ArgumentNullException(nameof(fullPath));
            FileName = Path.GetFileName(fullPath);
        }

        public FileResult(string fullPath, string contentType) : this(fullPath)
        {
            ContentType = contentType;
        }

        public string FullPath { get; }
        public string FileName { get; set; }
        public string ContentType { get; set; }

        public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(FullPath));
    }

    public class FilePickerFileType
    {
        readonly IDictionary<DevicePlatform, IEnumerable<string>> _fileTypes;

        public FilePickerFileType(IDictionary<DevicePlatform, IEnumerable<string>> fileTypes)
        {
            _fileTypes = fileTypes;
        }

        public IEnumerable<string> Value =>
            _fileTypes != null && _fileTypes.TryGetValue(DeviceInfo.Platform, out var types) ? types : Array.Empty<string>();
    }

    public class MediaPickerOptions
    {
        public string Title { get; set; }
    }

    public static class MediaPicker
    {
        public static Task<FileResult> PickPhotoAsync(MediaPickerOptions options = null) =>
            AskAsync(options?.Title ?? "Gallery", "[gallery]");

        public static Task<FileResult> CapturePhotoAsync(MediaPickerOptions options = null) =>
            AskAsync(options?.Title ?? "Camera", "[camera]");

        /// <summary>Asks for an image path; cancel or an empty answer gives null.</summary>
        static async Task<FileResult> AskAsync(string title, string tag)
        {
            var page = Application.Current?.MainPage;
            if (page == null) return null;
            var path = await page.DisplayPromptAsync(title, "Path of an image file");
            if (string.IsNullOrWhiteSpace(path)) return null;
            path = path.Trim();
            if (!File.Exists(path))
            {
                Console.WriteLine($"{tag} no such file: {path}");
                return null;
            }
            return new FileResult(path, "image/" + Path.GetExtension(path).TrimStart('.').ToLowerInvariant());
        }
    }
}
