/*
 * Creates a sales delivery order (SEDO) and its detail lines from a create DTO and saves them to
 * the local SQLite store. The DTO is validated first, and the customer, company branch, bill type,
 * sale type and delivery type are looked up. Calculate then fills in derived amounts before the
 * order header is built. Each detail's warehouse must belong to the chosen distributor or branch,
 * and each product must exist. The header and details are inserted in one transaction, a customer
 * timeline entry is written, and a short summary DTO is returned.
 */
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Constants;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Extension;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Service;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.AppService
{
    /// <summary>
    /// 销售提单（SEDO）应用服务
    /// </summary>
    public partial class SedoOrderAppService
    {
        /// <summary>
        /// 添加SEDO提单（含验证、客户/产品关联及计算）
        /// </summary>
        /// <param name="dto">SEDO提单创建或更新DTO</param>
        /// <returns>SEDO提单查询返回DTO</returns>
        public async Task<SeDoQueryRetDto?> AddAsync(SeDoCreateOrUpdateDto dto)
        {
            // 1. 前置业务验证
            await ValidateAsync(dto);

            // 2. 查询关联信息并验证关系
            var customer = await this._customerService.GetEntityAsync(dto.CustId.GetValueOrDefault()) ?? throw new CaltaRo1Exception("客户不存在");
            // A missing or non-positive CompBranchId falls back to the customer's own branch. For
            // example, null or 0 uses customer.BranchId, while 5 uses 5.
            long compBranchId = (dto.CompBranchId.GetValueOrDefault() > 0) ? dto.CompBranchId.GetValueOrDefault() : customer.BranchId;
            var compBranch = await this._branchService.GetEntityAsync(compBranchId);
            // A branch that is not found is allowed; the order then gets 0 for CompanyId,
            // DistributorId and DistributorContractId and a null branch name. Only a branch that
            // exists but is marked invalid stops the save.
            if (compBranch != null && !compBranch.IsValid)
            {
                throw new CaltaRo1Exception($"户头{compBranch.Name}（{compBranch.Code}）被已被禁用。");
            }
            // The bill type, sale type and delivery lookups below are optional. If one is not
            // found, its name field on the order is left null, and the order still uses the ID
            // from the DTO.
            var billType = await this._context.Table<BillTypeSubEntity>().FirstOrDefaultAsync(t => t.Id == dto.BillTypeSubId);

            LovValueEntity? saleType = await _lovValueService.GetAsync(nameof(CommonLovLkp.SaleType), dto.SaleTypeId);

            DeliveryTypeEntity? delivery = await _context.Table<DeliveryTypeEntity>()
                .FirstOrDefaultAsync(t => t.Code == dto.DelId);

            // 3. 计算及赋值
            Calculate(dto);

            // This check runs after Calculate, so it compares the totals as Calculate left them on
            // the DTO. If TotalAmount is null, the lifted comparison is false and nothing is
            // thrown.
            if (dto.CollectionAmount > dto.TotalAmount)
            {
                throw new CaltaRo1Exception("代收货款金额不能超过单据总金额");
            }

            // 4. 生成单据头
            SedoOrderEntity order = new()
            {
                Id = _snowflake.Next(),
                UniqueId = Guid.NewGuid().ToString(),
                Remark = dto.Remark,
                State = EntityState.Added,
                AddressId = dto.AddressId,
                CompanyId = compBranch?.CompanyId ?? 0,
                DistributorId = compBranch?.DistributorId ?? 0,
                DistributorContractId = compBranch?.DistributorContractId ?? 0,
                CompBranchId = compBranchId,
                CompBranchName = compBranch?.Name,
                CustId = customer.Id,
                CustName = customer.Name,
                CustBussLineId = customer.BussLineId,
                DeliverAddr = dto.DeliverAddr,
                DeliverContact = dto.DeliverContact,
                DeliveryCost = dto.DeliveryCost,
                DeliveryType = dto.DelId,
                DeliverName = delivery?.Name,
                EmpId = dto.EmpId ?? 0L,
                IsValid = true,
                OrderId = dto.OrderId,
                StatusId = (int)BillStatusEnum.N审核通过,
                StatusName = BillStatusEnum.N审核通过.GetDescription(),
                OrderNo = dto.OrderNo,
                TotalAmount = dto.TotalAmount ?? 0m,
                CostDiscountAmount = dto.CostDiscountAmount ?? 0,
                CostDiscountRemark = dto.CostDiscountRemark,
                DoBillDate = dto.DoBillDate ?? DateTime.Today,
                SaleTypeId = dto.SaleTypeId,
                SaleTypeName = saleType?.Name,
                BillTypeSubId = dto.BillTypeSubId ?? 0L,
                BillTypeSubName = billType?.Name,
                SourceSysTypeId = (dto.SourceSysTypeId.GetValueOrDefault(32L)).ToString(),
                CreateUserId = dto.CreateUserId,
                CreateUserName = dto.CreateUserName,
                SettleCustId = await this.GetSettleCustIdAsync(dto.BussLineId, customer),
                CollectionAmount = dto.CollectionAmount,
                PriceApprovalType = dto.PriceApprovalType,
                PriceApprovalContent = dto.PriceApprovalContent,
                PriceApprovalUserIds = dto.PriceApprovalUserIds,
                AogDate = dto.AogDate,
                Priority = dto.Priority,
                IsOms = dto.IsOms,
                CouponSetIds = dto.CouponSetIds,
            };

            // 5. 仓库与商品数据准备
            List<long> warehouseIds = dto.SeDoDetls.Select(t => t.WareHouseId).Distinct().ToList();
            // Only the warehouses this lookup returns go through the ownership check below.
            List<WarehouseEntity> warehouses = await this._warehouseService.GetEntitiesByIdsAsync(warehouseIds);
            // A warehouse passes if any one of three rules holds. A Logistics or Center warehouse
            // passes if its ParentIdsPath contains the distributor ID between slashes; for
            // example, distributor 7 matches the path "/1/7/12/". A Branch warehouse passes if its
            // RefOrgId equals the resolved branch. A Vehicle warehouse passes if its BranchId or
            // RefOrgId equals that branch. Any warehouse that matches none of these is collected
            // as a failure.
            List<WarehouseEntity> notInDistributors = warehouses.Where(t =>
                !(new[] { WarehouseTypeEnum.Logistics, WarehouseTypeEnum.Center }.Contains(((WarehouseTypeEnum)t.TypeId)) && t.ParentIdsPath.Contains($"/{compBranch?.DistributorId}/")) &&
                !(((WarehouseTypeEnum)t.TypeId) == WarehouseTypeEnum.Branch && t.RefOrgId == compBranchId) &&
                !(((WarehouseTypeEnum)t.TypeId) == WarehouseTypeEnum.Vehicle && (t.BranchId == compBranchId || t.RefOrgId == compBranchId)))
                .ToList();
            if (notInDistributors.Any())
            {
                // All failing warehouses are reported together in one message, with their names
                // joined by a full-width comma.
                throw new CaltaRo1Exception($"仓库{string.Join("，", notInDistributors.Select(t => t.Name))}不属于选择的经销商。");
            }

            // Products are loaded in one batch by their distinct IDs, then matched to each detail
            // line in memory.
            List<long> productIds = dto.SeDoDetls.Select(t => t.ProdId).Distinct().ToList();
            List<ProductEntity> products = await this.ProductService.GetEntitiesByIdsAsync(productIds);
            var details = new List<SedoOrderDetailEntity>();

            // 6. 逐明细处理
            int sno = 0;
            // Details keep the DTO's order, and SNo numbers them from 1 upward.
            foreach (var item in dto.SeDoDetls)
            {
                ++sno;
                var product = products.FirstOrDefault(t => t.Id == item.ProdId);
                // One unknown product aborts the whole order before anything is saved.
                if (product == null)
                {
                    throw new CaltaRo1Exception($"商品{item.ProdId}不存在");
                }
                // The two quantities from the product's conversion are stored as BaseUnitQty and
                // MinUnitQty. GetUnitName supplies the unit's display name and its conversion
                // factor, which is stored as ChangeQty.
                var (baseQty, minQty) = product.CalculateQuantity(item.Quantity, item.UnitId);
                var (unitName, changeQty) = GetUnitName(product, item);

                // BillId ties each detail to the header's snowflake ID, which is assigned before
                // any insert. This is why the header and details can be saved together in a single
                // batch.
                var detail = new SedoOrderDetailEntity
                {
                    SNo = sno,
                    Price = item.Price,
                    PriceType = item.PriceType,
                    LastPrice = item.LastPrice,
                    Quantity = item.Quantity,
                    MinUnitQty = minQty,
                    BaseUnitQty = baseQty,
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
                    ProdSpecId = product.ProdSpecId ?? 0L,
                    ProdSpecName = product.ProdSpec,
                    ProdMinBarCode = product.MinBarCode,
                    ProdAuxBarCode = product.AuxBarCode,
                    ProdPhotoUrl = product.PhotoPath,
                    ProdPhotoFullUrl = product.PhotoPathUrl,
                    UnitId = item.UnitId,
                    UnitName = unitName,
                    ChangeQty = (decimal)changeQty,
                    ItemTypeId = item.ItemTypeId,
                    WareHouseId = item.WareHouseId,
                    WareHouseName = warehouses?.FirstOrDefault(t => t.Id == item.WareHouseId)?.Name,
                    Remark = item.Remark,
                    DetailPriceApproval = item.DetailPriceApproval,
                    BindType = item.BindType,
                    RuleType = item.RuleType,
                    RuleCode = item.RuleCode,
                    IsGift = item.IsGift,
                    IsSpecial = item.IsSpecial,
                    PurchasePrice = item.PurchasePrice,
                    IsSelectedGift = item.IsSelectedGift,
                };
                // The detail's ID is set here, before it joins the batch insert.
                detail.EnsureAndGenerateId();
                details.Add(detail);
            }

            // 7. 事务保存
            await this._context.RunInTransactionAsync(con =>
            {
                // The header is inserted before its details inside the sqlite-net transaction. If
                // any insert throws, the whole transaction is rolled back.
                con.Insert(order);
                // An empty detail list skips InsertAll, so a header with no lines can still be
                // saved.
                if (details.Any())
                {
                    con.InsertAll(details);
                }
            });

            // 8. 动态日志
            await this._timelineService.CreateTimelineAsync(
                new CustomerTimelineCreateDto
                {
                    ActionName = "销售提单",
                    ActionTime = order.CreateTime,
                    CustId = order.CustId,
                    BillNo = order.BillNo,
                });

            // The timeline entry above is written after the transaction has committed, so a
            // failure there leaves the saved order in place. The returned DTO carries only
            // identifying and summary fields, read back from the saved entity.
            return new SeDoQueryRetDto
            {
                Id = order.Id,
                BillNo = order.BillNo,
                TotalAmount = order.TotalAmount,
                Remark = order.Remark,
                CustId = order.CustId,
                DoBillDate = order.DoBillDate,
                CompBranchId = order.CompBranchId,
            };
        }
    }
}
