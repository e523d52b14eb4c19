// Stand-in for Android.Telephony.PhoneNumberUtils: phone numbers written the way the country writes them (a Chinese
// mobile number in groups of 3-4-4, a number with a country prefix kept as it is).
using System.Linq;

namespace Android.Telephony
{
    public static class PhoneNumberUtils
    {
        public static string FormatNumber(string source) => FormatNumber(source, Java.Util.Locale.Default.Country);

        /// <summary>The number formatted for the country, or null when it can't be (as Android answers).</summary>
        public static string FormatNumber(string phoneNumber, string defaultCountryIso)
        {
            if (string.IsNullOrWhiteSpace(phoneNumber)) return null;
            var digits = new string(phoneNumber.Where(char.IsDigit).ToArray());
            if (phoneNumber.TrimStart().StartsWith("+")) return phoneNumber.Trim();
            if (string.Equals(defaultCountryIso, "CN", System.StringComparison.OrdinalIgnoreCase) && digits.Length == 11 && digits[0] == '1')
                return digits.Substring(0, 3) + " " + digits.Substring(3, 4) + " " + digits.Substring(7);
            return digits.Length > 0 ? phoneNumber.Trim() : null;
        }
    }
}
