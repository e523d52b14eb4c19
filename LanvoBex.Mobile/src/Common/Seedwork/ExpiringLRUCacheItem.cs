using System;

namespace LanvoBex.Mobile.Common.Seedwork
{
    /// <summary>
    /// Cache entry with an optional expiration timestamp
    /// </summary>
    /// <typeparam name="K"></typeparam>
    /// <typeparam name="V"></typeparam>
    internal class ExpiringLRUCacheItem<K, V>
    {
        /// <summary>
        /// The key is kept so eviction from the list head can also remove the dictionary entry.
        /// </summary>
        public ExpiringLRUCacheItem(K key, V value, DateTimeOffset? expiration)
        {
            Key = key;
            Value = value;
            Expiration = expiration;
        }

        public K Key { get; }

        public V Value { get; }

        public DateTimeOffset? Expiration { get; }
    }
}
