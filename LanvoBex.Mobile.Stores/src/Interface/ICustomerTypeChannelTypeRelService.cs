using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface ICustomerTypeChannelTypeRelService : IBaseService<long, CustomerTypeChannelTypeRelEntity>
    {
    }
}
