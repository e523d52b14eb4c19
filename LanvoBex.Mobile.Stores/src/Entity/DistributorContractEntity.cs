using LanvoBex.Mobile.Data;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 经销商合同表
    /// </summary>
    [Table("distributor_contract")]
    public class DistributorContractEntity : BaseEntity<long>
    {
        /// <summary>
        /// 公司Id(冗余)
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 经销商所属物理分公司ID
        /// </summary>
        public long OrgId { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 代码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Sap编码
        /// </summary>
        public string SapCode { get; set; }

        /// <summary>
        /// 主数据Id
        /// </summary>
        public long MdpId { get; set; }

        /// <summary>
        /// KMIS核定国派特殊渠道主经销商的渠道权限(1合同没有此权限，2合同有此权限)
        /// </summary>
        public bool IsCountrySpecialChannel { get; set; }

        /// <summary>
        /// 来源系统主数据Id
        /// </summary>
        public long SrcMdpId { get; set; }
    }
}
