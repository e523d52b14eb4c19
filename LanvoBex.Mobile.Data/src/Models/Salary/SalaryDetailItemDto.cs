/*
 * Carries one salary detail line for an employee. It holds the wage rule the line came from, with
 * the rule's code, name, SalaryType, small type and achievement type and their display names. It
 * also holds the business document and customer the line relates to, a log status, the amount,
 * employee and department names, and audit fields.
 */
using System;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Models.Salary
{
    public class SalaryDetailItemDto
    {
        public long EmpId { get; set; }
        public string RuleCode { get; set; }
        public string RuleName { get; set; }
        public DateTime StatisticDate { get; set; }

        /// <summary>
        /// 薪资类型 
        /// </summary>
        public SalaryType RuleType { get; set; }

        public string RuleTypeName { get; set; }

        /// <summary>
        /// 规则小类
        /// </summary>
        public int RuleSmallType { get; set; }
        
        /// <summary>
        /// 类型描述
        /// </summary>
        public  string WageSmallTypeDesc { get;set; }
        /// <summary>
        /// Display name for RuleSmallType; WageSmallTypeDesc above is a separate description
        /// string.
        /// </summary>
        public string RuleSmallTypeName { get; set; }

        /// <summary>
        /// 成就类型0:金额1:数量2:天数3:百分比
        /// </summary>
        public int AchievementType { get; set; }

        public string AchievementTypeName { get; set; }

        public int AchievementQuota { get; set; }
        public long RuleId { get; set; }
        public long RuleAmountId { get; set; }
        public int BusinessType { get; set; }
        public long BusinessId { get; set; }
        public long BusinessDetlId { get; set; }
        public long CustId { get; set; }
        public int LogStatus { get; set; }
        public string LogStatusName { get; set; }
        /// <summary>
        /// Amount is a double, not a decimal, the same as the amounts in SalarySummaryDto.
        /// </summary>
        public double Amount { get; set; }
        public string IsValidName { get; set; }
        public string EmpCode { get; set; }
        public string EmpName { get; set; }
        public string DistributorName { get; set; }
        public string DeptName { get; set; }
        public string DeptTypeName { get; set; }
        public string EmpTypeName { get; set; }
        public bool IsValid { get; set; }
        public long CreateUserId { get; set; }
        public DateTime CreateTime { get; set; }
        public long ModifyUserId { get; set; }
        /// <summary>
        /// Only ModifyTime is nullable here, so an unset CreateTime reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime? ModifyTime { get; set; }
        public string CreateUserName { get; set; }
        public string ModifyUserName { get; set; }
        public long Id { get; set; }
    }
}
