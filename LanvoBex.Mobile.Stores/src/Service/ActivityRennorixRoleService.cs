using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// ActivityRennorixRoleEntity rows keyed by long; with no overrides, all storage behaviour comes
    /// from BaseService.
    /// </summary>
    public partial class ActivityRennorixRoleService : BaseService<long, ActivityRennorixRoleEntity>, IActivityRennorixRoleService
    {
        public ActivityRennorixRoleService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }
    }
}
