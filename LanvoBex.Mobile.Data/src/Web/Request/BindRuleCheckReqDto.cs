using LanvoBex.Mobile.Data.Web.Res;

namespace LanvoBex.Mobile.Data.Web.Request
{
    /// <summary>
    /// 绑定规则校验范围
    /// </summary>
    public class BindRuleCheckReqDto
    {
        /// <summary>
        /// 产品Id
        /// </summary>
        public long ProdId { get; set; }

        /// <summary>
        /// 当前操作的单位Id
        /// </summary>
        public long UnitId { get; set; }

        /// <summary>
        /// 最小单位转换因子
        /// </summary>
        public decimal MinFactor { get; set; }

        /// <summary>
        /// 转换因子
        /// </summary>
        public decimal UnitFactor { get; set; }

        /// <summary>
        /// 当前产品对应当前档总数量
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// 绑定规则
        /// </summary>
        public BindRuleInfo BindRule { get; set; }

        /// <summary>
        /// 是否在减去数量
        /// </summary>
        public bool IsMinus { get; set; }
    }
}
