/*
 * Serves RecentSedoProdEntity storage through BaseService and exposes it as
 * IRecentSedoProdService, with no members of its own.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// RecentSedoProdService
    /// </summary>
    public partial class RecentSedoProdService : BaseService<long, RecentSedoProdEntity>, IRecentSedoProdService
    {
        public RecentSedoProdService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }
    }
}
