/*
 * String helpers for hex dumps, masking, blank checks and default values.
 */
using System;
using System.Text;

namespace LanvoBex.Mobile.Core.Extensions
{
    public static class StringExtension
    {
        /// <summary>
        /// Each character's UTF-16 code becomes at least two uppercase hex digits, and the
        /// separator follows every character, including the last: "AB" with "-" gives "41-42-".
        /// </summary>
        public static string Hex(this string original, string separator = null)
        {
            var sb = new StringBuilder();
            foreach (var c in original)
            {
                sb.Append(string.Format("{0:X2}", Convert.ToInt32(c)));
                sb.Append(separator ?? string.Empty);
            }

            return sb.ToString();
        }

        /// <summary>
        /// The MD5 digest of the text (SecurityHelper.Md5), as an extension.
        /// </summary>
        public static string Md5(this string original) => Helpers.SecurityHelper.Md5(original);

        /// <summary>
        /// Example: "13812345678".Mask(3, 4) gives "138****5678".
        /// </summary>
        public static string Mask(this string source, int start, int length, char maskChar = '*')
        {
            var end = start + length;

            if (source.Length <= start)
            {
                // A start at or beyond the end of the string returns an empty string, so nothing
                // of the source is shown.
                return "";
            }

            if (source.Length < end)
            {
                // When the mask runs past the end, only the remaining characters are masked:
                // "abcde".Mask(3, 4) gives "abc**".
                return source.Substring(0, start) + "".PadLeft(source.Length - start, maskChar);
            }

            return source.Substring(0, start)
                   + "".PadLeft(length, maskChar)
                   + source.Substring(end);
        }
        
        public static bool IsNullOrWhiteSpace(this string source)
        {
            return string.IsNullOrWhiteSpace(source);
        }

        /// <summary>
        /// An empty string, like null, falls back to defaultValue; whitespace does not.
        /// </summary>
        public static string GetValueOrDefault(this string source, string defaultValue = null)
        {
            if (!string.IsNullOrEmpty(source))
            {
                return source;
            }
            else
            {
                return defaultValue;
            }
        }
    }
}
