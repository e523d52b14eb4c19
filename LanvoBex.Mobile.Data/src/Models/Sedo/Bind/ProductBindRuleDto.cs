/*
 * Models batch-binding rules. ProductBindRuleDto holds a rule's code, name, type and detail rows,
 * and each RuleDetailDto names a material code, product type, percent and unit plus audit fields.
 * ProductBindRuleRequestDto is the query by distributor, branch and product ids; its equality and
 * hash are both derived from its ToString text, so two requests with the same ids in the same
 * order count as equal.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace LanvoBex.Mobile.Data.Models.Sedo.Bind
{
    using Enums;

    /// <summary>
    /// SEDO批次规则
    /// </summary>
    public class ProductBindRuleDto
    {
        /// <summary>
        /// 规则编码
        /// </summary>
        public string RuleCode { get; set; }

        /// <summary>
        /// 规则名称
        /// </summary>
        public string RuleName { get; set; }

        /// <summary>
        /// 规则类型
        /// </summary>
        public SedoBindRuleType RuleType { get; set; }

        /// <summary>
        /// 规则明细
        /// </summary>
        public List<RuleDetailDto> RuleDetails { get; set; }
    }

    /// <summary>
    /// 绑定规则明细
    /// </summary>
    public class RuleDetailDto
    {
        /// <summary>
        /// 物料编码
        /// </summary>
        public string ProductSapCode { get; set; }

        /// <summary>
        /// 商品类型
        /// </summary>
        public SedoProductBindType ProductType { get; set; }

        /// <summary>
        /// 比例
        /// </summary>
        public int Percent { get; set; }

        /// <summary>
        /// 单位编码
        /// </summary>
        public string UnitCode { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public bool IsValid { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime ModifyTime { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string CreateUserName { get; set; }

        /// <summary>
        /// 修改人
        /// </summary>
        public string ModifyUserName { get; set; }

        public string IsValidDesc { get; set; }

        public long RuleId { get; set; }
        public long ProductId { get; set; }
        public long UnitId { get; set; }
        public long CreateUserId { get; set; }
        public long ModifyUserId { get; set; }
    }

    public class ProductBindRuleRequestDto
    {
        /// <summary>
        /// Stores the given list references without copying. Because the hash is computed from the
        /// current list contents, changing a list after the request is used as a hash key changes
        /// its hash.
        /// </summary>
        public ProductBindRuleRequestDto(List<long> distributorIds, List<long> branchIds, List<long> prodIds)
        {
            DistributorIds = distributorIds;
            BranchIds = branchIds;
            ProdIds = prodIds;
        }

        public List<long> DistributorIds { get; }

        public List<long> BranchIds { get; }

        public List<long> ProdIds { get; }

        /// <summary>
        /// Consistent with Equals because both are computed from the same string.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj) || string.Equals(obj?.ToString(), this.ToString());
        }

        /// <summary>
        /// Builds -d-, -b- and -p- segments in that fixed order, with ids joined by underscores.
        /// For example, DistributorIds [1,2], BranchIds null and ProdIds [7] give -d-1_2-p-7. Order
        /// within a list matters, so [1,2] and [2,1] differ.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            // A null list and an empty one both skip the segment (null > 0 is false), so they
            // compare equal; when all three are empty the result is an empty string.
            if (DistributorIds?.Count > 0)
            {
                sb.Append("-d-" + string.Join('_', DistributorIds));
            }

            if (BranchIds?.Count > 0)
            {
                sb.Append("-b-" + string.Join('_', BranchIds));
            }

            if (ProdIds?.Count > 0)
            {
                sb.Append("-p-" + string.Join('_', ProdIds));
            }

            return sb.ToString();
        }
    }
}
