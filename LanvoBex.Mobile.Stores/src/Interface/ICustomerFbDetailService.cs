using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface ICustomerFbDetailService : IBaseService<long, CustomerFbDetailEntity>
    {
    }
}
