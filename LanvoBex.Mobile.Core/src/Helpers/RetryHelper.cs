/*
 * Runs an action repeatedly until one attempt completes without throwing. The synchronous Retry
 * and the Task-only RetryAsync rethrow the last exception when all attempts fail. The
 * value-returning RetryAsync tracks each failure and returns defaultValue instead.
 */
using System;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.Helpers
{
    /// <summary>
    /// 包含重试的帮助类
    /// </summary>
    public static class RetryHelper
    {
        /// <summary>
        /// 重试几次的封装
        /// </summary>
        /// <param name="action">委托主体</param>
        /// <param name="retryCount">失败次数</param>
        public static void Retry(Action action, int retryCount = 2)
        {
            Exception exception = null;
            int count = 0;

            // retryCount is the total number of tries, so the default of 2 runs the action at most
            // twice. A count of zero or less never runs it and throws nothing.
            while (count < retryCount)
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    exception = ex;
                    count++;
                    continue;
                }
                // Reached only when the action completes, which ends the retries.
                break;
            }

            if (count == retryCount && exception != null)
            {
                throw exception;
            }
        }

        /// <summary>
        /// 重试几次的封装
        /// </summary>
        /// <param name="action">任务主体</param>
        /// <param name="retryCount">失败次数</param>
        public static async Task<TValue> RetryAsync<TValue>(Func<Task<TValue>> action, int retryCount, TValue defaultValue)
        {
            var attempts = 0;

            while (attempts < retryCount)
            {
                try
                {
                    // The first successful result is returned at once.
                    return await action();
                }
                catch (Exception e)
                {
                    e.Track();
                    if (attempts >= retryCount)
                        throw;

                    attempts++;
                }
            }

            // Reached when every attempt threw or when retryCount is zero or less.
            return defaultValue;
        }

        /// <summary>
        /// 重试几次的封装
        /// </summary>
        /// <param name="action">任务主体</param>
        /// <param name="retryCount">失败次数</param>
        public static async Task RetryAsync(Func<Task> action, int retryCount)
        {
            var attempts = 0;

            // For example, with retryCount 3, failures on attempts 0 and 1 are counted and a
            // failure on attempt 2 is rethrown.
            while (attempts < retryCount)
            {
                try
                {
                    await action();
                }
                catch (Exception e)
                {
                    e.Track();
                    // The last attempt's failure is rethrown, so the caller is told when every
                    // attempt failed.
                    if (attempts >= retryCount - 1)
                        throw;

                    attempts++;
                    continue;
                }
                break;
            }
        }
    }
}
