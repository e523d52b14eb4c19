/*
 * Serves DistributorContractEntity rows through BaseService with long keys and
 * IDistributorContractService. The constructor only hands the DbContextBase to the base class.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class DistributorContractService : BaseService<long, DistributorContractEntity>, IDistributorContractService
    {
        public DistributorContractService(DbContextBase dbContextBase) : base(dbContextBase) { }
    }
}
