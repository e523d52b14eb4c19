using System.Collections.Generic;
using LanvoBex.Mobile.Data.Models.Sedo.PurchaseOrder;

namespace LanvoBex.Mobile.Data.Models.Sedo.Promotion
{
    /// <summary>
    /// Request body for gift calculation: one customer and distributor with the order lines to
    /// evaluate.
    /// </summary>
    public class CalculateGiftDto
    {
        ///<summary>
        /// 客户ID
        ///</summary>
        public long CustId { get; set; }

        /// <summary>
        /// 分销商
        /// </summary>
        public long DistributorId { get; set; }

        /// <summary>
        /// 订单明细
        /// </summary>
        public List<CalculateGiftProductDetailDto> SedoDetls { get; set; }
    }

    /// <summary>
    /// One order line; ItemType separates ordinary lines from other kinds so the calculation can
    /// treat them differently.
    /// </summary>
    public class CalculateGiftProductDetailDto
    {
        /// <summary>
        /// 产品ID
        /// </summary>
        public long ProdId { get; set; }

        /// <summary>
        /// 单位ID
        /// </summary>
        public long UnitId { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// 货品类型
        /// </summary>
        public OrderItemType ItemType { get; set; }

        /// <summary>
        /// 商品额外属性
        /// </summary>
        public CalculateGiftExtDto DetailExt { get; set; }
    }

    /// <summary>
    /// Extra line attributes; PriceSetId ties the line to the price set it was priced under.
    /// </summary>
    public class CalculateGiftExtDto
    {
        /// <summary>
        /// 价格Id
        /// </summary>
        public long PriceSetId { get; set; }
    }

    /// <summary>
    /// Per-product promotion flags; a product can be gift, special and full-reduction at once, so
    /// each flag is independent.
    /// </summary>
    public class PurchaseGiftDto
    {

        public long ProdId { get; set; }
        /// <summary>
        /// 是否满赠
        /// </summary>
        public bool IsGift { get; set; }
        /// <summary>
        /// 特价商品
        /// </summary>
        public bool IsSpecial { get; set; }


        /// <summary>
        /// Units of the product that take part in a gift promotion, parallel to
        /// FullReductionUnitIds.
        /// </summary>
        public List<long> GiftUnitIds { get; set; }

        /// <summary>
        /// 满减包含的单位IDs
        /// </summary>
        public List<long> FullReductionUnitIds { get; set; }

        /// <summary>
        /// 是否满减商品
        /// </summary>
        public bool IsFullReduction { get; set; }

        /// <summary>
        /// 促销活动ids；
        /// </summary>
        public List<long> PormotionIds { get; set; }
    }
}
