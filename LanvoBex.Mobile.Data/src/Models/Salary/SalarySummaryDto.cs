/*
 * Holds a salary summary: a total, an achievement cap, and a list of SalarySummaryItem rows. Each
 * row gives an employee's amount for one month and rule type, with an optional count and log
 * status.
 */
using System;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.Salary
{
    /// <summary>
    /// 历史版本SF返回的数据
    /// </summary>
    public class SalarySummaryDto
    {
        /// <summary>
        /// 总金额
        /// </summary>
        public double SumMoney { get; set; }

        public double AchievementCapping { get; set; }

        public List<SalarySummaryItem> WageLogDetlSumRetDtoList { get; set; }
    }

    public class SalarySummaryItem
    {
        public long EmpId { get; set; }
        public DateTime YearMonth { get; set; }
        public SalaryType RuleType { get; set; }
        public string RuleTypeName { get; set; }
        public int? LogStatus { get; set; }
        public string LogStatusName { get; set; }
        public double Amount { get; set; }
        /// <summary>
        /// This is nullable, so rows without a count stay distinct from a zero count.
        /// </summary>
        public double? Count { get; set; }
        public int RuleSmallType { get; set; }
        public string RuleSmallTypeName { get; set; }
    }
}
