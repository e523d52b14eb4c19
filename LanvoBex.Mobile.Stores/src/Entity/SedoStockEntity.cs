using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 标准版库存调拨单
    /// </summary>
    [Table("sedo_stock")]
    public class SedoStockEntity : BaseEntity<long>
    {
        /// <summary>
        /// 单据状态
        /// </summary>
        public int StatusId { get; set; }

        /// <summary>
        /// 所属公司
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 销售合同
        /// </summary>
        public long DistributorContractId { get; set; }

        /// <summary>
        /// 经销商
        /// </summary>
        public long DistributorId { get; set; }
    }
}
