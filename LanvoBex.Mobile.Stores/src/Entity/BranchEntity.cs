using LanvoBex.Mobile.Data.Enums;
using SQLite;
using System;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 经销网点表(org_branch)
    /// </summary>
    [Table("branch")]
    public class BranchEntity : BaseEntity<long>
    {
        /// <summary>
        /// 公司Id(冗余)
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 经销商合同Id
        /// </summary>
        public long DistributorContractId { get; set; }

        /// <summary>
        /// 经销商Id
        /// </summary>
        public long DistributorId { get; set; }

        /// <summary>
        /// 区域Id
        /// </summary>
        public long RegionId { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 联系电话
        /// </summary>
        public string Telephone { get; set; }

        /// <summary>
        /// 网点类型(业务类型：经销网点，配送网点等)
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 网点名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 编号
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
        /// 经销商类型
        /// </summary>
        public int DistributorType { get; set; }

        /// <summary>
        /// 管理模式
        /// </summary>
        public ManagementModeEnum ManagementMode { get; set; }

        /// <summary>
        /// 来源系统主数据Id
        /// </summary>
        public long SrcMdpId { get; set; }

        /// <summary>
        /// 是否是特殊经销商
        /// </summary>
        public bool IsSpecialDistributor { get; set; }

        /// <summary>
        /// 是否来自sap数据
        /// </summary>
        public bool IsCovertFromSap { get; set; }

        /// <summary>
        /// 冗余是否过期：当代理列表返回用户不存在的网点记录时，冗余数据需要进行软删除
        /// </summary>
        public bool IsBefValid { get; set; }
    }
}
