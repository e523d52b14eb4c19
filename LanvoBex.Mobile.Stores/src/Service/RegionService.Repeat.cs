/*
 * Binds the generic base service to RegionEntity with long keys, adding nothing beyond
 * construction.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public class RegionService : BaseService<long, RegionEntity>, IRegionService
    {
        public RegionService(DbContextBase dbContextBase) : base(dbContextBase)
        { }
    }
}
