using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// Plain CRUD service with no overrides.
    /// </summary>
    public class ActivityRennorixRoleService : BaseService<long, ActivityRennorixRoleEntity>, IActivityRennorixRoleService
    {
        public ActivityRennorixRoleService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }
    }
}
