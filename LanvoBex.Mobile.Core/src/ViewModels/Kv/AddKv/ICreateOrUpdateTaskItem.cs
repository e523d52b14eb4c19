/*
 * Generic contract for an item that creates or updates a customer task asynchronously.
 */
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.Kv.AddKv
{
    public interface ICreateOrUpdateTaskItem<T>
    {
        Task CreateOrUpdateCustomerTaskAsync(T customer);
    }
}
