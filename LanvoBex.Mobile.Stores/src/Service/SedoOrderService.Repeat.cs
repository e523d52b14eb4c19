/*
 * Queries the locally stored orders in `sedo_order`, adds their detail lines and print logs, and
 * filters incoming synced orders so local rows not yet uploaded are not replaced. All list queries
 * go through Execute. It joins a caller's select list with the WHERE text and parameters from
 * SedoWhere, plus an optional warehouse join, grouping and paging, and runs an optional callback
 * on the same connection. GetSedoListAsync first pages over order days through
 * GetDateSummaryAsync, then narrows the condition to that date span and groups the full orders by
 * day. GetOrderListAsync pages over single orders instead. GetSeDoEditRetDtoAsync copies one
 * entity into an edit DTO.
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
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
    /// <summary>
    /// Service over SedoOrderEntity keyed by long; Repository and DbContext come from BaseService.
    /// </summary>
    public class SedoOrderService : BaseService<long, SedoOrderEntity>, ISedoOrderService
    {
        public SedoOrderService(DbContextBase dbContextBase) : base(dbContextBase) { }

        /// <summary>
        /// Hands incoming orders whose Id matches a local row still marked changed to StockWater,
        /// then drops them and passes the rest to the base class. Example: local rows 5 and 7 are
        /// unsynced and incoming items are 5 and 6, so StockWater gets ids [5,7] with item 5, and
        /// base.Before receives only item 6.
        /// </summary>
        public override List<SedoOrderEntity> Before(SQLiteConnection connection, List<SedoOrderEntity> items, bool isFull, CancellationToken cancellationToken = default)
        {
            // A State other than Unchanged marks a local row that has not been uploaded yet.
            var notUploadItems = connection.Table<SedoOrderEntity>().Where(t => t.State != EntityState.Unchanged)?.ToList();
            if (notUploadItems?.Count > 0)
            {
                //先减仓
                //先取出未上传的药店要货单Id
                var notUploadedIds = notUploadItems.Select(x => x.Id).ToList();

                //再从接口返回的数据中取出未上传的药店要货单
                var filterItems = items.Where(r => notUploadedIds.Contains(r.Id)).ToList();

                //先上传减仓入库
                connection.StockWater(notUploadedIds, filterItems);

                // Dropping these ids keeps server copies from reaching base.Before while the local
                // row still has changes.
                items = items.Where(t => !notUploadedIds.Contains(t.Id)).ToList();
            }

            return base.Before(connection, items, isFull, cancellationToken);
        }

        /// <summary>
        /// Paging here counts days, not orders: a page holds every order of PageSize distinct bill
        /// dates.
        /// </summary>
        public async Task<List<SedoItemResult>> GetSedoListAsync(SedoOrderQueryCondition condition, QueryPageParams queryPage)
        {

            //先获取按天分类；
            var dateItems = await GetDateSummaryAsync(condition, queryPage.PageNum, queryPage.PageSize);
            // An empty day page returns at once, so the order query never runs with no date
            // bounds.
            if (dateItems.Count == 0)
            {
                return new List<SedoItemResult>();
            }


            // The summary is sorted by date descending, so one page's days are a contiguous run.
            // Example: days 9, 8, 6, 5 with page 1 and size 2 give the span 8 to 9.
            var minDateStr = dateItems.Min(r => r.Date);
            var maxDateStr = dateItems.Max(r => r.Date);

            // This writes into the caller's condition object. SedoWhere then adds one day to the
            // upper bound so the last day is included.
            condition.DoBillDateFrom = minDateStr;
            condition.DoBillDateTo = maxDateStr;

            // No paging is passed, so every matching order in the span comes back.
            var list = await GetSedoOrderItemAsync(condition);

            // Groups by the exact DoBillDate value. A null date is labelled with the current time,
            // and TotalAmount sums Amount, which is the order's TotalAmount column.
            return list.OrderByDescending(o => o.DoBillDate).GroupBy(g => g.DoBillDate)
                .Select(x => new SedoItemResult
                {
                    Date = x.Key ?? DateTime.Now,
                    TotalAmount = x.Sum(s => s.Amount),
                    Orders = x.ToList()
                }).ToList();
        }

        /// <summary>
        /// 根据条件查询药店要货单列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="queryPage"></param>
        /// <returns></returns>
        private async Task<List<SedoOrderItemDto>> GetSedoOrderItemAsync(SedoOrderQueryCondition condition, QueryPageParams queryPage = null)
        {

            // Aliases rename columns to SedoOrderItemDto property names, and the CASE expressions
            // turn NULL SourceSysTypeId and CustBussLineId into 0.
            var selectFields = new List<string> {
                "sedo.Id","sedo.DoBillDate","sedo.CustName as ShopName",
                "sedo.BillNo as OrderNum","sedo.ICBillDate","sedo.StatusId",
                  "sedo.TotalAmount as Amount", "case when SourceSysTypeId IS NULL THEN 0 ELSE SourceSysTypeId END as SourceSysTypeId","sedo.BillTypeSubId",
                "sedo.CostDiscountAmount","sedo.CostDiscountRemark","case when CustBussLineId IS NULL THEN 0 ELSE CustBussLineId END as CustBussLineId",
                "sedo.Remark",
                 "sedo.AddressId","sedo.CompanyId","sedo.CreateTime","sedo.CustId","sedo.DeliverAddr","sedo.DeliverContact",
                 "sedo.DeliverName","sedo.DeliveryCost","sedo.DeliveryType","sedo.EmpName","sedo.EmpId","sedo.ModifyTime","sedo.OrderId","sedo.OrderNo",
                 "sedo.CompBranchId","sedo.CompBranchName","sedo.CreateUserId","sedo.CreateUserName","sedo.DistributorContractId","sedo.DistributorId","sedo.SaleTypeId",
                 "sedo.SaleTypeName","sedo.SettleCustId","sedo.BillTypeSubName","sedo.TotalBaseUnitQty","sedo.TotalMinUnitQty","sedo.CollectionAmount","sedo.AogDate",
                 "sedo.PriceApprovalStatus as PriceApprovalStatus","sedo.IsShop","sedo.PayStatus","sedo.PayTime","sedo.PayType","sedo.ShopOrderStatus",
                 "sedo.CreateUserName"
            };

            // The callback runs inside Execute's transaction, right after the page of orders is
            // read, and fills in their detail lines.
            var result = await Execute<SedoOrderItemDto>(selectFields, condition, queryPage?.PageNum, queryPage?.PageSize, null, (conn, orders) =>
            {

                // Ids are boxed to object so they can be passed as the SQLite parameter array.
                var billIds = orders.Select(r => (object)r.Id).ToArray();


                // With no orders the detail query is skipped, which would otherwise have an empty
                // IN list.
                if (billIds.Length == 0)
                {
                    return;
                }

                //查询药店ID下面的药品
                var detailSelectFields = new List<string> {
                    "BillId as SedoId","ProdBarCode as BarCode","Quantity",
                    "MinUnitQty", "BaseUnitQty", "DiscountAmount", "ProdPhotoFullUrl as ImageFullUrl", "ProdPhotoUrl as ImageUrl",
                    "ItemTypeId", "ProdName as Name", "Price", "PriceType", "ProdCode",
                    "ProdId", "ProdMinBarCode", "ProdSpecName as Spec", "UnitId", "UnitName", "WareHouseId", "WareHouseName as Warehouse",
                    "IsMiaoSha as IsPromotionMiaoSha", "IsSpecial as IsPromotionSpecial", "IsGift as IsPromotionGift"
                };

                var sqlDetailBuilder = new StringBuilder("select " + string.Join(",", detailSelectFields) + " from sedo_order_detail as sedoDetail");
                // One placeholder is written per id, in the same order as billIds.
                sqlDetailBuilder.Append($" where BillId in ({string.Join(",",billIds.Select(r=>$" ? "))})");

                // SedoId is the aliased BillId, so each group holds one order's detail lines.
                var productGroups = conn.Query<SedoOrderDetailViewModel>(sqlDetailBuilder.ToString(), billIds)
                    .GroupBy(r => r.SedoId).ToDictionary(r => r.Key, r => r.ToList());

                foreach (var item in orders)
                {
                    if (productGroups.ContainsKey(item.Id))
                    {
                        item.Products = productGroups[item.Id];
                    }
                    else
                    {
                        // Orders without detail rows get an empty list, so Products is never null
                        // afterwards.
                        item.Products = new List<SedoOrderDetailViewModel>();
                    }
                }
            });

            // Print logs are read after the transaction has finished, through DbContext rather
            // than the callback connection.
            var billIds = result.Select(t => t.Id).Distinct().ToList();

            // Only status log rows whose Action is "打印" are loaded.
            var logs = await DbContext.Table<SedoOrderStatusLogEntity>().Where(t => billIds.Contains(t.BillId) && t.Action == "打印").ToListAsync();

            foreach (var item in result)
            {
                // StatusText is derived from StatusId by DataTransfer.GetOrderStatus.
                item.StatusText = Common.DataTransfer.GetOrderStatus(item.StatusId);
                // Each order gets its own log rows, or an empty list when it has none.
                item.SeDoPrintLogs = logs.Where(t => t.BillId == item.Id).Select(t => new SeDoPrintLogDto
                {
                    CreateUserId = t.CreateUserId,
                    Remark = t.Remark,
                    CreateTime = t.CreateTime,
                    CreateUserName = t.CreateUserName,
                }).ToList();
            }

            return result;
        }

        /// <summary>
        /// Unlike GetSedoListAsync, LIMIT and OFFSET here apply to single orders.
        /// </summary>
        public async Task<List<SedoOrderItemDto>> GetOrderListAsync(SedoOrderQueryCondition condition, QueryPageParams queryPage)
        {
            return await GetSedoOrderItemAsync(condition, queryPage);
        }

        /// <summary>
        /// Returns one row per DoBillDate with that date's summed TotalAmount, filtered by the same
        /// condition as the order list.
        /// </summary>
        public async Task<List<OrderDateSummaryDto>> GetDateSummaryAsync(SedoOrderQueryCondition condition, int? pagenum = null, int? pagesize = null)
        {
            var selectFields = new List<string> { "DoBillDate as Date", "Sum(TotalAmount) as TotalAmount" };
            var groupFields = new List<string> { "DoBillDate" };

            return await Execute<OrderDateSummaryDto>(selectFields, condition, pagenum, pagesize, groupFields);
        }

        /// <summary>
        /// Builds the SQL as select list, FROM `sedo_order` aliased sedo, optional warehouse join,
        /// WHERE, GROUP BY, ORDER BY and LIMIT, in that order. Positional parameters must match the
        /// order of the ? marks.
        /// </summary>
        public async Task<List<TResult>> Execute<TResult>(List<string> selectFields, SedoOrderQueryCondition condition, int? pagenum = null,
                     int? pagesize = null, List<string> groupFields = null, Action<SQLiteConnection,List<TResult>> action = null) where TResult : new()
        {
            var sedoName = "sedo";
            var sqlWhere = SedoWhere(sedoName, condition);

            // Copying the list lets the warehouse values be inserted at the front without touching
            // SedoWhere's list.
            var queryObj = new List<object>(sqlWhere.Item2);

            // Group fields are prefixed with the table alias, so callers pass bare column names.
            var group = groupFields != null ? " group by " + string.Join(",", groupFields.Select(r => sedoName + "." + r)) : "";
            // Id breaks ties between orders on the same date, so paging stays consistent between
            // calls.
            var order = $"order by {sedoName}.DoBillDate desc,{sedoName}.Id desc";

            // pagenum is 1-based: pagenum 3 with pagesize 20 gives "LIMIT 20 OFFSET 40". If either
            // value is missing, no limit is applied.
            var offset = pagenum.HasValue && pagesize.HasValue ? string.Format("LIMIT {0} OFFSET {1}", pagesize, ((pagenum - 1) * pagesize)) : "";

            var sql = $"select " + string.Join(",", selectFields) + " from sedo_order as " + sedoName;

            var sqlBuilder = new StringBuilder(sql);

            if (!string.IsNullOrEmpty(condition.WarehouseNameOrCode))
            {
                // The join text comes before WHERE in the SQL, so its two like values must come
                // before the WHERE parameters.
                queryObj.Insert(0, $"%{condition.WarehouseNameOrCode}%");
                queryObj.Insert(1, $"%{condition.WarehouseNameOrCode}%");

                // The inner join keeps only orders with a detail line in a matching warehouse, and
                // each such order appears once.
                sqlBuilder.Append(" join (select distinct detail.BillId from sedo_order_detail as detail");

                // SQLite's IS compares like = but also treats two NULLs as equal.
                sqlBuilder.Append(" join warehouse on detail.WareHouseId is warehouse.Id and (warehouse.Code like ? or warehouse.Name like ?)) as detail on detail.BillId is sedo.Id");
            }


            // The WHERE text from SedoWhere begins with a space and "where", so it follows the
            // FROM or join directly.
            sqlBuilder.Append($" {sqlWhere.Item1.ToString()} {group} {order} {offset}");


            List<TResult> result = new List<TResult>();
            // The query and the callback share one connection and one transaction. The result is
            // assigned inside the lambda and read after the await.
            await DbContext.RunInTransactionAsync(conn =>
            {
                result = conn.Query<TResult>(sqlBuilder.ToString(), queryObj.ToArray());
                action?.Invoke(conn, result);
            });

            return result;
        }

        /// <summary>
        /// Returns the WHERE text and its parameter values in the order their ? marks appear.
        /// </summary>
        private Tuple<StringBuilder, List<object>> SedoWhere(string sedoName, SedoOrderQueryCondition condition)
        {
            var sqlBuilder = new StringBuilder();
            var query = new List<object>();

            // Every query requires IsValid=1. The trailing space lets the next fragment start with
            // "and" and no leading space.
            sqlBuilder.Append($" where {sedoName}.IsValid=? ");
            query.Add(1);

            // When CustIds are given, State is not checked. Otherwise only rows in the Unchanged
            // state are returned.
            if (condition.CustIds?.Count > 0)
            {
                sqlBuilder.Append($" and {sedoName}.CustId in ({string.Join(",", condition.CustIds.Select(r => "?"))}) ");
                query.AddRange(condition.CustIds.Select(r => (object)r));
            }
            else
            {
                sqlBuilder.Append($"and {sedoName}.State=?");
                query.Add(EntityState.Unchanged.GetIntValue());
            }

            if (condition.DoBillDateFrom.HasValue)
            {
                // The lower bound is reduced to midnight of the From day.
                sqlBuilder.Append($" and {sedoName}.DoBillDate>=Date(?)");
                query.Add(condition.DoBillDateFrom.Value.Date);
            }

            if (condition.DoBillDateTo.HasValue)
            {
                // The upper bound is exclusive at the day after To, so orders on the whole To day
                // are included.
                sqlBuilder.Append($" and {sedoName}.DoBillDate<Date(?)");
                query.Add(condition.DoBillDateTo.Value.AddDays(1));
            }

            if (!string.IsNullOrWhiteSpace(condition.BillNO))
            {
                // Wrapping the value in % makes this a substring match on BillNo.
                sqlBuilder.Append($" and {sedoName}.BillNo like ?");
                query.Add($"%{condition.BillNO}%");
            }

            if (condition.StatusIds?.Count > 0)
            {
                sqlBuilder.Append($" and {sedoName}.StatusId in ({string.Join(",", condition.StatusIds.Select(r => "?"))})");
                query.AddRange(condition.StatusIds.Select(r => (object)r));
            }

            if (condition.BusinessLineIds?.Count > 0)
            {
                sqlBuilder.Append($" and {sedoName}.CustBussLineId in ({string.Join(",", condition.BusinessLineIds.Select(r => "?"))})");
                query.AddRange(condition.BusinessLineIds.Select(r => (object)r));
            }

            if (condition.SourceSysTypeIds?.Count > 0)
            {
                sqlBuilder.Append($" and {sedoName}.SourceSysTypeId in ({string.Join(",", condition.SourceSysTypeIds.Select(r => "?"))})");
                query.AddRange(condition.SourceSysTypeIds.Select(r => (object)r));
            }

            if (condition.BillTypeSubIds?.Count > 0)
            {
                sqlBuilder.Append($" and {sedoName}.BillTypeSubId in ({string.Join(",", condition.BillTypeSubIds.Select(r => "?"))})");
                query.AddRange(condition.BillTypeSubIds.Select(r => (object)r));
            }
            if (condition.CustIds?.Count > 0)
            {
                sqlBuilder.Append($" and {sedoName}.CustId in ({string.Join(",", condition.CustIds.Select(r => "?"))})");
                query.AddRange(condition.CustIds.Select(r => (object)r));
            }

            if (!string.IsNullOrWhiteSpace(condition.CreateUserName))
            {
                sqlBuilder.Append($" and {sedoName}.CreateUserName like ? ");
                query.Add($"%{condition.CreateUserName}%");
            }

            if (!string.IsNullOrWhiteSpace(condition.CustCodeOrName))
            {
                sqlBuilder.Append($" and {sedoName}.CustName like ? ");
                query.Add($"%{condition.CustCodeOrName}%");
            }

            // EXISTS keeps an order when at least one valid detail line's product matches the text
            // in any of the listed columns.
            if (!string.IsNullOrWhiteSpace(condition.ProductNameOrCode))
            {
                var detailName = "detail";
                var productName = "product";

                var columns = new string[] { $"{productName}.Name", $"{productName}.SimpleName", $"{productName}.MinBarCode", $"{productName}.AuxBarCode", $"{productName}.Code", $"{productName}.SapCode" };

                var exist = $"select {detailName}.Id from sedo_order_detail as {detailName} join product as {productName} on {detailName}.ProdId={productName}.Id where {detailName}.BillId={sedoName}.Id and ({string.Join(" or ", columns.Select(r => $"{r} like ? "))}) and {detailName}.IsValid=1 ";
                sqlBuilder.Append($" and EXISTS ({exist})");


                // One value is added per column, matching the six like placeholders in the
                // subquery.
                query.AddRange(columns.Select(r => $"%{condition.ProductNameOrCode}%"));
            }

            return new Tuple<StringBuilder, List<object>>(sqlBuilder, query);
        }

        /// <summary>
        /// When no row has this id, a default SeDoEditRetDto is returned rather than null.
        /// </summary>
        public async Task<SeDoEditRetDto> GetSeDoEditRetDtoAsync(long id)
        {
            SeDoEditRetDto edit = new SeDoEditRetDto();

            var sedo = await Repository.GetEntityAsync(query => query.Where(x => x.Id == id));

            if (sedo != null)
            {
                // Null AddressId and DeliveryCost become 0, a null ICBillDate becomes
                // DateTime.MinValue, and DelId takes DeliveryType.
                edit = new SeDoEditRetDto
                {
                    AddressId = sedo.AddressId ?? 0,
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
                    DeliveryCost = sedo.DeliveryCost ?? 0,
                    CustBussLineId = sedo.CustBussLineId,
                    DistributorContractId = sedo.DistributorContractId,
                    DistributorId = sedo.DistributorId,
                    DoBillDate = sedo.DoBillDate,
                    EmpId = sedo.EmpId,
                    EmpName = sedo.EmpName,
                    ICBillDate = sedo.ICBillDate ?? DateTime.MinValue,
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
                };

            }

            return edit;
        }
    }
}
