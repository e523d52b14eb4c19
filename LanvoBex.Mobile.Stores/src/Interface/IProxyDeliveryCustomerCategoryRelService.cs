using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Interface
{
    public interface IProxyDeliveryCustomerCategoryRelService : IBaseService<long, ProxyDeliveryCustomerCategoryRelEntity>
    {
    }
}
