using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.Sedo.PurchaseOrder
{
    /// <summary>
    /// 计算订单促销参数
    /// 商品促销计算
    /// </summary>
    public class PurchaseOrderListQueryDto
    {
        /// <summary>
        /// 商品 ProdId
        /// </summary>
        public long ProdId { get; set; }

        /// <summary>
        /// 商品单位 UnitId
        /// </summary>
        public long UnitId { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Qty { get; set; }

        /// <summary>
        /// 分销商
        /// </summary>
        public long DistributorId { get; set; }

        /// <summary>
        /// 产品ClientCode
        /// </summary>
        public string ProductClientCode { get; set; }

        /// <summary>
        /// 批次规则编码
        /// </summary>
        public string RuleCode { get; set; }

        /// <summary>
        /// 渠道类型
        /// </summary>
        public long? ChannelTypeId { get; set; }
        /// <summary>
        /// 业务条线
        /// </summary>
        public BusinessLineEnum? BusinessLineId { get; set; }
    }
}
