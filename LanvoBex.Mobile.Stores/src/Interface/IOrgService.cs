using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface IOrgService : IBaseService<long, OrgEntity>
    {
    }
}
