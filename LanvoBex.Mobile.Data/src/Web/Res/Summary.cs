using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Product;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace LanvoBex.Mobile.Data.Web.Res
{
    /// <summary>
    /// 筛选仓库包装Dto
    /// </summary>
    public class ChooseWarehouseWebResDto
    {
        /// <summary>
        /// 仓库Id
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 仓库名称
        /// </summary>
        public string Name { get; set; }
    }

    /// <summary>
    /// 直出绑定规则及比例
    /// </summary>
    public class BindRuleRatio
    {
        /// <summary>
        /// 规则类型（霸王促销和活动拆配两个规则下比例含义和展示不同）
        /// </summary>
        public SedoBindRuleType RuleType { get; set; }

        /// <summary>
        /// 规则编码
        /// </summary>
        public string RuleCode { get; set; }

        /// <summary>
        /// 主产品基础数量比例
        /// </summary>
        public int ProductBaseRatio { get; set; }

        /// <summary>
        /// 目标产品比例
        /// </summary>
        public List<BindTargetInfo> BindTarget { get; set; }
    }

    /// <summary>
    /// 目标产品比例
    /// </summary>
    public class BindTargetInfo
    {
        /// <summary>
        /// 目标产品ID
        /// </summary>
        public long ProductId { get; set; }

        /// <summary>
        /// 目标产品基础数量比例
        /// </summary>
        public int ProductBaseUnitQuantityRatio { get; set; }

        /// <summary>
        /// 规则对象（这里没有规则类型RuleType，可以取父节点）注意递归
        /// </summary>
        public BindRuleInfo RuleInfo { get; set; }
    }

    /// <summary>
    /// 捆绑规则
    /// </summary>
    public class BindRuleInfo
    {
        /// <summary>
        /// 绑定类型
        /// </summary>
        public SedoProductBindType BindType { get; set; }

        /// <summary>
        /// 产品ID
        /// </summary>
        public long ProductId { get; set; }

        /// <summary>
        /// 直出绑定规则及比例（拆配或捆绑赠送才有数据，统一处理）
        /// </summary>
        public BindRuleRatio RuleRatio { get; set; }
    }
}
