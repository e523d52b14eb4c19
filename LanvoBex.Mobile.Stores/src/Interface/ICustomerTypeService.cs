using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface ICustomerTypeService : IBaseService<long, CustomerTypeEntity>
    {
    }
}
