/*
 * Implements IRecentSedoProdService by inheriting the long-keyed base service for
 * RecentSedoProdEntity; the constructor only forwards the database context to the base.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;

namespace LanvoBex.Mobile.Stores.Service
{
    public class RecentSedoProdService : BaseService<long, RecentSedoProdEntity>, IRecentSedoProdService
    {
        public RecentSedoProdService(DbContextBase dbContextBase) : base(dbContextBase)
        {

        }
    }
}
