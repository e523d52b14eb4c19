using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface ICustomerCpDetailService : IBaseService<long, CustomerCpDetailEntity>
    {
    }
}
