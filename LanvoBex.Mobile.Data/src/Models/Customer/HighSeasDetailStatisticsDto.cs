/*
 * Groups three history lists, for visits, orders and relations, with one item class per list.
 * VisitRecord does the most work: SetSignTime stores sign-in and sign-out times and fills
 * SignHours and SignMinutes from their difference. Its string members then render "HH:mm" times,
 * with "--" for missing ones, and an hours-and-minutes text. SaleRecord only adds a positive-price
 * flag, and RelateRecord is plain data.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    public class HighSeasDetailStatisticsDto
    {

        /// <summary>
        /// 拜访记录列表
        /// </summary>
        public List<VisitRecord> VisitLists { get; set; }
        /// <summary>
        /// 开单记录列表
        /// </summary>
        public List<SaleRecord> SaleLists { get; set; }
        /// <summary>
        /// 关联记录列表
        /// </summary>
        public List<RelateRecord> RelateLists { get; set; }
    }

    /// <summary>
    /// 拜访记录列表项
    /// </summary>
    public class VisitRecord
    {
        /// <summary>
        /// Cache for TimeSpanStr, filled on first read; a later SetSignTime does not clear it.
        /// </summary>
        string _timeSpanStr;
        /// <summary>
        /// 签到时间
        /// </summary>
        public DateTime? SignInTime { get; set; }

        /// <summary>
        /// 签退时间
        /// </summary>
        public DateTime? SignOutTime { get; set; }

        public long EmpId { get; set; }

        public string EmpName { get; set; }

        public int? SignHours { get; set; }

        public int? SignMinutes { get; set; }

        /// <summary>
        /// This method alone fills SignHours and SignMinutes; setting the two time properties
        /// directly leaves them untouched. They also keep their previous values when either time is
        /// null or DateTime.MinValue.
        /// </summary>
        public void SetSignTime(DateTime? signInTime, DateTime? signOutTime)
        {
            SignInTime = signInTime;
            SignOutTime = signOutTime;
            if (null != signInTime && signInTime != DateTime.MinValue && null != signOutTime && signOutTime != DateTime.MinValue)
            {
                // Hours and Minutes are components of the span, not totals; for example, 08:15 to
                // 17:45 gives 9 and 30.
                var timespan = SignOutTime.Value - SignInTime.Value;
                SignHours = timespan.Hours;
                SignMinutes = timespan.Minutes;
            }
        }

        public string SignInTimeStr
        {
            get
            {
                // Null and default(DateTime), which is DateTime.MinValue, both show "--".
                if (!SignInTime.HasValue || SignInTime.Value == default)
                {
                    return "--";
                }

                // HH is a 24-hour clock, so 14:05 stays 14:05, and the date part is dropped.
                return SignInTime.Value.ToString("HH:mm");
            }
        }

        public string SignOutTimeStr
        {
            get
            {
                if (!SignOutTime.HasValue || SignOutTime.Value == default)
                {
                    return "--";
                }

                return SignOutTime.Value.ToString("HH:mm");
            }
        }

        public string TimeSpanStr
        {
            get
            {
                // Built once. With neither part set the result is "", which is also cached,
                // because only null triggers a rebuild.
                if (_timeSpanStr == null)
                {
                    StringBuilder stb = new StringBuilder();
                    // Each part is appended only when it has a value, so 9 and 30 give "9小时30分钟",
                    // and 0 hours still prints "0小时".
                    if (SignHours.HasValue) { stb.Append(SignHours).Append("小时"); }
                    if (SignMinutes.HasValue) { stb.Append(SignMinutes).Append("分钟"); }


                    _timeSpanStr = stb.ToString();
                }
                return _timeSpanStr;
            }
        }
    }

    /// <summary>
    /// 开单记录列表项
    /// </summary>
    public class SaleRecord 
    {
        /// <summary>
        /// 日期
        /// </summary>
        public DateTime? DoBillDate { get; set; }

        /// <summary>
        /// 单号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 员工Id
        /// </summary>
        public long EmpId { get; set; }

        /// <summary>
        /// 员工姓名
        /// </summary>
        public string EmpName { get; set; }
        /// <summary>
        /// 订单总金额
        /// </summary>
        public decimal? Price { get; set; }

        /// <summary>
        /// False for null, zero and negative prices, so only a positive total counts.
        /// </summary>
        public bool HasPrice => Price.HasValue && Price.Value > 0;
    }

    /// <summary>
    /// 关联记录列表向
    /// </summary>
    public class RelateRecord 
    {
        /// <summary>
        /// 日期
        /// </summary>
        public DateTime? RelateDate { get; set; }

        /// <summary>
        /// 经销商Id
        /// </summary>
        public long DistributorId { get; set; }

        /// <summary>
        /// 经销商名称
        /// </summary>
        public string DistributorName { get; set; }

        /// <summary>
        /// 操作人名称
        /// </summary>
        public string ModifyUserName { get; set; }
        /// <summary>
        /// 员工Id
        /// </summary>
        public long EmpId { get; set; }

        /// <summary>
        /// 员工姓名
        /// </summary>
        public string EmpName { get; set; }

        public long CustId { get; set; }

        public string CustName { get; set; }
    }

}
