/*
 * Runs transactions one at a time, in the order they arrive. Exec enqueues a transaction and
 * either starts a drain loop or returns the task of the loop already running, so callers await the
 * loop that will process their work. When capacity is positive and the queue already holds more
 * than capacity waiting items, the new transaction is dropped and a completed task is returned.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.DataSync.Lite
{
    /// <summary>
    /// 在一个上下文环境中，依次发送同步请求
    /// </summary>
    public class SyncBucket
    {
        private int _capacity;
        private Queue<Tuple<SyncTransaction, CancellationToken>> _queue = new Queue<Tuple<SyncTransaction, CancellationToken>>();
        private readonly object _sync = new object();
        private bool _draining;
        private Task _drainTask = Task.CompletedTask;

        internal SyncBucket(int capacity)
        {
            this._capacity = capacity;
        }

        public Task Exec(SyncTransaction syncTransaction, CancellationToken cancellationToken)
        {
            lock (_sync)
            {
                // The count excludes the transaction being loaded. With capacity 2, a third
                // waiting item is still accepted and a fourth is dropped.
                if (_capacity > 0 && _queue.Count > _capacity)
                {
                    return Task.CompletedTask;
                }
                _queue.Enqueue(new Tuple<SyncTransaction, CancellationToken>(syncTransaction, cancellationToken));
                // Only one drain loop runs at a time; later callers share the running loop's task.
                if (!_draining)
                {
                    _draining = true;
                    _drainTask = Drain();
                }
                return _drainTask;
            }
        }


        private async Task Drain()
        {
            while (true)
            {
                Tuple<SyncTransaction, CancellationToken> actual;
                lock (_sync)
                {
                    if (!_queue.TryDequeue(out actual))
                    {
                        // The flag is cleared under the same lock that Exec uses, so a transaction
                        // enqueued after this point starts a new loop.
                        _draining = false;
                        return;
                    }
                }
                try
                {
                    await actual.Item1.LoadAsync(actual.Item2);
                }
                catch
                {
                    lock (_sync)
                    {
                        // Work queued behind the failed transaction still runs, in a new loop.
                        _draining = _queue.Count > 0;
                        if (_draining) _drainTask = Drain();
                    }
                    // The failed loop's task faults, so every caller that received it sees this
                    // exception, even when its own transaction was not the one that failed.
                    throw;
                }
            }
        }
    }
}
