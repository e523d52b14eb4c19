using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// Plain CRUD service for the branch-to-business-line relation.
    /// </summary>
    public class BranchBusinessLineRelService : BaseService<long, BranchBusinessLineRelEntity>
    {
        public BranchBusinessLineRelService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }
    }
}
