/*
 * Request filter for ROI statistics that names customers by an id list or a single id, a standard
 * shop, and integer codes for the time range and grouping.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    public class CustomerRoiQueryDto
    {
        public List<long> CustIds { get; set; }

        public long CustId { get; set; }
        public long StandardShopId { get; set; }

        /// <summary>
        /// 统计范围类型（1-上月；2-近30天；3-近三个月；4-今年累计）
        /// </summary>
        public int RangeType { get; set; }

        /// <summary>
        /// 统计数据分组类型(商户分组1-按商户；2-渠道）
        /// </summary>
        public int GroupType { get; set; }
    }
}
