/*
 * Runs a single background loop, started by the constructor, that dequeues SyncWorkers one at a
 * time, waits for each to finish and raises WorkerCompleted after each success. A pause depth
 * changed by PauseBackground and RestoreBackground halts the loop while it is positive, with the
 * loop polling every 100 ms, so each pause needs a matching restore. ExecuteEagerlyAsync drains
 * the queue into its own list during a brief pause, then runs that list on a thread-pool task and
 * counts the outcomes. Close empties the queue and cancels the token that ends the loop.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.DataSync.Worker;

namespace LanvoBex.Mobile.DataSync.Client
{
    public class SyncClient
    {
        /// <summary>
        /// 静态任务队列
        /// </summary>
        private ConcurrentQueue<SyncWorker> _syncWorkers = new ConcurrentQueue<SyncWorker>();

        private CancellationTokenSource _workersCancleToken = new CancellationTokenSource();

        /// <summary>
        /// Pauses nest. For example, two machines created give a depth of 2, and after one executes
        /// the depth is 1, so the loop stays paused.
        /// </summary>
        private int _pauseDeep = 0;

        internal SyncClient()
        {
            Execute();
        }

        private void Execute()
        {
            // The token passed to Task.Run only prevents the loop from starting if cancellation
            // has already been requested; after that, the while condition checks the token on each
            // pass.
            Task.Run(() =>
            {
                while (!_workersCancleToken.IsCancellationRequested)
                {
                    if (_pauseDeep > 0)
                    {
                        Thread.Sleep(100);
                        continue;
                    }


                    if (_syncWorkers.TryDequeue(out var worker))
                    {
                        try
                        {
                            // The blocking Wait runs workers strictly one after another. Any
                            // exception from the worker or from a WorkerCompleted handler is
                            // swallowed, so the event is raised only for workers that finished
                            // without throwing.
                            worker.StartSyncWorkAsync().Wait();
                            WorkerCompleted?.Invoke(worker);
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                    else
                    {
                        // When the queue is empty, the loop polls every 100 ms instead of
                        // blocking.
                        Thread.Sleep(100);
                    }
                }
            }, _workersCancleToken.Token);
        }

        internal void PutWorker(SyncWorker worker)
        {
            // Null workers are dropped here, so the queue never holds null.
            if (worker != null) _syncWorkers.Enqueue(worker);
        }

        internal void PutWorkers(SyncWorker[] workers)
        {
            // The array itself must not be null; null entries inside it are skipped by PutWorker.
            foreach (var syncWorker in workers)
            {
                PutWorker(syncWorker);
            }
        }

        internal void PauseBackground()
        {
            Interlocked.Increment(ref _pauseDeep);
        }

        internal void RestoreBackground()
        {
            Interlocked.Decrement(ref _pauseDeep);
        }

        internal Task<SyncResult> ExecuteEagerlyAsync(IList<SyncWorker> workers, bool containsBg)
        {
            return Task.Run<SyncResult>(() =>
            {
                var succeedWorkerCount = 0;
                var failedWorkerCount = 0;
                // The pause keeps the loop from dequeuing while the queue is moved into the local
                // list. Restore comes before the workers run, so the loop can pick up work queued
                // later.
                PauseBackground();
                // Passed workers run first, then the drained queue in queue order. For example,
                // workers [A,B] and queue [C] run as A, B, C.
                var list = new List<SyncWorker>(workers);
                while (_syncWorkers.TryDequeue(out var queued))
                {
                    list.Add(queued);
                }
                RestoreBackground();
                foreach (var worker in list)
                {
                    try
                    {
                        // Failures are counted rather than rethrown, so the two counts add up to
                        // the list length. WorkerCompleted is not raised on this path.
                        worker.StartSyncWorkAsync().Wait();
                        succeedWorkerCount++;
                    }
                    catch (System.Exception)
                    {
                        failedWorkerCount++;
                    }
                }

                return new SyncResult(succeedWorkerCount, failedWorkerCount);
            }, _workersCancleToken.Token);
        }

        public SyncMachine.Builder NewBuilder()
        {
            return new SyncMachine.Builder(this);
        }

        internal void Close()
        {
            // Clearing before cancelling drops pending workers; a worker the loop is already
            // waiting on still runs to the end.
            _syncWorkers.Clear();
            if (!_workersCancleToken.IsCancellationRequested)
            {
                _workersCancleToken.Cancel();
            }
        }

        /// <summary>
        /// Counts only queued workers, not the one the loop is currently running.
        /// </summary>
        internal int BgWorkersCount => _syncWorkers.Count;

        internal System.Action<SyncWorker> WorkerCompleted;
    }
}
