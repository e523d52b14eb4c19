/*
 * Serves StandardMarketSaleProdEntity rows through BaseService with long keys and
 * IStandardMarketSaleProdService. The constructor just passes the DbContextBase to the base class.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;

namespace LanvoBex.Mobile.Stores.Service
{
    public class StandardMarketSaleProdService : BaseService<long, StandardMarketSaleProdEntity>, IStandardMarketSaleProdService
    {
        public StandardMarketSaleProdService(DbContextBase dbContextBase) : base(dbContextBase) { }
    }
}
