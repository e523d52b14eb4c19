using LanvoBex.Mobile.Stores.ORM;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 编译关系扩展
    /// </summary>
    [Table("customer_std_ext")]
    public class CustomerStdExtEntity : BaseEntity<long>
    {
        /// <summary>
        /// 标准客户Id
        /// 本地
        /// </summary>
        public long StdCustId { get; set; }
        /// <summary>
        /// 公司Id
        /// </summary>
        public long CompanyId { get; set; }
        /// <summary>
        /// 经销商合同Id
        /// </summary>
        public long DistributorContractId { get; set; }
        /// <summary>
        /// 经销商Id
        /// </summary>
        public long DistributorId { get; set; }
        /// <summary>
        /// 分公司Id
        /// </summary>
        public long BranchId { get; set; }
        /// <summary>
        /// 客户类型Id
        /// </summary>
        public long CustTypeId { get; set; }
        /// <summary>
        /// 客户Id
        /// </summary>
        public long CustomerId { get; set; }
        /// <summary>
        /// 渠道Id
        /// </summary>
        public long CustChannelTypeId { get; set; }
        /// <summary>
        /// 本地
        /// 客户名称
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// Customer code, kept on the device next to CustomerName.
        /// </summary>
        public string CustomerCode { get; set; }
        /// <summary>
        /// 所属企业
        /// </summary>
        public bool IsWelnoto { get; set; }
    }
}
