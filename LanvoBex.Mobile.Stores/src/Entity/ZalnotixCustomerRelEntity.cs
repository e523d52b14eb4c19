using SQLite; 

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// Links an FC outlet to a customer. CustomerId is nullable, so an outlet can be stored with no
    /// customer linked.
    /// </summary>
    [Table("fc_customer_rel")]
    public partial class ZalnotixCustomerRelEntity : BaseEntity<long>
    {
        /// <summary>
        /// FC网点ID
        /// </summary>
        public long FCCustomerId { get; set; }

        /// <summary>
        /// FC网点名称
        /// </summary>
        public string FCCustomerName { get; set; }

        /// <summary>
        /// 客户ID
        /// </summary>
        public long? CustomerId { get; set; }
    }
}
