/*
 * Contract for asynchronous initialisation by KaCustomerType; the optional token defaults to
 * CancellationToken.None.
 */
using LanvoBex.Mobile.Data.Models.Kv;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.Kv.AddKv
{
    public interface InitTaskItem
    {
        Task InitTaskAsync(KaCustomerType customerType, CancellationToken cancellationToken = default);
    }
}
