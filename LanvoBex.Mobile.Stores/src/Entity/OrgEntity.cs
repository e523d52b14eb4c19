using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 组织
    /// </summary>
    [Table("org")]
    public class OrgEntity : BaseEntity<long>
    {

        public string Code { get; set; }

        public string DistributorIds { get; set; }

        public string Name { get; set; }
    }
}
