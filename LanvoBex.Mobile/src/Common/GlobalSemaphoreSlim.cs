/*
 * Hands out one shared SemaphoreSlim per string key, kept for the life of the process.
 */
using System.Collections.Concurrent;
using System.Threading;

namespace LanvoBex.Mobile.Common
{
    public static class GlobalSemaphoreSlim
    {
        private static readonly ConcurrentDictionary<string, SemaphoreSlim> _container =
            new ConcurrentDictionary<string, SemaphoreSlim>();

        /// <summary>
        /// 根据唯一键得到一个对象实例
        /// </summary>
        /// <param name="key">唯一键</param>
        /// <param name="initialCount">已授予的信号初始数量</param>
        /// <param name="maxCount">限制并发任务数量</param>
        /// <returns></returns>
        public static SemaphoreSlim GetInstance(string key, int initialCount = 1, int maxCount = 1)
        {
            // Counts passed after the first call for a key are ignored; the stored semaphore keeps
            // its original limits.
            return _container.GetOrAdd(key, _ => new SemaphoreSlim(initialCount, maxCount));
        }
    }
}
