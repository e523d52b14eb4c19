/*
 * Declares a single asynchronous operation that takes no arguments and yields no result.
 */
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Interfaces
{
    public interface IDataClearService
    {
        Task ClearDataAsync();
    }
}
