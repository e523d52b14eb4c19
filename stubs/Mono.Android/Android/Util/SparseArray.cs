// Stand-in for Android.Util.SparseArray<E>: objects by int key.
using System.Collections.Generic;

namespace Android.Util
{
    public class SparseArray<E> : Java.Lang.Object
    {
        private readonly SortedDictionary<int, E> _values = new SortedDictionary<int, E>();

        public E Get(int key) => _values.TryGetValue(key, out var value) ? value : default;

        public void Put(int key, E value) => _values[key] = value;

        public void Remove(int key) => _values.Remove(key);

        public int Size() => _values.Count;
    }
}
