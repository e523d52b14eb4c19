/*
 * A SyncMachine is a one-shot batch of workers tied to a SyncClient. Its constructor pauses the
 * client's background loop. ExecuteBackgroud releases that pause and queues the batch, while
 * ExecuteEagerlyAsync releases it and runs the batch now, together with the drained queue. Each
 * execute call releases one pause, so a machine that is never executed leaves the loop paused.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.DataSync.Worker;

namespace LanvoBex.Mobile.DataSync.Client
{
    public class SyncMachine
    {
        private SyncClient _client;
        private List<SyncWorker> _syncWorkers;

        private SyncMachine(Builder builder)
        {
            _syncWorkers = builder._syncWorkers ?? new List<SyncWorker>();
            _client = builder._client;
            PuaseTask();
        }


        public void ExecuteBackgroud()
        {
            RestoreTask();
            _client.PutWorkers(_syncWorkers.ToArray());
        }

        public Task<SyncResult> ExecuteEagerlyAsync()
        {
            RestoreTask();
            return _client.ExecuteEagerlyAsync(_syncWorkers, true);
        }

        /// <summary>
        /// Adds the batch size to the client's current queue length; workers the loop is running at
        /// that moment are not counted.
        /// </summary>
        public int Count => _syncWorkers.Count + _client.BgWorkersCount;


        private void PuaseTask()
        {
            _client.PauseBackground();
        }

        private void RestoreTask()
        {
            _client.RestoreBackground();
        }

        public class Builder
        {
            internal List<SyncWorker> _syncWorkers = new List<SyncWorker>();
            internal SyncClient _client;

            public Builder(SyncClient client)
            {
                _client = client;
            }

            public Builder addSyncWorker(SyncWorker worker)
            {
                // Skips null, whereas addSyncWorkers copies the given list as it is, including
                // null entries.
                if (worker != null) _syncWorkers.Add(worker);
                return this;
            }

            public Builder addSyncWorkers(List<SyncWorker> workers)
            {
                if (workers != null)
                {
                    _syncWorkers.AddRange(workers);
                }

                return this;
            }

            public SyncMachine Create()
            {
                return new SyncMachine(this);
            }
        }
    }

    /// <summary>
    /// Outcome counts from an eager run.
    /// </summary>
    public class SyncResult
    {
        public int SucceedCount { get; }
        public int FailedCount { get; }

        internal SyncResult(int succeedCount, int failedCount)
        {
            SucceedCount = succeedCount;
            FailedCount = failedCount;
        }
    }
}
