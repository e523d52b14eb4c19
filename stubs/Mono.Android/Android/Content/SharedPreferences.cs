// Stand-in for Android.Content.ISharedPreferences: named key-value files of the app, kept as JSON under
// shared_prefs in the device's storage (see Context.StorageRoot); an edit is written when applied.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Android.Content
{
    public enum FileCreationMode
    {
        Private = 0
    }

    public interface ISharedPreferences : Android.Runtime.IJavaObject
    {
        bool Contains(string key);

        bool GetBoolean(string key, bool defValue);

        int GetInt(string key, int defValue);

        string GetString(string key, string defValue);

        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutBoolean(string key, bool value);

        ISharedPreferencesEditor PutInt(string key, int value);

        ISharedPreferencesEditor PutString(string key, string value);

        ISharedPreferencesEditor Remove(string key);

        void Apply();

        bool Commit();
    }

    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        private static readonly ConcurrentDictionary<string, SharedPreferences> Opened = new ConcurrentDictionary<string, SharedPreferences>();

        private readonly string _path;
        private readonly Dictionary<string, JsonElement> _values;

        private SharedPreferences(string path)
        {
            _path = path;
            _values = File.Exists(path)
                ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)) ?? new Dictionary<string, JsonElement>()
                : new Dictionary<string, JsonElement>();
        }

        internal static SharedPreferences Open(string name) =>
            Opened.GetOrAdd(name, n => new SharedPreferences(Path.Combine(Context.Folder("shared_prefs").Path, n + ".json")));

        public bool Contains(string key)
        {
            lock (_values) return _values.ContainsKey(key);
        }

        public bool GetBoolean(string key, bool defValue) => Get(key, out var v) && (v.ValueKind == JsonValueKind.True || v.ValueKind == JsonValueKind.False) ? v.GetBoolean() : defValue;

        public int GetInt(string key, int defValue) => Get(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : defValue;

        public string GetString(string key, string defValue) => Get(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defValue;

        public ISharedPreferencesEditor Edit() => new Editor(this);

        private bool Get(string key, out JsonElement value)
        {
            lock (_values) return _values.TryGetValue(key, out value);
        }

        private void Write(Dictionary<string, JsonElement> changes, HashSet<string> removed)
        {
            lock (_values)
            {
                foreach (var key in removed) _values.Remove(key);
                foreach (var change in changes) _values[change.Key] = change.Value;
                File.WriteAllText(_path, JsonSerializer.Serialize(_values));
            }
        }

        private sealed class Editor : ISharedPreferencesEditor
        {
            private readonly SharedPreferences _owner;
            private readonly Dictionary<string, JsonElement> _changes = new Dictionary<string, JsonElement>();
            private readonly HashSet<string> _removed = new HashSet<string>();

            public Editor(SharedPreferences owner) => _owner = owner;

            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);

            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);

            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);

            public ISharedPreferencesEditor Remove(string key)
            {
                _removed.Add(key);
                _changes.Remove(key);
                return this;
            }

            public void Apply() => _owner.Write(_changes, _removed);

            public bool Commit()
            {
                Apply();
                return true;
            }

            private ISharedPreferencesEditor Put<T>(string key, T value)
            {
                _changes[key] = JsonSerializer.SerializeToElement(value);
                _removed.Remove(key);
                return this;
            }
        }
    }
}
