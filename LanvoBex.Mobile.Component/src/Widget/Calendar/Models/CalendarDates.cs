using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Component.Widget.Calendar.Models
{
    /// <summary>
    /// 日历日期计算
    /// </summary>
    public static class CalendarDates
    {
        /// <summary>
        /// 每周第一天
        /// </summary>
        public const DayOfWeek FirstDayOfWeek = DayOfWeek.Sunday;

        /// <summary>
        /// 月视图中的全部日期：从 1 号所在周的第一天到月末所在周的最后一天，按周排列（7 的倍数）
        /// </summary>
        public static List<DateTime> MonthDays(int year, int month)
        {
            var first = new DateTime(year, month, 1);
            var last = first.AddMonths(1).AddDays(-1);
            var start = WeekStart(first);
            var end = WeekStart(last).AddDays(6);
            var days = new List<DateTime>();
            for (var day = start; day <= end; day = day.AddDays(1))
            {
                days.Add(day);
            }

            return days;
        }

        /// <summary>
        /// 日期所在周的第一天
        /// </summary>
        public static DateTime WeekStart(DateTime date)
        {
            var offset = ((int)date.DayOfWeek - (int)FirstDayOfWeek + 7) % 7;
            return date.Date.AddDays(-offset);
        }

        /// <summary>
        /// 日期是否晚于今天（月份比较时传入月初，按月比较）
        /// </summary>
        public static bool IsAfter(DateTime date, DateTime today, bool byMonth)
        {
            return byMonth
                ? new DateTime(date.Year, date.Month, 1) > new DateTime(today.Year, today.Month, 1)
                : date.Date > today.Date;
        }
    }
}
