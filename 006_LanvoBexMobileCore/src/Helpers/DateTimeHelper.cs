using System;

namespace LanvoBex.Mobile.Core.Helpers
{
    public static class DateTimeHelper
    {
        /// <summary>
        /// Formats a duration as Chinese hours and minutes. For example, 1h30m gives "1小时30分钟" and
        /// 0h45m gives "45分钟".
        /// </summary>
        public static string GetDuration(this TimeSpan? timeSpan)
        {
            if (!timeSpan.HasValue) return string.Empty;
            var deliveryDuration = string.Empty;
            var duration = timeSpan.Value;
            // Hours uses only the hours component, so days are dropped. A span of exactly 1h is
            // not over 1, so it shows no hours.
            if (duration.TotalHours > 1)
            {
                deliveryDuration += $"{duration.Hours.ToString()}小时";
            }

            if (duration.Hours == 0 || duration.Minutes > 0)
            {
                deliveryDuration += $"{duration.Minutes.ToString()}分钟";
            }

            return deliveryDuration;
        }
    }
}
