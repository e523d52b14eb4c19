using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Visit
{
    /// <summary>
    /// 签退记录查询条件
    /// </summary>
    public class SignOutRecordsQueryCondition
    {
        /// <summary>
        /// 客户Id集合
        /// </summary>
        public List<long> CustIds { get; set; }

        /// <summary>
        /// 拜访人Id集合
        /// </summary>
        public List<long> EmpIds { get; set; }

        /// <summary>
        /// 签退时间起始
        /// </summary>
        public DateTime SignOutTimeBegin { get; set; }

        /// <summary>
        /// 签退时间截至
        /// </summary>
        public DateTime SignOutTimeTo { get; set; }

        /// <summary>
        /// 创建人ID
        /// </summary>
        public long CreateUserId { get; set; }

        /// <summary>
        /// 是否自动签退
        /// </summary>
        public bool IsAutoSignOut { get; set; }

        /// <summary>
        /// 签退坐标
        /// </summary>
        public string SignOutLocation { get; set; }

        /// <summary>
        /// 签退地址
        /// </summary>
        public string SignOutAddr { get; set; }
    }
}
