using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Request.Activities;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
    public class ActivityDetailService : BaseService<long, ActivityDetailEntity>, IActivityDetailService
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbContextBase"></param>
        public ActivityDetailService(DbContextBase dbContextBase)
            : base(dbContextBase)
        {
        }

        /// <summary>
        /// Rows are matched on customer, activity and bill type together rather than on the id
        /// alone.
        /// </summary>
        protected override string[] UnionKeyPropertyNames { get; } = new string[] { nameof(ActivityDetailEntity.CustId), nameof(ActivityDetailEntity.ActivityId), nameof(ActivityDetailEntity.BillTypeId) };

        /// <summary>
        /// 查询下拉通知集合
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public async Task<List<ActivityDetailEntity>> SearchActivityAsync(ActivityListQueryDto condition,  int pageNum, int pageSize)
        {

            var activities = new List<ActivityDetailEntity>();
            // A check status forces a join with activity_check, so raw SQL is used; without it the
            // LINQ path over activity_detail alone is enough.
            if (condition.ActivityCheckStatus != null)
            {
                string activityDetailTable = "activity_detail";
                string activityCheckTable = "activity_check";

                var d = GetActivityDetailQuery(condition);
                // Grouping by detail id collapses the duplicates the join yields when a detail has
                // several checks.
                var sql = $@"select * from {activityDetailTable} 
                               join {activityCheckTable} on {activityCheckTable}.{nameof(ActivityCheckEntity.TableBillId)} = {activityDetailTable}.{nameof(ActivityDetailEntity.Id)}
                               {d.Item1}
                               group by {activityDetailTable}.{nameof(ActivityDetailEntity.Id)}
                               LIMIT  {pageSize} OFFSET {(pageNum - 1) * pageSize}";
                activities = await QueryAsync<ActivityDetailEntity>(sql, d.Item2.ToArray());
            }
            else
            {
                // This branch applies no paging, so pageNum and pageSize are ignored and all
                // matching rows are returned.
                activities = await Repository.GetEntitiesAsync(query =>
                {
                    // The end date is made exclusive at the next midnight, so the whole end day is
                    // included; MinValue is only a placeholder when no end date is set.
                    var endDateValue = condition.EndDate == null ? DateTime.MinValue : condition.EndDate.Value.AddDays(1).Date;
                    query = query.WhereIf(condition.BeginDate != null, r => r.BeginDate >= condition.BeginDate.Value.Date)
                    .WhereIf(condition.EndDate != null, r => r.EndDate < endDateValue)
                    .WhereIf(condition.ProdLineId > 0, r => r.ProdLineId == condition.ProdLineId)
                    .WhereIf(condition.IsToStore != null, r => r.IsToStore == condition.IsToStore.Value)
                    .WhereIf(condition.IsToStore != null, r => r.IsToStore == condition.IsToStore.Value)
                    .WhereIf(!string.IsNullOrEmpty(condition.CustNameOrCode), r => r.CustCode == condition.CustNameOrCode || r.CustName == condition.CustNameOrCode);
                    return query;
                });
            }
            return activities;
        }

        /// <summary>
        /// 拼接动态语句 查询下拉集合
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        private Tuple<string, List<object>> GetActivityDetailQuery(ActivityListQueryDto condition)
        {
            string activityDetailTable = "activity_detail";
            string activityCheckTable = "activity_check";

            StringBuilder activityWhere = new StringBuilder();

            List<object> filters = new List<object>();

            activityWhere.Append($" where {activityCheckTable}.{nameof(ActivityCheckEntity.CheckType)} = ? and {activityCheckTable}.{nameof(ActivityCheckEntity.CheckStatus)} = ? ");
            // Only checks of the Received type are considered, filtered by the requested status.
            filters.Add((int)ActivityCheckTypeEnum.Received);
            filters.Add((int)condition.ActivityCheckStatus);

            if (condition.BeginDate != null)
            {
                // The begin date uses a strict greater-than here, while the LINQ path uses
                // greater-or-equal.
                activityWhere.Append($" and ({activityDetailTable}.{nameof(ActivityDetailEntity.BeginDate)} > Date(?) )");
                filters.Add(condition.BeginDate.Value.Date);
            }

            if (condition.EndDate != null)
            {
                activityWhere.Append($" and ({activityDetailTable}.{nameof(ActivityDetailEntity.EndDate)} < Date(?) )");
                filters.Add(condition.EndDate.Value.AddDays(1).Date);//多加一天

            }

            if (condition.ProdLineId > 0)
            {

                activityWhere.Append($" and ({activityDetailTable}.{nameof(ActivityDetailEntity.ProdLineId)} = ? )");
                filters.Add(condition.ProdLineId);
            }

            if (condition.IsToStore != null)
            {

                activityWhere.Append($" and ({activityDetailTable}.{nameof(ActivityDetailEntity.IsToStore)} = ? )");
                filters.Add(condition.IsToStore.Value);
            }

            if (!string.IsNullOrEmpty(condition.CustNameOrCode))
            {

                activityWhere.Append($" and ({activityDetailTable}.{nameof(ActivityDetailEntity.CustCode)} like ? or {activityDetailTable}.{nameof(ActivityDetailEntity.CustName)} like ? ) ");
                // The same pattern is added twice because the clause has two placeholders.
                filters.Add($"%{condition.CustNameOrCode}%");
                filters.Add($"%{condition.CustNameOrCode}%");
            }

            return new Tuple<string, List<object>>(activityWhere.ToString(), filters);
        }

    }
}
