/*
 * Wraps a cancellable async delegate as a sync Processor; a null delegate is a no-op that reports
 * true.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.DataSync.Lite;

namespace LanvoBex.Mobile.Core.DataSync.Processor
{
    public class FuncTaskProcessor : LanvoBex.Mobile.DataSync.Lite.Processor
    {
        private Func<CancellationToken, Task> _taskFunc;

        public FuncTaskProcessor(Func<CancellationToken, Task> taskFunc)
        {
            _taskFunc = taskFunc;
        }

        public Task<bool> Process(SyncTransaction transaction, CancellationToken cancellationToken)
        {
            if (_taskFunc == null)
            {
                return Task.FromResult(true);
            }

            // The continuation yields true whether the delegate's task succeeded or faulted;
            // cancelling the token before it runs cancels the returned task instead.
            return _taskFunc.Invoke(cancellationToken)?.ContinueWith(task =>
            {
                return true;
            },cancellationToken);
        }
    }
}
