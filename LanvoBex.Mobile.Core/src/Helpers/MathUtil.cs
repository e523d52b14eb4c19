/*
 * Integer greatest common divisor by repeated remainders, and least common multiple derived from
 * it.
 */
using System;

namespace LanvoBex.Mobile.Core.Helpers
{
    public class MathUtil
    {
        /// <summary>
        /// 最大公约数 辗转相除法
        /// </summary>
        public static int GCD(int a, int b)
        {
            var max = Math.Max(a, b);
            var min = Math.Min(a, b);
            int res;
            if (min != 0)
            {
                do
                {
                    if ((max = max % min) == 0)
                        break;
                    res = min % max;
                    min = res;
                } while (res != 0);
            }

            // When the loop stops, one of max and min is 0 and the other is the divisor. GCD(12,
            // 18): max becomes 6 and min 0, giving 6. GCD(x, 0) returns x.
            return max + min;
        }

        /// <summary>
        /// 最小公倍数
        /// </summary>
        public static int LCM(int a, int b)
        {
            return a * b / GCD(a, b);
        }
    }
}
