/*
 * Keeps cached files in one directory and caps how many there are, deleting the least recently
 * stamped files first. At construction it loads the files already on disk into a linked list
 * ordered by last access time, newest first, and a set used for membership. CopyAsync writes a
 * stream into the directory, moves that path to the front of the list, stamps its access time and
 * then trims the directory back to capacity. The list and set are kept in step with each other,
 * but the capacity check counts the files actually on disk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Droid.Toolkit
{
    /// <summary>
    /// 文件及图片磁盘缓存
    /// </summary>
    public class LRUFileCache
    {
        /// <summary>
        /// The capacity is a number of files, not bytes.
        /// </summary>
        private const long DefaultCapacity = 10;

        private readonly HashSet<string> _set = new HashSet<string>();
        private string _dir;
        private LinkedList<string> _list;
        private long _capacity;

        public LRUFileCache(string dir, long capcity = DefaultCapacity)
        {
            // A zero or negative capacity becomes 1, so at least one file is always kept.
            if (capcity <= 0) capcity = 1;

            _dir = dir;
            _capacity = capcity;

            Init();
        }

        private void Init()
        {
            if (!Directory.Exists(_dir)) Directory.CreateDirectory(_dir);

            var files = Directory.GetFiles(_dir);

            var fileList = new List<string>();
            foreach (var file in files)
            {
                // Files with no recorded access time are stamped as now, so they sort as the
                // newest.
                if (File.GetLastAccessTime(file) == DateTime.MinValue)
                {
                    // 访问时间强制为当前时间
                    File.SetLastAccessTime(file, DateTime.Now);
                }

                fileList.Add(file);
                _set.Add(file);
            }

            // The front holds the most recent file and Last holds the next file to evict.
            _list = new LinkedList<string>(fileList.OrderByDescending(File.GetLastAccessTime));
        }

        public async Task<string> CopyAsync(Stream stream, string name = null)
        {
            // Without a name, a GUID with its hyphens removed is used. An existing name overwrites
            // that file.
            if (name == null) name = Guid.NewGuid().ToString().Replace("-", "");
            var path = Path.Combine(_dir, name);
            // The caller's stream is disposed when copying ends.
            using (stream)
            using (var writer = File.Create(path))
            {
                var buffer = new byte[8192];
                int readLength;
                while ((readLength = await stream.ReadAsync(buffer, 0, buffer.Length)) > 0)
                {
                    await writer.WriteAsync(buffer, 0, readLength);
                }
            }

            // A path that is already cached is moved to the front instead of being added a second
            // time.
            if (_set.Contains(path))
            {
                _list.Remove(path);
                _list.AddFirst(path);
            }
            else
            {
                _list.AddFirst(path);
                _set.Add(path);
            }

            // The access time is what Init uses to rebuild the order after a restart.
            File.SetLastAccessTime(path, DateTime.Now);
           
            CheckCapacity();

            return path;
        }

        private void CheckCapacity()
        {
            // Eviction removes the tail of the list first. If the list is empty but the disk still
            // holds too many files, the oldest file on disk by access time is deleted. For
            // example, with a capacity of 10 and 11 files, one pass removes the oldest file.
            while (CurrentFileCount > _capacity)
            {
                string file;
                if (_list.Count > 0)
                {
                    file = _list.Last.Value;
                    _list.RemoveLast();
                    _set.Remove(file);
                }
                else
                {
                    file = Directory.GetFiles(_dir).OrderByDescending(File.GetLastAccessTime).LastOrDefault();
                }

                if (file != null) File.Delete(file);
            }
        }

        /// <summary>
        /// Each read lists the directory again.
        /// </summary>
        public int CurrentFileCount => Directory.GetFiles(_dir).Length;
    }
}
