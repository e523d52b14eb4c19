/*
 * Turns a synchronous boolean check into a Processor result.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.DataSync.Lite;

namespace LanvoBex.Mobile.Core.DataSync.Processor
{
    public class VerificationProcessor : LanvoBex.Mobile.DataSync.Lite.Processor
    {
        private Func<bool> _verification;

        public VerificationProcessor(Func<bool> verification)
        {
            _verification = verification;
        }

        public Task<bool> Process(SyncTransaction transaction, CancellationToken cancellationToken)
        {
            // A null check counts as passing; the delegate runs synchronously on the caller's
            // thread before a completed task is returned.
            return Task.FromResult(_verification?.Invoke() ?? true);
        }
    }
}
