/*
 * Counts customers in the local SQLite store to build the option lists for customer filter
 * screens, each option pairing a display label with a customer count. The tag method returns
 * label-to-key pairs. The activity, planned-visit and last-visit methods return typed
 * CpFilterItemDto lists. Each method opens its own queries on _dbContext, and the methods share no
 * other state, so they can be called in any order. Most counts run inside one
 * RunInTransactionAsync callback, so they are read together against the same connection.
 */
using LanvoBex.Mobile.Common.Exceptions;
using LanvoBex.Mobile.Common.Extensions;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using LanvoBex.Mobile.Data.Models.User;
using LanvoBex.Mobile.Data.Models.VisitRecord;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.ORM.Request;
using LanvoBex.Mobile.Stores.ORM.Response;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using static LanvoBex.Mobile.Data.Enums.CustomerActiveApplyStatus;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class CustomerAppService
    {
        /// <summary>
        /// Builds tag filter options keyed by their display label, with the internal tag key as the
        /// value.
        /// </summary>
        public async Task<Dictionary<string,string>> GetCustomerTagFilters(long bussLineId, bool showCount = true)
        {
            Dictionary<string, string> keyValuePairs = new Dictionary<string, string>()
            {
                { "image_store","示例品牌形象店"},
                {"IsLocation","有定位" }
            };
            // When showCount is false, the labels are returned bare, without the bracketed counts.
            if (showCount)
            {
                await _dbContext.RunInTransactionAsync((conn) =>
                {
                    // Counts customers flagged as image stores for the given business line.
                    var countImageStore = conn.ExecuteScalar<int>("select count(*) from customer where BussLineId=? and IsImageStore=?", bussLineId,1);
                    // A customer counts as located only when GeoHashCode is neither null nor an
                    // empty string.
                    var countLocation = conn.ExecuteScalar<int>("select count(*) from customer where BussLineId=? and GeoHashCode is not null and GeoHashCode <> ''", bussLineId);
                    // Appends the count in brackets. For example, a count of 5 turns the label
                    // into the label text followed by "(5)".
                    keyValuePairs["image_store"] = keyValuePairs["image_store"] + string.Format("({0})", countImageStore);
                    keyValuePairs["IsLocation"] = keyValuePairs["IsLocation"] + string.Format("({0})", countLocation);
                  
                });
            }
            // Inverts the pairs so that callers look up the internal key by the shown label.
            Dictionary<string, string> keyValuePairs1 = new Dictionary<string, string>();
            foreach(var s in keyValuePairs)
            {
                // Add throws on a duplicate key, so the labels must stay distinct. They differ
                // here because each has its own fixed text.
                keyValuePairs1.Add(s.Value,s.Key);
            }
            return keyValuePairs1;
        }


        /// <summary>
        /// 筛选活动
        /// </summary>
        public async Task<List<CpFilterItemDto<CpActiveType>>> QueryCpActiveFilterAsync(CancellationToken cancellationToken = new CancellationToken())
        {
            // Each query binds the business line as its last positional parameter.
            string queryAll = "SELECT COUNT(1) FROM customer where BussLineId=? ";
            string noActivitySql = @"SELECT COUNT(1) FROM customer WHERE ActivityStatus = ? and BussLineId=?";
            string queryCheck = @"SELECT COUNT(1) FROM customer WHERE ActivityStatus in (?,?) and BussLineId=?";

            int countAll = 0;
            int noActive = 0;
            int countUnChecked = 0;
            int countChecked = 0;
            await _dbContext.RunInTransactionAsync((conn =>
            {
                countAll = conn.ExecuteScalar<int>(queryAll, 100000041);
                // The status parameters select customers by ActivityStatus code.
                noActive = conn.ExecuteScalar<int>(noActivitySql, 1, 100000041);//ActivityStatus=1,无活动
                // Status 2 or 4 is counted as unchecked.
                countUnChecked = conn.ExecuteScalar<int>(queryCheck, 2, 4, 100000041);
                // Status 3 or 4 is counted as checked, so a customer with status 4 is counted in
                // both options.
                countChecked = conn.ExecuteScalar<int>(queryCheck, 3, 4, 100000041);
            }));
            // The options are returned in a fixed order: all, unchecked, checked, no activity.
            return new List<CpFilterItemDto<CpActiveType>>()
            {
                new CpFilterItemDto<CpActiveType>{CustomerNumber=countAll,Text="全部",Type=CpActiveType.All},
                new CpFilterItemDto<CpActiveType>{CustomerNumber=countUnChecked,Text="未检查活动",Type=CpActiveType.UnCheck},
                new CpFilterItemDto<CpActiveType>{CustomerNumber=countChecked,Text="已检查活动",Type=CpActiveType.Checked},
                new CpFilterItemDto<CpActiveType>{CustomerNumber=noActive,Text="无活动",Type=CpActiveType.NoActive},
            };
        }

        /// <summary>
        /// 拜访筛选数据
        /// </summary>
        public async Task<List<CpFilterItemDto<CpPlanVisitType>>> QueryCpPlanVisitFilterAsync(CancellationToken cancellationToken = new CancellationToken())
        {
            // DateTime.Today has no time part. The later offsets of 1 and 2 days therefore give
            // the next two calendar days.
            var today = DateTime.Today;
            var (allCout, todayVisitCount, todayPlanVisitCount, tomorrowPlanVisitCount, theDayAfterTomorrowPlanVisitCount) = (0, 0, 0, 0, 0);
            // SQLite's Date() reduces both sides to the day, so any visit time on today's date
            // matches.
            string todayVisitCountSql = "SELECT count(1) from customer where  BussLineId = ? and Date(MyVisitDate)= Date(?) and IsValid=1 ";
            // DISTINCT counts a customer once, even when it has several schedule rows for that
            // day.
            string planVisitCountSql = @"select count(DISTINCT(cp.Id)) from customer as cp join visitplan_schedule as plan on cp.Id=plan.CustId 
                        where cp.BussLineId=? and cp.IsValid=1 and Date(plan.VisitDay)=Date(?)";
            await _dbContext.RunInTransactionAsync((conn =>
            {
               

                // The total includes only customers with IsValid set.
                allCout = conn.Count<CustomerEntity>(q => q.Where(o => o.IsValid == true && o.BussLineId == 100000041));
                // Today's visits come from the customer's MyVisitDate, not from the visit
                // schedule.
                todayVisitCount = conn.ExecuteScalar<int>(todayVisitCountSql,100000041, today);
                todayPlanVisitCount = conn.ExecuteScalar<int>(planVisitCountSql, 100000041, today);
                tomorrowPlanVisitCount = conn.ExecuteScalar<int>(planVisitCountSql, 100000041, today.AddDays(1));
                theDayAfterTomorrowPlanVisitCount =conn.ExecuteScalar<int>(planVisitCountSql, 100000041, today.AddDays(2));
                
            }));
            // The options run from all, through the planned counts for today, tomorrow and the day
            // after, to today's actual visits.
            return new List<CpFilterItemDto<CpPlanVisitType>>()
            {
                new CpFilterItemDto<CpPlanVisitType>{CustomerNumber=allCout,Text="全部",Type=CpPlanVisitType.All},
                new CpFilterItemDto<CpPlanVisitType>{CustomerNumber=todayPlanVisitCount,Text="今天计划拜访",Type=CpPlanVisitType.Today},
                new CpFilterItemDto<CpPlanVisitType>{CustomerNumber=tomorrowPlanVisitCount,Text="明天计划拜访",Type=CpPlanVisitType.Tomorrow},
                new CpFilterItemDto<CpPlanVisitType>{CustomerNumber=theDayAfterTomorrowPlanVisitCount,Text="后天计划拜访",Type=CpPlanVisitType.TheDayAfterTomorrow},

                new CpFilterItemDto<CpPlanVisitType>{CustomerNumber=todayVisitCount,Text="今日已拜访",Type=CpPlanVisitType.TodayVisit},
            };
        }

        /// <summary>
        /// 最近拜访时间
        /// </summary>
        public async Task<List<CpFilterItemDto<LatelyVisitType>>> QueryCpLatelyVisitFilterAsync(CancellationToken cancellationToken = new CancellationToken())
        {
            string allSql = @"SELECT count(1) from customer WHERE BussLineId = ? and IsValid=1";
            // A customer counts as "not visited for N days" when MyVisitDate is null, or when
            // Date(MyVisitDate) is on or before the cutoff. The null test and the date test read
            // the same column.
            string visitCountSql = @"SELECT count(1) from customer WHERE (MyVisitDate IS NULL OR Date(MyVisitDate)<=Date(?)) and BussLineId = ? and IsValid=1;";

            DateTime today = DateTime.Today;
            // These awaits run as separate statements outside any transaction, one after another.
            int allPlanVisitCount = await _dbContext.ExecuteScalarAsync<int>(allSql, 100000041);
            // The cutoff test is inclusive. With a 7-day cutoff, a customer last visited exactly
            // seven days ago is counted. Because a later cutoff admits every earlier date, the
            // 90-day count can never exceed the 30-day count, and the 30-day count can never
            // exceed the 7-day count.
            int day7PlanVisitCount = await _dbContext.ExecuteScalarAsync<int>(visitCountSql, today.AddDays(-7), 100000041);
            int day30PlanVisitCount = await _dbContext.ExecuteScalarAsync<int>(visitCountSql, today.AddDays(-30), 100000041);
            int day90PlanVisitCount = await _dbContext.ExecuteScalarAsync<int>(visitCountSql, today.AddDays(-90), 100000041);
            // Customers never visited fall into every "not visited" option, as well as into the
            // total.
            return new List<CpFilterItemDto<LatelyVisitType>>()
            {
                new CpFilterItemDto<LatelyVisitType>{CustomerNumber=allPlanVisitCount,Text="全部",Type=LatelyVisitType.All},
                new CpFilterItemDto<LatelyVisitType>{CustomerNumber=day7PlanVisitCount,Text="7天未拜访",Type=LatelyVisitType.UnHit7},
                new CpFilterItemDto<LatelyVisitType>{CustomerNumber=day30PlanVisitCount,Text="30天未拜访",Type=LatelyVisitType.UnHit30},
                new CpFilterItemDto<LatelyVisitType>{CustomerNumber=day90PlanVisitCount,Text="90天未拜访",Type=LatelyVisitType.UnHit90},
            };
        }
    }
}
