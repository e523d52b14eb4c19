using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 开票子类型
    /// </summary>
    [Table("bill_type_sub")]
    public class BillTypeSubEntity : BaseEntity<long>
    {

        public long BillTypeId { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }
    }
}
