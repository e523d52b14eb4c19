using System;
using LanvoBex.Mobile.Core.Helpers;

namespace LanvoBex.Mobile.Core.Extensions
{
    public static class DecimalExtension
    {
        /// <summary>
        /// 数量校准工具,截掉多余小数
        /// </summary>
        /// <param name="stock">输入值</param>
        /// <param name="round">四舍五入</param>
        public static decimal StockTrim(this decimal stock, bool round = false)
        {
            // The multiplier is 10 to the power of QuantityDecimalLength. With a length of 2 it is
            // 100, so 1.239 becomes 123.9, is truncated to 123 and ends as 1.23. Negative values
            // move toward zero.
            var castMulti = (decimal)Math.Pow(10, SystemParamHelper.QuantityDecimalLength);
            if (round == false)
            {
                return Math.Truncate(stock * castMulti) / castMulti;
            }
            else
            {
                // decimal.Round rounds midpoints to even. With 2 digits, 1.235 becomes 1.24 and
                // 1.225 becomes 1.22.
                return decimal.Round(stock, SystemParamHelper.QuantityDecimalLength);
            }
        }

        /// <summary>
        /// The same value without trailing zeros, for display (2.500 shows as 2.5).
        /// </summary>
        public static decimal Trim(this decimal value)
        {
            return value / 1.000000000000000000000000000000000m;
        }
    }
}
