using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.BaseData
{
    /// <summary>
    /// 客户行业类型
    /// </summary>
    public class CustomerIndustryQueryDto
    {
        /// <summary>
        /// Ids to look up; null leaves the filter unset.
        /// </summary>
        public List<long> Ids { get; set; }
        /// <summary>
        /// 标准编码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 菜系
        /// </summary>
        public long MdpId { get; set; }

        /// <summary>
        /// 行业名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Remark to match.
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 是否有效
        /// </summary>
        public bool? IsValid { get; set; }
        /// <summary>
        /// Name和Code或者PYCode模糊查询
        /// </summary>
        public string NameOrCode { get; set; }
        /// <summary>
        /// 客户类型
        /// </summary>
        public long CustTypeId { get; set; }
    }
}
