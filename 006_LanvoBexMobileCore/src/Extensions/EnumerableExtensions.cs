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
