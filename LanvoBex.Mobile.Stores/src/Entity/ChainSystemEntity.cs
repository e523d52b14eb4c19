using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 连锁系统
    /// </summary>
    [Table("chain_system")]
    public class ChainSystemEntity : BaseEntity<long>
    {

        public string Code { get; set; }

        public long CompanyId { get; set; }

        public string Name { get; set; }

        public string Remark { get; set; }
    }
}
