using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 客户自定义属性值
    /// </summary>
    [Table("customer_defined_attribute_detail")]
    public class CustomerDefinedAttributeDetailEntity : BaseEntity<long>
    {
        public long AttributeId { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }
    }
}
