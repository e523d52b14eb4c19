using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Core
{
    public static class EnumerableExtensions
    {
        /// <summary>Joins the texts with the separator.</summary>
        public static string Splice<T>(this IEnumerable<T> source, string separator)
        {
            return source == null ? string.Empty : string.Join(separator, source);
        }

        /// <summary>The value under the key, or defaultValue when there is none.</summary>
        public static TValue TryGetValue<TKey, TValue>(this IDictionary<TKey, TValue> source, TKey key, TValue defaultValue)
        {
            return source != null && source.TryGetValue(key, out var value) ? value : defaultValue;
        }

        /// <summary>Adds the item unless the list holds it already; false when it was there.</summary>
        public static bool TryAdd<T>(this IList<T> source, T item)
        {
            if (source.Contains(item)) return false;
            source.Add(item);
            return true;
        }

        public static bool TryRemove<T>(this IList<T> source, T item)
        {
            return source.Remove(item);
        }

        public static bool HasItems<T>(this IEnumerable<T> source)
        {
            return source != null && source.Any();
        }

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
        {
            return source == null || !source.Any();
        }
    }
}
