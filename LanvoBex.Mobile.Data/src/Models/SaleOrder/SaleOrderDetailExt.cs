using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.SaleOrder
{
    /// <summary>
    /// 销售订单明细额外字段
    /// </summary>
    public class SaleOrderDetailExt
    {
        /// <summary>
        /// 促销类型
        /// </summary>
        public SedoPromotionType PromotionType { get; set; }

        /// <summary>
        /// 捆绑中的折扣类型
        /// 根据折扣金额判断绑定的门店商品是折扣金额绑定
        /// </summary>
        public SedoProductBindType? BindType { get; set; }

        /// <summary>
        /// 促销计算时满足该商品额定量提供的金额
        /// </summary>
        public decimal DetailFrMatchAmount { get; set; }

        /// <summary>
        /// 是否参与空中换购赠送的商品
        /// </summary>
        public bool IsMiaosha => false;
    }
}
