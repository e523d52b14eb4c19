// Stand-in for Plugin.Media (Xam.Plugin.Media): camera and gallery of the stand-in device. The photo is asked
// for through Xamarin.Forms' prompt on Application.Current.MainPage (the host shows it and takes the answer
// from its input) and copied into the app's pictures folder, scaled and compressed as the options say.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;
using SkiaSharp;
using Xamarin.Forms;

namespace Plugin.Media
{
    public static class CrossMedia
    {
        private static readonly Lazy<IMedia> _current = new Lazy<IMedia>(() => new MediaImplementation());

        public static IMedia Current => _current.Value;
    }

    internal class MediaImplementation : IMedia
    {
        public Task<bool> Initialize() => Task.FromResult(true);

        public async Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options)
        {
            options ??= new StoreCameraMediaOptions();
            var source = await AskForPhotoAsync("Camera");
            if (source == null)
                return null;

            var folder = Path.Combine(AppData.Directory, "Pictures", options.Directory ?? string.Empty);
            var path = Path.Combine(folder, NewName());
            Store(source, path, options.PhotoSize, options.CustomPhotoSize, options.CompressionQuality);

            string albumPath = null;
            if (options.SaveToAlbum)
            {
                albumPath = Path.Combine(AppData.Directory, "Album", Path.GetFileName(path));
                Directory.CreateDirectory(Path.GetDirectoryName(albumPath));
                File.Copy(path, albumPath, true);
            }

            Console.WriteLine("[camera] photo " + path);
            return new MediaFile(path, () => File.OpenRead(path), () => File.OpenRead(path), albumPath);
        }

        public async Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null)
        {
            options ??= new PickMediaOptions();
            var source = await AskForPhotoAsync("Gallery");
            if (source == null)
                return null;

            var path = Path.Combine(AppData.Directory, "cache", "picked", NewName());
            Store(source, path, options.PhotoSize, 100, options.CompressionQuality);
            Console.WriteLine("[gallery] picked " + path);
            return new MediaFile(path, () => File.OpenRead(path), () => File.OpenRead(path));
        }

        /// <summary>Asks on the current page for the path of a photo; null when cancelled or not found.</summary>
        private static async Task<string> AskForPhotoAsync(string what)
        {
            var page = Application.Current?.MainPage;
            if (page == null)
                return null;

            var answer = await page.DisplayPromptAsync(what, what + ": path of a photo", "OK", "Cancel");
            if (string.IsNullOrWhiteSpace(answer))
                return null;

            answer = answer.Trim();
            if (!File.Exists(answer))
            {
                Console.WriteLine("[" + what.ToLowerInvariant() + "] no such file: " + answer);
                return null;
            }

            return answer;
        }

        private static string NewName() => "IMG_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".jpg";

        /// <summary>
        /// Copies the photo to path; when a smaller size or a lower quality is asked, it is re-encoded as JPEG
        /// (Small 25%, Medium 50%, Large 75%, Custom its percent).
        /// </summary>
        private static void Store(string source, string path, PhotoSize size, int customSize, int quality)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            int percent = size switch
            {
                PhotoSize.Small => 25,
                PhotoSize.Medium => 50,
                PhotoSize.Large => 75,
                PhotoSize.Custom => Math.Clamp(customSize, 1, 100),
                _ => 100
            };
            if (percent == 100 && quality >= 100)
            {
                File.Copy(source, path, true);
                return;
            }

            using var original = SKBitmap.Decode(source);
            if (original == null)
            {
                // Not an image Skia can read: kept as it is.
                File.Copy(source, path, true);
                return;
            }

            double scale = percent / 100.0;
            var info = new SKImageInfo(Math.Max(1, (int)(original.Width * scale)), Math.Max(1, (int)(original.Height * scale)));
            using var scaled = scale < 1.0 ? original.Resize(info, new SKSamplingOptions(SKFilterMode.Linear)) : original.Copy();
            using var image = SKImage.FromBitmap(scaled);
            using var data = image.Encode(SKEncodedImageFormat.Jpeg, Math.Clamp(quality, 0, 100));
            using var output = File.Create(path);
            data.SaveTo(output);
        }
    }

    internal static class AppData
    {
        /// <summary>The folder named by LANVOBEX_APPDATA, else one under the user's local application data.</summary>
        public static string Directory
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("LANVOBEX_APPDATA");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "LanvoBex");
                System.IO.Directory.CreateDirectory(dir);
                return dir;
            }
        }
    }
}
