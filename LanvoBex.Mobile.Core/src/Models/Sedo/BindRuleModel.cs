using LanvoBex.Mobile.Data.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Core.Models.Sedo
{
    /// <summary>
    /// 产品绑定规则
    /// </summary>
    public class BindRuleInfo
    {
        /// <summary>
        /// 产品绑定类型
        /// </summary>
        public SedoProductBindType BindType { get; set; }

        /// <summary>
        /// 产品Id
        /// </summary>
        public long ProductId { get; set; }

        /// <summary>
        /// 绑定规则比例
        /// </summary>
        public BindRuleRatio RuleRatio { get; set; }
    }

    /// <summary>
    /// 绑定规则比例
    /// </summary>
    public class BindRuleRatio
    {
        /// <summary>
        /// 绑定规则类型
        /// </summary>
        public SedoBindRuleType RuleType { get; set; }
        /// <summary>
        /// 绑定规则码
        /// </summary>
        public string RuleCode { get; set; }

        /// <summary>
        /// 基本单位转换比例
        /// </summary>
        public int ProductBaseRatio { get; set; }

        /// <summary>
        /// 绑定产品
        /// </summary>
        public List<BindTargetInfo> BindTarget { get; set; }
    }

    /// <summary>
    /// 绑定目标
    /// </summary>
    public class BindTargetInfo
    {
        /// <summary>
        /// 绑定产品Id
        /// </summary>
        public long ProductId { get; set; }
        /// <summary>
        /// 绑定产品基本单位到的转成率
        /// </summary>
        public int ProductBaseUnitQuantityRatio { get; set; }

        /// <summary>
        /// 绑定产品的规则信息
        /// </summary>
        public BindRuleInfo RuleInfo { get; set; }
    }

    /// <summary>
    /// 绑定规则的查询条件
    /// </summary>
    public class BindRuleQuery
    {
        /// <summary>
        /// 经销商Id
        /// </summary>
        public long DistributorId { get; set; }

        /// <summary>
        /// 分公司Id
        /// </summary>
        public long BranchId { get; set; }

        /// <summary>
        /// 产品Id
        /// </summary>
        public long ProductId { get; set; }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // Hashes the comma-joined ids, so equal queries (see Equals) always hash alike.
            return String.Join(',', DistributorId, BranchId, ProductId).GetHashCode();
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;

            return obj is BindRuleQuery other
                && this.DistributorId == other.DistributorId
                && this.BranchId == other.BranchId
                && this.ProductId == other.ProductId;
        }
    }
}
