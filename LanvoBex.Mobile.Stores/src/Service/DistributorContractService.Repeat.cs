using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// Plain CRUD service for distributor contracts.
    /// </summary>
    public class DistributorContractService : BaseService<long, DistributorContractEntity>, IDistributorContractService
    {
        public DistributorContractService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
