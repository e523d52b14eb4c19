/*
 * Filters salary detail records by a single statistic date, a begin/end range or a year-month.
 * Rule type can be given as an enum or as an int array, and an employee id can be added.
 */
using System;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Request.Salary {

    public class SalaryDetailQueryCondition {
        public DateTime? StatisticDate { get; set; }
        public DateTime? BeginStatisticDate { get; set; }
        public DateTime? EndStatisticDate { get; set; }
        public DateTime? YearMonth{get;set;}
        /// <summary>
        ///  我的
        /// </summary>
        public Enums.SalaryType? RuleType { get; set; }

        public int[] RuleTypes { get; set; }

        /// <summary>
        /// IsValid starts as true, so callers must clear it explicitly to send false.
        /// </summary>
        public bool IsValid { get; set; } = true;
        /// <summary>
        ///小工资条类型
        /// </summary>
        public int? RuleSmallType { get; set; }

        /// <summary>
        /// 查询当前登录人的员工id
        /// </summary>
        public long? EmpId { get; set; }

    }

}
