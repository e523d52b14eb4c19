using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 客户类型
    /// </summary>
    [Table("customer_type")]
    public class CustomerTypeEntity : BaseEntity<long>
    {

        public string Code { get; set; }

        public string CustomerTypeGroup { get; set; }

        public long MdpId { get; set; }

        public string Name { get; set; }

        public string SapCode { get; set; }

        public string Remark { get; set; }
    }
}
