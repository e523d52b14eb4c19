/*
 * Keeps an in-memory key/value cache in one static concurrent dictionary, so every instance of the
 * service reads and writes the same entries. Reads check the stored entry's generic type and its
 * ExpirationOffset against local DateTime.Now, and evict the entry on the spot when either check
 * fails. Expiry is therefore lazy and happens only when an entry is accessed. The GetOrAdd family
 * runs the factory only after a miss and outside any lock, then inserts with
 * ConcurrentDictionary.GetOrAdd so that an entry inserted concurrently wins. The Set family builds
 * a CacheEntry and overwrites any existing entry for the key unconditionally.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;
namespace LanvoBex.Mobile.Service.Implements.Remote
{
    public class DefaultCacheService : ICacheService
    {
        #region 作用
        /// <示例>
        /// 线程安全的缓存（内存级）
        /// </示例>
        private readonly static ConcurrentDictionary<string, CacheEntry> Container = new ConcurrentDictionary<string, CacheEntry>();

        /// <summary>
        /// 获取缓存项
        /// </summary>
        /// <typeparam name="TValue">缓存类型</typeparam>
        /// <param name="key">缓存Key</param>
        /// <returns>返回缓存项</returns>
        public TValue Get<TValue>(string key)
        {
            // A missing key yields default(TValue), for example null for reference types or 0 for
            // int, which callers cannot tell apart from a stored default value.
            if (!Container.TryGetValue(key, out CacheEntry cacheEntry)) return default;
            // A type mismatch evicts the entry: a value stored with Set<int>("k", 5) and read with
            // Get<string>("k") is removed and null is returned, so a later Get<int>("k") also
            // misses.
            if (!(cacheEntry is CacheEntry<TValue> result))
            {
                Remove(key);
                return default;
            }
            // An entry with a null ExpirationOffset never expires; otherwise it counts as expired
            // once the offset is earlier than local DateTime.Now, and it is removed so the next
            // read misses at once.
            if (result.ExpirationOffset != null && result.ExpirationOffset < DateTime.Now)
            {
                Remove(key);
                return default;
            }
            return result.Value;
        }

        /// <summary>
        /// 获取缓存项，如果不存在时则设置
        /// </summary>
        /// <typeparam name="TValue">缓存类型</typeparam>
        /// <param name="key">缓存Key</param>
        /// <param name="factory">缓存值工厂</param>
        /// <returns>返回缓存项</returns>
        public TValue GetOrAdd<TValue>(string key, Func<TValue> factory)
        {
            // A hit needs the key, a matching generic type and an absent or not yet passed
            // ExpirationOffset, the same test Get applies, but nothing is evicted on this fast
            // path.
            if (Container.TryGetValue(key, out CacheEntry cacheEntry) && cacheEntry is CacheEntry<TValue> result
                && (result.ExpirationOffset == null || result.ExpirationOffset >= DateTime.Now)
            ) return result.Value;
            // Clears any stale or wrongly typed entry before rebuilding; removing an absent key
            // simply returns false.
            Remove(key);
            // The factory runs without a lock, so concurrent misses on the same key may each
            // invoke it.
            TValue value = factory();
            // GetOrAdd keeps an entry that another caller inserted after the removal and returns
            // that value, discarding the one just produced; the new entry is built without a
            // timeout argument.
            return (Container.GetOrAdd(key, new CacheEntry<TValue>(key, value)) as CacheEntry<TValue>).Value;
        }

        /// <summary>
        /// 获取缓存项（异步），如果不存在时则设置
        /// </summary>
        /// <typeparam name="TValue">缓存类型</typeparam>
        /// <param name="key">缓存Key</param>
        /// <param name="factory">缓存值工厂</param>
        /// <returns>返回缓存项</returns>
        public async Task<TValue> GetOrAddAsync<TValue>(string key, Func<Task<TValue>> factory)
        {
            if (Container.TryGetValue(key, out CacheEntry cacheEntry) && cacheEntry is CacheEntry<TValue> result
                && (result.ExpirationOffset == null || result.ExpirationOffset >= DateTime.Now)
            ) return result.Value;
            Remove(key);
            // Awaiting the factory leaves a window in which other callers can insert the key; the
            // GetOrAdd below settles it in favour of whichever entry was inserted first.
            TValue value = await factory();
            return (Container.GetOrAdd(key, new CacheEntry<TValue>(key, value)) as CacheEntry<TValue>).Value;
        }

        /// <summary>
        /// 获取缓存项（异步），如果不存在时则设置
        /// </summary>
        /// <typeparam name="TValue">缓存类型</typeparam>
        /// <param name="key">缓存Key</param>
        /// <param name="factory">缓存值工厂</param>
        /// <param name="timeout">相对过期时间，形式比如 TimeSpan.FromMinutes(2)</param>
        /// <returns>返回缓存项</returns>
        public async Task<TValue> GetOrAddAsync<TValue>(string key, Func<Task<TValue>> factory, TimeSpan timeout)
        {
            if (Container.TryGetValue(key, out CacheEntry cacheEntry) && cacheEntry is CacheEntry<TValue> result
                && (result.ExpirationOffset == null || result.ExpirationOffset >= DateTime.Now)
            ) return result.Value;
            Remove(key);
            TValue value = await factory();
            // The relative timeout is handed to CacheEntry only when an entry is created on a
            // miss; a hit returns the existing entry and leaves its expiry as it was.
            return (Container.GetOrAdd(key, new CacheEntry<TValue>(key, value, timeout)) as CacheEntry<TValue>).Value;
        }

        /// <summary>
        /// 获取缓存项（异步），如果不存在时则设置
        /// </summary>
        /// <typeparam name="TValue">缓存类型</typeparam>
        /// <param name="key">缓存Key</param>
        /// <param name="factory">缓存值工厂（异步）</param>
        /// <param name="validate">验证函数</param>
        /// <param name="timeout">相对过期时间，形式比如 TimeSpan.FromMinutes(2)</param>
        /// <returns>返回缓存项</returns>
        public async Task<TValue> GetOrAddAsync<TValue>(string key, Func<Task<TValue>> factory, Func<TValue, bool> validate, TimeSpan timeout)
        {
            if (Container.TryGetValue(key, out CacheEntry cacheEntry) && cacheEntry is CacheEntry<TValue> result
                && (result.ExpirationOffset == null || result.ExpirationOffset >= DateTime.Now)
            ) return result.Value;
            Remove(key);
            TValue value = await factory();
            // Only an explicit true from validate caches the value: a null validate gives null !=
            // true, and a false result does the same, so both return default and store nothing.
            if (validate?.Invoke(value) != true)
            {
                // Also drops any entry that another caller stored for the key while the factory
                // was being awaited.
                Remove(key);
                return default;
            }
            return (Container.GetOrAdd(key, new CacheEntry<TValue>(key, value, timeout)) as CacheEntry<TValue>).Value;
        }

        /// <summary>
        /// 获取缓存项（异步），如果不存在时则设置
        /// </summary>
        /// <typeparam name="TValue">缓存类型</typeparam>
        /// <param name="key">缓存Key</param>
        /// <param name="factory">缓存值工厂</param>
        /// <param name="timeout">绝对过期时间，形式比如 DateTime.Now.AddMinutes(2)</param>
        /// <param name="isUtcTime">是否时<see cref="DateTime.UtcNow"/>时间，默认为 true</param>
        /// <returns>返回缓存项</returns>
        public async Task<TValue> GetOrAddAsync<TValue>(string key, Func<Task<TValue>> factory, DateTime timeout, bool isUtcTime = true)
        {
            if (Container.TryGetValue(key, out CacheEntry cacheEntry) && cacheEntry is CacheEntry<TValue> result
                && (result.ExpirationOffset == null || result.ExpirationOffset >= DateTime.Now)
            ) return result.Value;
            Remove(key);
            TValue value = await factory();
            // The absolute DateTime is passed to CacheEntry as given.
            return (Container.GetOrAdd(key, new CacheEntry<TValue>(key, value, timeout)) as CacheEntry<TValue>).Value;
        }

        /// <summary>
        /// 设置缓存项
        /// </summary>
        /// <typeparam name="TValue">缓存类型</typeparam>
        /// <param name="key">缓存Key</param>
        /// <param name="factory">缓存值工厂</param>
        /// <returns>返回缓存项</returns>
        public TValue Set<TValue>(string key, Func<TValue> factory)
        {
            // The factory always runs, even when the key already holds a live entry, because Set
            // replaces rather than checks.
            TValue value = factory();
            return Set(key, value);
        }

        /// <summary>
        /// 设置缓存项
        /// </summary>
        /// <typeparam name="TValue">缓存类型</typeparam>
        /// <param name="key">缓存Key</param>
        /// <param name="value">缓存值</param>
        /// <returns>返回缓存项</returns>
        public TValue Set<TValue>(string key, TValue value)
        {
            CacheEntry<TValue> cacheEntry = new CacheEntry<TValue>(key, value);
            return Set(cacheEntry);
        }

        /// <summary>
        /// 设置缓存项
        /// </summary>
        /// <typeparam name="TValue">缓存类型</typeparam>
        /// <param name="key">缓存Key</param>
        /// <param name="factory">缓存值工厂</param>
        /// <param name="timeout">相对过期时间，形式比如 TimeSpan.FromMinutes(2)</param>
        /// <returns>返回缓存项</returns>
        public TValue Set<TValue>(string key, Func<TValue> factory, TimeSpan timeout)
        {
            TValue value = factory();
            return Set(key, value, timeout);
        }

        /// <summary>
        /// 设置缓存项
        /// </summary>
        /// <typeparam name="TValue">缓存类型</typeparam>
        /// <param name="key">缓存Key</param>
        /// <param name="value">缓存值</param>
        /// <param name="timeout">相对过期时间，形式比如 TimeSpan.FromMinutes(2)</param>
        /// <returns>返回缓存项</returns>
        public TValue Set<TValue>(string key, TValue value, TimeSpan timeout)
        {
            CacheEntry<TValue> cacheEntry = new CacheEntry<TValue>(key, value, timeout);
            return Set(cacheEntry);
        }

        /// <summary>
        /// 设置缓存项
        /// </summary>
        /// <typeparam name="TValue">缓存类型</typeparam>
        /// <param name="key">缓存Key</param>
        /// <param name="factory">缓存值工厂</param>
        /// <param name="timeout">绝对过期时间，形式比如 DateTime.Now.AddMinutes(2)</param>
        /// <param name="isUtcTime">是否时<see cref="DateTime.UtcNow"/>时间，默认为 true</param>
        /// <returns>返回缓存项</returns>
        public TValue Set<TValue>(string key, Func<TValue> factory, DateTime timeout, bool isUtcTime = true)
        {
            TValue value = factory();
            return Set(key, value, timeout, isUtcTime: true);
        }

        /// <summary>
        /// 设置缓存项
        /// </summary>
        /// <typeparam name="TValue">缓存类型</typeparam>
        /// <param name="key">缓存Key</param>
        /// <param name="value">缓存值</param>
        /// <param name="timeout">绝对过期时间，形式比如 DateTime.Now.AddMinutes(2)</param>
        /// <param name="isUtcTime">是否时<see cref="DateTime.UtcNow"/>时间，默认为 true</param>
        /// <returns>返回缓存项</returns>
        public TValue Set<TValue>(string key, TValue value, DateTime timeout, bool isUtcTime = true)
        {
            CacheEntry<TValue> cacheEntry = new CacheEntry<TValue>(key, value, timeout);
            return Set(cacheEntry);
        }

        /// <summary>
        /// 设置缓存项
        /// </summary>
        /// <typeparam name="TValue">缓存类型</typeparam>
        /// <param name="cacheEntry">缓存入口</param>
        /// <returns>返回缓存项</returns>
        public TValue Set<TValue>(CacheEntry<TValue> cacheEntry)
        {
            // AddOrUpdate stores the given entry whether or not the key exists, so the last writer
            // wins and any earlier value, value type or expiry for the key is discarded.
            Container.AddOrUpdate(cacheEntry.Key, _ => cacheEntry, (_, _) => cacheEntry);
            // Returns the value just stored, not the one it replaced.
            return cacheEntry.Value;
        }

        /// <summary>
        /// 删除缓存项
        /// </summary>
        /// <param name="key">缓存Key</param>
        /// <returns></returns>
        public bool Remove(string key)
        {
            // True only when this call removed an entry; false for a key that was absent or that
            // another caller removed first.
            return Container.TryRemove(key, out _);
        }

        /// <summary>
        /// 清除所有缓存
        /// </summary>
        public void Clear()
        {
            // Empties the static store, so the effect reaches every instance of the service at
            // once.
            Container.Clear();
        }
        #endregion
    }
}
