#nullable enable
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Data.Request.PersonOrder;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Service;
using Newtonsoft.Json;
using SQLite;
using Xamarin.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class SedoOrderAppService
    {
        public async Task<SedoDetailResult> GetSedoDetailAsync(long id)
        {
            SedoDetailResult result = null;
            await _context.RunInTransactionAsync(conn =>
            {
                // The requested id is swapped for the latest id the offline module holds for this
                // bill, so detail, extension and log rows are all read with that id, not the
                // caller's.
                id = _idAppService.GetLatestId(conn, id, OfflineModule.Sedo);
                SedoOrderEntity orderEntity = conn.GetEntity<SedoOrderEntity>(id);

                var orderdetails = conn.GetEntities<SedoOrderDetailEntity>(query => query.Where(p => p.BillId == id));
                var productIds = orderdetails?.Select(t => t.ProdId).Distinct().ToArray();
                var extList = new Dictionary<long, SedoPurchaseOrderDto>();
                if (orderdetails?.Count > 0)
                {
                    // ToDictionary throws on a repeated SedoDetailId, so this relies on each
                    // detail row having at most one purchase-order extension.
                    extList = _sedoDetailExtAppService
                        .QueryByDetailIds(conn, orderdetails.Select(detail => detail.Id).ToList()).ToList()
                        .ToDictionary(ext => ext.SedoDetailId);
                }

                Dictionary<long, ProductEntity> productPhotoPath;
                if (productIds is { Length: > 0 })
                {
                    // One "?" placeholder per distinct product id keeps the ids as bound
                    // parameters. Three ids give "in (?,?,?)".
                    var index = productIds.Select(p => "?");
                    var script =
                        $"select product.Id, product.PhotoPathUrl ,product.MinFactor from product where product.Id in ({string.Join(',', index)})";
                    var ids = productIds.Select(p => p.ToString()).ToArray();
                    var list = conn.Query<ProductEntity>(script, ids);
                    productPhotoPath = list.ToDictionary(p => p.Id);
                }
                else
                {
                    productPhotoPath = new Dictionary<long, ProductEntity>();
                }

                // orderdetails is dereferenced here without the null check used above, so
                // GetEntities must return a list, possibly empty, for this step to run.
                var details = orderdetails.Select(item =>
                {
                    string imageUrl = null;
                    ProductEntity productEntity;
                    if (productPhotoPath.TryGetValue(item.ProdId, out productEntity))
                    {
                        imageUrl = productEntity?.PhotoPathUrl;
                    }
                    else
                    {
                        productEntity = null;
                    }

                    // The product table's photo wins. The photo URL stored on the bill line is
                    // used only when the product is missing or has an empty photo.
                    if (string.IsNullOrEmpty(imageUrl)) imageUrl = item.ProdPhotoFullUrl; //单据明细的产品图片全地址

                    return new SedoOrderDetailViewModel
                    {
                        SedoId = item.BillId,
                        BarCode = item.ProdBarCode,
                        Quantity = item.Quantity,
                        MinUnitQty = item.MinUnitQty,
                        BaseUnitQty = decimal.Round(item.MinUnitQty / (productEntity?.MinFactor ?? 1), 4),
                        DiscountAmount = item.DiscountAmount,
                        ImageFullUrl = imageUrl,
                        ImageUrl = item.ProdPhotoUrl,
                        ItemTypeId = item.ItemTypeId,
                        Name = item.ProdName,
                        Price = item.Price,
                        PriceType = item.PriceType,
                        ProdCode = item.ProdCode,
                        ProdId = item.ProdId,
                        ProdMinBarCode = item.ProdMinBarCode,
                        Spec = item.ProdSpecName,
                        UnitId = item.UnitId,
                        UnitName = item.UnitName,
                        WarehouseId = item.WareHouseId,
                        Warehouse = item.WareHouseName,
                        IsPromotionSpecial = item.IsSpecial,
                        IsPromotionMiaoSha = item.IsMiaoSha,
                        IsPromotionGift = item.IsGift,
                        PurchaseOrder = extList.TryGetValue(item.Id, out var ext) ? ext : null,
                    };
                }).ToList();

                // Print entries are left out of the status history, so only real status changes
                // are shown, newest first.
                var PrintAction = "打印";
                var statusChangeRecords = conn.GetEntities<SedoOrderStatusLogEntity>(query =>
                        query.Where(x => x.BillId == id && x.Action != PrintAction)
                            .OrderByDescending(o => o.CreateTime))
                    .Select(x => new SedoDetailResult.StatusChangeRecord
                    {
                        ChangeBy = x.CreateUserName,
                        ChangeTime = x.CreateTime,
                        Id = x.Id,
                        OptionName = x.Action,
                        StatusText = x.StatusIdName
                    }).ToList();

                result = new SedoDetailResult
                {
                    DistributorId = orderEntity.DistributorId,
                    AddressId = orderEntity.AddressId ?? 0,
                    BillType = orderEntity.BillTypeSubName,
                    CostDiscountAmount = orderEntity.CostDiscountAmount,
                    CostDiscountRemark = orderEntity.CostDiscountRemark,
                    CustId = orderEntity.CustId,
                    CustName = orderEntity.CustName,
                    DeliverAddress = orderEntity.DeliverAddr,
                    DeliverContact = orderEntity.DeliverContact,
                    DeliverType = orderEntity.DeliverName,
                    DeliveryCost = orderEntity.DeliveryCost ?? 0,
                    OrderAmount = orderEntity.TotalAmount,
                    OrderDate = orderEntity.DoBillDate,
                    OrderMaker = orderEntity.CreateUserName ?? StoreRoom.Default.AppScaffold.UserName,
                    OrderNum = orderEntity.BillNo,
                    Remark = orderEntity.Remark,
                    SaleType = orderEntity.SaleTypeName,
                    StatusText = ((BillStatusEnum)orderEntity.StatusId).GetDescription(),
                    Products = details,
                    StatusChangeRecords = statusChangeRecords,
                    IsOms = orderEntity.IsOms,
                    IsDelivery = orderEntity.IsDelivery,
                    BillStatus = (BillStatusEnum)orderEntity.StatusId,
                    CreateUserId = orderEntity.CreateUserId,
                    CollectionAmount = orderEntity.CollectionAmount,
                    BillTypeSubId = orderEntity.BillTypeSubId,
                    SourceSysTypeId = orderEntity.SourceSysTypeId,
                    IsShop = orderEntity.IsShop,
                    PayStatus = orderEntity.PayStatus,
                    PayStatusDesc = orderEntity.PayStatus?.GetDescription(),
                    PayTime = orderEntity.PayTime,
                    PayMethod = orderEntity.PayType,
                    ShopOrderStatus = orderEntity.ShopOrderStatus,
                    Priority = orderEntity.Priority,
                };
            });
            return result;
        }

        public async Task<List<SalesInfoDto>> GetSalesInfoAsync(SalesInfoQueryCondition condition)
        {
            var list = await _sedoOrderService.GetEntitiesAsync(query =>
                query.Where(x => x.CustId == condition.CustId && x.DoBillDate >= condition.DateFrom &&
                                 x.DoBillDate < condition.DateTo));
            var dto = list.Select(x => new SalesInfoDto
            {
                BillNo = x.BillNo,
                CustId = x.CustId,
                DoBillDate = x.DoBillDate,
                EmpId = x.EmpId,
                EmpName = x.EmpName,
                TotalAmount = Convert.ToDouble(x.TotalAmount)
            }).ToList();
            return dto;
        }

        public async Task<List<DateTime>> GetOrderRecorderDateAsync(OrderRecordsDateQueryCondition condition)
        {
            var dtNow = DateTime.Now;
            // Gets the first day of the current month while keeping the current time of day. On
            // the 15th this is today minus 14 days.
            var firstDay = DateTime.Now.AddDays(-dtNow.Day + 1);
            DateTime dtStart = firstDay;
            DateTime dtEnd = dtStart.AddMonths(1);

            // A blank or unparsable bound keeps the current-month default. Unlike
            // GetSalesInfoAsync, the end bound here is inclusive.
            if (!string.IsNullOrWhiteSpace(condition.DoBillDateFrom))
                dtStart = DateTime.TryParse(condition.DoBillDateFrom, out var dt) ? dt : dtStart;
            if (!string.IsNullOrWhiteSpace(condition.DoBillDateTo))
                dtEnd = DateTime.TryParse(condition.DoBillDateTo, out var dt1) ? dt1 : dtEnd;
            // Only bills with status ids 3, 2 or 7 and bill sub type 25 count as days with orders.
            var statusIds = new List<int> { 3, 2, 7 };
            var sedos = await _sedoOrderService.GetEntitiesAsync(query => query.Where(x =>
                x.CustId == condition.CustID && x.DoBillDate >= dtStart && x.DoBillDate <= dtEnd &&
                x.BillTypeSubId == 25L &&
                statusIds.Contains(x.StatusId)));
            // Exact DoBillDate values are de-duplicated, so two bills on the same day give one
            // entry only when their timestamps are equal.
            var dates = sedos.Select(x => x.DoBillDate).Distinct();
            return dates.ToList();
        }

        public async Task<CustomerBusinessItemCollectionDto> QueryBusinessItemListAsync(long custId,
            int? type = null)
        {
            // The type argument is accepted but never passed on, so both overloads return the same
            // result whatever type is given.
            return await QueryBusinessItemListAsync(new List<long> { custId });
        }

        public async Task<CustomerBusinessItemCollectionDto> QueryCpBusinessItemListAsync(long[] custIds,
            int? type = null)
        {
            return await QueryBusinessItemListAsync(custIds.ToList());
        }

        private async Task<CustomerBusinessItemCollectionDto> QueryBusinessItemListAsync(List<long> custIds)
        {
            var result = new CustomerBusinessItemCollectionDto();
            var sedos = await _sedoOrderService.GetEntitiesAsync(query =>
            {
                // Takes the two highest bill ids across all the given customers together, not two
                // per customer.
                query = query.Where(x => custIds.Contains(x.CustId))
                    .OrderByDescending(o => o.Id)
                    .Take(2);
                return query;
            });
            if (sedos.Count == 0)
                return result;
            var billIds = sedos.Select(x => x.Id);
            var sedoDetls = await _sedoOrderDetailService.GetEntitiesAsync(query =>
                query.Where(x => billIds.Contains(x.BillId)));

            var products = await ProductService.GetEntitiesByIdsAsync(sedoDetls.Select(x => x.ProdId).ToList());
            var list = sedoDetls
                .Select(x => new CustomerBusinessItemDto
                {
                    Amount = Convert.ToDouble(x.Price * x.Quantity),
                    BillId = x.BillId,
                    IsGiven = x.ItemTypeId == 13L,
                    Price = Convert.ToDouble(x.Price),
                    ProdName = x.ProdName,
                    Quantity = Convert.ToDouble(x.Quantity),
                    UnitId = x.UnitId,
                    UnitName = x.UnitName,
                    ProdPhotoUrl = products.FirstOrDefault(p => p.Id == x.ProdId)?.PhotoPath ?? "",
                    ProdPhotoFullUrl = products.FirstOrDefault(p => p.Id == x.ProdId)?.PhotoPathUrl ?? ""
                }).OrderByDescending(r => r.BillId).ToList();

            return new CustomerBusinessItemCollectionDto
            {
                FirstTradeItemList = list
                    .FindAll(r => r.BillId == sedos.FirstOrDefault()?.Id),
                SecondTradeItemList = sedos.Count == 2
                    ? list.FindAll(r => r.BillId == sedos.LastOrDefault()?.Id)
                    : new List<CustomerBusinessItemDto>()
            };
        }

        #region 拜访订单

        public async Task<SedoDetailResult> SaveSeDoDraftAsync(SeDoCreateOrUpdateDto dto,
            CancellationToken cancellationToken = default)
        {
            return await _sedoOrderDraftService.SaveSeDoDraftAsync(dto, cancellationToken);
        }

        public Task DeleteSedoDraftAsync(long customerId, long distributorId,
            CancellationToken cancellationToken = default)
        {
            // The cancellation token is not passed to the delete call.
            return _sedoOrderDraftService.DeleteDraftAsync(customerId, distributorId);
        }

        public async Task<SeDoEditRetDto> GetSeDoDraftInfo(BillDraftQueryDto condition)
        {
            SeDoEditRetDto result = null;

            void ConnAction(SQLiteConnection conn)
            {
                var entity = _sedoOrderDraftService.GetDraftAsync(conn, condition.CustomerId,
                    condition.DistributorId);
                // A missing draft or one with no stored data gives null. Otherwise the stored JSON
                // is deserialized back into the edit DTO.
                if (entity?.DraftData != null)
                    result = JsonConvert.DeserializeObject<SeDoEditRetDto>(entity.DraftData);
                else
                    result = null;
            }

            // The read runs inside a transaction on the shared context, and the result is captured
            // by the local function.
            await _context.RunInTransactionAsync(ConnAction);

            return result;
        }

        #endregion 拜访订单
    }
}
