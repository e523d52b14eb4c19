using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface ICustomerConsumerService : IBaseService<long, CustomerConsumerEntity>
    {
    }
}
