using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface ICustomerEmployeeRelService : IBaseService<long, CustomerEmployeeRelEntity>
    {
    }
}
