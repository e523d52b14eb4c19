using LanvoBex.Mobile.Data;
using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 自定义客户类型表
    /// </summary>
    [Table("customer_defined_type")]
    public class CustomerDefinedTypeEntity : BaseEntity<Int64>
    {

        /// <summary>
        /// 代号
        /// </summary>
        public String Code
        {
            // Property names map straight to column names, so renaming any of these changes the
            // table layout.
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
        /// 公司Id
        /// </summary>
        public Int64 CompanyId
        {
            // Company, contract and distributor ids scope which owner a defined customer type
            // belongs to.
            get;
            set;
        }

        /// <summary>
        /// 经销商合同Id
        /// </summary>
        public Int64 DistributorContractId
        {
            get;
            set;
        }

        /// <summary>
        /// 经销商Id
        /// </summary>
        public Int64 DistributorId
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
