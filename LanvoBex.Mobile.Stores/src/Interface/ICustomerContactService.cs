using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface ICustomerContactService : IBaseService<long, CustomerContactEntity>
    {
    }
}
