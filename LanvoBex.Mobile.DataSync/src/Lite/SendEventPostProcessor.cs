/*
 * Whenever it runs, sends its stored object as an event through SyncLite.Instance and reports
 * true. The transaction and token are ignored.
 */
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.DataSync.Lite
{
    public class SendEventPostProcessor<O> : Processor
    {
        private O _obj;

        public SendEventPostProcessor(O obj)
        {
            this._obj = obj;
        }

        public Task<bool> Process(SyncTransaction transaction, CancellationToken cancellationToken)
        {
            SyncLite.Instance.SendEvent<O>(_obj);
            return Task.FromResult(true);
        }
    }
}
