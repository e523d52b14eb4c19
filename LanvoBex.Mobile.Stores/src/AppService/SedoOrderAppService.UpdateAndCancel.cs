/*
 * Edits and cancels locally stored sales delivery orders held in the SQLite store. UpdateAsync
 * checks the order and customer, recalculates line and header amounts through Calculate, copies
 * the DTO onto the order entity and rebuilds every detail row. It then does all writes in one
 * transaction: it clears and re-saves the detail extension and batch rows, updates or removes the
 * order extension, and replaces the detail rows before updating the order. For most bill types,
 * that rewrite sits between two stock balance updates. CancelAsync deletes orders that exist only
 * locally and marks the others as cancelled.
 */
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Extension;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Shared;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Helpers;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PriceApprovalStatus = LanvoBex.Mobile.Data.Enums.PriceApprovalStatus;
using PriceApprovalType = LanvoBex.Mobile.Data.Enums.PriceApprovalType;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class SedoOrderAppService
    {
        /// <summary>
        /// Returns false only when no order has this id. Every other rejection throws
        /// CaltaRo1Exception, and the DTO's amount fields are overwritten by Calculate along the
        /// way.
        /// </summary>
        public async Task<bool> UpdateAsync(long id, SeDoCreateOrUpdateDto dto)
        {
            // Validation runs before the order lookup, so an invalid DTO throws even when the id
            // does not exist.
            await ValidateAsync(dto);
            SedoOrderEntity? order = await _sedoOrderService.GetEntityAsync(id);
            if (order == null)
            {
                return false;
            }
            // Only orders whose StatusId is 2 can be edited. Any other status throws instead of
            // returning false.
            if (order.StatusId != 2)
            {
                throw new CaltaRo1Exception("单据不是新建状态，无法修改");
            }

            // A null CustId is looked up as id 0.
            CustomerEntity customer = await _customerService.GetEntityAsync(dto.CustId ?? 0);
            if (customer == null)
            {
                throw new CaltaRo1Exception("客户不存在");
            }
            // Uses the DTO's CompBranchId when it is positive and otherwise the customer's branch.
            // For example, CompBranchId null or 0 gives customer.BranchId. A branch that is not
            // found is allowed; only a found but invalid branch throws.
            long branchId = (dto.CompBranchId ?? 0) > 0 ? dto.CompBranchId!.Value : customer.BranchId;
            BranchEntity branch = await _branchService.GetEntityAsync(branchId);
            if (branch != null && !branch.IsValid)
            {
                throw new CaltaRo1Exception($"户头{branch.Name}（{branch.Code}）被已被禁用。");
            }
            // These lookups may return null. Their names are read with null-conditional access
            // below, so a missing row just leaves that name null.
            BillTypeSubEntity billType = await _context.Table<BillTypeSubEntity>().FirstOrDefaultAsync(t => t.Id == dto.BillTypeSubId);
            LovValueEntity saleType = await _lovValueService.GetAsync("SaleType", dto.SaleTypeId);
            DeliveryTypeEntity deliveryType = await _context.Table<DeliveryTypeEntity>().FirstOrDefaultAsync(t => t.Code == dto.DelId);

            // Calculate must run before the collection check and before TotalAmount is copied,
            // because it sets those totals on the DTO. For example, a CollectionAmount of 120
            // against a computed TotalAmount of 100 throws.
            Calculate(dto);
            if (dto.CollectionAmount > dto.TotalAmount)
            {
                throw new CaltaRo1Exception($"代收货款金额不能超过单据总金额");
            }

            // 设置基础属性
            order.Remark = dto.Remark;
            order.AddressId = dto.AddressId;
            // When no branch row was found, only CompBranchId changes. The company, distributor
            // and branch name fields keep their previous values, and the warehouse check below
            // uses that kept DistributorId.
            if (branch != null)
            {
                order.CompanyId = branch.CompanyId;
                order.DistributorContractId = branch.DistributorContractId;
                order.DistributorId = branch.DistributorId;
                order.CompBranchId = branch.Id;
                order.CompBranchName = branch.Name;
            }
            else
            {
                order.CompBranchId = branchId;
            }
            order.CustId = customer.Id;
            order.CustName = customer.Name;
            order.CustBussLineId = customer.BussLineId;
            order.DeliverAddr = dto.DeliverAddr;
            order.DeliverContact = dto.DeliverContact;
            order.DeliveryCost = dto.DeliveryCost;
            order.DeliveryType = dto.DelId;
            order.DeliverName = deliveryType?.Name;
            order.EmpId = dto.EmpId ?? 0;
            order.OrderId = dto.OrderId;
            order.OrderNo = dto.OrderNo;
            order.TotalAmount = dto.TotalAmount ?? 0;
            order.CostDiscountAmount = dto.CostDiscountAmount ?? 0;
            order.CostDiscountRemark = dto.CostDiscountRemark;
            order.DoBillDate = dto.DoBillDate ?? DateTime.Today;
            order.SaleTypeId = dto.SaleTypeId;
            order.SaleTypeName = saleType?.Name;
            order.BillTypeSubId = dto.BillTypeSubId ?? 0;
            order.BillTypeSubName = billType?.Name;
            // The settlement customer is resolved from the DTO's business line and the customer
            // just loaded.
            order.SettleCustId = await GetSettleCustIdAsync(dto.BussLineId, customer);
            order.CollectionAmount = dto.CollectionAmount;
            // This value is always overwritten by the approval block below.
            order.PriceApprovalType = (LanvoBex.Mobile.Data.Enums.PriceApprovalType)dto.PriceApprovalType;
            order.PriceApprovalContent = dto.PriceApprovalContent;
            order.AogDate = dto.AogDate;
            order.Priority = dto.Priority;
            order.IsOms = dto.IsOms;
            order.CouponSetIds = dto.CouponSetIds;
            // Both branches apply the same rule. If the DTO has no approver ids (null or empty),
            // status and type become NotNeed; otherwise they become Approving and Manual. The
            // order's existing approver list only picks the branch.
            if (order.PriceApprovalUserIds.Count > 0)
            {
                   if (dto.PriceApprovalUserIds == null || dto.PriceApprovalUserIds.Count==0)
                     {
                         order.PriceApprovalStatus = PriceApprovalStatus.NotNeed;
                         order.PriceApprovalType = PriceApprovalType.NotNeed;
                     }
                     else
                     {
                         order.PriceApprovalStatus = PriceApprovalStatus.Approving;
                         order.PriceApprovalType = PriceApprovalType.Manual;
                     }
            }
            else
            {
                 if (dto.PriceApprovalUserIds == null || dto.PriceApprovalUserIds.Count==0)
                 {
                    order.PriceApprovalStatus = PriceApprovalStatus.NotNeed;
                    order.PriceApprovalType = PriceApprovalType.NotNeed;
                 }
                 else
                 {
                    order.PriceApprovalStatus = PriceApprovalStatus.Approving;
                    order.PriceApprovalType = PriceApprovalType.Manual;
                 }
            }
            // The approver list is replaced with the DTO's list, which may be null, after the
            // status has been decided.
            order.PriceApprovalUserIds = dto.PriceApprovalUserIds;

            // Each warehouse returned for the detail lines must belong to the order's
            // DistributorId. The message names only mismatched warehouses, not ids that returned
            // no row.
            List<long> warehouseIds = dto.SeDoDetls.Select(t => t.WareHouseId).Distinct().ToList();
            List<WarehouseEntity>? warehouses = await _warehouseService.GetEntitiesByIdsAsync(warehouseIds);
            var notMatchedWarehouses = warehouses.Where(t => t.DistributorId != order.DistributorId).ToList();
            if (notMatchedWarehouses.Any())
            {
                throw new CaltaRo1Exception($"仓库{string.Join("，", notMatchedWarehouses.Select(t => t.Name))}不属于选择的经销商。");
            }
            // Products are loaded in one batch. A line whose product is missing throws before any
            // write, so the stored order is left unchanged.
            List<long> productIds = dto.SeDoDetls.Select(t => t.ProdId).Distinct().ToList();
            List<ProductEntity>? products = await ProductService.GetEntitiesByIdsAsync(productIds);
            List<SedoOrderDetailEntity> details = new List<SedoOrderDetailEntity>();
            // SNo is the 1-based position in the DTO list, so lines are renumbered 1 to n on every
            // update.
            int snoSeed = 0;
            foreach (var item in dto.SeDoDetls)
            {
                snoSeed++;
                ProductEntity? product = products!.FirstOrDefault(t => t.Id == item.ProdId);
                if (product == null)
                {
                    throw new CaltaRo1Exception($"商品{item.ProdId}不存在");
                }
                // Converts the entered quantity in the line's unit into base-unit and minimum-unit
                // quantities.
                var (baseUnitQty, minUnitQty) = product.CalculateQuantity(item.Quantity, item.UnitId);
                var unit = GetUnitName(product, item);
                // Every rebuilt row is marked Added and keeps the DTO's detail id, or 0 when there
                // is none.
                SedoOrderDetailEntity detail = new()
                {
                    Id = item.Id ?? 0,
                    SNo = snoSeed,
                    Price = item.Price,
                    PriceType = item.PriceType,
                    LastPrice = item.LastPrice,
                    Quantity = item.Quantity,
                    BaseUnitQty = baseUnitQty,
                    MinUnitQty = minUnitQty,
                    State = EntityState.Added,
                    BillId = order.Id,
                    DiscountAmount = item.DiscountAmount ?? 0,
                    Amount = item.Amount ?? 0,
                    IsValid = true,
                    OrderId = item.OrderId,
                    OrderDetlId = item.OrderDetlId,
                    ProdCode = product.Code,
                    ProdName = product.Name,
                    ProdId = product.Id,
                    ProdBarCode = product.BarCode,
                    ProdSpecId = product.ProdSpecId ?? 0,
                    ProdSpecName = product.ProdSpec,
                    ProdMinBarCode = product.MinBarCode,
                    ProdAuxBarCode = product.AuxBarCode,
                    ProdPhotoUrl = product.PhotoPath,
                    ProdPhotoFullUrl = product.PhotoPathUrl,
                    UnitId = item.UnitId,
                    UnitName = unit.UnitName,
                    ChangeQty = unit.unitQty,
                    ItemTypeId = item.ItemTypeId,
                    WareHouseId = item.WareHouseId,
                    WareHouseName = warehouses?.FirstOrDefault(t => t.Id == item.WareHouseId)?.Name,
                    Remark = item.Remark,
                    DetailPriceApproval = item.DetailPriceApproval,
                    RuleType = item.RuleType,
                    RuleCode = item.RuleCode,
                    BindType = item.BindType,
                    IsGift = item.IsGift,
                    IsSpecial = item.IsSpecial,
                    PurchasePrice = item.PurchasePrice,
                    IsSelectedGift = item.IsSelectedGift,
                };
                // details keeps the same order as dto.SeDoDetls, one row per item. The transaction
                // relies on details[i] matching SeDoDetls[i] to link extension and batch rows to
                // the row id.
                detail.EnsureAndGenerateId();

                details.Add(detail);
            }


            // sqlite-net rolls back this transaction if any step throws, so deletions and inserts
            // are applied together or not at all.
            await _context.RunInTransactionAsync(conn =>
            {
                // The old detail ids are read before the detail rows are deleted, so their
                // dependent extension and batch rows can be removed first.
                var detailIds = conn.QueryScalars<long>("select detail.Id from sedo_order_detail as detail where detail.BillId = ? ", id);
                if (detailIds?.Count > 0)
                {
                    _sedoDetailExtAppService.DeleteByDetailIds(conn, detailIds.ToArray());
                    _batchDetailAppService.DeleteByDetailIds(conn, detailIds.ToArray());
                }

                if (dto.SeDoDetls != null)
                {
                    // Points each line's extension and batch rows at the id of the detail row
                    // built from the same index.
                    for (var i = 0; i < dto.SeDoDetls.Count; i++)
                    {
                        var detail = dto.SeDoDetls[i];
                        if (detail.DetailExt != null)
                        {
                            detail.DetailExt.SedoDetailId = details[i].Id;
                        }
                        if (detail.BatchDetails != null)
                        {
                            foreach (var batch in detail.BatchDetails)
                            {
                                batch.BillDetailId = details[i].Id;
                            }
                        }
                    }

                    // Collects batch and extension rows from all lines and saves them with the new
                    // detail ids.
                    var batchDetails = dto.SeDoDetls?.Where(detail => detail.BatchDetails != null)?.SelectMany(detail => detail.BatchDetails!)?.ToArray();
                    _batchDetailAppService.SaveOrUpdateForDto(conn, batchDetails!);
                    _sedoDetailExtAppService.SaveOrUpdateForDto(conn, dto.SeDoDetls?.Where(detail => detail.DetailExt != null)?.Select(detail => detail.DetailExt!)?.ToArray()!);
                }

                // 销售订单关联表
                if (dto.SedoExt != null)
                {
                    // The order extension is saved against the order id. When the DTO has none,
                    // any existing extension rows for the order are deleted.
                    _sedoExtAppService.SaveOrUpdateByDto(conn, dto.SedoExt, id);
                }
                else
                {
                    _sedoExtAppService.DeleteByBillIds(conn, new List<long> { id });
                }
                // Bill type codes 102 and 114 replace details and order without touching stock
                // balances.
                if (billType?.Code == "102" || billType?.Code == "114")
                {
                    if (detailIds?.Count > 0)
                    {
                        conn.BeachDelete<SedoOrderDetailEntity, long>(detailIds);
                    }
                    conn.Create(details);
                    conn.Update(order, true);
                }
                else
                {
                    // Called with true while the old detail rows still exist and with false after
                    // the new rows and the order are written, so the two calls see the old and the
                    // new lines.
                    _icStockBalService.UpdateOrderStock(conn, order.Id, true);
                    if (detailIds?.Count > 0)
                    {
                        conn.BeachDelete<SedoOrderDetailEntity, long>(detailIds);
                    }
                    conn.Create(details);
                    conn.Update(order, true);
                    _icStockBalService.UpdateOrderStock(conn, order.Id, false);
                }
            });
            return true;
        }

        /// <summary>
        /// Each order is handled in its own transaction, so a failure partway through leaves
        /// earlier orders already changed. IsSuccess is never set to false here. ExcBillNos
        /// collects the bill number of each order found, and ids with no order are skipped
        /// silently.
        /// </summary>
        public async Task<OrderOperateResult> CancelAsync(List<long> ids)
        {
            var result = new OrderOperateResult { IsSuccess = true, ExcBillNos = new List<string>() };
            var orders = await _sedoOrderService.GetEntitiesAsync(query => query.Where(t => ids.Contains(t.Id)));
            foreach (var order in orders)
            {
                // 本地保存的单
                if (order.State == EntityState.Added)
                {
                    // An order that exists only locally is removed entirely, along with its
                    // detail, detail extension and batch rows.
                    await _context.RunInTransactionAsync(conn =>
                    {
                        // 直接清除本地数据
                        conn.BeachDelete<SedoOrderEntity, long>(new List<long> { order.Id });
                        // The detail query goes by BillId, so it still finds the lines after the
                        // order row itself is deleted.
                        var detailIds = conn.QueryScalars<long>("select detail.Id from sedo_order_detail as detail where detail.BillId = ? ", order.Id);
                        if (detailIds?.Count > 0)
                        {
                            conn.BeachDelete<SedoOrderDetailEntity, long>(detailIds);
                            _sedoDetailExtAppService.DeleteByDetailIds(conn, detailIds.ToArray());
                            _batchDetailAppService.DeleteByDetailIds(conn, detailIds.ToArray());
                        }
                    });
                }
                // 有服务端数据
                else
                {
                    // 只更新状态
                    order.StatusId = (int)BillStatusEnum.Cancel;
                    // The status name is taken from the enum's description, so it stays consistent
                    // with StatusId.
                    order.StatusName = BillStatusEnum.Cancel.GetDescription();
                    await _context.RunInTransactionAsync(conn =>
                    {
                        // Server-backed orders keep their detail rows; only their detail extension
                        // and batch rows are removed.
                        conn.Update(order);
                        var detailIds = conn.QueryScalars<long>("select detail.Id from sedo_order_detail as detail where detail.BillId = ? ", order.Id);
                        if (detailIds?.Count > 0)
                        {
                            _sedoDetailExtAppService.DeleteByDetailIds(conn, detailIds.ToArray());
                            _batchDetailAppService.DeleteByDetailIds(conn, detailIds.ToArray());
                        }
                    });
                }
                // Reached on both paths, so locally deleted and status-cancelled orders are both
                // reported.
                result.ExcBillNos.Add(order.BillNo);
            }
            return result;
        }

        /// <summary>
        /// Mutates the DTO in place, setting per-line amounts first and then the header totals
        /// computed from them.
        /// </summary>
        private static void Calculate(SeDoCreateOrUpdateDto dto)
        {
            dto.SeDoDetls.ForEach(detail =>
            {
                // ItemTypeId is cast without a range check, so an unknown value reaches the
                // default case and throws.
                var itemType = (OrderItemType)detail.ItemTypeId;
                switch (itemType)
                {
                    // 赠品类型
                    case OrderItemType.Give:
                        // Gift lines record their value only as GiveAmount and add nothing to
                        // Amount or PayableAmount. For example, quantity 3 at price 2.5 gives
                        // GiveAmount 7.5 and Amount 0.
                        detail.GiveAmount = Math.Round(detail.Quantity * detail.Price, 4);
                        detail.Amount = 0;
                        detail.PayableAmount = 0;
                        break;
                    case OrderItemType.BidProd:
                    case OrderItemType.SmallTool:
                    case OrderItemType.Normal:
                    case OrderItemType.PurchaseBillProduct:
                    case OrderItemType.PurchaseBillSmallTool:
                        detail.GiveAmount = 0;
                        // Amount is net of the line discount and PayableAmount is gross. For
                        // example, quantity 2 at price 10 with discount 3 gives Amount 17 and
                        // PayableAmount 20, both rounded to 4 decimals.
                        decimal amount1 = detail.Quantity * detail.Price - (detail.DiscountAmount ?? 0);
                        detail.Amount = Math.Round(amount1, 4);
                        detail.PayableAmount = Math.Round(detail.Quantity * detail.Price, 4);
                        break;
                    default:
                        throw new CaltaRo1Exception($"明细类型{detail.ItemTypeId}不存在");
                }
            });
            // The total is the line Amounts minus each line's DetailFrMatchAmount, plus
            // DeliveryCost, minus CostDiscountAmount. For example, Amounts 17 and 0, a match
            // amount of 2, delivery 5 and cost discount 1 give 17 - 2 + 5 - 1 = 19.
            decimal amount = dto.SeDoDetls.Sum(a => (a.Amount ?? 0) - (a.DetailExt?.DetailFrMatchAmount ?? 0)) + dto.DeliveryCost;
            dto.TotalAmount = Math.Round(amount - (dto.CostDiscountAmount ?? 0), 4);
            // PayableAmount is the sum of the gross line values only. It ignores delivery cost,
            // cost discount and match amounts, and gift lines add 0.
            dto.PayableAmount = Math.Round(dto.SeDoDetls.Sum(a => a.PayableAmount ?? 0), 4);
        }
    }
}
