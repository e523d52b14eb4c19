using System;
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

        /// <summary>Adds the items one by one (for collections such as ObservableCollection that have no AddRange).</summary>
        public static void AddRange<T>(this ICollection<T> source, IEnumerable<T> items)
        {
            foreach (var item in items)
                source.Add(item);
        }

        /// <summary>The item at index, or the default value when the list is shorter.</summary>
        public static T ItemAt<T>(this IList<T> source, int index)
        {
            return source != null && index >= 0 && index < source.Count ? source[index] : default;
        }

        /// <summary>Hands the item at index to action, when the list has one there.</summary>
        public static void ItemAt<T>(this IList<T> source, int index, Action<T> action)
        {
            if (source != null && index >= 0 && index < source.Count)
            {
                action(source[index]);
            }
        }

        /// <summary>Adds the items one by one to a bag that several tasks fill at once.</summary>
        public static void AddRange<T>(this System.Collections.Concurrent.ConcurrentBag<T> source, IEnumerable<T> items)
        {
            foreach (var item in items)
                source.Add(item);
        }
    }
}
