using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 客户等级
    /// </summary>
    [Table("customer_level")]
    public class CustomerLevelEntity : BaseEntity<long>
    {

        public string Name { get; set; }
    }
}
