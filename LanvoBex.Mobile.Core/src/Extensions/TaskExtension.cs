using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Authentication;
using System.Threading.Tasks;
using SQLite;

namespace LanvoBex.Mobile.Core.Extensions
{
    public static class TaskExtension
    {
        /// <summary>
        /// Any exception yields default(T), so callers cannot tell a failure from a real default
        /// result; as in the non-generic overload, unexpected errors are tracked when
        /// trackException is true.
        /// </summary>
        public static async Task<T> IgnoreExceptionAsync<T>(this Task<T> task, bool trackException = true)
        {
            try
            {
                return await task;
            }
            catch (TaskCanceledException)
            {
                //被取消了的请求属于正常控制（例如：用户取消某个操作），无需处理
            }
            catch (OperationCanceledException)
            {
                //被取消了的请求属于正常控制（例如：用户取消某个操作），无需处理
            }
            catch (AuthenticationException)
            {
                //AuthenticationException异常类型属于正常场景，无需处理
            }
            catch (Exception e)
            {
                if (trackException)
                    e.Track();
            }

            return default(T);
        }

        /// <summary>
        /// As IgnoreExceptionAsync, but with returnDefault a failed task gives a new T instead of
        /// null, so the caller can read it at once.
        /// </summary>
        public static async Task<T> IgnoreExceptionAsync<T>(this Task<T> task, bool returnDefault, bool trackException = true) where T : new()
        {
            var result = await task.IgnoreExceptionAsync(trackException);
            return result == null && returnDefault ? new T() : result;
        }

        /// <summary>
        /// Lets the task run on without waiting for it; a failure is tracked rather than lost.
        /// </summary>
        public static async void FireAndForget(this Task task)
        {
            try
            {
                await task;
            }
            catch (Exception exception)
            {
                exception.Track();
            }
        }

        public static async Task IgnoreExceptionAsync(this Task task, bool trackException = true)
        {
            try
            {
                await task;
            }
            catch (TaskCanceledException)
            {
                //被取消了的请求属于正常控制（例如：用户取消某个操作），无需处理
            }
            catch (OperationCanceledException)
            {
                //被取消了的请求属于正常控制（例如：用户取消某个操作），无需处理
            }
            catch (AuthenticationException)
            {
                //AuthenticationException异常类型属于正常场景，无需处理
            }
            catch (Exception e)
            {
                // Only unexpected exceptions are tracked; cancellation and authentication failures
                // are swallowed silently.
                if (trackException)
                    e.Track();
            }
        }

        /// <summary>
        /// Loads the whole query result into memory first; ToDictionary throws on a duplicate key.
        /// </summary>
        public static async Task<Dictionary<TKey, TValue>> ToDictionaryAsync<TObject, TKey, TValue>(
            this AsyncTableQuery<TObject> query, Func<TObject, TKey> keySelector, Func<TObject, TValue> valueSelector)
            where TObject : class, new()
        {
            var list = await query.ToListAsync();
            return list.ToDictionary(keySelector, valueSelector);
        }
    }
}
