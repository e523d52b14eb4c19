/*
 * Models the top of the customer lookup tree: a list of branches, each owning business lines that
 * in turn own channel types. Children exposes the business lines as ICustomerNode, and each
 * business line exposes its channel types the same way, so tree code can descend without knowing
 * the concrete types.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// 客户分支机构
    /// </summary>
    public class CustomerCompBranchListDto : List<CustomerCompBranch>
    {
    }

    /// <summary>
    /// 客户分支机构
    /// </summary>
    public class CustomerCompBranch : BaseLookUpDto, ICustomerNode
    {
        /// <summary>
        /// 分销商Id
        /// </summary>
        public long DistributorId { get; set; }

        /// <summary>
        /// 业务线信息列表
        /// </summary>
        [JsonProperty("businessLineInfos")]
        public List<BusinessLineLookUpDto> BusinessLineInfos { get; set; }

        /// <summary>
        /// Casts into a fresh list on every read; null when BusinessLineInfos is null.
        /// </summary>
        public List<ICustomerNode> Children => BusinessLineInfos?.Cast<ICustomerNode>().ToList();

        /// <summary>
        /// 客户完善第一阶段是否有效
        /// 含义：
        /// true：符合第一阶段要求
        /// false：不符合
        /// </summary>
        public bool IsBefValid { get; set; }
        

        public string BranchCode { get; set; }

        public long BranchId { get; set; }

        public string BranchName { get; set; }

        public List<CustomerChannelTypeModel> CustomerChannelTypeList { get; set; }
    }
}
