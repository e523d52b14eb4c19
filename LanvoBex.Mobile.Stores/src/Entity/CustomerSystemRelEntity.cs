using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 客户系统关系
    /// </summary>
    [Table("customer_system_rel")]
    public class CustomerSystemRelEntity : BaseEntity<long>
    {
    }
}
