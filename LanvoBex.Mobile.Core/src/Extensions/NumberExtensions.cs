/*
 * Small numeric helpers: null-or-nonpositive and null-or-negative tests for nullable int, decimal,
 * float and double, an enum-to-int conversion, and decimal rounding.
 */
using System;

namespace LanvoBex.Mobile.Core.Extensions
{
    public static class NumberExtensions
    {
        /// <summary>
        /// The value as a double, e.g. a font size written as a number literal.
        /// </summary>
        public static double ToDouble(this double self) => self;

        /// <summary>
        /// An enum's number, e.g. a business line as the id the bill config stores.
        /// </summary>
        public static int ToInt(this Enum self) => Convert.ToInt32(self);

        /// <summary>
        /// Null and zero both count: null, 0 and -3 give true, and 1 gives false.
        /// </summary>
        public static bool IsNullOrLessEqualZero(this int? self)
        {
            if (self == null) return true;

            return self <= 0;
        }
        
        public static bool IsNullOrLessEqualZero(this decimal? self)
        {
            if (self == null) return true;

            return self <= decimal.Zero;
        }
        
        public static bool IsNullOrLessEqualZero(this float? self)
        {
            if (self == null) return true;

            // A NaN value is neither null nor at most zero, so it gives false.
            return self <= 0.0f;
        }
        
        public static bool IsNullOrLessEqualZero(this double? self)
        {
            if (self == null) return true;

            return self <= 0.0d;
        }
        
        /// <summary>
        /// Unlike IsNullOrLessEqualZero, zero gives false here: null and -1 give true, while 0 and
        /// 5 give false.
        /// </summary>
        public static bool IsNullOrLessZero(this int? self)
        {
            if (self == null) return true;

            return self < 0;
        }
        
        public static bool IsNullOrLessZero(this decimal? self)
        {
            if (self == null) return true;

            return self < decimal.Zero;
        }
        
        public static bool IsNullOrLessZero(this float? self)
        {
            if (self == null) return true;

            return self < 0.0f;
        }
        
        public static bool IsNullOrLessZero(this double? self)
        {
            if (self == null) return true;

            return self < 0.0d;
        }

        public static decimal Round(this decimal value, int digits)
        {
            // Math.Round on decimal uses banker's rounding by default: to two digits, 2.345 gives
            // 2.34 and 2.355 gives 2.36.
            return Math.Round(value, digits);
        }
    }
}
