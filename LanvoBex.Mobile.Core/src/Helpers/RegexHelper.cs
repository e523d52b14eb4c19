/*
 * String validators for Chinese mobile numbers, fixed-line numbers, identity card numbers, general
 * phone text and customer names. Each validator is a single regular-expression match.
 */
using System.Text.RegularExpressions;

namespace LanvoBex.Mobile.Core.Helpers
{
    public static class RegexHelper
    {
        /// <summary>
        /// Matches either 17 digits followed by a digit or X/x, or exactly 15 digits.
        /// </summary>
        private const string IdentityCardPattern = @"^\d{17}[\d|X|x]$|^\d{15}$";
        /// <summary>
        /// Matches 7 to 18 characters made of digits, hyphens, and ASCII or full-width parentheses.
        /// </summary>
        private const string TelPattern = @"^[0-9-()（）]{7,18}$";

        /// <summary>
        /// Anchored at both ends, so the whole text must be an area code and number.
        /// </summary>
        const string FIXED_PHONE_NUMBER_PATTERN_WITHIN_AREA_CODE = @"^0(\d{2,3})(-)?(\d{7,9})$" ;
        /// <summary>
        /// The area-code part is optional, so both "12345678" and "010-12345678" pass.
        /// </summary>
        const string FIXED_PHONE_NUMBER_PATTERN_WITHOUT_AREA_CODE = @"^(0(\d{2,3})(-)?)?(\d{7,9})$";

        /// <summary>
        /// Allows letters, digits, underscore, CJK ideographs in U+4E00 to U+9FA5, ASCII and
        /// full-width parentheses, asterisk and hyphen.
        /// </summary>
        private const string CustomerNameRegex = "^[a-zA-Z0-9_\\u4e00-\\u9fa5()（）*-]+$";

        public static bool CheckMobileCn(this string text)
        {
            // Accepts an optional +86 or 0086 prefix, then 1, a digit from 3 to 9 and nine more
            // digits, as in "+8613812345678". Null text makes Regex.Match throw.
            return Regex.Match(text, @"^(?:(?:\+|00)86)?1[3-9]\d{9}$").Success;
        }

        /// <summary>
        /// 验证电话号码
        /// </summary>
        /// <param name="value">待检测字符串</param>
        /// <param name="includeFixedLine">是否包含固定电话</param>
        /// <param name="requiredAreaCode">当包含固定电话时固定电话是否必须包含区号</param>
        public static bool CheckPhoneNumber(string value, bool includeFixedLine = false, bool requiredAreaCode = true)
        {
            // Empty or null input counts as valid here, while the other checks reject it.
            if (string.IsNullOrEmpty(value))
            {
                return true;
            }
            // An 11-digit mobile number passes regardless of the fixed-line flags.
            if (Regex.IsMatch(value, @"^1[3456789]\d{9}$"))
            {
                return true;
            }
            string Pattern = requiredAreaCode ? FIXED_PHONE_NUMBER_PATTERN_WITHIN_AREA_CODE : FIXED_PHONE_NUMBER_PATTERN_WITHOUT_AREA_CODE;
            // Fixed lines pass only when includeFixedLine is set, so "010-12345678" returns false
            // with the defaults.
            return includeFixedLine && Regex.IsMatch(value, Pattern);
        }


        public static bool CheckIdentityCard(string text)
        {
            if (string.IsNullOrEmpty(text))
                return false;

            // The text is trimmed first, so surrounding spaces do not cause a failure.
            return Regex.Match(text.Trim(), IdentityCardPattern).Success;
        }

        public static bool CheckTel(string text)
        {
            if (string.IsNullOrEmpty(text))
                return false;

            return Regex.Match(text.Trim(), TelPattern).Success;
        }


        public static bool CheckCustomerName(this string text)
        {
            if (string.IsNullOrEmpty(text))
                return false;
            return Regex.Match(text.Trim(), CustomerNameRegex).Success;
        }
    }
}
