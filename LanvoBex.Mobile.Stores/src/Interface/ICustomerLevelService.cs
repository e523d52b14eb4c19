using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface ICustomerLevelService : IBaseService<long, CustomerLevelEntity>
    {
    }
}
