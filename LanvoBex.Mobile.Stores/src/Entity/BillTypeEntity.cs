using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 开票类型
    /// </summary>
    [Table("bill_type")]
    public class BillTypeEntity : BaseEntity<long>
    {

        public string Code { get; set; }
    }
}
