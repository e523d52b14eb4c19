/*
 * Holds one customer industry in the customer_industry table: a code, a display name, a remark and
 * the master-data Id that the relation table's CustIndustryMdpId column can refer to, alongside
 * the local Id from the base entity.
 */
using LanvoBex.Mobile.Data;
using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 客户行业寄存主数据表
    /// </summary>
    [Table("customer_industry")]
    public class CustomerIndustryEntity : BaseEntity<Int64>
    {
        /// <summary>
        /// 代码
        /// </summary>
        public String Code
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
