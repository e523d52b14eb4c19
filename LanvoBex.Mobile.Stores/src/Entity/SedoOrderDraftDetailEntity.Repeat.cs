using SQLite;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 标准版订单草稿明细
    /// </summary>
    [Table("sedo_order_draft_detail")]
    public class SedoOrderDraftDetailEntity : BaseEntity<long>
    {
        /// <summary>
        /// 主键ID
        /// </summary>
        [PrimaryKey]
        public override long Id { get; set; }

        /// <summary>
        /// 单据ID
        /// </summary>
        public long BillId { get; set; }

        /// <summary>
        /// 发货仓库
        /// </summary>
        public long WareHouseId { get; set; }

        /// <summary>
        /// 发货仓库名称
        /// </summary>
        public string WareHouseName { get; set; }

        /// <summary>
        /// 商品ID
        /// </summary>
        public long ProdId { get; set; }

        /// <summary>
        /// 商品编号
        /// </summary>
        public string ProdCode { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ProdName { get; set; }

        /// <summary>
        /// 商品规格
        /// </summary>
        public string ProdSpecName { get; set; }

        /// <summary>
        /// 销售单位/特价单位/抵现单位
        /// </summary>
        public long ItemTypeId { get; set; }

        /// <summary>
        /// 销售单位/特价/抵现
        /// </summary>
        public string ItemTypeName { get; set; }

        /// <summary>
        /// 销售单价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 销售单位
        /// </summary>
        public long UnitId { get; set; }

        /// <summary>
        /// 销售单位
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 销售数量
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 基础单位/最小单位
        /// </summary>
        public long MinUintId { get; set; }

        /// <summary>
        /// 基础单位/最小单位名称
        /// </summary>
        public string MinUnitName { get; set; }

        /// <summary>
        /// 基础单位/最小单位数量
        /// </summary>
        public decimal MinUnitQty { get; set; }

        /// <summary>
        /// 商品重量
        /// </summary>
        public decimal Weight { get; set; }

        /// <summary>
        /// 商品税率ID
        /// </summary>
        public long TaxRateId { get; set; }

        /// <summary>
        /// 商品税率
        /// </summary>
        public string TaxRateName { get; set; }

        /// <summary>
        /// 无税单价
        /// </summary>
        public decimal NoTaxPrice { get; set; }

        /// <summary>
        /// 无税金额
        /// </summary>
        public decimal NoTaxAmount { get; set; }

        /// <summary>
        /// 赠送数量
        /// </summary>
        public decimal GiveAmount { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 可用数量
        /// </summary>
        public decimal? UsableQty { get; set; }

        /// <summary>
        /// 售卖价格类型
        /// </summary>
        public string PriceType { get; set; }

        /// <summary>
        /// 商品图片
        /// </summary>
        public string ProdPhotoUrl { get; set; }

        /// <summary>
        /// 商品图片网络地址
        /// </summary>
        public string ProdPhotoFullUrl { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal DiscountAmount { get; set; }

        /// <summary>
        /// 货品价格审批配置的JSON
        /// </summary>
        public string DetailApproval { get; set; }

        /// <summary>
        /// 赠品绑定的商品类型（0单品，1组合商品，2组合内商品）
        /// </summary>
        public SedoProductBindType? BindType { get; set; }

        /// <summary>
        /// 产品组合类型：单品、单品赠品、组合品、组合赠品
        /// </summary>
        public SedoBindRuleType RuleType { get; set; }

        /// <summary>
        /// 赠品唯一编码
        /// </summary>
        public string RuleCode { get; set; }
    }
}
