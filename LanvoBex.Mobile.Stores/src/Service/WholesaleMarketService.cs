/*
 * Gives WholesaleMarketEntity rows long-keyed BaseService storage. Its only addition is a
 * constructor that forwards the DbContextBase.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class WholesaleMarketService : BaseService<long, WholesaleMarketEntity>
    {
        public WholesaleMarketService(DbContextBase dbContextBase) : base(dbContextBase) { }
    }
}
