/*
 * Limits how many transactions load at once. Exec queues a transaction with its task token, then
 * starts waiting ones in arrival order while the running count is below capacity. Each finished
 * load lowers the count and drains again. For example, with capacity 2, three Exec calls start two
 * loads right away and the third waits until one finishes. A capacity of 0 starts nothing.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace LanvoBex.Mobile.DataSync.Lite
{
    public class SlidingWindow
    {
        private int _windowCapacity;
        private List<Tuple<SyncTransaction, CancellationToken>> _waiting;
        /// <summary>
        /// Count of loads currently running. It is changed with Interlocked because the completion
        /// continuations run outside the lock.
        /// </summary>
        private volatile int _windowSize;
        private object _lock = new object();

        internal SlidingWindow(int windowCapacity)
        {
            _windowCapacity = windowCapacity;
            _waiting = new List<Tuple<SyncTransaction, CancellationToken>>();
        }

        public void Exec(SyncTransaction syncTransaction, CancellationToken cancellationToken = default, CancellationToken taskToken = default)
        {
            lock(_lock)
            {
                var entry = new Tuple<SyncTransaction, CancellationToken>(syncTransaction, taskToken);
                _waiting.Add(entry);
                // Cancelling removes the item only while it is still waiting. The callback runs
                // under the lock, and the registration is never disposed.
                cancellationToken.Register(() => { lock (_lock) { _waiting.Remove(entry); } });
                // Drain takes the same lock again, which is allowed because Monitor locks are
                // re-entrant on the same thread.
                Drain();
            }
        }

        private void Drain()
        {
            lock (_lock)
            {
                while (_waiting.Count > 0 && _windowSize < _windowCapacity)
                {
                    var item = _waiting[0];
                    _waiting.RemoveAt(0);
                    // The count goes up before the load starts, so a load that finishes at once
                    // still sees itself counted.
                    Interlocked.Increment(ref _windowSize);
                    (SyncTransaction transaction, CancellationToken token) = item;
                    // The continuation runs whether the load succeeded, faulted or was cancelled,
                    // so a failed transaction still frees its slot.
                    transaction.LoadAsync(token).ContinueWith(task =>
                    {
                        Interlocked.Decrement(ref _windowSize);
                        Drain();
                    });
                }
            }
        }
    }
}
