/*
 * Salary summary filter by a single statistic date, a begin/end range or a year-month, all of them
 * optional.
 */
using System;

namespace LanvoBex.Mobile.Data.Request.Salary
{
    public class SalarySummaryQueryCondition
    {
        public DateTime? StatisticDate { get; set; }

        public DateTime? BeginStatisticDate { get; set; }

        public DateTime? EndStatisticDate { get; set; }

        public DateTime? YearMonth { get; set; }

    }
}
