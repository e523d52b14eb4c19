/*
 * Supplier contract that loads active information remotely and creates or updates it
 * asynchronously, returning an untyped object.
 */
using LanvoBex.Mobile.Data.Models.VisitActive;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.VisitActive.Active
{
    public interface IActiveSupplier
    {
        Task<ITerminalActiveInformation> LoadActiveInformationFromRemoteAsync();

        Task<object> CreateOrUpdateActiveAsync(ITerminalActiveInformation parent);
    }
}
