/*
 * Customer type filter by names, codes, channel types, distributor, industry, business line and a
 * type group, with a list of codes to exclude.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.BaseData
{
    public class CustomerTypeQueryDto
    {
        public List<string> NameChannelTypes { get; set; }
        public List<string> Names { get; set; }
        public long? Id { get; set; }
        public long? CustChannelTypeId { get; set; }
        public List<long> CustChannelTypeIds { get; set; }
        public List<string> CustChannelTypeCodes { get; set; }
        public string Name { get; set; }
        public string NameOrCode { get; set; }
        public string Remark { get; set; }
        public bool? IsCustomer { get; set; }
        /// <summary>
        /// 经销商主键
        /// </summary>
        public long? DistributorId { get; set; }
        public List<long> Ids { get; set; }
        /// <summary>
        /// Plain long, so it is 0 when unset, unlike the nullable Id and CustChannelTypeId.
        /// </summary>
        public long CustIndustryId { get; set; }
        /// <summary>
        /// Defaults to true; a caller can assign false or null to change it.
        /// </summary>
        public bool? IsValid { get; set; } = true;
        /// <summary>
        /// 不等于报表中的CodeName根据Code过滤[为空code时 不为空name情况检查]
        /// </summary>
        public List<string> NotLikeCodes { get; set; }
        public long? BussLineId { get; set; }
        public string CustomerTypeGroup { get; set; }
    }
}
