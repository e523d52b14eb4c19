using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface IActivityCheckService : IBaseService<long, ActivityCheckEntity>
    {
    }
}
