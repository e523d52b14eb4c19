/*
 * Keeps ProxyDeliveryCustomerEntity rows through long-keyed BaseService and overrides ValidExpress
 * to supply its own row predicate.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class ProxyDeliveryCustomerService : BaseService<long, ProxyDeliveryCustomerEntity>, IProxyDeliveryCustomerService
    {
        public override Func<ProxyDeliveryCustomerEntity, bool> ValidExpress()
        {
            // Returns true when IsValid is false or IsDeleted is true. For example, a row with
            // IsValid true and IsDeleted false yields false.
            return r => r.IsValid == false || r.IsDeleted == true;
        }

        public ProxyDeliveryCustomerService(DbContextBase dbContextBase) : base(dbContextBase) { }
    }
}
