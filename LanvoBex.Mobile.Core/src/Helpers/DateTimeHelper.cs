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
            // Whole hours come from TotalHours, so days are counted as hours. A span of exactly 1h
            // shows one hour.
            if (duration.TotalHours >= 1)
            {
                deliveryDuration += $"{((int)duration.TotalHours).ToString()}小时";
            }

            if (duration.TotalHours < 1 || duration.Minutes > 0)
            {
                deliveryDuration += $"{duration.Minutes.ToString()}分钟";
            }

            return deliveryDuration;
        }
    }
}
