using System;

namespace LanvoBex.Mobile.Stores.Entity.BaseData
{
    /// <summary>
    /// 系统维护通知记录实体类
    /// </summary>
    public class MaintenanceNoticeEntity : BaseEntity<long>
    {
        /// <summary>
        /// 上次展示时间
        /// </summary>
        public DateTime LastNoticeTime { set; get; }

        /// <summary>
        /// 不在显示
        /// </summary>
        public bool NeverShow { set; get; }
    }
}
