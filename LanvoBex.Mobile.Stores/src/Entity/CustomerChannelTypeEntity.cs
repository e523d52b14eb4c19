using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 客户渠道类型
    /// </summary>
    [Table("customer_channel_type")]
    public class CustomerChannelTypeEntity : BaseEntity<long>
    {
        /// <summary>
        /// 渠道类型代码
        /// </summary>
        public string Code { get; set; }

        public string Name { get; set; }
    }
}
