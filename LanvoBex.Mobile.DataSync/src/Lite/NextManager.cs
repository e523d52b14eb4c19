/*
 * Runs two given managers one after another, starting the second only after the first completes
 * without throwing. Progress and completion subscriptions are forwarded straight to the second
 * manager, so subscribers never hear from the first. The second manager must be present at
 * construction, because the event accessors use it at once.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.DataSync.Lite
{
    public class NextManager : SyncManager
    {
        private SyncManager _upstream;
        private SyncManager _downstream;

        public override event EventHandler<ProgressEventArgs> SyncProgressChanged
        {
            add
            {
                _downstream.SyncProgressChanged += value;
            }
            remove
            {
                _downstream.SyncProgressChanged -= value;
            }
        }

        public override event EventHandler SyncCompleted
        {
            add
            {
                _downstream.SyncCompleted += value;
            }
            remove
            {
                _downstream.SyncCompleted -= value;
            }
        }

        internal NextManager(SyncManager upstream, SyncManager downstream)
        {
            _upstream = upstream;
            _downstream = downstream;
        }

        public override async Task ExecuteAsync(CancellationToken cancellationToken = default)
        {
            await _upstream.ExecuteAsync(cancellationToken);
            await _downstream.ExecuteAsync(cancellationToken);
        }
    }
}
