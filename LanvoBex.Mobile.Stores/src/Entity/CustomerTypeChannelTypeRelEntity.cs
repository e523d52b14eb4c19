using LanvoBex.Mobile.Data;
using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 客户类型、渠道类型、业务线多对多
    /// </summary>
    [Table("customer_type_channel_type_rel")]
    public class CustomerTypeChannelTypeRelEntity : BaseEntity<Int64>
    {
        /// <summary>
        /// 主数据Id
        /// </summary>
        public Int64 MdpId { get; set; }

        /// <summary>
        /// 客户类型主数据Id
        /// </summary>
        public Int64 CustomerTypeMdpId { get; set; }

        /// <summary>
        /// 客户类型Id
        /// </summary>
        public Int64 CustomerTypeId { get; set; }

        /// <summary>
        /// 渠道类型主数据Id
        /// </summary>
        public Int64 CustChannelTypeMdpId { get; set; }

        /// <summary>
        /// 渠道类型Id
        /// </summary>
        public Int64 CustChannelTypeId { get; set; }

        /// <summary>
        /// 业务线Id
        /// </summary>
        public Int64 BussLineId { get; set; }

        /// <summary>
        /// 业务线主数据Id
        /// </summary>
        public Int64 BussLineMdpId { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public String Remark { get; set; }

        public long CustomerChannelTypeId { get; set; }
    }
}
