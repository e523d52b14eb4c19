using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Kv
{
    /// <summary>
    /// 拜访记录查询对象
    /// </summary>
    public class KvVisitListQueryCondition
    {
        /// <summary>
        /// 拜访记录
        /// </summary>
        public List<long> Ids { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// 拜访时间
        /// </summary>
        public DateTime VisitTime { get; set; }

        /// <summary>
        /// 客户
        /// </summary>
        public long CustId { get; set; }

        /// <summary>
        /// VisitTimeBegin and VisitTimeEnd are non-nullable; unset they are sent as
        /// DateTime.MinValue.
        /// </summary>
        public long EmpId { get; set; }

        public DateTime VisitTimeBegin { get; set; }

        public DateTime VisitTimeEnd { get; set; }
    }
}
