// Stand-in for Xamarin.Essentials (MainThread): runs work through a dispatcher hook the host may set.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class MainThread
    {
        /// <summary>Runs an action on the main thread. The host may replace it; by default the action runs at once.</summary>
        public static Action<Action> Dispatcher { get; set; } = action => action();

        /// <summary>Tells whether the calling thread is the main thread. By default every thread counts as main.</summary>
        public static Func<bool> IsMainThreadCheck { get; set; } = () => true;

        public static bool IsMainThread => IsMainThreadCheck();

        public static void BeginInvokeOnMainThread(Action action)
        {
            if (IsMainThread) action();
            else Dispatcher(action);
        }

        public static Task InvokeOnMainThreadAsync(Action action) =>
            InvokeOnMainThreadAsync(() => { action(); return true; });

        public static Task<T> InvokeOnMainThreadAsync<T>(Func<T> func)
        {
            if (IsMainThread) return Task.FromResult(func());
            var tcs = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            Dispatcher(() =>
            {
                try { tcs.TrySetResult(func()); }
                catch (Exception ex) { tcs.TrySetException(ex); }
            });
            return tcs.Task;
        }

        public static Task InvokeOnMainThreadAsync(Func<Task> funcTask) =>
            InvokeOnMainThreadAsync(async () => { await funcTask().ConfigureAwait(false); return true; });

        public static Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> funcTask)
        {
            if (IsMainThread) return funcTask();
            var tcs = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            Dispatcher(async () =>
            {
                try { tcs.TrySetResult(await funcTask().ConfigureAwait(false)); }
                catch (Exception ex) { tcs.TrySetException(ex); }
            });
            return tcs.Task;
        }

        public static Task<SynchronizationContext> GetMainThreadSynchronizationContextAsync() =>
            Task.FromResult<SynchronizationContext>(new MainThreadSynchronizationContext());

        /// <summary>Posts through the dispatcher hook.</summary>
        sealed class MainThreadSynchronizationContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => BeginInvokeOnMainThread(() => d(state));

            public override void Send(SendOrPostCallback d, object state) =>
                InvokeOnMainThreadAsync(() => d(state)).GetAwaiter().GetResult();

            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
