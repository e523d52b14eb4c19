/*
 * Binds the long-keyed base service to OmsOrderRoutingEntity; the constructor only forwards the
 * database context to the base class.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public class OmsOrderRoutingService : BaseService<long, OmsOrderRoutingEntity>
    {
        public OmsOrderRoutingService(DbContextBase dbContextBase) : base(dbContextBase)
        {

        }

    }
}
