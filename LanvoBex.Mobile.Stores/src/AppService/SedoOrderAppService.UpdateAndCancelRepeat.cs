/*
 * Edits and cancels sales delivery orders stored in the local SQLite database. UpdateAsync checks
 * the incoming DTO, recomputes its amounts with Calculate, copies header fields onto the stored
 * order and builds a fresh set of detail rows. It then rewrites the details, their extension and
 * batch rows, the header extension and the order in one transaction, adjusting stock around the
 * rewrite. CancelAsync either deletes each selected order outright or marks it revoked, depending
 * on its entity state, and updates stock in each case.
 */
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Extension;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Models.Sedo.Dto.Request;
using LanvoBex.Mobile.Data.ReturnModels;
using LanvoBex.Mobile.Data.ReturnModels.Sedos;
using LanvoBex.Mobile.Data.Shared;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.ORM.SqliteUnit;
using LanvoBex.Mobile.Stores.Service;
using LanvoBex.Mobile.Stores.Utils;
using LanvoBex.Mobile.Stores.Utils.Behaviors;
using LanvoBex.Mobile.Stores.Utils.Managers;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.AppService.Extension;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class SedoOrderAppService
    {
        public async Task<bool> UpdateAsync(long id,SeDoCreateOrUpdateDto dto)
        {
            await ValidateAsync(dto);

            // An unknown id returns false rather than throwing, so callers must check the result.
            var order = await _sedoOrderService.GetEntityAsync(id);
            if (order == null)
            {
                return false;
            }
            // Only orders with StatusId 2 may be edited; any other status aborts before anything
            // is written.
            if (order.StatusId != 2) //2.待审核
            {
                throw new CaltaRo1Exception("单据不是新建状态，无法修改");
            }
            //查询大br表客户 获取归属户头id 查询户头实体
            var customer = await _customerService.GetEntityAsync(dto.CustId.GetValueOrDefault());
            if (customer == null)
            {
                throw new CaltaRo1Exception("客户不存在");
            }

            // A positive CompBranchId from the DTO wins; a null or non-positive one falls back to
            // the customer's own branch. A branch that cannot be found is not an error, and only a
            // disabled branch throws.
            long branchId = dto.CompBranchId > 0 ? dto.CompBranchId.Value : customer.BranchId;
            var branch = await _branchService.GetEntityAsync(branchId);
            if (branch != null && !branch.IsValid)
            {
                throw new CaltaRo1Exception("户头" + branch.Name + "（" + branch.Code + "）" + "被已被禁用。");
            }

            var billType = await _context.Table<BillTypeSubEntity>().FirstOrDefaultAsync(t => t.Id == dto.BillTypeSubId);
            var saleType = await _lovValueService.GetAsync("SaleType", dto.SaleTypeId);
            var deliveryTypes = await _context.Table<DeliveryTypeEntity>().FirstOrDefaultAsync(t => t.Code == dto.DelId);//送货方式 -1.特殊送货、10.物流快递...12.自提

            // Calculate rewrites TotalAmount and the line amounts on the DTO, so this check
            // compares CollectionAmount against the recomputed total, not the value the client
            // sent.
            Calculate(dto);//计算必要字段
            if (dto.CollectionAmount > dto.TotalAmount)
            {
                throw new CaltaRo1Exception("代收货款金额不能超过单据总金额");
            }

            order.Remark = dto.Remark;
            order.AddressId = dto.AddressId;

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
                // Without a branch entity only the id is stored, and the company, distributor and
                // branch name keep their previous values.
                order.CompBranchId = branchId;
            }
            order.CustId = customer.Id;
            order.CustName = customer.Name;
            order.CustBussLineId = customer.BussLineId;
            order.DeliverAddr = dto.DeliverAddr;
            order.DeliverContact = dto.DeliverContact;
            order.DeliveryCost = dto.DeliveryCost;
            order.DeliveryType = dto.DelId;
            order.DeliverName = deliveryTypes?.Name;
            order.EmpId = dto.EmpId.GetValueOrDefault();
            order.OrderId = dto.OrderId;
            order.OrderNo = dto.OrderNo;
            order.TotalAmount = dto.TotalAmount.GetValueOrDefault();
            order.CostDiscountAmount = dto.CostDiscountAmount.GetValueOrDefault();
            order.CostDiscountRemark = dto.CostDiscountRemark;
            // A missing bill date defaults to today's date.
            order.DoBillDate = dto.DoBillDate == null ? DateTime.Today : dto.DoBillDate.GetValueOrDefault();
            order.SaleTypeId = dto.SaleTypeId;
            order.SaleTypeName = saleType?.Name;
            order.BillTypeSubId = dto.BillTypeSubId.GetValueOrDefault();
            order.BillTypeSubName = billType?.Name;
            order.SettleCustId = await GetSettleCustIdAsync(dto.BussLineId, customer);
            order.CollectionAmount = dto.CollectionAmount;


            order.PriceApprovalType = dto.PriceApprovalType;
            order.PriceApprovalContent = dto.PriceApprovalContent;
            order.AogDate = dto.AogDate;
            order.Priority = dto.Priority;



            // In both branches the result depends only on the DTO's list. A null or empty list
            // gives None/None, and any entries give Start/Normal.
            if (order.PriceApprovalUserIds.Count > 0)
            {
                if (dto.PriceApprovalUserIds == null || dto.PriceApprovalUserIds?.Count == 0)
                {
                    order.PriceApprovalStatus = PriceApprovalStatus.None;//--未发起审核
                    order.PriceApprovalType = PriceApprovalType.None;//--无需审核
                }
                else
                {
                    order.PriceApprovalStatus = PriceApprovalStatus.Start;//--1.已发起审核
                    order.PriceApprovalType = PriceApprovalType.Normal;//--价格审核
                }
            }
            else
            {
                if (dto.PriceApprovalUserIds == null || dto.PriceApprovalUserIds?.Count == 0)
                {
                    order.PriceApprovalStatus = PriceApprovalStatus.None;//--未发起审核
                    order.PriceApprovalType = PriceApprovalType.None;//--无需审核
                }
                else
                {
                    order.PriceApprovalStatus = PriceApprovalStatus.Start;//--1.已发起审核
                    order.PriceApprovalType = PriceApprovalType.Normal;//--价格审核
                }
            }

            order.PriceApprovalUserIds = dto.PriceApprovalUserIds;

            // The warehouse check uses order.DistributorId, so it must run after the branch fields
            // are copied above; otherwise it would compare against the stored distributor.
            var warehouseIds = dto.SeDoDetls.Select(t => t.WareHouseId).Distinct().ToList();
            var warehouses = await _warehouseService.GetEntitiesByIdsAsync(warehouseIds);
            var otherWarehouses = warehouses.Where(t => t.DistributorId != order.DistributorId).ToList();
            if (otherWarehouses.Any())
            {
                throw new CaltaRo1Exception("仓库" + string.Join("，", otherWarehouses.Select(t => t.Name)) + "不属于选择的经销商。");
            }

            var productIds = dto.SeDoDetls.Select(t => t.ProdId).Distinct().ToList();
            var products = await ProductService.GetEntitiesByIdsAsync(productIds);
            var details = new List<SedoOrderDetailEntity>();
            var index = 0;
            // Each DTO line produces exactly one detail in the same order. The transaction below
            // relies on this when it pairs dto.SeDoDetls[i] with details[i].
            foreach (var item in dto.SeDoDetls)
            {
                // SNo is 1-based, so the first line gets 1.
                index++;
                var product = products.FirstOrDefault(t => t.Id == item.ProdId);
                if (product == null)
                {
                    throw new CaltaRo1Exception($"商品{item.ProdId}不存在");
                }

                // Converts the entered quantity in the chosen unit into base-unit and minimum-unit
                // quantities for storage.
                var (baseUnitQty, minUnitQty) = product.CalculateQuantity(item.Quantity, item.UnitId);
                var unitTuple = GetUnitName(product, item);
                var detail = new SedoOrderDetailEntity
                {
                    SNo = index,
                    Price = item.Price,//单价
                    PriceType = item.PriceType,
                    Quantity = item.Quantity,//订单数量
                    BaseUnitQty = baseUnitQty,//BaseUnit 基本单位
                    MinUnitQty = minUnitQty,//MinUnit	总量-最小单位,根据itemType、行项目总数量，BaseUnitQty、
                    State = EntityState.Added,
                    BillId = order.Id,
                    DiscountAmount = item.DiscountAmount.GetValueOrDefault(),//成交折扣金额
                    Amount = item.Amount.GetValueOrDefault(),
                    IsValid = true,
                    OrderId = item.OrderId,
                    OrderDetlId = item.OrderDetlId,
                    ProdCode = product.Code,
                    ProdName = product.Name,
                    ProdId = product.Id,
                    ProdBarCode = product.BarCode,
                    ProdSpecId = product.ProdSpecId.GetValueOrDefault(),
                    ProdSpecName = product.ProdSpec,
                    ProdMinBarCode = product.MinBarCode,
                    ProdAuxBarCode = product.AuxBarCode,
                    ProdPhotoUrl = product.PhotoPath,
                    ProdPhotoFullUrl = product.PhotoPathUrl,
                    UnitId = item.UnitId,
                    UnitName = unitTuple.unitName,//订单行记录原始标准，非小单位规格转换信息
                    ChangeQty = unitTuple.changeQty,//转换后数量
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
                };
                // Ids are assigned here, before the transaction, so that extension and batch rows
                // can be linked to the new details below.
                detail.EnsureAndGenerateId();
                details.Add(detail);

            }

            await _context.RunInTransactionAsync(conn =>
            {
                // Reads the ids of the details currently stored for this bill. Their extension and
                // batch rows are removed first, and the detail rows themselves are deleted later
                // in each branch.
                var dbDetailIds = conn.QueryScalars<long>("select detail.Id from sedo_order_detail as detail where detail.BillId = ? ", id);//数据库明细id集合 
                if (dbDetailIds?.Count > 0)
                {
                    _sedoDetailExtAppService.DeleteByDetailIds(conn, dbDetailIds.ToArray());
                    _batchDetailAppService.DeleteByDetailIds(conn, dbDetailIds.ToArray());
                }
                if (dto.SeDoDetls != null)
                {
                    // The index i relies on details having been built from dto.SeDoDetls in the
                    // same order and count.
                    for (int i = 0; i < dto.SeDoDetls.Count; i++)//为新增的详情绑定bill关联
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
                    // Gathers every batch row from all lines into one array so it can be saved in
                    // a single call.
                    var batches = dto.SeDoDetls?.Where(detail => detail.BatchDetails != null).SelectMany(detail => detail.BatchDetails).ToArray();
                    _batchDetailAppService.SaveOrUpdateForDto(conn, batches);
                    _sedoDetailExtAppService.SaveOrUpdateForDto(conn, dto.SeDoDetls?.Where(detail => detail.DetailExt != null).Select(detail => detail.DetailExt).ToArray());//保存或新增扩展表
                }
                // When the DTO carries no header extension, any stored one for this bill is
                // deleted rather than kept.
                if (dto.SedoExt != null)
                {
                    _sedoExtAppService.SaveOrUpdateByDto(conn, dto.SedoExt, id);
                }
                else
                {
                    _sedoExtAppService.DeleteByBillIds(conn, new List<long> { id });
                }

                // Bill types with code 102 or 114 rewrite the details and order without either
                // UpdateOrderStock call, and return early.
                if (billType?.Code == "102" || billType?.Code == "114")//102.销售调拨 114.促销赠品直发
                {
                    if (dbDetailIds?.Count > 0)
                    {
                        conn.BeachDelete<SedoOrderDetailEntity, long>(dbDetailIds, "Id");
                    }
                    conn.Create(details);
                    conn.Update(order, true);
                    return;
                }
                // For other bill types, UpdateOrderStock runs twice. It is called with true before
                // the old details are removed, and without it after the new details and order are
                // written, so both calls see the rows as they are at that moment.
                _icStockBalService.UpdateOrderStock(conn, order.Id, true);//更新库存信息
                if (dbDetailIds?.Count > 0)
                {
                    conn.BeachDelete<SedoOrderDetailEntity, long>(dbDetailIds, "Id");
                }
                conn.Create(details);
                conn.Update(order, true);//更新订单对象
                _icStockBalService.UpdateOrderStock(conn, order.Id);//更新库存信息
            });
            return true;
        }
        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="ids"></param>
        public async Task<OrderOperateResult> CancelAsync(List<long> ids)
        {
            // IsSuccess starts true and is never changed here. ExcBillNos collects the bill number
            // of every order that is processed.
            var result = new OrderOperateResult { IsSuccess = true, ExcBillNos = new List<string>() };

            // Only valid orders whose ids are in the list are loaded, so unknown or already
            // invalid ids are skipped without error.
            var orders = await _sedoOrderService.GetEntitiesAsync(q => q.Where(o => ids.Contains(o.Id) && o.IsValid));
            foreach (var order in orders)
            {
                // Orders still in the Added state are deleted with their details, while others are
                // kept and marked revoked. Each order gets its own transaction, so a failure
                // midway leaves earlier orders already processed.
                if (order.State == EntityState.Added)//新建
                {
                    await _context.RunInTransactionAsync(conn =>
                    {
                        // Stock is updated before the details are deleted, while the order's rows
                        // still exist.
                        _icStockBalService.UpdateOrderStock(conn, order.Id, true);
                        // Deletes by BillId, so every detail of this order is removed, not a
                        // single row.
                        conn.BeachDelete<SedoOrderDetailEntity, long>(new List<long> { order.Id }, "BillId");//删除订单明细
                        conn.Delete<SedoOrderEntity>(order.Id);//删除订单主表
                    });
                }
                else
                {
                    // The revoked status id and its description are set together so that the
                    // stored name matches the status.
                    order.StatusId = (int)BillStatusEnum.Revoke;//撤销
                    order.StatusName = BillStatusEnum.Revoke.GetDescription();

                    await _context.RunInTransactionAsync(conn =>
                    {
                        _icStockBalService.UpdateOrderStock(conn, order.Id, true);//更新库存
                        conn.Update(order, true);
                    });
                }
                result.ExcBillNos.Add(order.BillNo);
            }

            return result;
        }
        /// <summary>
        /// Mutates the DTO in place, setting each line's GiveAmount, Amount and PayableAmount and
        /// then the header totals, all rounded to 4 decimals. An unknown item type throws before
        /// any database write happens in UpdateAsync.
        /// </summary>
        private static void Calculate(SeDoCreateOrUpdateDto dto)
        {
            dto.SeDoDetls.ForEach(detail =>
            {
                switch ((OrderItemType)detail.ItemTypeId)
                {
                    // Bonus lines carry their value only as GiveAmount. For example, quantity 2 at
                    // price 4 gives GiveAmount 8 with Amount and PayableAmount 0, so they add
                    // nothing to the totals.
                    case OrderItemType.Bonus://TH  奖励商品
                        detail.GiveAmount = Math.Round(detail.Quantity * detail.Price, 4);
                        detail.Amount = 0;
                        detail.PayableAmount = 0;
                        break;
                    case OrderItemType.Normal ://TR  普通商品
                    case OrderItemType.ProductGift://TG  赠品
                    case OrderItemType.SuitGift://TS  套装赠品
                    case OrderItemType.FreeGift://TF  免费赠品
                    case OrderItemType.ClothingGift://TA  服装赠品
                        // For these types, Amount is the line value minus the line discount, and
                        // PayableAmount is the value before the discount. For example, quantity 3
                        // at price 2.5 with discount 1 gives Amount 6.5 and PayableAmount 7.5.
                        detail.GiveAmount = 0;
                        detail.Amount = Math.Round(detail.Quantity * detail.Price - detail.DiscountAmount.GetValueOrDefault(), 4);
                        detail.PayableAmount = Math.Round(detail.Quantity * detail.Price, 4);
                        break;
                    default:
                        throw new CaltaRo1Exception($"明细类型{detail.ItemTypeId}不存在");
                }
            });
            // TotalAmount is the sum of line Amounts plus delivery cost minus the cost discount.
            // For example, lines of 6.5 and 0 with delivery 5 and cost discount 1.5 give 10.
            dto.TotalAmount = Math.Round(dto.SeDoDetls.Sum(a => a.Amount.GetValueOrDefault()) + dto.DeliveryCost - dto.CostDiscountAmount.GetValueOrDefault(), 4);
            // PayableAmount sums the pre-discount line values and ignores delivery cost and the
            // cost discount.
            dto.PayableAmount = Math.Round(dto.SeDoDetls.Sum(a => a.PayableAmount.GetValueOrDefault()), 4);
        }
    }
}
