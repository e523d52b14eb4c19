/*
 * Records a link row tying a customer industry, a customer industry type and a customer type
 * together in customer_industry_cust_type_rel. Each side is stored twice, as a local Id and as a
 * master-data Id. A lookup must use the matching column for whichever key it holds, because
 * nothing in this class keeps the two values in step.
 */
using LanvoBex.Mobile.Data;
using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 客户行业与客户类型关系表
    /// </summary>
    [Table("customer_industry_cust_type_rel")]
    public class CustomerIndustryCustTypeRelEntity : BaseEntity<Int64>
    {
        /// <summary>
        /// 客户行业Id
        /// </summary>
        public Int64 CustIndustryId
        {
            get;
            set;
        }

        /// <summary>
        /// 客户行业主数据Id
        /// </summary>
        public Int64 CustIndustryMdpId
        {
            get;
            set;
        }

        /// <summary>
        /// 客户行业类型Id
        /// </summary>
        public Int64 CustIndustryTypeId
        {
            get;
            set;
        }

        /// <summary>
        /// 客户行业类型主数据Id
        /// </summary>
        public Int64 CustIndustryTypeMdpId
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

        /// <summary>
        /// 客户类型主数据Id
        /// </summary>
        public Int64 CustTypeMdpId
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
