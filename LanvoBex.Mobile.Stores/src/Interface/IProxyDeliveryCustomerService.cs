using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface IProxyDeliveryCustomerService : IBaseService<long, ProxyDeliveryCustomerEntity>
    {
    }
}
