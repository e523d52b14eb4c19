using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 库存调拨单明细
    /// </summary>
    [Table("sedo_stock_detail")]
    public class SedoStockDetailEntity : BaseEntity<long>
    {
        /// <summary>
        /// 自增长主键
        /// </summary>
        [PrimaryKey, AutoIncrement, NotNull]
        public override long Id { get; set; }

        /// <summary>
        /// 单据ID
        /// </summary>
        public long BillId { get; set; }

        /// <summary>
        /// 仓库ID
        /// </summary>
        public long WareHouseId { get; set; }

        /// <summary>
        /// 商品ID
        /// </summary>
        public long ProdId { get; set; }

        /// <summary>
        /// 差异数量
        /// </summary>
        public decimal ChangeQty { get; set; }
    }
}
