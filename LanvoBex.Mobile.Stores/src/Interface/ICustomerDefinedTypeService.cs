using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface ICustomerDefinedTypeService : IBaseService<long, CustomerDefinedTypeEntity>
    {
    }
}
