using LanvoBex.Mobile.Data;
using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 活动签到照片表(sfa_activity_check_photo)
    /// </summary>
    [Table("activity_check_photo")]
    public class ActivityCheckPhotoEntity : BaseEntity<Int64>
    {
        /// <summary>
        /// 签到信息Id
        /// </summary>
        public Int64 ActivityCheckId { get; set; }

        /// <summary>
        /// 照片Key
        /// </summary>
        public String PhotoKey { get; set; }

        /// <summary>
        /// 照片绝对地址
        /// </summary>
        public String PhotoUrl { get; set; }

        public int Type { get; set; }
    }
}
