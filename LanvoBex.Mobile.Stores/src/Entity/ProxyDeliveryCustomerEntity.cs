using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 代送客户
    /// </summary>
    [Table("proxy_delivery_customer")]
    public class ProxyDeliveryCustomerEntity : BaseEntity<long>
    {

        public bool IsDeleted { get; set; }

        public string Name { get; set; }

        public string Code { get; set; }
    }
}
