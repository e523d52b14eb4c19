using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 大客户线上开单草稿表身表
    /// </summary>
    [SQLite.Table("sedo_order_draft_detail")]
    public partial class SedoOrderDraftDetailEntity : BaseEntity<long>
    {
        /// <summary>
        /// KId字段
        /// </summary>
        [SQLite.PrimaryKey]
        public override long Id { get; set; }

        /// <summary>
        /// 订单ID
        /// </summary>
        public long BillId { get; set; }

        /// <summary>
        /// 仓库
        /// </summary>
        public long WareHouseId { get; set; }

        /// <summary>
        /// 仓库名称
        /// </summary>
        public string WareHouseName { get; set; }

        /// <summary>
        /// 商品ID
        /// </summary>
        public long ProdId { get; set; }

        /// <summary>
        /// 商品编码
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
        /// 商品类型
        /// </summary>
        public long ItemTypeId { get; set; }

        /// <summary>
        /// 商品类型名称
        /// </summary>
        public string ItemTypeName { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public long UnitId { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 商品数量
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 最小单位
        /// </summary>
        public long MinUintId { get; set; }

        /// <summary>
        /// 最小单位名称
        /// </summary>
        public string MinUnitName { get; set; }

        /// <summary>
        /// 最小单位数量
        /// </summary>
        public decimal MinUnitQty { get; set; }

        /// <summary>
        /// 商品重量
        /// </summary>
        public decimal Weight { get; set; }

        /// <summary>
        /// 税率
        /// </summary>
        public long TaxRateId { get; set; }

        /// <summary>
        /// 税率名称
        /// </summary>
        public string TaxRateName { get; set; }

        /// <summary>
        /// 未税单价
        /// </summary>
        public decimal NoTaxPrice { get; set; }

        /// <summary>
        /// 未税金额
        /// </summary>
        public decimal NoTaxAmount { get; set; }

        /// <summary>
        /// 赠品数量
        /// </summary>
        public decimal GiveAmount { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 可用余量
        /// </summary>
        public decimal? UsableQty { get; set; }

        /// <summary>
        /// 价格类型
        /// </summary>
        public string PriceType { get; set; }

        /// <summary>
        /// 商品图片
        /// </summary>
        public string ProdPhotoUrl { get; set; }

        /// <summary>
        /// 商品图片
        /// </summary>
        public string ProdPhotoFullUrl { get; set; }

        /// <summary>
        /// 折扣额
        /// </summary>
        public decimal DiscountAmount { get; set; }

        /// <summary>
        /// 审批原因
        /// </summary>
        public string DetailApproval { get; set; }

        /// <summary>
        /// 绑定品类型 区分是促销品 还是 赠品
        /// </summary>
        public SedoProductBindType? BindType { get; set; }

        /// <summary>
        /// 促销类型
        /// </summary>
        public SedoBindRuleType RuleType { get; set; }

        /// <summary>
        /// 规则编号
        /// </summary>
        public string RuleCode { get; set; }

        /// <summary>
        /// 是否选中（排除条码）
        /// </summary>
        public bool? IsSelectedGift { get; set; }
    }
}
