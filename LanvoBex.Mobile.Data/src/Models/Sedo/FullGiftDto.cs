using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Models.Sedo.Promotion;

namespace LanvoBex.Mobile.Data.Models.Sedo
{
    /// <summary>
    /// Gifts and reductions returned by matching. Either list may be null when the server omits it.
    /// </summary>
    public class FullGiftDto
    {
        /// <summary>
        /// 满赠对象
        /// </summary>
        public List<GiftInfo> Gifts { get; set; }
        /// <summary>
        /// 满减金额
        /// </summary>
        public List<ReductionMatchDto> FullReductions { get; set; }
    }

    /// <summary>
    /// One gift line. The Old fields describe the product it replaces when a gift is exchanged.
    /// </summary>
    public class GiftInfo
    {
        /// <summary>
        /// 门店商品id号
        /// </summary>
        public long ShopProductId { get; set; }

        /// <summary>
        /// 商品ID
        /// </summary>
        public long ProductId { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// 门店商品单位id号
        /// </summary>
        public long ShopProductUnitId { get; set; }

        /// <summary>
        /// 单位Id
        /// </summary>
        public long UnitId { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// 赠品融合字段
        /// 表示是整单赠
        /// </summary>
        public bool IsWholeGift { get; set; } = false;

        /// <summary>
        /// 促销活动Id
        /// </summary>
        public long PromitionId { get; set; }

        /// <summary>
        /// 活动名称
        /// </summary>
        public string PromitionName { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime PromitionStartTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime PromitionEndTime { get; set; }

        /// <summary>
        /// 活动详情
        /// </summary>
        public List<string> PromitionDescs { get; set; }

        /// <summary>
        /// 被换的商品Id
        /// </summary>
        public long OldProdId { get; set; }

        /// <summary>
        /// 被换的单位Id
        /// </summary>
        public long OldUnitId { get; set; }

        /// <summary>
        /// 被换的单位数量
        /// </summary>
        public decimal OldQty { get; set; }
        /// <summary>
        /// Nullable, so an unsent value stays distinct from false.
        /// </summary>
        public bool? IsDefault { get; set; }
        public bool? EnableChange { get; set; }
        /// <summary>
        /// 赠品模式
        /// </summary>
        public int GiftMode { get; set; }

        public string ProductImage { get; set; }

        public string ProductCode { get; set; }

        public long RuleId { get; set; }
    }
}
