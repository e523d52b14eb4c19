/*
 * Binds the generic service to ProxyDeliveryCustomerEntity with long keys and overrides
 * ValidExpress.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using System;

namespace LanvoBex.Mobile.Stores.Service
{
    public class ProxyDeliveryCustomerService : BaseService<long, ProxyDeliveryCustomerEntity>, IProxyDeliveryCustomerService
    {
        public override Func<ProxyDeliveryCustomerEntity, bool> ValidExpress()
        {
            // True when either flag rules a row out, e.g. IsValid true with IsDeleted true still
            // yields true.
            return r => !r.IsValid || r.IsDeleted;
        }

        public ProxyDeliveryCustomerService(DbContextBase dbContextBase) : base(dbContextBase)
        { }
    }
}
