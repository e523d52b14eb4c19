/*
 * Describes a full-gift promotion: its id, start and end time, description lines, and the
 * PromotionRuleDto rules, each giving a threshold and the gifts granted.
 */
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Sedo.Promotion
{
    public class FullGiftActivityDto
    {
        /// <summary>
        /// 赠品活动ID
        /// </summary>
        public long Id { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public List<string> Desc { get; set; }

        /// <summary>
        /// 活动规则
        /// </summary>
        public List<PromotionRuleDto> Rules { get; set; }
    }
}
