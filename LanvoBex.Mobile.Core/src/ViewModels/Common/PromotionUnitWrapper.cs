/*
 * Wraps a promotion match result for display. Each property reads from it with a fallback when it
 * is null: 0 for quantities, null for the date and unit name, and false for IsValid. Quantities
 * are formatted with up to four decimals.
 */
using System;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Data.Models.Sedo;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class PromotionUnitWrapper
    {
        /// <summary>
        /// The item may be null; every property then returns its fallback.
        /// </summary>
        internal PromotionUnitWrapper(PromotionPlanMatchResultDto item)
        {
            PromotionPlanMatchResultDto = item;
        }

        internal PromotionPlanMatchResultDto PromotionPlanMatchResultDto { get; }

        /// <summary>
        /// 最小订货量
        /// </summary>
        public decimal MinQuantity => PromotionPlanMatchResultDto?.MinQuantity ?? 0;

        /// <summary>
        /// 活动结束日期
        /// </summary>
        public DateTime? EndDate => PromotionPlanMatchResultDto?.ValidTo;

        /// <summary>
        /// 活动规定数量
        /// </summary>
        public decimal TotalQuantity => PromotionPlanMatchResultDto?.TotalQuantity ?? 0;

        /// <summary>
        /// 已购买数量
        /// </summary>
        public decimal SoldQuantity => PromotionPlanMatchResultDto?.SoldQuantity ?? 0;

        public string SoldQuantityStr => SoldQuantity.ToString("#0.####");

        /// <summary>
        /// A total of zero or less shows "--" instead of a number.
        /// </summary>
        public string TotalQuantityStr => TotalQuantity > 0 ? TotalQuantity.ToString("#0.####") : "--";

        /// <summary>
        /// 活动规定单位
        /// </summary>
        public string UnitName => PromotionPlanMatchResultDto?.UnitName;

        /// <summary>
        /// False both when the result is missing and when it reports itself as not valid.
        /// </summary>
        public bool IsValid => PromotionPlanMatchResultDto?.IsValid() == true;
    }
}
