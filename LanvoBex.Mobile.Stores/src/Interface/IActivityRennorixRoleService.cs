using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface IActivityRennorixRoleService : IBaseService<long, ActivityRennorixRoleEntity>
    {
    }
}
