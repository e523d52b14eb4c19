using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface ICustomerDalviTorCustomerRelService : IBaseService<long, CustomerDalviTorCustomerRelEntity>
    {
    }
}
