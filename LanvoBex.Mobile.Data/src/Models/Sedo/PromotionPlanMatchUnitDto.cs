using LanvoBex.Mobile.Data.Models.Product;

namespace LanvoBex.Mobile.Data.Models.Sedo
{
    /// <summary>
    /// 促销计划匹配单位信息
    /// </summary>
    public class PromotionPlanMatchUnitDto
    {
        /// <summary>
        /// 单位类型
        /// </summary>
        public UnitTypeEnum UnitType { get; set; }

        /// <summary>
        /// (当前单位)最小单位转换率
        /// </summary>
        public decimal UnitFactor { get; set; }

        /// <summary>
        /// 对应单位价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 最小限量
        /// </summary>
        public decimal MinQuantity { get; set; }

        /// <summary>
        /// 促销总量
        /// </summary>
        public decimal TotalQuantity { get; set; }

        /// <summary>
        /// 已售数量
        /// </summary>
        public decimal SoldQuantity { get; set; }
    }
    /// <summary>
    /// Batch a plan line applies to. PlanProdDetlId links it to the matching
    /// PromotionPlanMatchResultDto.
    /// </summary>
    public class PromotionPlanProductBatch
    {
        /// <summary>
        /// 促销计划商品明细Id
        /// </summary>
        public long PlanProdDetlId { get; set; }

        /// <summary>
        /// 批次号
        /// </summary>
        public string BatchNo { get; set; }
    }
}
