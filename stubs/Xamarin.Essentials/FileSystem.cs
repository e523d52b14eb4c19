// Stand-in for Xamarin.Essentials (FileSystem): app folders on this machine.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        /// <summary>The folder named by LANVOBEX_APPDATA, else one under the user's local application data.</summary>
        public static string AppDataDirectory
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("LANVOBEX_APPDATA");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "LanvoBex");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static string CacheDirectory
        {
            get
            {
                var dir = Path.Combine(AppDataDirectory, "cache");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        /// <summary>Opens a file shipped with the app (beside the program, or in its Assets folder).</summary>
        public static Task<Stream> OpenAppPackageFileAsync(string filename)
        {
            if (filename == null) throw new ArgumentNullException(nameof(filename));
            foreach (var dir in new[] { Path.Combine(AppContext.BaseDirectory, "Assets"), AppContext.BaseDirectory })
            {
                var path = Path.Combine(dir, filename);
                if (File.Exists(path))
                    return Task.FromResult<Stream>(File.OpenRead(path));
            }
            throw new FileNotFoundException("App package file not found", filename);
        }
    }
}
