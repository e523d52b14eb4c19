/*
 * Builds the full detail view of a sedo order from local SQLite tables and exposes draft
 * operations for visit orders. GetSedoDetailAsync runs inside one transaction. It resolves the
 * order id, loads the header and detail rows, enriches each line with product photo and MinFactor
 * data and any purchase-order extension, then attaches the status history. Business-item queries
 * and draft save or delete are forwarded to other members, while draft loading runs GetDraftInfo
 * inside its own transaction and returns the captured result.
 */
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
                // The incoming id is replaced by the value from _idAppService.GetLatestId for the
                // Sedo module, and every later query uses this resolved id, not the caller's.
                id = _idAppService.GetLatestId(conn, id, OfflineModule.Sedo);
                SedoOrderEntity orderEntity = conn.GetEntity<SedoOrderEntity>(id);

                var orderdetails = conn.GetEntities<SedoOrderDetailEntity>(query => query.Where(p => p.BillId == id));
                // Distinct keeps each product id once, so the product query below gets one
                // parameter per product even when several lines share it.
                var productIds = orderdetails?.Select(t => t.ProdId).Distinct().ToArray();
                var extList = new Dictionary<long, SedoPurchaseOrderDto>();
                // Extensions are looked up only when detail rows exist. The dictionary is keyed by
                // SedoDetailId, so ToDictionary throws if two extensions share a detail id.
                if (orderdetails?.Count > 0)
                {
                    extList = _sedoDetailExtAppService
                        .QueryByDetailIds(conn, orderdetails.Select(detail => detail.Id).ToList()).ToList()
                        .ToDictionary(ext => ext.SedoDetailId);
                }

                Dictionary<long, ProductEntity> productPhotoPath;
                if (productIds is { Length: > 0 })
                {
                    // One "?" placeholder is built per product id, so the ids are bound as
                    // parameters rather than spliced into the SQL; three ids give "in (?,?,?)".
                    var index = productIds.Select(p => "?");
                    var script =
                        $"select product.Id, product.PhotoPathUrl ,product.MinFactor from product where product.Id in ({string.Join(',', index)})";
                    var ids = productIds.Select(p => p.ToString()).ToArray();
                    var list = conn.Query<ProductEntity>(script, ids);
                    // Keyed by product Id so each detail line can find its product without another
                    // query.
                    productPhotoPath = list.ToDictionary(p => p.Id);
                }
                else
                {
                    productPhotoPath = new Dictionary<long, ProductEntity>();
                }

                // Each stored detail line becomes a view model, with the product lookup supplying
                // the photo URL and the MinFactor used for the base-unit quantity.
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

                    // Falls back to the photo URL stored on the detail row when the product is
                    // missing or its PhotoPathUrl is empty.
                    if (string.IsNullOrEmpty(imageUrl)) imageUrl = item.ProdPhotoFullUrl; //单据明细的产品图片全地址

                    // BaseUnitQty divides MinUnitQty by the product's MinFactor, using 1 when the
                    // product was not found, and rounds to four places; 25 / 12 gives 2.0833.
                    // PurchaseOrder is null for lines without an extension.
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

                // Log entries whose Action equals this literal are left out of the history; the
                // remaining entries are listed newest first by CreateTime.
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

                // A null AddressId or DeliveryCost becomes 0, and a missing CreateUserName falls
                // back to the current app user's name. StatusText is the description of StatusId
                // read as BillStatusEnum.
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
            // result is only assigned inside the transaction callback, so it is read after the
            // awaited transaction has finished.
            return result;
        }

        /// <summary>
        /// Wraps the single customer id in a list and calls the list-based overload.
        /// </summary>
        public async Task<CustomerBusinessItemCollectionDto> QueryBusinessItemListAsync(long custId,
            int? type = null)
        {
            return await QueryBusinessItemListAsync(new List<long> { custId });
        }

        /// <summary>
        /// Converts the array to a list for the same list-based overload.
        /// </summary>
        public async Task<CustomerBusinessItemCollectionDto> QueryCpBusinessItemListAsync(long[] custIds,
            int? type = null)
        {
            return await QueryBusinessItemListAsync(custIds.ToList());
        }

        #region 拜访订单

        /// <summary>
        /// Saving is handled entirely by _sedoOrderDraftService, which also returns the resulting
        /// detail view.
        /// </summary>
        public async Task<SedoDetailResult> SaveSeDoDraftAsync(SeDoCreateOrUpdateDto dto,
            CancellationToken cancellationToken = default)
        {
            return await _sedoOrderDraftService.SaveSeDoDraftAsync(dto, cancellationToken);
        }

        /// <summary>
        /// Removes the stored draft for the given customer and distributor pair through
        /// _sedoOrderDraftService.
        /// </summary>
        public Task DeleteSedoDraftAsync(long customerId, long distributorId,
            CancellationToken cancellationToken = default)
        {
            return _sedoOrderDraftService.DeleteDraftAsync(customerId, distributorId);
        }

        /// <summary>
        /// The draft is loaded inside a transaction, and the result is captured by the local
        /// function because the transaction callback returns nothing.
        /// </summary>
        public async Task<SeDoEditRetDto> GetSeDoDraftInfo(BillDraftQueryDto condition)
        {
            SeDoEditRetDto result = null;

            void ConnAction(SQLiteConnection conn)
            {
                // The draft is rebuilt from its stored header and detail rows. A missing draft
                // throws DataNotFoundException.
                result = GetDraftInfo(condition);
            }

            // The connection passed to ConnAction is not handed to GetDraftInfo, which receives
            // only the query condition.
            await _context.RunInTransactionAsync(ConnAction);

            return result;
        }

        #endregion 拜访订单
    }
}
