/*
 * Saves a batch of sales orders and lists users available for audit. SaveOrderListAsync flattens
 * each order DTO into its own rows: the order header, optional order extensions, product details,
 * purchase-unit extensions, batch details, and a status log that merges status changes with print
 * records. All of these rows are handed to their services inside one RunInTransactionAsync
 * callback, sharing a single connection. GetAuditUsersAsync passes the search to the user service
 * and checks for cancellation before returning.
 */
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Service;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
namespace LanvoBex.Mobile.Stores.AppService
{
  /// <summary>
  /// 销售订单AppService
  /// </summary>
  public partial class SedoOrderAppService
  {
    /// <summary>
    /// Maps every order DTO to a header entity: a null DoBillDate becomes DateTime.MinValue,
    /// SourceSysTypeId is formatted into a string, and several fields are renamed (OrderNum to
    /// BillNo, ShopName to CustName, Amount to TotalAmount). Orders whose Products, SedoExt or log
    /// lists are null add no rows to those tables.
    /// </summary>
    public async Task SaveOrderListAsync(List<SedoOrderItemDto> orderItemDtos, CancellationToken cancellationToken)
    {
      // Every Initialize call below uses the conn supplied to this callback, so the header,
      // extension, detail, batch and log writes all go through one connection, in the order
      // written.
      await this._context.RunInTransactionAsync(conn =>
      {
        // 保存订单主表
        this._sedoOrderService.Initialize(conn, orderItemDtos.Select(order => new SedoOrderEntity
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
          DoBillDate = order.DoBillDate ?? DateTime.MinValue,
          SaleTypeId = order.SaleTypeId,
          SaleTypeName = order.SaleTypeName,
          SettleCustId = order.SettleCustId,
          BillTypeSubId = order.BillTypeSubId.GetIntValue(),
          BillTypeSubName = order.BillTypeSubName,
          ICBillDate = order.ICBillDate,
          SourceSysTypeId = String.Format("{0}", order.SourceSysTypeId),
          TotalBaseUnitQty = order.TotalBaseUnitQty,
          TotalMinUnitQty = order.TotalMinUnitQty,
          TotalAmount = order.Amount,
          IsOms = order.IsOms,
          IsDelivery = order.IsDelivery,
          CustBussLineId = order.CustBussLineId,
          CollectionAmount = order.CollectionAmount,
          CompBranchId = order.CompBranchId,
          CompBranchName = order.CompBranchName,
          CostDiscountAmount = order.CostDiscountAmount,
          CostDiscountRemark = order.CostDiscountRemark,
          CreateUserId = order.CreateUserId,
          CreateUserName = order.CreateUserName,
          DistributorContractId = order.DistributorContractId,

          PriceApprovalType = order.PriceApprovalType,
          PriceApprovalStatus = order.PriceApprovalStatus,
          AogDate = order.AogDate,
          IsShop = order.IsShop,
          PayStatus = order.PayStatus,
          PayTime = order.PayTime,
          PayType = order.PayMethod,
          ShopOrderStatus = order.ShopOrderStatus,
          Priority = order.Priority, //优先级
        }).ToList(), null, false, cancellationToken);

        // ToEntity receives the order's own Id, which ties each extension row to its order header.
        var sedoExts = orderItemDtos.Where(sedo => sedo.SedoExt != null).Select(ext => ext.SedoExt.ToEntity(ext.Id)).ToList();
        // Initialize is skipped when no order has an extension. The detail-extension and batch
        // calls further down run even when their lists are empty.
        if (sedoExts.Any())
        {
          // Uses the same conn, null and false arguments as the other Initialize calls.
          this._sedoExtAppService.Service.Initialize(conn, sedoExts, null, false, cancellationToken);
        }

        // 保存订单明细
        this._sedoOrderDetailService.Initialize(conn, orderItemDtos
          .Where(r => r.Products != null)
          .SelectMany(r => r.Products)
          .Select(detail => new SedoOrderDetailEntity
          {
            Id = detail.Id,
            Amount = detail.Amount,
            Price = detail.Price,
            PriceType = detail.PriceType,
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
          }).ToList(), null, false, cancellationToken);
        //保存采购单位/采购价
        List<SedoDetailExtEntity> sedoDetailExts = orderItemDtos.SelectMany(r => r.Products?
              .Where(p => p.PurchaseOrder != null)
              .Select(detail => detail.PurchaseOrder.ToSaveEntity())
              .ToList() ?? new List<SedoDetailExtEntity>())
              .ToList();
        // Each order's Products is read through ?. and falls back to an empty list, so an order
        // with null Products adds nothing here. Only products whose PurchaseOrder is set produce a
        // row.
        this._sedoDetailExtAppService.Service.Initialize(conn, sedoDetailExts, null, false, cancellationToken);

        //保存区批次信息

        List<BatchDetailEntity> batchDetailEntities = orderItemDtos.SelectMany(r => r.Products?
              .Where(p => p.BatchDetails != null)
              .SelectMany(detail => detail.BatchDetails
              .Select(batch => batch.ToEntity()))
              .ToList() ?? new List<BatchDetailEntity>())
              .ToList();
        // Flattens two levels: orders to products, then products to their BatchDetails. Products
        // without BatchDetails are skipped, and a null Products list adds nothing.
        this._batchDetailAppService.Service.Initialize(conn, batchDetailEntities, null, false, cancellationToken);




        // 保存状态记录
        var changeRecords = orderItemDtos
          .Where(r => r.SeDoStatusLogs != null)
          .SelectMany(r => r.SeDoStatusLogs)
          .Concat(
              orderItemDtos
              .Where(t => t.SeDoPrintLogs != null)
              .SelectMany(t => t.SeDoPrintLogs)
              .Where(t => t.PrintTemplate != "益分销打印模板")
              .Select(t => new SedoDetailResult.StatusChangeRecord
              {
                OptionName = "打印",
                Remark = t.Remark,
                CreateUserId = t.CreateUserId,
                ChangeBy = t.CreateUserName,
                ChangeTime = t.CreateTime,
                BillId = t.BillId,
                BillNo = t.BillNo,
                CompanyId = t.CompanyId,
              }
              )
          );


        // Status logs and print logs are joined into one sequence. Print logs using the named
        // print template are left out, and the rest become records with action "打印" and no
        // StatusId or StatusText set. The merged rows are sorted by CreateTime ascending before
        // saving. For example, a status change at 10:05 and a print at 10:01 are saved with the
        // print first. OrderBy is stable, so rows with equal times keep their merged order.
        this._sedoLogService.Initialize(conn, changeRecords.Select(r => new SedoOrderStatusLogEntity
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
          CompanyId = r.CompanyId
        }).OrderBy(r => r.CreateTime)
          .ToList(), null, false, cancellationToken);
      });
    }


    /// <summary>
    /// 供审核选择用户
    /// </summary>
    /// <param name="searchText">搜索文本</param>
    /// <returns></returns>
    public async Task<List<SsoUserEntity>> GetAuditUsersAsync(string searchText, CancellationToken cancellationToken = default)
    {
      // The search text is passed to the user service unchanged.
      var users = await this._ssoUserService.GetAuditUsersAsync(searchText, cancellationToken);
      // Even if the service returns users, a cancellation requested by this point raises
      // OperationCanceledException instead of handing back the list.
      cancellationToken.ThrowIfCancellationRequested();
      return users;
    }

  }

}
