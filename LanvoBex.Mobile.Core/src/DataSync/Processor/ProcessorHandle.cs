/*
 * Base for handles that HandleProcessor awaits; the internal constructor limits subclasses to this
 * assembly.
 */
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.DataSync.Lite;

namespace LanvoBex.Mobile.Core.DataSync.Processor
{
    public abstract class ProcessorHandle
    {
        internal abstract Task<bool> WaitingAsync(SyncTransaction transaction, CancellationToken cancellationToken = default);

        internal ProcessorHandle()
        {
        }
    }
}
