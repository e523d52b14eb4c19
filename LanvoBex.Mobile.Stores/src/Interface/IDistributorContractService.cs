using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface IDistributorContractService : IBaseService<long, DistributorContractEntity>
    {
    }
}
