// Stand-in for more of Android.Content.ContentValues and ContentResolver: a yes/no value, clearing the values, and
// updating an entry (its values are kept with it).
using System.Collections.Generic;

namespace Android.Content
{
    public partial class ContentValues
    {
        public void Put(string key, bool value) => Values[key] = value;

        public void Clear() => Values.Clear();
    }

    public partial class ContentResolver
    {
        private readonly Dictionary<string, Dictionary<string, object>> _entryValues = new Dictionary<string, Dictionary<string, object>>();

        /// <summary>Sets values of the entry at the address; the number of entries changed.</summary>
        public int Update(Android.Net.Uri uri, ContentValues values, string where, string[] selectionArgs)
        {
            if (uri == null) return 0;
            lock (_entryValues)
            {
                if (!_entryValues.TryGetValue(uri.ToString(), out var entry)) _entryValues[uri.ToString()] = entry = new Dictionary<string, object>();
                foreach (var pair in values.Values) entry[pair.Key] = pair.Value;
            }
            return 1;
        }
    }
}
