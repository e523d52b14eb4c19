// Stand-in for Java.Util.HashSet: a Java set of objects.
using System.Collections;
using System.Collections.Generic;

namespace Java.Util
{
    public class HashSet : Java.Lang.Object, IEnumerable
    {
        private readonly HashSet<Java.Lang.Object> _items = new HashSet<Java.Lang.Object>();

        public virtual bool Add(Java.Lang.Object item) => _items.Add(item);

        public virtual bool Contains(Java.Lang.Object item) => _items.Contains(item);

        public virtual bool Remove(Java.Lang.Object item) => _items.Remove(item);

        public virtual int Size() => _items.Count;

        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }
}
