/*
 * Order routing query that takes its base members from QueryParameterBase. It filters by ids,
 * company, bill number or bill id, a string TransId and grant state.
 */
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.OMS
{
    public class OrderRoutingQueryDto : QueryParameterBase
    {
        public List<long> Ids { get; set; }
        /// <summary>
        /// 公司Id
        /// </summary>
        public long? CompanyId { get; set; }

        /// <summary>
        /// 订单编号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 支货信息Id
        /// </summary>
        public long? BillId { get; set; }

        public string TransId { get; set; }

        /// <summary>
        /// 是否授权
        /// </summary>
        public bool? IsGrant { get; set; }
    }
}
