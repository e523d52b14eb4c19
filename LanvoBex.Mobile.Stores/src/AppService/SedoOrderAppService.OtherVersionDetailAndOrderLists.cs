using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EzPinyin;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Data.Request.PersonOrder;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using Newtonsoft.Json;
using SQLite;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class SedoOrderAppService
    {
        /// <summary>
        /// 请求车销明细
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<SedoDetailResult> GetSedoDetailById(long id)
        {
            var sedoDetailResult = new SedoDetailResult();
            await _database.RunInTransactionAsync(conn =>
            {
                id = _idAppService.GetLatestId(conn, id, OfflineModule.Intelligent);
                var sedoOrder = conn.GetEntity<SedoOrderEntity>(id);

                if (sedoOrder == null)
                    return;

                var sedoExt = _sedoExtAppService.FindByBill(conn, new List<long>() { id })?.FirstOrDefault();

                sedoDetailResult = new SedoDetailResult
                {
                    DistributorId = sedoOrder.DistributorId,
                    AddressId = sedoOrder.AddressId ?? 0,
                    BillType = sedoOrder.BillTypeSubName,
                    CostDiscountAmount = sedoOrder.CostDiscountAmount,
                    CostDiscountRemark = sedoOrder.CostDiscountRemark,
                    CustId = sedoOrder.CustId,
                    CustName = sedoOrder.CustName,
                    DeliverAddress = sedoOrder.DeliverAddr,
                    DeliverContact = sedoOrder.DeliverContact,
                    DeliverType = sedoOrder.DeliverName,
                    DeliveryCost = sedoOrder.DeliveryCost ?? 0,
                    OrderAmount = sedoOrder.TotalAmount,
                    OrderDate = sedoOrder.DoBillDate,
                    OrderMaker = sedoOrder.CreateUserName ?? StoreRoom.Default.AppScaffold.UserName,
                    OrderNum = sedoOrder.BillNo,
                    Remark = sedoOrder.Remark,
                    SaleType = sedoOrder.SaleTypeName,
                    StatusText = ((BillStatusEnum)sedoOrder.StatusId).GetDescription(),
                    IsOms = sedoOrder.IsOms,
                    IsDelivery = sedoOrder.IsDelivery,
                    BillStatus = (BillStatusEnum)sedoOrder.StatusId,
                    CreateUserId = sedoOrder.CreateUserId,
                    CollectionAmount = sedoOrder.CollectionAmount,
                    BillTypeSubId = sedoOrder.BillTypeSubId,
                    SourceSysTypeId = sedoOrder.SourceSysTypeId,
                    IsShop = sedoOrder.IsShop,
                    PayStatus = sedoOrder.PayStatus,
                    PayStatusDesc = sedoOrder.PayStatus == null ? null : sedoOrder.PayStatus.Value.GetDescription(),
                    PayTime = sedoOrder.PayTime,
                    PayMethod = sedoOrder.PayType,
                    ShopOrderStatus = sedoOrder.ShopOrderStatus,
                    Priority = sedoOrder.Priority,
                    VerificationStatus = sedoOrder.VerificationStatus,
                    CouponAmount = sedoExt?.CouponAmount,
                    CustBussLineId = (BusinessLineEnum)(sedoOrder.CustBussLineId ?? 0),
                };

                var products = conn.GetEntities<SedoOrderDetailEntity>(r => r.Where(p => p.BillId == id));
                if (products?.Count > 0)
                {
                    var sedoDetailIdList = products?.Select(x => x.ProdId).Distinct().ToArray();
                    Dictionary<long, SedoPurchaseOrderDto> extList = new Dictionary<long, SedoPurchaseOrderDto>();
                    if (products?.Count > 0)
                    {
                        var detailIds = products.Select(x => x.Id).ToList();
                        extList = _sedoDetailExtAppService.QueryByDetailIds(conn, detailIds).ToList().ToDictionary(x => x.SedoDetailId);
                    }

                    if (sedoDetailIdList?.Any() == true)
                    {
                        var prodIdsStr = sedoDetailIdList.Select(x => x.ToString()).ToArray();
                        var sql = "select product.Id, product.PhotoPathUrl ,product.MinFactor from product where product.Id in (" + String.Join(',', prodIdsStr.Select(x => "?")) + ")";
                        object[] args = prodIdsStr;
                        sedoDetailResult.ProductPhotoPath = conn.Query<ProductEntity>(sql, args).ToDictionary(x => x.Id);
                    }
                    else
                    {
                        sedoDetailResult.ProductPhotoPath = new Dictionary<long, ProductEntity>();
                    }

                    var detailslist = products.Select(item =>
                    {
                        string photoPath = null;
                        if (sedoDetailResult.ProductPhotoPath.TryGetValue(item.ProdId, out var productEntity))
                        {
                            photoPath = productEntity?.PhotoPathUrl;
                        }
                        if (String.IsNullOrEmpty(photoPath))
                        {
                            photoPath = item.ProdPhotoFullUrl;
                        }
                        return new SedoOrderDetailViewModel
                        {
                            SedoId = item.BillId,
                            BarCode = item.ProdBarCode,
                            Quantity = item.Quantity,
                            MinUnitQty = item.MinUnitQty,
                            BaseUnitQty = decimal.Round(item.MinUnitQty / (productEntity?.MinFactor ?? 1), 4),
                            DiscountAmount = item.DiscountAmount,
                            ImageFullUrl = photoPath,
                            ImageUrl = item.ProdPhotoUrl,
                            ItemTypeId = item.ItemTypeId,
                            Name = item.ProdName,
                            Price = item.Price,
                            PriceType = item.PriceType,
                            LastPrice = item.LastPrice,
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
                            BindType = item.BindType,
                            RuleCode = item.RuleCode,
                            PurchaseOrder = extList.TryGetValue(item.Id, out var ext) ? ext : null,
                            Remark = item.Remark,
                        };
                    }).ToList();
                    sedoDetailResult.Products = detailslist;
                }

                var orderChangeRecords = conn.GetEntities<SedoOrderStatusLogEntity>(query =>
                    query.Where(x => x.BillId == id && x.Action != "打印")
                        .OrderByDescending(o => o.CreateTime));
                if (orderChangeRecords?.Count > 0)
                {
                    sedoDetailResult.StatusChangeRecords = orderChangeRecords.Select(o => new SedoDetailResult.StatusChangeRecord
                    {
                        ChangeTime = o.CreateTime,
                        Operate = o.Action,
                        Operator = o.CreateUserName,
                        OrderState = o.StatusName,
                        VoidReason = o.Content,
                        ImageList = !String.IsNullOrEmpty(o.ImagePaths)
                            ? JsonConvert.DeserializeObject<List<OrderOperateAttachItemQueryCondition>>(o.ImagePaths)
                            : null,
                        VoucherImageList = !string.IsNullOrEmpty(o.AttachPaths)
                               ? JsonConvert.DeserializeObject<BayOrderCashVoucherRequest>(o.AttachPaths)
                               : null,
                    }).ToList();
                }
            });

            return sedoDetailResult;
        }


        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public async Task<List<SedoOrderEntity>> GetOrderListBySpecification(SalesInfoQueryCondition condition)
        {
            var orders = await _database
                .Query<SedoOrderEntity>(query => query.Where(x =>
                    x.CustId == condition.CustId
                    && x.DoBillDate >= condition.DateFrom
                    && x.DoBillDate < condition.DateTo
                ))
                .ConfigureAwait(false);

            return orders;
        }

        /// <summary>
        /// 获取营销单据列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public async Task<List<SedoOrderEntity>> GetOrderListByCustomer(OrderRecordsDateQueryCondition condition)
        {
            DateTime dtStart = DateTime.Parse($"{condition.DateStart} 00:00:00");
            DateTime dtEnd = DateTime.Parse($"{condition.DateEnd} 23:59:59");

            var statusIds = new List<int> {
                (int)BillStatusEnum.UnSubmit,
                (int)BillStatusEnum.WaitApprove,
                (int)BillStatusEnum.Approved,
#if DEBUG
                (int)BillStatusEnum.Completed,
#endif
                (int)BillStatusEnum.Rejete
            };

            var orders = await _database
                .Query<SedoOrderEntity>(query => query.Where(x =>
                    x.CustId == condition.CustID
                    && x.DoBillDate >= dtStart
                    && x.DoBillDate <= dtEnd
                    && x.BillTypeSubId == 25L
                    && statusIds.Contains(x.StatusId)
                ))
                .ConfigureAwait(false);

            return orders;
        }

        /// <summary>
        /// 获取该客户最近两次购货
        /// </summary>
        /// <param name="custIds"></param>
        /// <returns></returns>
        public async Task<List<CustomerBusinessItemDto>> GetRecently2PurchasesRecord(List<long> custIds)
        {
            var results = new List<CustomerBusinessItemDto>();
            if (custIds == null) return results;

            var orders = await _database
                .Query<SedoOrderEntity>(query =>
                {
                    query = query.Where(x => custIds.Contains(x.CustId))
                        .OrderByDescending(o => o.Id)
                        .Take(2);
                    return query;
                })
                .ConfigureAwait(false);


            if (orders.Count == 0) return results;

            var billIds = orders.Select(x => x.Id);
            var details = await _database.Table<SedoOrderDetailEntity>().Where(x => billIds.Contains(x.BillId)).ToListAsync();

            var prodIds = details.Select(x => x.ProdId).Distinct();
            var products = await _database.Table<ProductEntity>().Where(x => prodIds.Contains(x.Id)).ToListAsync();

            results = details.Select(x => new CustomerBusinessItemDto
            {
                Amount = (double)(x.Price * x.Quantity),
                BillId = x.BillId,
                IsGiven = x.ItemTypeId == 13,
                Price = (double)x.Price,
                ProdName = x.ProdName,
                Quantity = (double)x.Quantity,

                UnitId = x.UnitId,
                UnitName = x.UnitName,
                ProdPhotoUrl = products.FirstOrDefault(p => p.Id == x.ProdId)?.PhotoPath ?? "",
                ProdPhotoFullUrl = products.FirstOrDefault(p => p.Id == x.ProdId)?.PhotoPathUrl ?? "",
            }).ToList();

            var firstBillId = billIds.FirstOrDefault();
            var lastBillId = billIds.LastOrDefault();

            results = results.Where(r => r.BillId == firstBillId || r.BillId == lastBillId).ToList();

            return results;
        }
    }
}
