using LanvoBex.Mobile.Stores.ORM;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 实时库存
    /// </summary>
    [Table("ic_stock_bal")]
    public partial class ICStockBalEntity : BaseEntity<long>
    {
        /// <summary>
        /// 公司Id
        /// </summary>
        public long CompanyId { get; set; }
        /// <summary>
        /// 经销商Id
        /// </summary>
        public long DistributorId { get; set; }
        /// <summary>
        /// 经销商合同Id
        /// </summary>
        public long DistributorContractId { get; set; }
        /// <summary>
        /// 仓库Id
        /// </summary>
        public long WarehouseId { get; set; }
        /// <summary>
        /// 产品Id
        /// </summary>
        public long ProdId { get; set; }
        /// <summary>
        /// 最小单位ID
        /// </summary>
        public long MinUnitId { get; set; }
        /// <summary>
        /// 可用量
        /// </summary>
        public decimal UsableQty { get; set; }
        /// <summary>
        /// 实发量
        /// </summary>
        public decimal RealityQty { get; set; }

    }
}
