// Stand-in for Java.Util.IMap and HashMap: a Java map of objects to objects (keys compare by Equals, as in Java).
using System.Collections.Generic;

namespace Java.Util
{
    public interface IMap
    {
        bool ContainsKey(Java.Lang.Object key);

        Java.Lang.Object Get(Java.Lang.Object key);
    }

    public class HashMap : Java.Lang.Object, IMap
    {
        private readonly Dictionary<Java.Lang.Object, Java.Lang.Object> _entries = new Dictionary<Java.Lang.Object, Java.Lang.Object>();

        public bool ContainsKey(Java.Lang.Object key) => key != null && _entries.ContainsKey(key);

        public Java.Lang.Object Get(Java.Lang.Object key) => key != null && _entries.TryGetValue(key, out var value) ? value : null;

        public Java.Lang.Object Put(Java.Lang.Object key, Java.Lang.Object value)
        {
            var old = Get(key);
            _entries[key] = value;
            return old;
        }
    }
}
