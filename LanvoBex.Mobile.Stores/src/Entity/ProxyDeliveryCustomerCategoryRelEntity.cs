using LanvoBex.Mobile.Data;
using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 代送客户与类别关系表
    /// </summary>
    [Table("proxy_delivery_customer_category_rel")]
    public class ProxyDeliveryCustomerCategoryRelEntity : BaseEntity<Int64>
    {
        /// <summary>
        /// 代送客户Id
        /// </summary>
        public Int64 ProxyDeliveryCustomerId { get; set; }

        /// <summary>
        /// 客户行业Id
        /// </summary>
        public Int64 CustomerIndustryId { get; set; }

        /// <summary>
        /// 是否删除
        /// </summary>
        public bool IsDeleted { get; set; }
    }
}
