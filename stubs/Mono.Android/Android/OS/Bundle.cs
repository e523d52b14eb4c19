// Stand-in for Android.OS.Bundle: values by key, e.g. the saved state handed to an activity (the host starts fresh,
// so it passes null) or the arguments of an accessibility action.
namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
        private readonly System.Collections.Generic.Dictionary<string, object> _values = new System.Collections.Generic.Dictionary<string, object>();

        /// <summary>A value by key (null when there is none).</summary>
        internal object this[string key]
        {
            get => _values.TryGetValue(key, out var value) ? value : null;
            set => _values[key] = value;
        }

        public bool ContainsKey(string key) => _values.ContainsKey(key);

        public void PutAll(Bundle bundle)
        {
            if (bundle == null) return;
            foreach (var pair in bundle._values) _values[pair.Key] = pair.Value;
        }

        public void PutString(string key, string value) => _values[key] = value;

        /// <summary>A parcelable travels as itself (nothing leaves the process).</summary>
        public void PutParcelable(string key, IParcelable value) => _values[key] = value;

        public Java.Lang.Object GetParcelable(string key) => _values.TryGetValue(key, out var value) ? value as Java.Lang.Object : null;

        public void PutBoolean(string key, bool value) => _values[key] = value;

        public bool GetBoolean(string key) => GetBoolean(key, false);

        public bool GetBoolean(string key, bool defaultValue) => _values.TryGetValue(key, out var value) && value is bool flag ? flag : defaultValue;

        public void PutInt(string key, int value) => _values[key] = value;

        public int GetInt(string key) => _values.TryGetValue(key, out var value) && value is int number ? number : 0;

        public string GetString(string key) => _values.TryGetValue(key, out var value) ? value?.ToString() : null;

        public void PutCharSequence(string key, Java.Lang.ICharSequence value) => _values[key] = value;

        public Java.Lang.ICharSequence GetCharSequence(string key) =>
            _values.TryGetValue(key, out var value) ? value as Java.Lang.ICharSequence ?? (value == null ? null : new Java.Lang.String(value.ToString())) : null;
    }
}
