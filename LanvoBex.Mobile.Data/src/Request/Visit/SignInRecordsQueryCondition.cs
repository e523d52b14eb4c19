using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Request.Visit
{
    /// <summary>
    /// 查询条件
    /// </summary>
    public class SignInRecordsQueryCondition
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
        /// 签到时间起始
        /// </summary>
        public DateTime? SignInTimeBegin { get; set; }

        /// <summary>
        /// 签到时间截至
        /// </summary>
        public DateTime? SignInTimeTo { get; set; }

        /// <summary>
        /// 签退时间开始
        /// </summary>
        public DateTime? SignOutTimeBegin { get; set; }

        /// <summary>
        /// 签退时间截至
        /// </summary>
        public DateTime? SignOutTimeTo { get; set; }

        /// <summary>
        /// 是否自动签退
        /// </summary>
        public bool? IsAutoSignOut { get; set; }

        /// <summary>
        /// 创建人ID
        /// </summary>
        public long? CreateUserId { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string SignInRemark { get; set; }

        /// <summary>
        /// 签到坐标
        /// </summary>
        public string SignInLocation { get; set; }

        /// <summary>
        /// 签到地址
        /// </summary>
        public string SignInAddr { get; set; }

        /// <summary>
        /// 是否查询地图数据
        /// </summary>
        public bool IsQueryMapData { get; set; }
    }
}
