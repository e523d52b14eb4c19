using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// Contact for a standard customer, in its own table apart from customer_contact.
    /// </summary>
    [Table("customer_std_contact")]
    public class CustomerStdContactEntity: BaseEntity<long>
    {
        /// <summary>
        /// 客户Id
        /// </summary>
        public long CustId { get; set; }
        /// <summary>
        /// 联系人
        /// </summary>
        public string Contactor { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string Telephone { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }
}
