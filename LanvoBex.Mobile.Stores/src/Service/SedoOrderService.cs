/*
 * Reads sedo orders (the sedo_order table and its sedo_order_detail lines) from the local SQLite
 * database for list and edit screens, and keeps locally changed orders out of incoming item lists.
 * Execute is the shared query builder. SedoWhere turns a SedoOrderQueryCondition into a where
 * clause plus a positional parameter list, and Execute adds a join, grouping, ordering and paging,
 * then runs the query and an optional callback on one connection inside a transaction.
 * GetSedoOrderItemAsync uses that callback to attach detail lines, then adds status text and print
 * logs. GetSedoListAsync first pages distinct bill dates through GetDateSummaryAsync, then loads
 * every order in that date span and groups the orders per date.
 */
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.PersonOrder;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class SedoOrderService : BaseService<long, SedoOrderEntity>, ISedoOrderService
    {
        public SedoOrderService(DbContextBase dbContextBase) : base(dbContextBase)
        {
        }

        /// <summary>
        /// Removes from items every entry whose Id matches a local sedo_order row in any state
        /// other than Unchanged, so base.Before never receives those entries. Before that,
        /// connection.StockWater gets all such local Ids and the matching entries. Example: local
        /// rows 5 and 7 are not Unchanged and items holds 5, 6 and 8; StockWater gets Ids [5, 7]
        /// and item 5, and base.Before gets items 6 and 8.
        /// </summary>
        public override List<SedoOrderEntity> Before(SQLiteConnection connection, List<SedoOrderEntity> items, bool isFull, CancellationToken cancellationToken = default)
        {
            //库存流水问题
            var sedoOrders = connection.Table<SedoOrderEntity>().Where(t => t.State != EntityState.Unchanged).ToList();
            // The null-conditional count check skips all of this when no local row is in a changed
            // state, so items passes through as given.
            if (sedoOrders?.Count > 0)
            {
                var notUploadedIds = sedoOrders.Select(x => x.Id).ToList();
                var notUploadedOrders = items.Where(r => notUploadedIds.Contains(r.Id)).ToList();
                connection.StockWater(notUploadedIds, notUploadedOrders);
                // Builds a new filtered list instead of removing entries from the list that was
                // passed in.
                items = items.Where(t => !notUploadedIds.Contains(t.Id)).ToList();
            }
            return base.Before(connection, items, isFull, cancellationToken);
        }


        /// <summary>
        /// 获取sedo列表数据
        /// </summary>
        public async Task<List<SedoItemResult>> GetSedoListAsync(SedoOrderQueryCondition condition, QueryPageParams queryPage)
        {
            // Pages over distinct DoBillDate values rather than orders, so PageSize counts dates.
            // With PageNum 2 and PageSize 10, the summary holds the 11th to 20th most recent dates
            // that have matching orders.
            var summary = await GetDateSummaryAsync(condition, queryPage.PageNum, queryPage.PageSize);
            // An empty page returns an empty list, never null, and the order query is skipped.
            if (summary == null || summary.Count == 0)
            {
                return new List<SedoItemResult>();
            }
            var minDate = summary.Min(r => r.Date);
            var maxDate = summary.Max(r => r.Date);
            // Overwrites the caller's condition date range with the first and last date of this
            // page, so the condition object still carries these bounds after the call. The next
            // query returns every order in that span without paging, however many fall on one
            // date.
            condition.DoBillDateFrom = minDate;
            condition.DoBillDateTo = maxDate;
            var sedos = await GetSedoOrderItemAsync(condition);
            // Each group becomes one entry with its own orders, and TotalAmount is the sum of
            // their Amount column, which is the order TotalAmount. A null DoBillDate key gets
            // DateTime.Now as its Date, and groups keep descending date order.
            var result = sedos.OrderByDescending(o => o.DoBillDate).GroupBy(g => g.DoBillDate).Select(x => new SedoItemResult
            {
                Date = x.Key.HasValue ? x.Key.Value : DateTime.Now,
                TotalAmount = x.Sum(s => s.Amount),
                Orders = x.ToList()
            });
            return result.ToList();
        }

        /// <summary>
        /// Loads order rows through Execute, paged only when queryPage is given. In the same
        /// transaction it fills each order's Products from sedo_order_detail, and afterwards it
        /// sets StatusText and SeDoPrintLogs on every order.
        /// </summary>
        private async Task<List<SedoOrderItemDto>> GetSedoOrderItemAsync(SedoOrderQueryCondition condition, QueryPageParams queryPage = null)
        {
            // The column aliases must match SedoOrderItemDto property names, because the mapped
            // query fills properties by column name. The two CASE expressions turn a null
            // SourceSysTypeId or CustBussLineId into 0.
            var selectFields = new List<string>
            {
                   "sedo.Id",
                   "sedo.DoBillDate",
                   "sedo.CustName as ShopName",
                   "sedo.BillNo as OrderNum",
                   "sedo.ICBillDate",
                   "sedo.StatusId",
                   "sedo.TotalAmount as Amount",
                   "case when SourceSysTypeId IS NULL THEN 0 ELSE SourceSysTypeId END as SourceSysTypeId",
                   "sedo.BillTypeSubId",
                   "sedo.CostDiscountAmount",
                   "sedo.CostDiscountRemark",
                   "case when CustBussLineId IS NULL THEN 0 ELSE CustBussLineId END as CustBussLineId",
                   "sedo.Remark",
                   "sedo.AddressId",
                   "sedo.CompanyId",
                   "sedo.CreateTime",
                   "sedo.CustId",
                   "sedo.DeliverAddr",
                   "sedo.DeliverContact",
                   "sedo.DeliverName",
                   "sedo.DeliveryCost",
                   "sedo.DeliveryType",
                   "sedo.EmpName",
                   "sedo.EmpId",
                   "sedo.ModifyTime",
                   "sedo.OrderId",
                   "sedo.OrderNo",
                   "sedo.CompBranchId",
                   "sedo.CompBranchName",
                   "sedo.CreateUserId",
                   "sedo.CreateUserName",
                   "sedo.DistributorContractId",
                   "sedo.DistributorId",
                   "sedo.SaleTypeId",
                   "sedo.SaleTypeName",
                   "sedo.SettleCustId",
                   "sedo.BillTypeSubName",
                   "sedo.TotalBaseUnitQty",
                   "sedo.TotalMinUnitQty",
                   "sedo.CollectionAmount",
                   "sedo.AogDate",
                   "sedo.PriceApprovalStatus as PriceApprovalStatus",
                   "sedo.IsShop",
                   "sedo.PayStatus",
                   "sedo.PayTime",
                   "sedo.PayType",
                   "sedo.ShopOrderStatus",
                   "sedo.CreateUserName",
                   "sedo.VerificationStatus",
                   "sedo.VerificationStatusName",
                   "sedo.ReceiptAmount"
            };
            // The callback runs on the connection and inside the transaction that Execute opened,
            // right after the order rows are read. It receives that row list and changes the rows
            // in place.
            var result = await Execute<SedoOrderItemDto>(selectFields, condition, queryPage?.PageNum, queryPage?.PageSize, null, (conn, result) =>
            {
                //订单明细
                var ids = result.Select(r => (object)r.Id).ToArray();
                // With no orders, the detail query is skipped, since its IN list would otherwise
                // have no placeholders.
                if (ids.Length == 0) return;
                var selestDetailFields = new List<string>
                {
                    "BillId as SedoId",
                    "ProdBarCode as BarCode",
                    "Quantity",
                    "MinUnitQty",
                    "BaseUnitQty",
                    "DiscountAmount",
                    "ProdPhotoFullUrl as ImageFullUrl",
                    "ProdPhotoUrl as ImageUrl",
                    "ItemTypeId",
                    "ProdName as Name",
                    "Price",
                    "PriceType",
                    "LastPrice",
                    "ProdCode",
                    "ProdId",
                    "ProdMinBarCode",
                    "ProdSpecName as Spec",
                    "UnitId",
                    "UnitName",
                    "WareHouseId",
                    "WareHouseName as Warehouse",
                    "IsMiaoSha as IsPromotionMiaoSha",
                    "IsSpecial as IsPromotionSpecial",
                    "IsGift as IsPromotionGift",
                 };
                // Aliases match SedoOrderDetailViewModel, and BillId is aliased as SedoId so
                // detail rows can be grouped by their order.
                var executeSql = string.Concat("select ", string.Join(",", selestDetailFields), " from sedo_order_detail as sedoDetail");
                var sqlBuilder = new StringBuilder(executeSql);
                // Emits one placeholder per order Id, and the ids array supplies the values in the
                // same order; for three orders the clause reads where BillId in ( ? , ? , ? ).
                sqlBuilder.Append(string.Concat(" where BillId in (", string.Join(",", ids.Select(r => " ? ")), ")"));
                // Groups detail rows into a dictionary keyed by order Id, giving one line list per
                // order.
                var dic = conn.Query<SedoOrderDetailViewModel>(sqlBuilder.ToString(), ids).GroupBy(r => r.SedoId).ToDictionary(r => r.Key, r => r.ToList());
                // An order with no detail row gets an empty Products list rather than null.
                foreach (var item in result)
                {
                    if (dic.ContainsKey(item.Id))
                    {
                        item.Products = dic[item.Id];
                    }
                    else
                    {
                        item.Products = new List<SedoOrderDetailViewModel>();
                    }
                }
            });
            //日志
            var billIds = result.Select(t => t.Id).Distinct().ToList();
            // Loads log rows with the print action string for all listed order Ids in a single
            // query. Each order then takes its own rows from that list in memory.
            var sedoOrderLogs = await DbContext.Table<SedoOrderStatusLogEntity>().Where(t => billIds.Contains(t.BillId) && t.Action == "打印").ToListAsync();
            foreach (var item in result)
            {
                //状态
                item.StatusText = Common.DataTransfer.GetOrderStatus(item.StatusId);
                //日志
                item.SeDoPrintLogs = sedoOrderLogs.Where(t => t.BillId == item.Id).Select(t => new SeDoPrintLogDto
                {
                    CreateUserId = t.CreateUserId,
                    Remark = t.Remark,
                    CreateTime = t.CreateTime,
                    CreateUserName = t.CreateUserName
                }).ToList();
            }
            // Orders keep the DoBillDate-then-Id descending order set in Execute.
            return result;
        }


        /// <summary>
        /// 获取订单列表
        /// </summary>
        public async Task<List<SedoOrderItemDto>> GetOrderListAsync(SedoOrderQueryCondition condition, QueryPageParams queryPage)
        {
            // Passes the page through, so detail lines and print logs are loaded only for the
            // orders on that page.
            var result = await GetSedoOrderItemAsync(condition, queryPage);
            return result;
        }

        /// <summary>
        /// 按日期分组
        /// </summary>
        public async Task<List<OrderDateSummaryDto>> GetDateSummaryAsync(SedoOrderQueryCondition condition,
            int? pagenum = null, int? pagesize = null)
        {
            // Each result row is one DoBillDate with the sum of TotalAmount over the matching
            // orders of that date.
            var selectFields = new List<string>
            {
                "DoBillDate as Date",
                "Sum(TotalAmount) as TotalAmount",
            };
            var groupByFields = new List<string>
            {
                "DoBillDate"
            };
            // Grouping happens before paging, so pagesize limits the number of dates returned, not
            // the number of orders.
            return await Execute<OrderDateSummaryDto>(selectFields, condition, pagenum, pagesize, groupByFields);
        }

        /// <summary>
        /// 执行sql查询sedo数据
        /// </summary>
        public async Task<List<TResult>> Execute<TResult>(List<string> selectFields, SedoOrderQueryCondition condition, int? pagenum = null, int? pagesize = null,
            List<string> groupFields = null, Action<SQLiteConnection, List<TResult>> action = null) where TResult : new()
        {
            //基础查询对象
            var sedoName = "sedo";
            // The where text and its values come from SedoWhere. The values are copied into a new
            // list so the warehouse parameters can be inserted without changing the tuple's list.
            var whereInfo = SedoWhere(sedoName, condition);
            var queryObj = new List<object>(whereInfo.Item2);
            //分组
            var groupBy = groupFields == null ? "" : (" group by " + string.Join(",", groupFields.Select(r => sedoName + "." + r)));
            //排序
            var orderBy = "order by " + sedoName + ".DoBillDate desc" + "," + sedoName + ".Id desc";
            //分页
            var pageLimit = (pagenum == null || pagesize == null) ? "" :
                string.Format("LIMIT {0} OFFSET {1}", pagesize, ((pagenum - 1) * pagesize));
            //连接
            var executeSql = "select " + string.Join(",", selectFields) + " from sedo_order as " + sedoName;
            var sqlBuilder = new StringBuilder(executeSql);
            // The warehouse join sits before the where clause in the SQL, so its two LIKE values
            // are inserted at the front of the parameter list. This keeps the positional
            // placeholders and their values aligned.
            if (!string.IsNullOrEmpty(condition.WarehouseNameOrCode))
            {
                queryObj.Insert(0, $"%{condition.WarehouseNameOrCode}%");
                queryObj.Insert(1, $"%{condition.WarehouseNameOrCode}%");
                // The subquery returns each BillId at most once through distinct, so an order with
                // several lines in matching warehouses still yields one row after the join. A
                // warehouse matches when its Code or Name contains the search text.
                sqlBuilder.Append(" join (select distinct detail.BillId from sedo_order_detail as detail");
                sqlBuilder.Append(" join warehouse on detail.WareHouseId is warehouse.Id and (warehouse.Code like ? or warehouse.Name like ?)) as wd on wd.BillId is sedo.Id");
            }
            // The final order is: where, group by with each field prefixed by sedo., order by
            // DoBillDate desc then Id desc, and LIMIT pagesize OFFSET (pagenum - 1) * pagesize
            // when both paging values are set. For example, pagenum 3 with pagesize 20 gives LIMIT
            // 20 OFFSET 40.
            sqlBuilder.Append(string.Format(" {0} {1} {2} {3}", whereInfo.Item1, groupBy, orderBy, pageLimit));
            //执行查询
            var result = new List<TResult>();
            // Running the query and the callback in one transaction lets the callback read details
            // on the same connection. result is reassigned inside the lambda and read only after
            // the await completes.
            await DbContext.RunInTransactionAsync((conn) =>
            {
                result = conn.Query<TResult>(sqlBuilder.ToString(), queryObj.ToArray());
                // The callback is optional; without it, only the mapped rows are returned.
                action?.Invoke(conn, result);
            });
            //返回查询结果
            return result;
        }

        #region where
        /// <summary>
        /// Builds the where text and its parameter list in lockstep: every placeholder appended has
        /// its value appended at the same position, and Execute relies on that order. The clause
        /// always starts with IsValid = 1.
        /// </summary>
        private Tuple<StringBuilder, List<object>> SedoWhere(string sedoName, SedoOrderQueryCondition condition)
        {
            //查询条件sql
            var sqlBuilder = new StringBuilder();
            var queryObj = new List<object>();
            sqlBuilder.Append(" where " + sedoName + ".IsValid=? ");
            queryObj.Add(1);

            // When customer Ids are given, order state is not filtered. Otherwise only rows whose
            // State is Unchanged are returned, and rows in any other state are left out.
            if (condition.CustIds?.Count > 0)
            {
                sqlBuilder.Append(" and " + sedoName + ".CustId in (" + string.Join(",", condition.CustIds.Select(r => "?")) + ") ");
                queryObj.AddRange(condition.CustIds.Select(r => (object)r));
            }
            else
            {
                // This fragment has no leading space, so it depends on the trailing space after
                // the IsValid placeholder.
                sqlBuilder.Append($"and {sedoName}.State=?");
                queryObj.Add(EntityState.Unchanged.GetIntValue());
            }
            if (condition.DoBillDateFrom != null)
            {
                // The lower bound uses only the day part of DoBillDateFrom.
                sqlBuilder.Append(" and " + sedoName + ".DoBillDate>=Date(?)");
                queryObj.Add(condition.DoBillDateFrom.Value.Date);
            }
            if (condition.DoBillDateTo != null)
            {
                // The upper bound is the day after DoBillDateTo with a strict less-than, so orders
                // on the DoBillDateTo day itself are included; for a DoBillDateTo on day D, the
                // test is DoBillDate < Date(D + 1).
                sqlBuilder.Append(" and " + sedoName + ".DoBillDate<Date(?)");
                queryObj.Add(condition.DoBillDateTo.Value.AddDays(1));
            }
            if (!string.IsNullOrWhiteSpace(condition.BillNO))
            {
                // Text filters wrap the input in % wildcards, so they match anywhere in the
                // column; CreateUserName and CustCodeOrName below work the same way.
                sqlBuilder.Append(" and " + sedoName + ".BillNo like ?");
                queryObj.Add($"%{condition.BillNO}%");
            }
            if (condition.StatusIds?.Count > 0)
            {
                // Each list filter emits one placeholder per element and is skipped when the list
                // is null or empty.
                sqlBuilder.Append(" and " + sedoName + ".StatusId in (" + string.Join(",", condition.StatusIds.Select(r => "?")) + ")");
                queryObj.AddRange(condition.StatusIds.Select(r => (object)r));
            }

            if (condition.VerificationStatusIds?.Count > 0)
            {
                sqlBuilder.Append(" and " + sedoName + ".VerificationStatus in (" + string.Join(",", condition.VerificationStatusIds.Select(r => "?")) + ")");
                queryObj.AddRange(condition.VerificationStatusIds.Select(r => (object)r));
            }
            if (condition.BusinessLineIds?.Count > 0)
            {
                sqlBuilder.Append(" and " + sedoName + ".CustBussLineId in (" + string.Join(",", condition.BusinessLineIds.Select(r => "?")) + ")");
                queryObj.AddRange(condition.BusinessLineIds.Select(r => (object)r));
            }
            if (condition.SourceSysTypeIds?.Count > 0)
            {
                sqlBuilder.Append(" and " + sedoName + ".SourceSysTypeId in (" + string.Join(",", condition.SourceSysTypeIds.Select(r => "?")) + ")");
                queryObj.AddRange(condition.SourceSysTypeIds.Select(r => (object)r));
            }
            if (condition.BillTypeSubIds?.Count > 0)
            {
                sqlBuilder.Append(" and " + sedoName + ".BillTypeSubId in (" + string.Join(",", condition.BillTypeSubIds.Select(r => "?")) + ")");
                queryObj.AddRange(condition.BillTypeSubIds.Select(r => (object)r));
            }
            if (condition.CustIds?.Count > 0)
            {
                sqlBuilder.Append(" and " + sedoName + ".CustId in (" + string.Join(",", condition.CustIds.Select(r => "?")) + ")");
                queryObj.AddRange(condition.CustIds.Select(r => (object)r));
            }
            if (!string.IsNullOrWhiteSpace(condition.CreateUserName))
            {
                sqlBuilder.Append(" and " + sedoName + ".CreateUserName like ? ");
                queryObj.Add($"%{condition.CreateUserName}%");
            }

            if (!string.IsNullOrWhiteSpace(condition.CustCodeOrName))
            {
                // CustCodeOrName is matched against CustName only.
                sqlBuilder.Append(" and " + sedoName + ".CustName like ? ");
                queryObj.Add($"%{condition.CustCodeOrName}%");
            }

            // A correlated EXISTS keeps an order when at least one valid detail line points to a
            // product whose Name, SimpleName, MinBarCode, AuxBarCode, Code or SapCode contains the
            // text.
            if (!string.IsNullOrWhiteSpace(condition.ProductNameOrCode))
            {
                var detailName = "detail";
                var productName = $"product";
                var fields = $"{productName}.Name,{productName}.SimpleName,{productName}.MinBarCode,{productName}.AuxBarCode,{productName}.Code,{productName}.SapCode".Split(",");
                var detailSql = $"select {detailName}.Id from sedo_order_detail as {detailName}" +
                   $" join product as {productName} on {detailName}.ProdId={productName}.Id where {detailName}.BillId={sedoName}.Id" +
                   $" and ({string.Join(" or ", fields.Select(r => (r + " like ? ")))}) and {detailName}.IsValid=1 ";
                sqlBuilder.Append($" and EXISTS ({detailSql})");
                // Six product fields give six placeholders, so the same %text% value is added six
                // times, in the order the fields are listed.
                queryObj.AddRange(fields.Select(r => $"%{condition.ProductNameOrCode}%"));
            }
            return new Tuple<StringBuilder, List<object>>(sqlBuilder, queryObj);
        }
        #endregion


        /// <summary>
        /// Returns an edit DTO for the order with this Id. When no row exists, it returns a new,
        /// empty SeDoEditRetDto rather than null.
        /// </summary>
        public async Task<SeDoEditRetDto> GetSeDoEditRetDtoAsync(long id)
        {
            var result = new SeDoEditRetDto();
            var sedo = await Repository.GetEntityAsync(query => query.Where(x => x.Id == id));
            if (sedo != null)
            {
                // A null AddressId or DeliveryCost becomes its type default, and a null ICBillDate
                // becomes DateTime.MinValue, so the DTO holds no nulls for these fields.
                result = new SeDoEditRetDto()
                {
                    AddressId = sedo.AddressId.GetValueOrDefault(),
                    BillNo = sedo.BillNo,
                    BillTypeSubId = sedo.BillTypeSubId,
                    BillTypeSubName = sedo.BillTypeSubName,
                    CompanyId = sedo.CompanyId,
                    CompBranchId = sedo.CompBranchId,
                    CompBranchName = sedo.CompBranchName,
                    CostDiscountAmount = sedo.CostDiscountAmount,
                    CostDiscountRemark = sedo.CostDiscountRemark,
                    CreateTime = sedo.CreateTime,
                    CreateUserId = sedo.CreateUserId,
                    CreateUserName = sedo.CreateUserName,
                    CustId = sedo.CustId,
                    CustName = sedo.CustName,
                    DelId = sedo.DeliveryType,
                    DeliverAddr = sedo.DeliverAddr,
                    DeliverContact = sedo.DeliverContact,
                    DeliverName = sedo.DeliverName,
                    DeliveryCost = sedo.DeliveryCost.GetValueOrDefault(),
                    CustBussLineId = sedo.CustBussLineId,
                    DistributorContractId = sedo.DistributorContractId,
                    DistributorId = sedo.DistributorId,
                    DoBillDate = sedo.DoBillDate,
                    EmpId = sedo.EmpId,
                    EmpName = sedo.EmpName,
                    ICBillDate = sedo.ICBillDate.HasValue ? sedo.ICBillDate.Value : DateTime.MinValue,
                    Id = sedo.Id,
                    IsValid = sedo.IsValid,
                    OrderId = sedo.OrderId,
                    OrderNo = sedo.OrderNo,
                    Remark = sedo.Remark,
                    SaleTypeId = sedo.SaleTypeId,
                    SaleTypeName = sedo.SaleTypeName,
                    SettleCustId = sedo.SettleCustId,
                    SourceSysTypeId = sedo.SourceSysTypeId,
                    SourceSysTypeName = sedo.SourceSysTypeId,
                    StatusId = sedo.StatusId,
                    StatusName = sedo.StatusName,
                    TotalAmount = sedo.TotalAmount,
                    TotalBaseUnitQty = sedo.TotalBaseUnitQty,
                    TotalMinUnitQty = sedo.TotalMinUnitQty,
                    CollectionAmount = sedo.CollectionAmount,
                    AogDate = sedo.AogDate,
                    Priority = sedo.Priority,
                    CouponSetIds = sedo.CouponSetIds
                };
            }
            return result;
        }
    }
}
