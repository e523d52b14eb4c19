/*
 * Exposes today's date and a day-period label: hours 0–11 give the first text, 12 onward the
 * second.
 */
using System;

namespace LanvoBex.Mobile.Common.Seedwork
{
    public static class DateTimeBinding
    {
        public static DateTime Today => DateTime.Today;

        public static string CurrentTimeInterval
        {
            get
            {
                return DateTime.Now.Hour < 12 ? "早上" : "下午";
            }
        }
    }
}
