using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Interface;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// Plain CRUD service for the proxy delivery customer category relation.
    /// </summary>
    public class ProxyDeliveryCustomerCategoryRelService : BaseService<long, ProxyDeliveryCustomerCategoryRelEntity>, IProxyDeliveryCustomerCategoryRelService
    {
        public ProxyDeliveryCustomerCategoryRelService(DbContextBase dbContextBase)
       : base(dbContextBase)
        {
        }
    }
}
