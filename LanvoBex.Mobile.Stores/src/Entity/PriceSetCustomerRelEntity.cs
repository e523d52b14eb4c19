using LanvoBex.Mobile.Data.Models;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 物价表(关联客户)
    /// </summary>
    [Table("price_set_customer_rel")]
    public partial class PriceSetCustomerRelEntity: BaseEntity<long>
    {
        /// <summary>
        ///物价表ID
        /// </summary>
        public long PriceSetId { get; set; }

        /// <summary>
        ///客户ID
        /// </summary>
        public long CustomerId { get; set; }

        /// <summary>
        ///经销商ID
        /// </summary>
        public long DistributorId { get; set; }

        /// <summary>
        ///经销商合同ID
        /// </summary>
        public long DistributorContractId { get; set; }

        /// <summary>
        ///公司ID
        /// </summary>
        public long CompanyId { get; set; }
    }
}
