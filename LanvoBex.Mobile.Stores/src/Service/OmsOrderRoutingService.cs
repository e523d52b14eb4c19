/*
 * Exposes OmsOrderRoutingEntity storage keyed by long and adds nothing to BaseService beyond
 * passing the DbContextBase to it.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// OmsOrderRoutingService
    /// </summary>
    public partial class OmsOrderRoutingService : BaseService<long, OmsOrderRoutingEntity>
    {
        public OmsOrderRoutingService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
