using SQLite;
using System;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 客户自定义属性
    /// </summary>
    [Table("customer_defined_attribute")]
    public class CustomerDefinedAttributeEntity : BaseEntity<long>
    {

        public long DistributorId { get; set; }

        public CustomerAttributeType AttributeType { get; set; }

        public string Code { get; set; }

        public bool IsNeedValue { get; set; }

        public string Name { get; set; }
    }
}
