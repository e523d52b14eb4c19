/*
 * Filters second-level customer industry entries by ids, MdpId, validity, name, customer type and
 * CustIndustryId. The three single ids are plain longs, not nullable, so an unset one is sent as 0
 * rather than left out.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.BaseData
{
    public class CustomerIndustryTypeQueryDto
    {
        #region 客户行业明细 (二级行业)


        public List<long> Ids { get; set; }
        /// <summary>
        /// 菜系
        /// </summary>
        public long MdpId { get; set; }
        /// <summary>
        /// 是否有效
        /// </summary>
        public bool? IsValid { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 客户类型id
        /// </summary>
        public long CustTypeId { get; set; }

        public long CustIndustryId { get; set; }

        #endregion
    }
}
