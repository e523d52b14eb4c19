using System;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.Helpers
{
    /// <summary>
    /// Runs an asynchronous call to completion from synchronous code.
    /// </summary>
    public static class AsyncHelper
    {
        public static T RunSync<T>(Func<Task<T>> func)
        {
            return Task.Run(func).GetAwaiter().GetResult();
        }

        public static void RunSync(Func<Task> func)
        {
            Task.Run(func).GetAwaiter().GetResult();
        }
    }
}
