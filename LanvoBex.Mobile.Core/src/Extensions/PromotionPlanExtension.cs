/*
 * Decides whether a matched promotion plan still has enough quantity left to apply, working in
 * minimum units.
 */
using LanvoBex.Mobile.Data.Models.Sedo;

namespace LanvoBex.Mobile.Core.Extensions
{
    public static class PromotionPlanExtension
    {
        public static bool IsValid(this PromotionPlanMatchResultDto dto)
        {
            if (dto == null)
                return false;

            // Example: a total of 100 with 70 sold leaves 30, which fails a minimum of 50; a total
            // of 0 passes any minimum.
            return dto.RemainQuantity() >= dto.MinQuantityOfMinUnit;
        }

        public static decimal RemainQuantity(this PromotionPlanMatchResultDto dto)
        {
            // 总量为0表示不限制
            if (dto.TotalQuantityOfMinUnit == 0) return decimal.MaxValue;
            // The result can go negative if more than the total has been sold.
            return dto.TotalQuantityOfMinUnit - dto.SoldQuantityOfMinUnit;
        }
    }
}
