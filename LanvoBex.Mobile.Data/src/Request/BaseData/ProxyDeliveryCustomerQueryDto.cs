/*
 * Filter for proxy delivery customers by ids, validity, fuzzy or exact name, industry ids and a
 * start and end time; every field is null until set.
 */
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.BaseData
{
    public class ProxyDeliveryCustomerQueryDto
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
        public List<long> CustomerIndustryIds { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
    }
}
