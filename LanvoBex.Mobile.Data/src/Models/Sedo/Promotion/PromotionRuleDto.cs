using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Sedo.Promotion
{
    /// <summary>
    /// 促销促销规则
    /// </summary>

    public class PromotionRuleDto
    {
        /// <summary>
        /// 起始时间
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// 促销ID
        /// </summary>
        public long PromotionId { get; set; }

        /// <summary>
        /// 触发门槛数量
        /// </summary>
        public decimal Threshold { get; set; }

        /// <summary>
        /// 命中次数
        /// </summary>
        public decimal? HitCount { get; set; }

        /// <summary>
        /// 最大叠加次数
        /// </summary>
        public decimal? MaxLoopCount { get; set; }

        /// <summary>
        /// Total count for this rule, kept apart from the nullable HitCount and MaxLoopCount;
        /// unlike them it is never null and defaults to zero.
        /// </summary>
        public decimal TotalCount { get; set; }

        /// <summary>
        /// 促销赠品
        /// </summary>
        public List<PromotionGiftDto> Gifts { get; set; }
    }

    /// <summary>
    /// 促销赠品
    /// </summary>
    public class PromotionGiftDto
    {
        /// <summary>
        /// 商品Id
        /// </summary>
        public long ShopProductId { get; set; }

        /// <summary>
        /// Carried with the gift so the name can be shown without another product lookup, as
        /// UnitName is.
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// 赠品单位ID
        /// </summary>
        public long ShopProductUnitId { get; set; }

        /// <summary>
        /// ProductUnitId 单位名称，为了避免再次请求产品列表接口
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 赠品数量
        /// </summary>
        public decimal GiftQty { get; set; }


    }
}
