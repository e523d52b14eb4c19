/*
 * Sync processor whose Process result is the value of the wrapped predicate, already completed, or
 * true when no predicate was given.
 */
using LanvoBex.Mobile.DataSync.Lite;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.DataSync.Processor
{
    public class ComputedProcessor : global::LanvoBex.Mobile.DataSync.Lite.Processor
    {
        private System.Func<bool> _func;
        public ComputedProcessor(System.Func<bool> f)
        {
            _func = f;
        }

        public Task<bool> Process(SyncTransaction transaction, CancellationToken cancellationToken)
        {
            return Task.FromResult(_func?.Invoke() ?? true);
        }
    }
}
