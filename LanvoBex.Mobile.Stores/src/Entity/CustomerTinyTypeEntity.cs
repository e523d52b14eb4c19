/*
 * Stores a named tiny customer type in customer_tiny_type; CustSmallTypeId links it to its parent
 * small type, one level below CustomerSmallTypeEntity.
 */
using LanvoBex.Mobile.Data;
using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 客户行中类小业态编号
    /// </summary>
    [Table("customer_tiny_type")]
    public class CustomerTinyTypeEntity : BaseEntity<Int64>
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
        /// 客户小类型Id
        /// </summary>
        public Int64 CustSmallTypeId
        {
            get;
            set;
        }

    }
}
