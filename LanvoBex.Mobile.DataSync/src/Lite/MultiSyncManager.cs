/*
 * Runs a queue of child sync managers one after another, or all at once through the nested
 * ParallelMultiManager. It reports one combined progress by weighting each child's progress with
 * its share of the whole. The Builder collects the children, optional per-child scales and the
 * delay-error flag. In sequential mode, delay-error collects failures and throws them together as
 * an AggregateException at the end; otherwise the first failure empties the queue and is rethrown.
 * Cancellation is checked between children. BeforeRunning registers the children with SyncLite,
 * and End unregisters those still queued and clears the queue.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;

namespace LanvoBex.Mobile.DataSync.Lite
{
    public class MultiSyncManager : SyncManager
    {
        /// <summary>
        /// Children are removed as they run, so event subscriptions and Config changes made mid-run
        /// reach only the children still queued.
        /// </summary>
        private Queue<SyncManager> _queue;
        
        /// <summary>
        /// 不同任务在总执行过程中的进度占比
        /// </summary>
        private List<KeyValuePair<SyncManager, float>> _fragmentProgress;

        /// <summary>
        /// Number of children finished so far. It is also the index of the running child's share in
        /// _fragmentProgress.
        /// </summary>
        private int _completedCount = 0;

        /// <summary>
        /// 是否忽略异常，少量异常不会影响总执行
        /// </summary>
        private bool _delayError;

        /// <summary>
        /// Filled only when delay-error is on, and thrown as one AggregateException once the queue
        /// is exhausted.
        /// </summary>
        public List<Exception> _delayErrors = new List<Exception>();

        protected MultiSyncManager(Builder builder)
        {
            _delayError = builder._delayError;
            this._queue = new Queue<SyncManager>(builder.Queue);
            _fragmentProgress = GenerateProgressFragment(builder.fragments);
            InitMulti();
        }

        /// <summary>
        /// Children without an explicit scale split what is left evenly by count. The explicit
        /// scales are not normalised; with scale 0.5 plus two unscaled children, the unscaled
        /// ones get 0.25 each. The result follows queue order.
        /// </summary>
        private List<KeyValuePair<SyncManager, float>> GenerateProgressFragment(List<KeyValuePair<SyncManager, float>> fragmentProgress)
        {
            // A null scale list is accepted, so every child then gets an equal share: four
            // children give 0.25 each.
            if (fragmentProgress == null)
                fragmentProgress = new List<KeyValuePair<SyncManager, float>>();
            //为列表中尚未定义进度比例的任务，平均生成进度占比
            var unscaled= _queue.Where(q=>!fragmentProgress.Any(f=>f.Key==q)).ToArray();
            var rest = 1.0f - fragmentProgress.Sum(f => f.Value);
            // When every child has an explicit scale, unscaled is empty and the division is never
            // evaluated.
            fragmentProgress.AddRange(unscaled.Select(v => new KeyValuePair<SyncManager, float>(v, rest / unscaled.Length)));
            // A lookup can't fail here, because every queued child now has an entry from the
            // scales or from the even split above.
            return _queue.Select(q => fragmentProgress.First(f => f.Key == q)).ToList();
        }

        private void InitMulti()
        {
        }

        private event EventHandler<ProgressEventArgs> _syncProgressChanged;
        public override event EventHandler<ProgressEventArgs> SyncProgressChanged
        {
            add
            {
                foreach (var manager in _queue)
                {
                    manager.SyncProgressChanged += SyncManagerOnSyncProgressChanged;
                }
                // Each subscription attaches the relay to every queued child once more, and each
                // removal detaches one of those attachments.
                _syncProgressChanged += value;
            }
            remove
            {
                foreach (var manager in _queue)
                {
                    manager.SyncProgressChanged -= SyncManagerOnSyncProgressChanged;
                }
                _syncProgressChanged -= value;
            }
        }

        /// <summary>
        /// Progress is worked out by list position, which assumes fragments follow queue order.
        /// The fragment list is built in queue order, so scaled and unscaled children may be mixed.
        /// </summary>
        protected virtual void SyncManagerOnSyncProgressChanged(object sender, ProgressEventArgs e)
        {
            try
            {
                // Shares of finished children are summed. For example, with shares 0.5, 0.25,
                // 0.25, one child done, and the second reporting 0.4, the total is 0.5 + 0.4 ×
                // 0.25 = 0.6.
                float currentTotalProgress = 0;
                for (int t = 0; t < _completedCount; t++)
                {
                    currentTotalProgress += _fragmentProgress[t].Value;
                }

                // An exception here, such as an index past the last share, is swallowed by the
                // empty catch, so no progress is raised.
                var progress = _fragmentProgress[_completedCount];
                var progressInner = e.Progress * progress.Value + currentTotalProgress;
                _syncProgressChanged?.Invoke(this, new ProgressEventArgs(progressInner));
            }
            catch
            {
            }
        }

        private event EventHandler _syncCompleted;
        public override event EventHandler SyncCompleted
        {
            add
            {
                foreach (var manager in _queue)
                {
                }
                // Handlers are only stored here, and the event is raised solely by this manager
                // after the whole queue finishes with no cancellation and no collected errors.
                _syncCompleted += value;
            }
            remove
            {
                foreach (var manager in _queue)
                {
                }
                _syncCompleted -= value;
            }
        }

        private event EventHandler<UploadResultEventArgs> _syncUploadResult;

        public override event EventHandler<UploadResultEventArgs> SyncUploadResult
        {
            add
            {
                foreach (var manager in _queue)
                {
                    // Subscribers are attached directly to each queued child, so they receive the
                    // children's upload results with the child as sender.
                    manager.SyncUploadResult += value;
                }
                _syncUploadResult += value;
            }
            remove
            {
                foreach (var manager in _queue)
                {
                    manager.SyncUploadResult -= value;
                }
                _syncUploadResult -= value;
            }
        }

        /// <summary>
        /// The result types are handed on to every child, which collects the results it uploads.
        /// </summary>
        public override List<DataType> Config
        {
            get => base.Config;
            set
            {
                // The value is copied to each queued child as well, so children already run are
                // not updated.
                base.Config = value;
                foreach (var manager in _queue)
                {
                    manager.Config = value;
                }
            }
        }

        protected override void BeforeRunning()
        {
            // Registers every queued child with SyncLite as running, before any of them has
            // started.
            foreach (var t in _queue)
            {
                SyncLite.Instance.PutRunningManager(t);
            }
        }
        protected override void AfterRunning()
        {
            
        }

        public override async Task ExecuteAsync(CancellationToken cancellationToken = default)
        {
            SyncManager pendingManager;
            float pecrent = 0;
            int index = 0;
            // Cancellation is checked before each dequeue, so a cancelled token stops the run
            // between children. The token is also passed into the child that is running.
            while (!cancellationToken.IsCancellationRequested && _queue.TryDequeue(out pendingManager))
            {
                if (_delayError)
                {
                    try
                    {
                        await pendingManager.ExecuteAsync(cancellationToken);
                    }
                    catch (Exception e)
                    {
                        // In delay-error mode a failed child still counts as completed, so the
                        // next child runs and progress moves on.
                        _delayErrors.Add(e);
                    }
                    _completedCount++;
                }
                else
                {
                    try
                    {
                        await pendingManager.ExecuteAsync(cancellationToken);
                    }
                    catch (Exception e)
                    {
                        // The remaining children are unregistered and the queue is cleared before
                        // the error propagates.
                        End(); 
                        throw e;
                    }
                    _completedCount++;
                }
                // Progress is cumulative here: with shares 0.5, 0.25, 0.25 the events after each
                // child are 0.5, 0.75 and 1.0.
                pecrent += _fragmentProgress[index].Value;
                _syncProgressChanged?.Invoke(this, new ProgressEventArgs(pecrent));
                index++;
            }
            // The queue is only non-empty here when cancellation ended the loop early.
            var cancelled = _queue.Count > 0;
            End();
            // Cancellation is checked first, so when a run is both cancelled and has collected
            // errors, only the cancellation is thrown.
            if (cancelled)
                throw new OperationCanceledException(cancellationToken);
            //有错误抛出
            if (_delayErrors.Count > 0)
            {
                throw new AggregateException(_delayErrors);
            }
            _syncCompleted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only children still queued are popped from SyncLite, so children that already ran are
        /// not unregistered here.
        /// </summary>
        private void End()
        {
            foreach (var t in _queue)
            {
                SyncLite.Instance.PopRunningManager(t);
            }
            _queue.Clear();
        }

        public class Builder
        {
            internal bool _delayError;

            /// <summary>
            /// A child added this way has no explicit scale and gets an even part of whatever share
            /// the scaled children leave.
            /// </summary>
            public Builder AddSyncManager(SyncManager syncManager)
            {
                this.Queue.Add(syncManager);
                return this;
            }

            /// <summary>
            ///  不同的管理者在总任务的执行占比
            /// </summary>
            public Builder AddSyncScaleManager(SyncManager syncManager)
            {
                this.Queue.Add(syncManager);
                // The share is read from the child's Scale when it is added, so later changes to
                // Scale have no effect.
                fragments.Add(new KeyValuePair<SyncManager, float>(syncManager, syncManager.Scale));
                return this;
            }

            public readonly List<SyncManager> Queue = new List<SyncManager>();
            /// <summary>
            /// 不同的管理者在总任务的执行占比
            /// </summary>
            public List<KeyValuePair<SyncManager, float>> fragments = new List<KeyValuePair<SyncManager, float>>();

            /// <summary>
            /// 中途有错误时，仍然继续执行
            /// </summary>
            public Builder DelayError(bool delayError)
            {
                this._delayError = delayError;
                return this;
            }

            public MultiSyncManager Build()
            {
                return new MultiSyncManager(this);
            }


            /// <summary>
            /// 并发无序执行，不推荐有异常时使用
            /// </summary>
            public MultiSyncManager ToParallel()
            {
                // The parallel manager weights children equally and never reads the scales or the
                // delay-error flag.
                return new ParallelMultiManager(this);
            }
        }

        internal class ParallelMultiManager : MultiSyncManager
        {
            /// <summary>
            /// Fixed at construction, so each child's progress is divided by the original child
            /// count.
            /// </summary>
            private readonly int _taskLength;
            /// <summary>
            /// Keyed by the sender, and holds each child's latest progress already divided by the
            /// child count.
            /// </summary>
            private readonly ConcurrentDictionary<object, float> _progressC = new ConcurrentDictionary<object, float>();

            public ParallelMultiManager(Builder builder) : base(builder)
            {
                _taskLength = _queue.Count;
            }

            protected override void SyncManagerOnSyncProgressChanged(object sender, ProgressEventArgs e)
            {
                if (_progressC.TryGetValue(sender, out var xi))
                {
                    // The update is conditional on the value just read, so if another thread
                    // changed it in between, this report is dropped. For example, with four
                    // children a report of 0.8 is stored as 0.2.
                    _progressC.TryUpdate(sender, e.Progress / _taskLength, xi);
                }
                else
                {
                    _progressC.TryAdd(sender, e.Progress / _taskLength);
                }

                var total = _progressC.ToArray().Sum(f => f.Value);
                _syncProgressChanged?.Invoke(this, new ProgressEventArgs(total));
            }

            public override async Task ExecuteAsync(CancellationToken cancellationToken = default)
            {
                SyncManager[] innerManager = _queue.ToArray();
                if (innerManager.Length == 0) return;
                // All children start together. WhenAll waits for every child and then throws, so a
                // failure skips the queue clear and the completion event.
                await Task.WhenAll(innerManager.Select(manager => manager.ExecuteAsync(cancellationToken)));
                _queue.Clear();
                _syncCompleted?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Immutable pair of a progress value and an index, both set only by the internal constructor.
    /// </summary>
    public class MultiProgressEventArg : EventArgs
    {
        internal MultiProgressEventArg(float progress, int index)
        {
            this.Progress = progress;
            this.Index = index;
        }

        public float Progress { get; }

        public int Index { get; }
    }
}
