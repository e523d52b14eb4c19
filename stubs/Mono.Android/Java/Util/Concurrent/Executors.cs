// Stand-in for Java.Util.Concurrent.Executors and IExecutorService: executors that run work on threads of their
// own; a single-thread executor runs what it is given one at a time, in order.
using System.Collections.Concurrent;
using System.Threading;

namespace Java.Util.Concurrent
{
    public interface IExecutorService : IExecutor
    {
        void Shutdown();

        bool IsShutdown { get; }
    }

    public static class Executors
    {
        public static IExecutorService NewSingleThreadExecutor() => new SingleThreadExecutor();

        private sealed class SingleThreadExecutor : Java.Lang.Object, IExecutorService
        {
            private readonly BlockingCollection<Java.Lang.IRunnable> _queue = new BlockingCollection<Java.Lang.IRunnable>();

            public SingleThreadExecutor()
            {
                new Thread(() =>
                {
                    foreach (var command in _queue.GetConsumingEnumerable()) command.Run();
                }) { IsBackground = true, Name = "executor" }.Start();
            }

            public bool IsShutdown => _queue.IsAddingCompleted;

            public void Execute(Java.Lang.IRunnable command) => _queue.Add(command);

            public void Shutdown() => _queue.CompleteAdding();
        }
    }
}
