/*
 * Sale order storage built on the long-keyed base service. Before takes a batch about to be
 * written and removes any order whose id matches a local SaleOrderEntity in a State other than
 * Unchanged. The remaining orders go to the base Before. GetListAsync turns a
 * SaleOrderQueryCondition into a chain of optional filters and sorts by DoBillDate, then by
 * CreateTime, both newest first. When both a page number and a page size are given, it returns
 * only that page.
 */
using LanvoBex.Mobile.Data.Models.DformData;
using LanvoBex.Mobile.Data.Request.Bills.Order;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// 订单核心服务
    /// </summary>
    public class SaleOrderService : BaseService<long, SaleOrderEntity>, ISaleOrderService
    {
        public SaleOrderService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        public override List<SaleOrderEntity> Before(SQLiteConnection connection, List<SaleOrderEntity> items, bool isFull, CancellationToken cancellationToken = default)
        {
            var notUploaded = connection.Table<SaleOrderEntity>().Where(t => t.State != EntityState.Unchanged).ToList();
            var notUploadedIds = notUploaded.Select(x => x.Id);
            // Example: with pending local ids {3} and incoming ids {2, 3}, only order 2 reaches
            // the base Before.
            var uploadingEntities = items.Where(t => !notUploadedIds.Contains(t.Id)).ToList();
            return base.Before(connection, uploadingEntities, isFull, cancellationToken);
        }

        /// <summary>
        /// 高级查询
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="pagenum">页码</param>
        /// <param name="pagesize">页量</param>
        /// <returns></returns>
        public async Task<List<SaleOrderEntity>> GetListAsync(SaleOrderQueryCondition condition, int? pagenum = null, int? pagesize = null)
        {
            // The source system type ids become strings so they can be matched against
            // SourceSysTypeId; a null list stays null, and its flag below is then false.
            var sourceSysTypeIds = condition.SourceSysTypeIds?.ConvertAll(x => x.ToString());
            return await Repository.GetEntitiesAsync(query =>
            {
                // Each filter is paired with a flag that is false for a null or empty list, a null
                // or empty string, an unset value, or an Id of zero or less. Customer name and
                // bill number use substring matching. Both date bounds are inclusive, and both are
                // cut to midnight of their day.
                query = query
                    .WhereIf(condition.Ids?.Count > 0, c => condition.Ids.Contains(c.Id))
                    .WhereIf(condition.Id > 0, c => condition.Id == c.Id)
                    .WhereIf(condition.CustId.HasValue, c => condition.CustId == c.CustId) //客户ID精确查询
                    .WhereIf((condition.CustIds?.Count ?? 0) > 0, c => condition.CustIds.Contains(c.CustId))
                    .WhereIf(!string.IsNullOrEmpty(condition.CustCodeOrName), c => c.CustName.Contains(condition.CustCodeOrName))
                    .WhereIf(condition.BillTypeSubIds?.Count > 0, c => condition.BillTypeSubIds.Contains(c.BillTypeSubId))
                    .WhereIf(!string.IsNullOrEmpty(condition.BillNo), c => c.BillNo.Contains(condition.BillNo))
                    .WhereIf(condition.EmpIds?.Count > 0, c => condition.EmpIds.Contains(c.EmpId))
                    .WhereIf(sourceSysTypeIds?.Count > 0, c => sourceSysTypeIds.Contains(c.SourceSysTypeId))
                    .WhereIf(condition.CreateUserIds?.Count > 0, c => condition.CreateUserIds.Contains(c.CreateUserId))
                    .WhereIf(condition.DoBillDateFrom.HasValue, c => c.DoBillDate >= condition.DoBillDateFrom.Value.Date)
                    .WhereIf(condition.DoBillDateTo.HasValue, c => c.DoBillDate <= condition.DoBillDateTo.Value.Date)
                    .WhereIf(condition.BussLineId.HasValue, c => c.CustBussLineId == (long)condition.BussLineId.Value)
                    .WhereIf((condition.StatusIds?.Count ?? 0) > 0, c => condition.StatusIds.Contains(c.StatusId))
                    .WhereIf(condition.BusinessLineIds?.Count > 0, c => condition.BusinessLineIds.Contains(c.CustBussLineId.Value))
                    .OrderByDescending(o => o.DoBillDate).ThenByDescending(t => t.CreateTime);
                // Paging happens only when both numbers are given, and pages count from 1. For
                // example, pagenum 3 with pagesize 20 skips 40 rows and takes 20. Sorting is
                // applied before Skip, so each page follows the newest-first order.
                if (pagenum != null && pagesize != null)
                {
                    query = query.Skip((pagenum.Value - 1) * (pagesize.Value)).Take(pagesize.Value);
                }
                return query;
            });
        }
    }
}
