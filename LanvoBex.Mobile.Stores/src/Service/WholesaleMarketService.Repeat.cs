/*
 * Binds the generic base service to WholesaleMarketEntity with long keys; construction only
 * forwards the database context.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public class WholesaleMarketService : BaseService<long, WholesaleMarketEntity>
    {

        public WholesaleMarketService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
