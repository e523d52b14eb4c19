/*
 * Holds one customer industry type in customer_industry_type, with a name, a remark and a
 * master-data Id that the relation table can reference through CustIndustryTypeMdpId.
 */
using LanvoBex.Mobile.Data;
using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 客户行业类型寄存主数据表
    /// </summary>
    [Table("customer_industry_type")]
    public class CustomerIndustryTypeEntity : BaseEntity<Int64>
    {
        /// <summary>
        /// 主数据Id
        /// </summary>
        public Int64 MdpId
        {
            get;
            set;
        }

        /// <summary>
        /// 名称
        /// </summary>
        public String Name
        {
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
