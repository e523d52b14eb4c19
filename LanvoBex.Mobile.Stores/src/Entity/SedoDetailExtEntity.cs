using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 大客户线上开单表身表扩展
    /// </summary>
    [SQLite.Table("sedo_detail_ext")]
    public partial class SedoDetailExtEntity : BaseEntity<long>
    {
        /// <summary>
        /// 销售明细Id
        /// </summary>
        public long SedoDetailId { get; set; }

        /// <summary>
        /// 采购单Id
        /// </summary>
        public long PoId { get; set; }

        /// <summary>
        /// 采购单明细Id
        /// </summary>
        public long PoDetailId { get; set; }

        /// <summary>
        /// 采购单号
        /// </summary>
        public string PoBillNo { get; set; }

        /// <summary>
        /// 换算后单位数量
        /// </summary>
        public decimal UseQty { get; set; }

        /// <summary>
        /// 换算后单位Id
        /// </summary>
        public long UseUnitId { get; set; }

        /// <summary>
        /// 换算后单位名称
        /// </summary>
        public string UseUnitName { get; set; }

        /// <summary>
        /// 商品商家编码(品牌方编码)
        /// </summary>
        public string ProductClientCode { get; set; }

        /// <summary>
        /// 门店产品ID
        /// </summary>
        public long ShopProductId { get; set; } = 0;

        /// <summary>
        /// 门店产品单位ID（匹配报量单使用）
        /// </summary>
        public long ShopProductUnitId { get; set; } = 0;

        /// <summary>
        /// 门店开单单位名称
        /// </summary>
        public string ShopOrderingUnitName { get; set; }

        /// <summary>
        /// 门店开单单位ID
        /// </summary>
        public long ShopOrderingUnitId { get; set; } = 0;

        /// <summary>
        /// 门店原价
        /// </summary>
        public decimal ShopOrderingOriginalPrice { get; set; } = 0;

        /// <summary>
        /// 门店开单数量
        /// </summary>
        public decimal ShopOrderingQty { get; set; } = 0;

        /// <summary>
        /// 妙杀价
        /// </summary>
        public decimal MiaoshaPrice { get; set; } = 0;

        /// <summary>
        /// 门店开单价
        /// </summary>
        public decimal ShopOrderingPrice { get; set; } = 0;

        /// <summary>
        /// 门店实收金额
        /// </summary>
        public decimal ShopOrderingAmount { get; set; } = 0;

        /// <summary>
        /// 采购价
        /// </summary>
        public decimal PurchasePrice { get; set; } = 0;
        
        /// <summary>
        /// 价格集ID
        /// </summary>
        public long PriceSetId { get; set; } = 0;

        /// <summary>
        /// 明细分摊返利金额
        /// </summary>
        public decimal DetailFrMatchAmount { get; set; } = 0;
        
        /// <summary>
        /// 促销类型
        /// </summary>
        public SedoPromotionType PromotionType { get; set; }
        
        /// <summary>
        /// 是否妙杀品
        /// </summary>
        public bool IsMiaosha { get; set; } = false;
    }
}
