using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Droid.Toolkit
{
    /// <summary>
    /// A folder that keeps copies of the last <c>capacity</c> files handed to it (the files a user
    /// chose): each copy gets a new name, and the least recently used copies are deleted when the
    /// folder holds more.
    /// </summary>
    internal class LRUFileCache
    {
        private readonly string _rootPath;
        private readonly int _capacity;
        private readonly object _locker = new object();

        public LRUFileCache(string rootPath, int capacity)
        {
            _rootPath = rootPath;
            _capacity = Math.Max(1, capacity);
            Directory.CreateDirectory(_rootPath);
        }

        /// <summary>Copies the stream into the cache and returns the path of the copy.</summary>
        public async Task<string> CopyAsync(Stream input)
        {
            if (input == null) throw new ArgumentNullException(nameof(input));

            var path = Path.Combine(_rootPath, Guid.NewGuid().ToString("N"));
            using (var output = File.Create(path))
            {
                await input.CopyToAsync(output);
            }

            Trim(path);
            return path;
        }

        /// <summary>The path of a cached file, marked as just used; null when it is no longer cached.</summary>
        public string Get(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return null;
            File.SetLastAccessTimeUtc(path, DateTime.UtcNow);
            return path;
        }

        private void Trim(string keep)
        {
            lock (_locker)
            {
                var stale = new DirectoryInfo(_rootPath).GetFiles()
                    .Where(f => f.FullName != Path.GetFullPath(keep))
                    .OrderByDescending(f => f.LastAccessTimeUtc)
                    .Skip(_capacity - 1)
                    .ToList();
                foreach (var file in stale)
                {
                    try { file.Delete(); }
                    catch (IOException) { }
                }
            }
        }
    }
}
