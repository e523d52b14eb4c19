using SQLite;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 单据明细扩展信息
    /// </summary>
    [Table("sedo_detail_ext")]
    public class SedoDetailExtEntity : BaseEntity<long>
    {
        /// <summary>
        /// 单据明细ID
        /// </summary>
        public long SedoDetailId { get; set; }
        /// <summary>
        /// 采购订货单ID
        /// </summary>
        public long PoId { get; set; }
        /// <summary>
        /// 采购订单明细ID
        /// </summary>
        public long PoDetailId { get; set; }
        /// <summary>
        /// 采购订单单据编号
        /// </summary>
        public string PoBillNo { get; set; }
        /// <summary>
        /// 发货数量
        /// </summary>
        public decimal UseQty { get; set; }
        /// <summary>
        /// 发货单位ID
        /// </summary>
        public long UseUnitId { get; set; }
        /// <summary>
        /// 发货单位名称
        /// </summary>
        public string UseUnitName { get; set; }
        /// <summary>
        /// 商品原始Code
        /// </summary>
        public string ProductClientCode { get; set; }
        /// <summary>
        /// 门店的商品ID
        /// </summary>
        public long ShopProductId { get; set; }
        /// <summary>
        /// 门店的商品下单单位ID
        /// </summary>
        public long ShopProductUnitId { get; set; }
        /// <summary>
        /// 门店下单单位ID
        /// </summary>
        public long ShopOrderingUnitId { get; set; }
        /// <summary>
        /// 门店下单单位名称
        /// </summary>
        public string ShopOrderingUnitName { get; set; }
        /// <summary>
        /// 门店下单原始单价
        /// </summary>
        public decimal ShopOrderingOriginalPrice { get; set; }
        /// <summary>
        /// 门店下单数量
        /// </summary>
        public decimal ShopOrderingQty { get; set; }
        /// <summary>
        /// 秒杀价
        /// </summary>
        public decimal MiaoshaPrice { get; set; }
        /// <summary>
        /// 门店下单单价
        /// </summary>
        public decimal ShopOrderingPrice { get; set; }
        /// <summary>
        /// 门店下单金额
        /// </summary>
        public decimal ShopOrderingAmount { get; set; }
        /// <summary>
        /// 价格套ID
        /// </summary>
        public long PriceSetId { get; set; }
        /// <summary>
        /// 优惠类型
        /// </summary>
        public SedoPromotionType PromotionType { get; set; }
        /// <summary>
        /// 是否秒杀
        /// </summary>
        public bool IsMiaosha { get; set; }
        /// <summary>
        /// 采购价格
        /// </summary>
        public decimal PurchasePrice { get; set; }
    }
}
