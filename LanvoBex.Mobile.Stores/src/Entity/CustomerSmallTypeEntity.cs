/*
 * Stores a named small customer type in customer_small_type; CustTypeId points at the customer
 * type row this entry sits under.
 */
using LanvoBex.Mobile.Data;
using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 客户行小业态编号
    /// </summary>
    [Table("customer_small_type")]
    public class CustomerSmallTypeEntity : BaseEntity<Int64>
    {
        /// <summary>
        /// 名字
        /// </summary>
        public String Name
        {
            get;
            set;
        }
        /// <summary>
        /// 客户类型Id
        /// </summary>
        public Int64 CustTypeId
        {
            get;
            set;
        }

    }
}
