using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.Sedo.Promotion
{
    /// <summary>
    /// One line matched to a full-reduction promotion, carrying the promotion's identity, period
    /// and descriptions.
    /// </summary>
    public class ReductionMatchDto
    {
        /// <summary>
        /// 商品ID
        /// </summary>
        public long ProdId { get; set; }

        /// <summary>
        /// Unit of the matched line; the same product in another unit is a separate match.
        /// </summary>
        public long UnitId { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// 从商品加购信息带过来 减免金额
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 详细明细减免专用
        /// </summary>
        public decimal DetailFrMatchAmount { get; set; }

        /// <summary>
        /// Rule type of the matched full-reduction promotion, which decides how DetailFrMatchAmount
        /// is used.
        /// </summary>
        public FRRuleTypeEnum FRRuleType { get; set; }

        /// <summary>
        /// 促销ID
        /// </summary>
        public long FrPromitionId { get; set; }

        /// <summary>
        /// 促销名称
        /// </summary>
        public string FrPromitionName { get; set; }

        /// <summary>
        /// 规则Id
        /// </summary>
        public long FrRuleId { get; set; }

        /// <summary>
        /// 促销开始时间；
        /// </summary>

        public DateTime FrPromitionStartTime { get; set; }

        /// <summary>
        /// 促销结束时间
        /// </summary>
        public DateTime FrPromitionEndTime { get; set; }

        /// <summary>
        /// Description lines of the promotion, one entry per line of display text.
        /// </summary>
        public List<string> FrPromitionDescs { get; set; }
    }
}
