/*
 * Generic contract for processors that first report whether they accept given data, then process
 * it with a SyncClient to produce an Output.
 */
using LanvoBex.Mobile.DataSync.Client;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.DataSync.Processor
{
    public interface Processor<Output>
    {
        bool CanProcess(object data);
        Task<Output> ProcessAsync(SyncClient client, object data);
    }
}
