/*
 * Fixed culture code and currency format. The format shows two to four decimals: 1.5 becomes
 * "1.50" and 1.23456 becomes "1.2346".
 */
namespace LanvoBex.Mobile.Core.Seedwork
{
    public class GlobalizationSettings
    {
        public const string CultureCode = "zh-CN";
        public const string CurrencyFormat = "#0.00##";
    }
}
