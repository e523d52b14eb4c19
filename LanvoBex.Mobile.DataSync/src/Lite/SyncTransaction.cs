/*
 * SyncTransaction is a fluent builder and runner for one sync pass. Each ZipManager call groups
 * the new manager with the one set before it through Multi, and moves the progress, completion and
 * upload-result forwarders to the newest group. LoadAsync runs the before-processors, stopping
 * quietly if one returns false or cancellation is requested, then the manager, then the
 * post-processors. Errors go to the configured ErrorProcessor or propagate to the caller. The
 * forwarders are always detached when LoadAsync ends. ExecInBucketAsync and ExecInSlidingWindow
 * instead hand the transaction to a named bucket or window from the bucket factory, which is
 * DefaultBucketFactory by default.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.DataSync.Lite
{
    public class SyncTransaction
    {
        private SyncManager _syncManager;
        private Action<float> _progressAction;
        private Action _completedAction;
        private Action<Dictionary<DataType, List<string>>> _uploadResultAction;
        private Action<ExtraEvent> _extraEventAction;

        /// <summary>
        /// ConcurrentBag does not keep insertion order, so processors must not depend on running in
        /// the order they were added.
        /// </summary>
        private readonly ConcurrentBag<Processor> _beforeProcessor = new ConcurrentBag<Processor>();
        private readonly ConcurrentBag<Processor> _postProcessor = new ConcurrentBag<Processor>();
        private ErrorProcessor _onErrorAction;
        
        private IBucketFactory _bucketFactory;

        internal SyncTransaction()
        {
            _bucketFactory = new DefaultBucketFactory();
        }

        public SyncTransaction BucketFactory(IBucketFactory bucketFactory)
        {
            // Null is accepted here; the Exec methods then throw NullReferenceException.
            _bucketFactory = bucketFactory;
            return this;
        }

        /// <summary>
        /// 在指定的桶中执行
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public Task ExecInBucketAsync(string bucketName, CancellationToken cancellationToken)
        {
            if (_bucketFactory == null)
            {
                throw new NullReferenceException("the bucket factory is null");
            }
            var bucket = _bucketFactory.GetBucket(bucketName);
            return bucket.Exec(this,cancellationToken);
        }
        
        public void ExecInSlidingWindow(string windowName,CancellationToken cancellationToken,CancellationToken taskToken)
        {
            if (_bucketFactory == null)
            {
                throw new NullReferenceException("the bucket factory is null");
            }
            var window = _bucketFactory.GetSlidingWindow(windowName);
            //执行同时执行单个窗口的逻辑
            window.Exec(this,cancellationToken);
        }

        public SyncTransaction ZipManager(SyncManager syncManager)
        {
            // Handlers are removed from the old group first, so only the new outer group stays
            // subscribed.
            if (_syncManager != null)
            {
                _syncManager.SyncCompleted -= SyncManagerOnSyncCompleted;
                _syncManager.SyncProgressChanged -= SyncManagerOnSyncProgressChanged;
                _syncManager.SyncUploadResult -= SyncManagerOnSyncUploadResult;
            }

            // syncManager must not be null. On the first call, Multi skips the null previous
            // manager, so the group holds only the new one. After ZipManager(A) then
            // ZipManager(B), the manager is Multi(B, Multi(A)).
            _syncManager = syncManager.Multi(_syncManager);
            _syncManager.SyncCompleted += SyncManagerOnSyncCompleted;
            _syncManager.SyncProgressChanged += SyncManagerOnSyncProgressChanged;
            _syncManager.SyncUploadResult += SyncManagerOnSyncUploadResult;
            return this;
        }

        private void SyncManagerOnSyncProgressChanged(object sender, ProgressEventArgs e)
        {
            _progressAction?.Invoke(e.Progress);
        }

        /// <summary>
        /// Each Listen method replaces the previous callback instead of adding another one.
        /// </summary>
        public SyncTransaction ProgressListen(Action<float> progressAction)
        {
            _progressAction = progressAction;
            return this;
        }


        /// <summary>
        /// 解压前处理程序，如果有多个处理程序如果失败将立即终止
        /// </summary>
        /// <param name="processor"></param>
        /// <returns></returns>
        public SyncTransaction BeforeProcessor(Processor processor)
        {
            if (processor == null)
            {
                return this;
            }

            _beforeProcessor.Add(processor);
            return this;
        }

        public SyncTransaction PostProcessor(Processor processor)
        {
            if (processor == null)
            {
                return this;
            }

            _postProcessor.Add(processor);
            return this;
        }


        public SyncTransaction CompletedListen(Action completedAction)
        {
            _completedAction = completedAction;
            return this;
        }

        public SyncTransaction UploadResultListen(Action<Dictionary<DataType, List<string>>> uploadResultAction)
        {
            _uploadResultAction = uploadResultAction;
            return this;
        }

        public SyncTransaction DoOnError(ErrorProcessor onError)
        {
            _onErrorAction = onError;
            return this;
        }

        public SyncTransaction DoOnError(Action<SyncException> e)
        {
            // Wraps the action in ErrorActionProcessor and replaces any processor set before.
            _onErrorAction = new ErrorActionProcessor(e);
            return this;
        }

        private void SyncManagerOnSyncCompleted(object sender, EventArgs e)
        {
            _completedAction?.Invoke();
        }

        private void SyncManagerOnSyncUploadResult(object sender, UploadResultEventArgs e)
        {
            _uploadResultAction?.Invoke(e.Result);
        }

        public virtual async Task LoadAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            try
            {
                foreach (var processor in _beforeProcessor)
                {
                    var result = await processor.Process(this, cancellationToken);
                    // A false result or a cancellation request ends the run without running the
                    // manager or the post-processors and without reporting an error.
                    if (!result || cancellationToken.IsCancellationRequested)
                    {
                        return;
                    }
                }

                // Requires an earlier ZipManager call. ExecuteAsync is called directly, not
                // through ExecuteInnerAsync, so SyncLite's running set is not updated here.
                await _syncManager.ExecuteAsync(cancellationToken);

                foreach (var processor in _postProcessor)
                {
                    // Post-processor results are ignored, so every post-processor runs.
                    await processor.Process(this, cancellationToken);
                }
            }
            catch (Exception e)
            {
                if (_onErrorAction != null)
                {
                    // Every exception, including cancellation, is wrapped in a SyncException with
                    // the same message, and LoadAsync then completes normally.
                    _onErrorAction.Process(this, new SyncException(e.Message, e));
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                // After this, the forwarders fire for this LoadAsync only; a second LoadAsync runs
                // without them unless ZipManager is called again.
                _syncManager.SyncProgressChanged -= SyncManagerOnSyncProgressChanged;
                _syncManager.SyncCompleted -= SyncManagerOnSyncCompleted;
                _syncManager.SyncUploadResult -= SyncManagerOnSyncUploadResult;
            }
        }
    }
}
