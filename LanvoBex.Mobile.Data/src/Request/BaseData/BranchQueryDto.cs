using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Request.BaseData
{
    /// <summary>
    /// Branch query; null fields and lists leave a filter unset.
    /// </summary>
    public class BranchQueryDto
    {
        /// <summary>
        /// 主键
        /// </summary>
        public List<long> Ids { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool? IsValid { get; set; }

        /// <summary>
        /// 客户sap编码
        /// </summary>
        public List<string> ImportSapCodes { get; set; }


        /// <summary>
        /// 客户名称
        /// </summary>
        public string CodeName { get; set; }

        /// <summary>
        /// Single SAP code, apart from the ImportSapCodes list.
        /// </summary>
        public string SapCode { get; set; }
        /// <summary>
        /// 加盟商Id集合
        /// </summary>
        public List<long> DistributorIds { get; set; }
        /// <summary>
        /// 公司id集合
        /// </summary>
        public List<long> CompanyIds { get; set; }

        /// <summary>
        /// 当前单据类型
        /// </summary>
        public int? BillType { get; set; }

        /// <summary>
        /// 加盟商类型
        /// </summary>
        public List<int> DistributorTypes { get; set; }

        /// <summary>
        /// 合同Id
        /// </summary>
        public List<long> DistributorContractIds { get; set; }

        /// <summary>
        /// 查询自建分公司，true是查询自建分公司
        /// </summary>
        public bool OnlyA1Branch { get; set; }

        /// <summary>
        /// 查询Sap分公司，true是查询Sap分公司
        /// </summary>
        public bool OnlySapBranch { get; set; }


        /// <summary>
        /// 管理模式（分配 加盟  外资）
        /// </summary>
        public ManagementModeEnum? ManagementMode { get; set; }

        /// <summary>
        /// 加盟商Id集合，需要排除的加盟商Ids集合
        /// </summary>
        public List<long> IgnoreDistributorIds { get; set; }

        /// <summary>
        /// 公司id集合,需要排除的公司Ids集合
        /// </summary>
        public List<long> IgnoreCompanyIds { get; set; }

        /// <summary>
        /// 是否忽略数据级别权限。取分公司name列表
        /// </summary>
        public bool IgnoreDataPermission { get; set; }
        /// <summary>
        /// Business line ids to filter branches by.
        /// </summary>
        public List<long> BussLineIds { get; set; }
        /// <summary>
        /// 是否要过滤综合餐分公司如 3349主店中店餐渠分公司
        /// </summary>
        [JsonProperty("IsComprehensive")]
        public bool IsFilterComposite { get; set; }
    }
}
