/*
 * Plain data holder that pairs a list of Sedo detail DTOs with three long keys and binding rule
 * fields.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Sedo;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Core.Extensions
{
    class SedoOrderAggreate
    {
        public long ProdId { get; set; }
        public long ItemTypeId { get; set; }
        public long AdditionalId { get; set; }
        /// <summary>
        /// Nullable, so an unset bind type reads as null, unlike RuleType, which defaults to its
        /// enum's zero value.
        /// </summary>
        public SedoProductBindType? BindType { get; set; }
        public string RuleCode { get; set; }
        public SedoBindRuleType RuleType { get; set; }

        public List<SeDoDetlEditRetDto> Items { get; set; }
    }
}
