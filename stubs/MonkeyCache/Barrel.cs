// Stand-in for MonkeyCache.SQLite: a key/value cache ("barrel") kept in an SQLite file under the app data folder
// (LANVOBEX_APPDATA, else a folder under local application data), in a sub-folder named by ApplicationId.
// Values are stored as JSON with their expiry time and are not handed out after it.
using System;
using System.IO;
using Newtonsoft.Json;
using SQLite;

namespace MonkeyCache.SQLite
{
    public class Barrel
    {
        private static readonly Lazy<Barrel> _current = new Lazy<Barrel>(() => new Barrel());
        private readonly SQLiteConnection _db;
        private readonly object _lock = new object();

        /// <summary>Names the app's folder of the cache file; set it before the first use of Current.</summary>
        public static string ApplicationId { get; set; } = string.Empty;

        public static Barrel Current => _current.Value;

        private Barrel()
        {
            var dir = Environment.GetEnvironmentVariable("LANVOBEX_APPDATA");
            if (string.IsNullOrEmpty(dir))
                dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "LanvoBex");
            dir = Path.Combine(dir, ApplicationId ?? string.Empty, "MonkeyCache");
            Directory.CreateDirectory(dir);
            _db = new SQLiteConnection(Path.Combine(dir, "Barrel.sqlite"));
            _db.Execute("CREATE TABLE IF NOT EXISTS Banana (Id TEXT PRIMARY KEY NOT NULL, Contents TEXT, ExpirationDate INTEGER NOT NULL)");
        }

        /// <summary>Stores data under key for expireIn, replacing what was there.</summary>
        public void Add<T>(string key, T data, TimeSpan expireIn)
        {
            if (string.IsNullOrWhiteSpace(key))
                throw new ArgumentException("key can not be null or empty.", nameof(key));
            if (data == null)
                return;

            var contents = JsonConvert.SerializeObject(data);
            var expiration = DateTime.UtcNow.Add(expireIn).Ticks;
            lock (_lock)
                _db.Execute("INSERT OR REPLACE INTO Banana (Id, Contents, ExpirationDate) VALUES (?, ?, ?)", key, contents, expiration);
        }

        /// <summary>The data stored under key; default when nothing is stored or it has expired.</summary>
        public T Get<T>(string key)
        {
            string contents;
            lock (_lock)
                contents = _db.ExecuteScalar<string>("SELECT Contents FROM Banana WHERE Id = ? AND ExpirationDate > ?", key, DateTime.UtcNow.Ticks);
            return contents == null ? default : JsonConvert.DeserializeObject<T>(contents);
        }
    }
}
