/*
 * BranchBusinessLineRelEntity rows keyed by long; storage behaviour here comes from BaseService,
 * with no overrides.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class BranchBusinessLineRelService : BaseService<long, BranchBusinessLineRelEntity>
    {
        /// <summary>
        /// Forwards the context to BaseService unchanged.
        /// </summary>
        public BranchBusinessLineRelService(DbContextBase dbContextBase)
             : base(dbContextBase)
        {
        }
    }
}
