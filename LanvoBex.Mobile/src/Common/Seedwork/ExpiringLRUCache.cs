using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace LanvoBex.Mobile.Common.Seedwork
{
    /// <summary>
    /// Cache implementation that supports LRU policy and expiration mechanism
    /// </summary>
    /// <typeparam name="K"></typeparam>
    /// <typeparam name="V"></typeparam>
    public class ExpiringLRUCache<K, V>
    {
        /// <summary>
        /// The maximum capacity of the cache
        /// </summary>
        private readonly int capacity;

        /// <summary>
        /// Default TTL applies to all cached items
        /// </summary>
        private readonly TimeSpan? defaultTtl;

        /// <summary>
        /// Dictionary for fast query
        /// </summary>
        private readonly Dictionary<K, LinkedListNode<ExpiringLRUCacheItem<K, V>>> cacheMap =
            new Dictionary<K, LinkedListNode<ExpiringLRUCacheItem<K, V>>>();

        /// <summary>
        /// Access order linked list (low access head high access tail)
        /// </summary>
        private readonly LinkedList<ExpiringLRUCacheItem<K, V>> lruList =
            new LinkedList<ExpiringLRUCacheItem<K, V>>();

        /// <summary>
        /// Create an instance of ExpiringLRUCache
        /// </summary>
        /// <param name="capacity">仓储容量</param>
        /// <param name="defaultTtl">Default TimeSpan TTL, null indicates no expiration, default is null</param>
        public ExpiringLRUCache(int capacity, TimeSpan? defaultTtl = default)
        {
            // A capacity of zero or less still admits one entry, because eviction happens only
            // before adding when the count is already at or above capacity.
            this.capacity = capacity;
            this.defaultTtl = defaultTtl;
        }

        /// <summary>
        /// Get the cached value of the specified key
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public V Get(K key)
        {
            if (!cacheMap.TryGetValue(key, out LinkedListNode<ExpiringLRUCacheItem<K, V>> node))
            {
                return default;
            }

            // Expired entries are removed as soon as they are read, so a later read misses without
            // scanning.
            if (TryRemoveIfExpired(key, node))
            {
                return default;
            }

            // Update LRU - put the accessed item on the queue tail
            MoveToTail(node);

            // A miss and a stored default value both return default; TryGetValue tells them apart.
            return node.Value.Value;
        }

        /// <summary>
        /// Check if the cache contains the specified key
        /// </summary>
        /// <param name="key">缓存键</param>
        /// <param name="value">缓存值</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool TryGetValue(K key, out V value)
        {
            // This method is marked Synchronized, like Get and Add, so it takes the same lock.
            if (!cacheMap.TryGetValue(key, out LinkedListNode<ExpiringLRUCacheItem<K, V>> node))
            {
                value = default;
                return false;
            }

            if (TryRemoveIfExpired(key, node))
            {
                value = default;
                return false;
            }

            // Update LRU - put the accessed item on the queue tail
            MoveToTail(node);

            value = node.Value.Value;

            return true;
        }

        /// <summary>
        /// Remove the cache of the specified key, returns whether the key existed
        /// </summary>
        /// <param name="key">缓存键</param>
        /// <returns></returns>
        public bool Remove(K key)
        {
            // Not synchronised with Get and Add.
            if (!cacheMap.TryGetValue(key, out LinkedListNode<ExpiringLRUCacheItem<K, V>> node))
            {
                return false;
            }

            cacheMap.Remove(key);
            lruList.Remove(node);
            return true;
        }

        /// <summary>
        /// Add a cache entry, the key will be overwritten if it exists
        /// </summary>
        /// <param name="key">缓存键</param>
        /// <param name="value">缓存值</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Add(K key, V value)
        {
            Add(key, value, null);
        }

        /// <summary>
        /// Add a cache entry with the specified TTL, and the key will be overwritten if it exists
        /// </summary>
        /// <param name="key">缓存键</param>
        /// <param name="value">缓存值</param>
        /// <param name="ttl">此缓存实体的过期超时，如果是0或者负数，即表示此缓存立即过期，null则应用容器默认值</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Add(K key, V value, TimeSpan? ttl)
        {
            if (cacheMap.TryGetValue(key, out LinkedListNode<ExpiringLRUCacheItem<K, V>> existingNode))
            {
                // This key already exists
                // Maybe the existing value expires, so you can go here directly to overwrite the old value.
                // But for simplicity, keep the algorithmic behavior consistent, remove the nodes and re-add them
                lruList.Remove(existingNode);
            }
            else
            {
                // Check whether there is a expiring item
                PruneExpiredItems();

                // This key does not exist
                if (cacheMap.Count >= capacity)
                {
                    // At this point the cache is full, one must be removed and then added, make sure the cache does not exceed the capacity under any conditions
                    RemoveFirst();
                }
            }

            // Calculate the expiration timestamp
            DateTimeOffset? expirationTimestamp = ResolveExpiration(ttl);
            // A ttl of zero or less never stores the value, and any existing entry under the key
            // is removed as well.
            if (expirationTimestamp.HasValue && expirationTimestamp.Value <= DateTimeOffset.UtcNow)
            {
                // Already expired, the entry is not added
                cacheMap.Remove(key);
                return;
            }

            // Create new item
            var cacheItem = new ExpiringLRUCacheItem<K, V>(key, value, expirationTimestamp);
            var node = new LinkedListNode<ExpiringLRUCacheItem<K, V>>(cacheItem);
            // Add new items to the end of the queue
            lruList.AddLast(node);
            // The new node goes at the tail, the most recently used end.
            cacheMap[key] = node;
        }

        /// <summary>
        /// Remove the item from the head of the line
        /// </summary>
        private void RemoveFirst()
        {
            // Evicts the least recently used item, the one at the head.
            LinkedListNode<ExpiringLRUCacheItem<K, V>> node = lruList.First;
            if (node == null)
            {
                return;
            }

            lruList.RemoveFirst();
            cacheMap.Remove(node.Value.Key);
        }

        /// <summary>
        /// Empty the cache
        /// </summary>
        public void Clear()
        {
            // Not synchronised with Get and Add.
            lruList.Clear();
            cacheMap.Clear();
        }

        /// <summary>
        /// Try to remove expired items
        /// </summary>
        /// <param name="key"></param>
        /// <param name="node"></param>
        /// <returns>Returns true to remove, false to do nothing</returns>
        private bool TryRemoveIfExpired(K key, LinkedListNode<ExpiringLRUCacheItem<K, V>> node)
        {
            DateTimeOffset? expiration = node.Value.Expiration;
            if (!expiration.HasValue)
            {
                return false;
            }

            // An entry counts as expired from the exact moment of its expiry time onward.
            if (DateTimeOffset.UtcNow < expiration.Value)
            {
                return false;
            }

            // Expired Remove
            cacheMap.Remove(key);
            lruList.Remove(node);
            return true;
        }

        /// <summary>
        /// Runs only when a new key is added, so expired entries can take up space until then and
        /// the full list is scanned each time.
        /// </summary>
        private void PruneExpiredItems()
        {
            if (lruList.Count == 0)
            {
                return;
            }

            DateTimeOffset now = DateTimeOffset.UtcNow;

            // Brute force approach to find all expire items
            LinkedListNode<ExpiringLRUCacheItem<K, V>> node = lruList.First;
            while (node != null)
            {
                // The next node is captured before removal, because Remove detaches the node and
                // clears its links.
                LinkedListNode<ExpiringLRUCacheItem<K, V>> nextNode = node.Next;
                DateTimeOffset? expiration = node.Value.Expiration;
                if (expiration.HasValue && now >= expiration.Value)
                {
                    lruList.Remove(node);
                    cacheMap.Remove(node.Value.Key);
                }

                node = nextNode;
            }
        }

        /// <summary>
        /// Calculate the final expiration timestamp
        /// </summary>
        /// <param name="ttl"></param>
        /// <returns></returns>
        private DateTimeOffset? ResolveExpiration(TimeSpan? ttl)
        {
            // A per-entry ttl overrides the default; null in both means the entry never expires.
            TimeSpan? finalTtl = ttl ?? defaultTtl;
            if (finalTtl == null)
            {
                // null indicates no expires
                return null;
            }

            if (finalTtl <= TimeSpan.Zero)
            {
                // The current has expired when negative
                return DateTimeOffset.UtcNow;
            }

            return DateTimeOffset.UtcNow.Add(finalTtl.Value);
        }

        /// <summary>
        /// Move an item to the tail
        /// </summary>
        /// <param name="node"></param>
        private void MoveToTail(LinkedListNode<ExpiringLRUCacheItem<K, V>> node)
        {
            // Moving the same node object keeps the dictionary reference valid.
            lruList.Remove(node);
            lruList.AddLast(node);
        }

        /// <summary>
        /// All keys of the cache
        /// </summary>
        public List<K> Keys => new List<K>(cacheMap.Keys);
    }
}
