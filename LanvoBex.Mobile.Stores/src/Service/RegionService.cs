/*
 * Serves RegionEntity rows through BaseService with long keys and IRegionService. The constructor
 * only passes the DbContextBase on to the base class.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class RegionService : BaseService<long, RegionEntity>, IRegionService
    {
        public RegionService(DbContextBase dbContextBase) : base(dbContextBase) { }
    }
}
