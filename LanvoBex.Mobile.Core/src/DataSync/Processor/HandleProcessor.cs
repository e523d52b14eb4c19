/*
 * Adapts a ProcessorHandle into a Processor by delegating the decision to the handle's
 * WaitingAsync; with no handle it passes at once with true.
 */
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.DataSync.Lite;

namespace LanvoBex.Mobile.Core.DataSync.Processor
{
    public class HandleProcessor : LanvoBex.Mobile.DataSync.Lite.Processor
    {
        private ProcessorHandle _handle;

        public HandleProcessor(ProcessorHandle handle)
        {
            _handle = handle;
        }

        #region Implementation of Processor

        public Task<bool> Process(SyncTransaction transaction, CancellationToken cancellationToken)
        {
            // The transaction and token are forwarded unchanged to the handle.
            return _handle != null ? _handle.WaitingAsync(transaction, cancellationToken) : Task.FromResult(true);
        }

        #endregion
    }
}
