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

        internal SyncBucket(int capacity)
        {
            this._capacity = capacity;
        }

        public Task Exec(SyncTransaction syncTransaction, CancellationToken cancellationToken)
        {
            // A positive capacity drops new work once the queue holds more than that many items,
            // returning a task that is already complete. The check is off by one, so capacity + 1
            // items can be queued.
            if (_capacity > 0 && _queue.Count > _capacity)
            {
                return Task.CompletedTask;
            }
            _queue.Enqueue(new Tuple<SyncTransaction, CancellationToken>(syncTransaction, cancellationToken));
            // Each call starts its own drain loop over a shared queue that has no lock, so two
            // concurrent callers can run items out of order or at the same time.
            return Drain();
        }


        private async Task Drain()
        {
            while (_queue.TryDequeue(out var actual))
            {
                await actual.Item1.LoadAsync(actual.Item2);
            }
        }
    }
}
