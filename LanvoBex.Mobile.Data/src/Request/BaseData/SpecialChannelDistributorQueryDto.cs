/*
 * Filter for special channel distributors by ids, validity, fuzzy or exact name, a nationwide
 * flag, org ids and a start and end time.
 */
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.BaseData
{
    /// <summary>
    /// 特殊渠道可分配经销商查询条件
    /// </summary>
    public class SpecialChannelDistributorQueryDto
    {
        public List<long> Ids { get; set; }
        public bool? IsValid { get; set; }
        /// <summary>
        /// 模糊匹配
        /// </summary>
        public string NameLike { get; set; }
        /// <summary>
        /// 精确匹配
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Nullable, so the nationwide condition can be left unset.
        /// </summary>
        public bool? IsWholeCountry { get; set; }
        public List<long> OrgIds { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
    }
}
