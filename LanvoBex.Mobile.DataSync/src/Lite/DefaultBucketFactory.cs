/*
 * Hands out named SyncBucket and SlidingWindow instances, creating each one on the first request
 * for its name. The instances are cached in static dictionaries, so every factory instance sees
 * the same objects. The first lookup takes no lock; on a miss the name is looked up again under
 * the lock before an instance is created. Capacity comes from the preset tables, and any unknown
 * name falls back to the Default preset.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace LanvoBex.Mobile.DataSync.Lite
{
    /// <summary>
    /// 默认顺序依赖管理工厂
    /// </summary>
    public class DefaultBucketFactory : IBucketFactory
    {
        private static readonly ConcurrentDictionary<string, SyncBucket> _buckets = new ConcurrentDictionary<string, SyncBucket>();

        private static readonly ConcurrentDictionary<string, SlidingWindow> _slidingWindows = new ConcurrentDictionary<string, SlidingWindow>();

        private object _lock = new object();

        /// <summary>
        /// 获取默认依赖桶
        /// </summary>
        public SyncBucket GetBucket(string bucketName)
        {
            if (_buckets.TryGetValue(bucketName, out var bucket))
            {
                return bucket;
            }

            lock (_lock)
            {
                // Another caller may have added this name between the unlocked lookup and taking
                // the lock, so the existing bucket is returned instead of creating a second one.
                if (_buckets.TryGetValue(bucketName, out var existingBucket))
                {
                    return existingBucket;
                }

                // An unknown name such as "orders" takes the Default capacity of 0, which
                // SyncBucket treats as having no queue limit.
                if (!BucketPreset.Presets.TryGetValue(bucketName, out var capacity))
                {
                    capacity = BucketPreset.Presets[BucketPreset.Default];
                }

                bucket = new SyncBucket(capacity);
                _buckets.TryAdd(bucketName, bucket);
                return bucket;
            }
           
        }

        /// <summary>
        /// 获取默认滑动窗口
        /// </summary>
        public SlidingWindow GetSlidingWindow(string windowName)
        {
            if (_slidingWindows.TryGetValue(windowName, out var window))
            {
                return window;
            }

            lock(_lock)
            {
                if (_slidingWindows.TryGetValue(windowName, out var existingWindow))
                {
                    return existingWindow;
                }

                // An unknown window name takes the Default capacity of 2, so at most two
                // transactions load at once in that window.
                if (!SlidingWindowPreset.Presets.TryGetValue(windowName, out var capacity))
                {
                    capacity = SlidingWindowPreset.Presets[SlidingWindowPreset.Default];
                }

                window = new SlidingWindow(capacity);
                _slidingWindows.TryAdd(windowName, window);
                return window;
            }
        }
    }
}
