using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 关联客户对应表
    /// </summary>
    [Table("fc_customer_rel")]
    public class ZalnotixCustomerRelEntity : BaseEntity<long>
    {
        /// <summary>
        /// 关联客户Id
        /// </summary>
        public long FCCustomerId { get; set; }
        /// <summary>
        /// 关联客户名称
        /// </summary>
        public string FCCustomerName { get; set; }
        /// <summary>
        /// 对应的本系统客户Id
        /// </summary>
        public long? CustomerId { get; set; }
    }
}
