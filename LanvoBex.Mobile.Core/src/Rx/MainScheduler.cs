/*
 * Rx scheduler that runs work on the app's main thread through one shared instance. The first
 * Schedule call fetches the main thread's synchronization context and wraps it in a
 * SynchronizationContextScheduler, and every later call reuses that scheduler.
 */
using System;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Threading;
using Xamarin.Essentials;

namespace LanvoBex.Mobile.Core.Rx
{
    public class MainScheduler : LocalScheduler
    {
        static volatile SynchronizationContextScheduler _mainScheduler;

        public static MainScheduler Instance => _instanceLazy.Value;

        static Lazy<MainScheduler> _instanceLazy = new Lazy<MainScheduler>(() => new MainScheduler());

        static object _lockObj = new object();

        public override IDisposable Schedule<TState>(TState state, TimeSpan dueTime, Func<IScheduler, TState, IDisposable> action)
        {
            // Double-checked locking: only the first callers enter the lock, and the volatile
            // field makes the built scheduler visible to other threads.
            if (_mainScheduler == null)
            {
                lock (_lockObj)
                {
                    if (_mainScheduler == null)
                    {
                        var task = MainThread.GetMainThreadSynchronizationContextAsync();
                        // Blocks the calling thread until the main-thread context is available.
                        task.Wait();

                        var newScheduler = new SynchronizationContextScheduler(task.Result);
                        Interlocked.CompareExchange(ref _mainScheduler, newScheduler, null);
                    }
                }
            }

            return _mainScheduler.Schedule(state, dueTime, action);
        }
    }
}
