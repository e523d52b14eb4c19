/*
 * Extension methods that measure a cart unit against the smallest unit, using the unit's type to
 * pick which stored factor applies.
 */
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Product;
namespace LanvoBex.Mobile.Droid.Extension
{
    public static class UnitExtension
    {
        /// <summary>
        /// 转换系数, 如:1包 = 10支 = 5g, 主单位为支, 则转换系数为 10
        /// </summary>
        public static decimal ComputeMinUnitFactor(this CartItemUnit unit)
        {
            // Divides by the factor from ToBasicFactor. With MinFactor 10 and AuxFactor 2, an aux
            // unit gives 5, a min unit gives 10 and a master unit gives 1. A zero divisor throws
            // DivideByZeroException.
            return unit.MinFactor / ToBasicFactor(unit);
        }

        public static decimal ToBasicFactor(this CartItemUnit unit)
        {
            decimal factor;
            switch (unit.UnitType)
            {
                case UnitTypeEnum.MinUnit:
                    factor = 1;
                    break;
                case UnitTypeEnum.AuxUnit:
                    factor = unit.AuxFactor;
                    break;
                case UnitTypeEnum.MasterUnit:
                    factor = unit.MinFactor;
                    break;
                default:
                    factor = unit.MinFactor;
                    break;
            }
            return factor;
        }
    }
}
