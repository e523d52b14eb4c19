using LanvoBex.Mobile.Data;
using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 特殊渠道经销商关系表
    /// </summary>
    [Table("special_channel_distributor_org_rel")]
    public class SpecialChannelDistributorOrgRelEntity : BaseEntity<Int64>
    {
        /// <summary>
        /// 特殊渠道经销商Id
        /// </summary>
        public Int64 SpecChannelDistributorId { get; set; }

        /// <summary>
        /// 组织Id
        /// </summary>
        public Int64 OrgId { get; set; }

        /// <summary>
        /// 是否删除
        /// </summary>
        public Boolean IsDeleted { get; set; }
    }
}
