using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// A contact person and phone number for a customer, linked through CustId.
    /// </summary>
    [Table("customer_contact")]
    public class CustomerContactEntity: BaseEntity<long>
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
