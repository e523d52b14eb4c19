using System;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Interfaces
{
    /// <summary>
    /// 内存缓存
    /// </summary>
    public interface ICacheService
    {
        /// <summary>
        /// 获取缓存项，不存在或已过期时由工厂取值并缓存到 timeout 之后
        /// </summary>
        Task<TValue> GetOrAddAsync<TValue>(string key, Func<Task<TValue>> factory, TimeSpan timeout);

        /// <summary>
        /// 清空所有缓存项
        /// </summary>
        void Clear();
    }
}
