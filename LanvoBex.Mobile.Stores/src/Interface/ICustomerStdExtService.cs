using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface ICustomerStdExtService : IBaseService<long, CustomerStdExtEntity>
    {
    }
}
