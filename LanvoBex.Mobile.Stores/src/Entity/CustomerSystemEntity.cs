using LanvoBex.Mobile.Data;
using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 客户系统寄存主数据
    /// 用于一级经销商系统和系统类型进行包含或归属
    /// </summary>
    [Table("customer_system")]
    public class CustomerSystemEntity : BaseEntity<Int64>
    {
        /// <summary>
        /// 代码
        /// </summary>
        public String Code
        {
            // Code, name and master-data id identify the same customer system in different ways.
            get;
            set;
        }

        /// <summary>
        /// 名字
        /// </summary>
        public String Name
        {
            get;
            set;
        }

        /// <summary>
        /// 主数据Id
        /// </summary>
        public Int64 MdpId
        {
            get;
            set;
        }

        /// <summary>
        /// 是否是电商
        /// </summary>
        public Boolean IsECommerce
        {
            // Non-nullable, so rows without a value read as false.
            get;
            set;
        }

        /// <summary>
        /// 备注
        /// </summary>
        public String Remark
        {
            get;
            set;
        }

    }
}
