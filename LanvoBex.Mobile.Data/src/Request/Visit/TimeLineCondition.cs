using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Visit
{
	/// <summary>
	/// Timeline query for one standard customer. Both dates are nullable, so either end of the
	/// range may be open.
	/// </summary>
	public class TimeLineCondition
	{
        /// <summary>
        /// 标准客户Id
        /// </summary>
        public long StdCustId { get; set; }

        /// <summary>
        /// 客户Id集合
        /// </summary>
        public List<long> CustIds { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? BeginDate { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? EndDate { get; set; }
    }
}
