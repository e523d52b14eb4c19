// Stand-in for Xamarin.Essentials (Preferences, SecureStorage): values kept in JSON files under FileSystem.AppDataDirectory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>A string map kept in one JSON file; every change is written at once.</summary>
    internal sealed class KeyValueFile
    {
        static readonly object Sync = new object();
        readonly string _fileName;

        public KeyValueFile(string fileName) => _fileName = fileName;

        string FilePath => Path.Combine(FileSystem.AppDataDirectory, _fileName);

        Dictionary<string, string> Load()
        {
            var path = FilePath;
            if (!File.Exists(path)) return new Dictionary<string, string>();
            try
            {
                return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>();
            }
            catch (JsonException)
            {
                return new Dictionary<string, string>();
            }
        }

        void Save(Dictionary<string, string> map) => File.WriteAllText(FilePath, JsonSerializer.Serialize(map));

        public bool TryGet(string key, out string value)
        {
            lock (Sync) return Load().TryGetValue(key, out value);
        }

        public bool Contains(string key)
        {
            lock (Sync) return Load().ContainsKey(key);
        }

        public void Set(string key, string value)
        {
            lock (Sync)
            {
                var map = Load();
                map[key] = value;
                Save(map);
            }
        }

        public bool Remove(string key)
        {
            lock (Sync)
            {
                var map = Load();
                if (!map.Remove(key)) return false;
                Save(map);
                return true;
            }
        }

        public void Clear()
        {
            lock (Sync)
            {
                var path = FilePath;
                if (File.Exists(path)) File.Delete(path);
            }
        }
    }

    public static class Preferences
    {
        static KeyValueFile Store(string sharedName) =>
            new KeyValueFile(string.IsNullOrEmpty(sharedName) ? "preferences.json" : $"preferences.{sharedName}.json");

        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public static bool ContainsKey(string key) => ContainsKey(key, null);
        public static bool ContainsKey(string key, string sharedName) => Store(sharedName).Contains(key);

        public static void Remove(string key) => Remove(key, null);
        public static void Remove(string key, string sharedName) => Store(sharedName).Remove(key);

        public static void Clear() => Clear(null);
        public static void Clear(string sharedName) => Store(sharedName).Clear();

        // A null string removes the key, as a stored null reads back as the default.
        public static void Set(string key, string value) => Set(key, value, null);
        public static void Set(string key, string value, string sharedName)
        {
            if (value == null) Store(sharedName).Remove(key);
            else Store(sharedName).Set(key, value);
        }
        public static void Set(string key, bool value) => Set(key, value, null);
        public static void Set(string key, bool value, string sharedName) => Store(sharedName).Set(key, value ? "true" : "false");
        public static void Set(string key, int value) => Set(key, value, null);
        public static void Set(string key, int value, string sharedName) => Store(sharedName).Set(key, value.ToString(Inv));
        public static void Set(string key, long value) => Set(key, value, null);
        public static void Set(string key, long value, string sharedName) => Store(sharedName).Set(key, value.ToString(Inv));
        public static void Set(string key, double value) => Set(key, value, null);
        public static void Set(string key, double value, string sharedName) => Store(sharedName).Set(key, value.ToString("R", Inv));
        public static void Set(string key, float value) => Set(key, value, null);
        public static void Set(string key, float value, string sharedName) => Store(sharedName).Set(key, value.ToString("R", Inv));
        public static void Set(string key, DateTime value) => Set(key, value, null);
        public static void Set(string key, DateTime value, string sharedName) => Store(sharedName).Set(key, value.ToBinary().ToString(Inv));

        public static string Get(string key, string defaultValue) => Get(key, defaultValue, null);
        public static string Get(string key, string defaultValue, string sharedName) =>
            Store(sharedName).TryGet(key, out var v) ? v : defaultValue;
        public static bool Get(string key, bool defaultValue) => Get(key, defaultValue, null);
        public static bool Get(string key, bool defaultValue, string sharedName) =>
            Store(sharedName).TryGet(key, out var v) && bool.TryParse(v, out var r) ? r : defaultValue;
        public static int Get(string key, int defaultValue) => Get(key, defaultValue, null);
        public static int Get(string key, int defaultValue, string sharedName) =>
            Store(sharedName).TryGet(key, out var v) && int.TryParse(v, NumberStyles.Integer, Inv, out var r) ? r : defaultValue;
        public static long Get(string key, long defaultValue) => Get(key, defaultValue, null);
        public static long Get(string key, long defaultValue, string sharedName) =>
            Store(sharedName).TryGet(key, out var v) && long.TryParse(v, NumberStyles.Integer, Inv, out var r) ? r : defaultValue;
        public static double Get(string key, double defaultValue) => Get(key, defaultValue, null);
        public static double Get(string key, double defaultValue, string sharedName) =>
            Store(sharedName).TryGet(key, out var v) && double.TryParse(v, NumberStyles.Float, Inv, out var r) ? r : defaultValue;
        public static float Get(string key, float defaultValue) => Get(key, defaultValue, null);
        public static float Get(string key, float defaultValue, string sharedName) =>
            Store(sharedName).TryGet(key, out var v) && float.TryParse(v, NumberStyles.Float, Inv, out var r) ? r : defaultValue;
        public static DateTime Get(string key, DateTime defaultValue) => Get(key, defaultValue, null);
        public static DateTime Get(string key, DateTime defaultValue, string sharedName) =>
            Store(sharedName).TryGet(key, out var v) && long.TryParse(v, NumberStyles.Integer, Inv, out var r) ? DateTime.FromBinary(r) : defaultValue;
    }

    /// <summary>Kept like Preferences, in a file of its own.</summary>
    public static class SecureStorage
    {
        static readonly KeyValueFile Store = new KeyValueFile("securestorage.json");

        public static Task<string> GetAsync(string key) =>
            Task.FromResult(Store.TryGet(key, out var v) ? v : null);

        public static Task SetAsync(string key, string value)
        {
            if (value == null) throw new ArgumentNullException(nameof(value));
            Store.Set(key, value);
            return Task.CompletedTask;
        }

        public static bool Remove(string key) => Store.Remove(key);

        public static void RemoveAll() => Store.Clear();
    }
}
