/*
 * Local sale order service. Before drops any incoming order whose Id matches a local row that is
 * not in the Unchanged state, then hands the rest to the base class. GetListAsync builds one
 * filtered, sorted and optionally paged query from a SaleOrderQueryCondition.
 */
using FluentValidation;
using LanvoBex.Mobile.Data.Request.Bills.Order;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Entity;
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
    public partial class SaleOrderService : BaseService<long, SaleOrderEntity>, ISaleOrderService
    {
        public SaleOrderService(DbContextBase dbContextBase) : base(dbContextBase)
        {

        }

        /// <summary>
        /// Local orders with pending state win over incoming copies: if local orders 5 and 7 are
        /// changed and the incoming items are 5 and 6, only item 6 is passed to the base Before.
        /// </summary>
        public override List<SaleOrderEntity> Before(SQLiteConnection connection, List<SaleOrderEntity> items, bool isFull, CancellationToken cancellationToken = default)
        {
            var notUploadedOrders = connection.Table<SaleOrderEntity>().Where(t => t.State != EntityState.Unchanged).ToList();

            var notUploadedIds = notUploadedOrders.Select(x => x.Id);

            //最后保留的是未上报的订单
            var realItems = items.Where(t => !notUploadedIds.Contains(t.Id)).ToList();

            return base.Before(connection, realItems, isFull, cancellationToken);
        }

        public async Task<List<SaleOrderEntity>> GetListAsync(SaleOrderQueryCondition condition, int? pagenum = null, int? pagesize = null)
        {
            // The ids become strings because SourceSysTypeId is matched against a string list; a
            // null list stays null and skips that filter.
            var sourceSysTypeIds = condition.SourceSysTypeIds?.ConvertAll(x => x.ToString());
            var orders = await Repository.GetEntitiesAsync(query =>
            {
                // Each WhereIf adds its predicate only when its test is true, so an unset or empty
                // condition field leaves that column unfiltered; both date bounds include the
                // midnight of the given day.
                query = query.WhereIf(condition.Ids?.Count > 0, c => condition.Ids.Contains(c.Id))
                .WhereIf(condition.Id > 0, c => condition.Id == c.Id)
                .WhereIf(condition.CustId.HasValue, c => condition.CustId == c.CustId)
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
                .WhereIf((condition.StatusIds?.Count ?? 0) > 0, c => condition.StatusIds.Contains((long)c.StatusId))
                .WhereIf(condition.BusinessLineIds?.Count > 0, c => condition.BusinessLineIds.Contains(c.CustBussLineId.Value))
                .OrderByDescending(o => o.DoBillDate).ThenByDescending(t => t.CreateTime);

                // Paging is 1-based and applies only when both values are given: pagenum 3 with
                // pagesize 20 skips 40 rows and takes 20. Otherwise every matching row is
                // returned, newest bill date first.
                if (pagenum.HasValue && pagesize.HasValue)
                {
                    query = query.Skip((pagenum.Value - 1) * pagesize.Value).Take(pagesize.Value);
                }

                return query;
            });

            return orders;
        }
    }
}
