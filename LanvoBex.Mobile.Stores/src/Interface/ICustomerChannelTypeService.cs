using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface ICustomerChannelTypeService : IBaseService<long, CustomerChannelTypeEntity>
    {
    }
}
