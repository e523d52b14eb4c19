/*
 * Builds a conversion text from one base unit to an optional auxiliary unit and a minimum unit.
 * For example, base "box", aux 6 "pack" and min 24 "piece" give "1 box = 6 pack = 24 piece". The
 * F0 format shows each factor as a whole number.
 */
using System.Text;

namespace LanvoBex.Mobile.Core.Helpers
{
    /// <summary>
    /// 商品单位帮助类
    /// </summary>
    public class ProductUnitHelper
    {
        /// <summary>
        /// 获取商品换算内容
        /// </summary>
        public static string GetUnitFactor(string baseUnit, decimal? auxFactor, string auxUnitName, decimal minFactor, string minUnitName)
        {
            var str = new StringBuilder();
            str.Append("1 " + baseUnit);
            // The auxiliary segment is added only when its factor is positive and its name is
            // non-empty. Otherwise the example gives "1 box = 24 piece".
            if (auxFactor != null && auxFactor > 0 && !string.IsNullOrEmpty(auxUnitName))
            {

                str.Append($" = {auxFactor:F0} {auxUnitName}");
            }
            str.Append($" = {minFactor:F0} {minUnitName}");
            return str.ToString();

        }
    }
}
