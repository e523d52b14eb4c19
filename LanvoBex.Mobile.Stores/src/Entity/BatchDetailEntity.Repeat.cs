using LanvoBex.Mobile.Data.Models.SaleSedoDetailModel;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 订单批次明细
    /// </summary>
    [Table("batch_sedo_detail")]
    public class BatchDetailEntity:BaseEntity<long>
    {
        /// <summary>
        /// 订单明细Id
        /// </summary>
        public long BillDetailId { get; set; }
        /// <summary>
        /// 批号
        /// </summary>
        public string BatchNo { get; set; }
        /// <summary>
        /// 批号数量(基本单位数量)
        /// </summary>
        public decimal BaseUnitQty { get; set; }
        /// <summary>
        /// 批号数量(最小单位数量)
        /// </summary>
        public decimal MinUnitQty { get; set; }
        /// <summary>
        /// 货主编码
        /// </summary>
        public string ShipperCode { get; set; }
 
    }
}
