using LanvoBex.Mobile.Data;
using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 送货方式
    /// </summary>
    [Table("delivery_type")]
    public class DeliveryTypeEntity : BaseEntity<Int64>
    {
        /// <summary>
        /// 送货方式名称
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        /// 送货方式
        /// </summary>
        public String Code { get; set; }
    }
}
