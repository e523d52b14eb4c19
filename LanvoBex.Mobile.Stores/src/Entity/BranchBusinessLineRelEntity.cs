using LanvoBex.Mobile.Data;
using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 客户拓展业务线关系表
    ///  (CUS_CUST_BUSINESS_LINE_REL)
    /// </summary>
    [Table("branch_business_line_rel")]
    public class BranchBusinessLineRelEntity : BaseEntity<Int64>
    {
        /// <summary>
        /// 客户主数据Id
        /// </summary>
        public Int64 CustMdpId { get; set; }

        /// <summary>
        /// 业务线标准Id
        /// </summary>
        public Int64 BussLineId { get; set; }

        /// <summary>
        /// 业务线主数据Id
        /// </summary>
        public Int64 BussLineMdpId { get; set; }

        /// <summary>
        /// 客户拓展组织Id
        /// </summary>
        public Int64 OrgId { get; set; }

        /// <summary>
        /// 客户拓展组织主数据Id
        /// </summary>
        public Int64 OrgMdpId { get; set; }

        /// <summary>
        /// 客户拓展组织
        /// </summary>
        public String OrgName { get; set; }

        /// <summary>
        /// 销售组织标准Id
        /// </summary>
        public Int64 SaleOrgId { get; set; }

        /// <summary>
        /// 销售组织主数据Id
        /// </summary>
        public Int64 SaleOrgMdpId { get; set; }

        /// <summary>
        /// 主数据创建流水号
        /// </summary>
        public Int64 MdpSerialNo { get; set; }

        /// <summary>
        /// 渠道
        /// </summary>
        public String DistributionChannel { get; set; }

        /// <summary>
        /// 渠道名称
        /// </summary>
        public String DistributionChannelName { get; set; }

        /// <summary>
        /// 主数据客户类型
        /// </summary>
        public String MdpCustType { get; set; }
    }
}
