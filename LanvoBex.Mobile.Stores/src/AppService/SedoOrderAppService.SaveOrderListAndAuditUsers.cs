/*
 * Takes a list of sales-order DTOs and writes them, together with their nested data, into local
 * tables. It also looks up users who can approve. SaveOrderListAsync works in one pass inside a
 * single RunInTransactionAsync callback, and every write in it uses the connection that callback
 * receives. It first maps each order DTO to an order entity and hands the list to its service's
 * Initialize. It then does the same, in order, for order extensions, product lines, purchase-order
 * line extensions, batch details and a merged status-and-print log. GetAuditUsersAsync forwards
 * its search to the user service and then honours cancellation.
 */
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.AppService
{
    /// <summary>
    /// 销售单数据
    /// </summary>
    public partial class SedoOrderAppService
    {
        /// <summary>
        /// 保存单据数据(整个订单列表)
        /// </summary>
        /// <param name="orderItemDtos"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task SaveOrderListAsync(List<SedoOrderItemDto> orderItemDtos, CancellationToken cancellationToken)
        {
            // The callback is synchronous, so the cancellation token is only passed into each
            // Initialize call and is not checked between the steps here.
            await _context.RunInTransactionAsync(conn =>
            {
                // Fields are mostly copied one to one, with some renames such as OrderNum to
                // BillNo, ShopName to CustName and Amount to TotalAmount. A null DoBillDate
                // becomes DateTime.MinValue. SourceSysTypeId is turned into a string by
                // interpolation. The two price-approval values are cast straight to their enums,
                // with no range check.
                _sedoOrderService.Initialize(conn, orderItemDtos.Select(order => new SedoOrderEntity
                {
                    Id = order.Id,
                    Remark = order.Remark,
                    AddressId = order.AddressId,
                    BillNo = order.OrderNum,
                    CompanyId = order.CompanyId,
                    CreateTime = order.CreateTime,
                    CustId = order.CustId,
                    CustName = order.ShopName,
                    DeliverAddr = order.DeliverAddr,
                    DeliverContact = order.DeliverContact,
                    DeliverName = order.DeliverName,
                    DeliveryCost = order.DeliveryCost,
                    DeliveryType = order.DeliveryType,
                    DistributorId = order.DistributorId,
                    EmpId = order.EmpId,
                    EmpName = order.EmpName,
                    IsValid = order.IsValid,
                    ModifyTime = order.ModifyTime,
                    OrderId = order.OrderId,
                    OrderNo = order.OrderNo,
                    StatusId = order.StatusId,
                    StatusName = order.StatusText,
                    TotalAmount = order.Amount,
                    CompBranchId = order.CompBranchId,
                    CompBranchName = order.CompBranchName,
                    CostDiscountAmount = order.CostDiscountAmount,
                    CostDiscountRemark = order.CostDiscountRemark,
                    CreateUserId = order.CreateUserId,
                    CreateUserName = order.CreateUserName,
                    DistributorContractId = order.DistributorContractId,
                    DoBillDate = order.DoBillDate ?? DateTime.MinValue,
                    SaleTypeId = order.SaleTypeId,
                    SaleTypeName = order.SaleTypeName,
                    SettleCustId = order.SettleCustId,
                    BillTypeSubId = order.BillTypeSubId.GetIntValue(),
                    BillTypeSubName = order.BillTypeSubName,
                    CustBussLineId = order.CustBussLineId,
                    ICBillDate = order.ICBillDate,
                    SourceSysTypeId = $"{order.SourceSysTypeId}",
                    TotalBaseUnitQty = order.TotalBaseUnitQty,
                    TotalMinUnitQty = order.TotalMinUnitQty,
                    IsOms = order.IsOms,
                    IsDelivery = order.IsDelivery,
                    CollectionAmount = order.CollectionAmount,
                    PriceApprovalType = (LanvoBex.Mobile.Data.Enums.PriceApprovalType)order.PriceApprovalType,
                    PriceApprovalStatus = (LanvoBex.Mobile.Data.Enums.PriceApprovalStatus)order.PriceApprovalStatus,
                    AogDate = order.AogDate,
                    IsShop = order.IsShop,
                    PayStatus = order.PayStatus,
                    PayTime = order.PayTime,
                    PayType = order.PayMethod,
                    ShopOrderStatus = order.ShopOrderStatus,
                    Priority = order.Priority,
                    VerificationStatus = order.VerificationStatus,
                    CouponSetIds = order.CouponSetIds,
                    ReceiptAmount = order.ReceiptAmount
                }).ToList(), null, false, cancellationToken: cancellationToken);

                // Only orders with a non-null SedoExt produce an extension. Each is built by
                // ToEntity with the order's Id, so the extension rows are keyed by that order Id.
                var sedoExts = orderItemDtos.Where(sedo => sedo.SedoExt != null).Select(ext => ext.SedoExt.ToEntity(ext.Id)).ToList();
                // The extension Initialize is skipped when no order carries an extension. The
                // later detail, detail-extension, batch and log calls run even when their lists
                // are empty.
                if (sedoExts.Any())
                {
                    _sedoExtAppService.Service.Initialize(conn, sedoExts, null, false, cancellationToken: cancellationToken);
                }

                // Orders whose Products list is null add no lines. For example, one order with 3
                // products plus one order with null Products gives 3 detail entities. Every line
                // is written with IsValid set to true, and BillId comes from the line's own
                // SedoId, not from the parent order's Id.
                _sedoOrderDetailService.Initialize(conn, orderItemDtos.Where(r => r.Products != null)
                    .SelectMany(r => r.Products).Select(detail => new SedoOrderDetailEntity
                {
                    Id = detail.Id,
                    Amount = detail.Amount,
                    Price = detail.Price,
                    PriceType = detail.PriceType,
                    LastPrice = detail.LastPrice,
                    Quantity = detail.Quantity,
                    MinUnitQty = detail.MinUnitQty,
                    BaseUnitQty = detail.BaseUnitQty,
                    BillId = detail.SedoId,
                    DiscountAmount = detail.DiscountAmount,
                    OrderId = detail.OrderId,
                    OrderDetlId = detail.OrderDetlId,
                    ProdCode = detail.ProdCode,
                    ProdMinBarCode = detail.ProdMinBarCode,
                    ProdId = detail.ProdId, 
                    ProdName = detail.Name,
                    UnitId = detail.UnitId,
                    UnitName = detail.UnitName,
                    ItemTypeId = detail.ItemTypeId,
                    ProdPhotoUrl = detail.ImageUrl,
                    ProdPhotoFullUrl = detail.ImageFullUrl,
                    WareHouseId = detail.WarehouseId,
                    WareHouseName = detail.Warehouse,
                    Remark = detail.Remark,
                    IsValid = true,
                    BindType = detail.BindType,
                    RuleType = detail.RuleType,
                    RuleCode = detail.RuleCode,
                    PurchasePrice = detail.PurchasePrice,
                    IsGift = detail.IsPromotionGift,
                    IsSpecial = detail.IsPromotionSpecial
                }).ToList(), null, false, cancellationToken: cancellationToken);

                //保存询价单对应数据数据
                var detailExtEntities = orderItemDtos.SelectMany(r => r.Products?
                        .Where(p => p.PurchaseOrder != null)
                        .Select(detail => detail.PurchaseOrder.ToSaveEntity()) ??
                    new List<SedoDetailExtEntity>()).ToList();

                // Purchase-order data is gathered with a null-conditional on Products. When an
                // order has no product list, the fallback empty list adds nothing, and lines
                // without a PurchaseOrder are filtered out first.
                _sedoDetailExtAppService.Service.Initialize(conn, detailExtEntities, null, false, cancellationToken: cancellationToken);

                // Batch details are flattened over two levels: orders, then product lines, then
                // each line's BatchDetails. Null Products or null BatchDetails simply contribute
                // nothing.
                var batchEntities = orderItemDtos.SelectMany(r => r.Products?
                    .Where(p => p.BatchDetails != null)
                    .SelectMany(detail => detail.BatchDetails.Select(batch => batch.ToEntity())) ?? new List<BatchDetailEntity>()).ToList();

                // Batch entities are built only through batch.ToEntity(), so any link to their
                // product line or order comes from what that conversion sets.
                _batchDetailAppService.Service.Initialize(conn, batchEntities, null, false, cancellationToken: cancellationToken);
                //保存订单日志数据
                var statusChangeRecords = orderItemDtos.Where(r => r.SeDoStatusLogs != null)
                    .SelectMany(r => r.SeDoStatusLogs).Concat(orderItemDtos.Where(r => r.SeDoPrintLogs != null).SelectMany(r => r.SeDoPrintLogs)
                        .Where(t => t.PrintTemplate != "益分销打印模板").Select(t => new SedoDetailResult.StatusChangeRecord
                        {
                            OptionName = "打印",
                            Remark = t.Remark,
                            CreateUserId = t.CreateUserId,
                            ChangeBy = t.CreateUserName,
                            ChangeTime = t.CreateTime,
                            BillId = t.BillId,
                            BillNo = t.BillNo,
                            CompanyId = t.CompanyId
                        }));

                // The log list is the existing status logs followed by print logs turned into
                // records with action "打印". Print logs whose PrintTemplate equals one fixed
                // template name are dropped. OrderBy is a stable sort, so a status log and a print
                // log with the same CreateTime keep the status log first. Every log row is written
                // with IsValid set to true.
                _sedoLogService.Initialize(conn, statusChangeRecords.Select(r => new SedoOrderStatusLogEntity
                {
                    IsValid = true,
                    Action = r.OptionName,
                    BillId = r.BillId,
                    BillNo = r.BillNo,
                    CreateUserName = r.ChangeBy,
                    CreateTime = r.ChangeTime,
                    CreateUserId = r.CreateUserId,
                    Remark = r.Remark,
                    StatusIdName = r.StatusText,
                    StatusId = r.StatusId,
                    CompanyId = r.CompanyId,
                }).OrderBy(r => r.CreateTime).ToList(), null, false, cancellationToken: cancellationToken);
            });
        }

        /// <summary>
        /// 获取审批人信息
        /// </summary>
        /// <param name="searchText"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<List<SsoUserEntity>> GetAuditUsersAsync(string searchText, CancellationToken cancellationToken = default)
        {
            // The search text is passed through unchanged, and filtering happens in the user
            // service.
            var data = await _ssoUserService.GetAuditUsersAsync(searchText,cancellationToken);
            // This check runs after the call returns. If cancellation was requested while the
            // lookup was running, the fetched list is discarded and an OperationCanceledException
            // is thrown instead.
            cancellationToken.ThrowIfCancellationRequested();

            // The list is returned exactly as the service produced it, with no copying or
            // filtering.
            return data;
        }

    }

}
