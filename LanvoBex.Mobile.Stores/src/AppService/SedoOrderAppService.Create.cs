/*
 * Creates a draft delivery order from a create DTO and returns a short summary of it. The DTO is
 * validated first. The customer, branch, bill type, sale type and delivery type are then looked
 * up, and the DTO's amounts are run through Calculate. A header entity is built, and the
 * warehouses are checked against the chosen distributor. One detail entity is built per DTO line
 * in input order. The header, the details and any per-line extension records are written in one
 * transaction, and a customer timeline entry is added afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Extension;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Service;
using LanvoBex.Mobile.Stores.Enums;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class SedoOrderAppService
    {
        /// <summary>
        /// 创建送货单（草稿）
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public async Task<SeDoQueryRetDto> CreateAsync(SeDoCreateOrUpdateDto dto)
        {
            // Validation runs before any lookup, so an invalid DTO fails before anything is read
            // or written.
            await ValidateAsync(dto);
            // A null CustId is looked up as 0; an unknown customer stops creation with an
            // exception.
            var customer = await _customerService.GetEntityAsync(dto.CustId ?? 0);
            if (customer == null)
            {
                throw new CaltaRo1Exception("客户不存在");
            }

            // An explicit branch id wins only when it is greater than zero. For example,
            // CompBranchId null or 0 makes the comparison false, so the customer's own BranchId is
            // used.
            long branchId = dto.CompBranchId > 0 ? dto.CompBranchId.Value : customer.BranchId;
            var branch = await _branchService.GetEntityAsync(branchId);
            // The property pattern matches only a non-null branch with IsValid false. A branch
            // that is not found passes, and the header's company, distributor and contract ids
            // then fall back to 0 and the branch name to null.
            if (branch is { IsValid: false })
            {
                throw new CaltaRo1Exception($"户头{branch.Name}（{branch.Code}）被已被禁用。");
            }

            // These three lookups may return null; the matching name fields on the order are then
            // left null.
            var billType = await _context.Table<BillTypeSubEntity>().FirstOrDefaultAsync(t => t.Id == dto.BillTypeSubId);
            var saleType = await _lovValueService.GetAsync("SaleType", dto.SaleTypeId);
            var delivery = await _context.Table<DeliveryTypeEntity>().FirstOrDefaultAsync(t => t.Code == dto.DelId);
            // Calculate runs on the DTO before the collection-amount check, so the check and the
            // header's TotalAmount read the values it leaves behind.
            Calculate(dto);
            // If TotalAmount is null, the lifted comparison is false and the check passes.
            if (dto.CollectionAmount > dto.TotalAmount)
            {
                throw new CaltaRo1Exception("代收货款金额不能超过单据总金额");
            }

            SedoOrderEntity order = new SedoOrderEntity();
            // The header id is taken here, before the lines are built, because every detail copies
            // it into BillId.
            order.Id = _snowflake.Next();
            order.UniqueId = Guid.NewGuid().ToString();
            order.Remark = dto.Remark;
            order.State = EntityState.Added;
            order.AddressId = dto.AddressId;
            order.CompanyId = branch?.CompanyId ?? 0;
            order.DistributorId = branch?.DistributorId ?? 0;
            order.DistributorContractId = branch?.DistributorContractId ?? 0;
            order.CompBranchId = branchId;
            order.CompBranchName = branch?.Name;
            order.CustId = customer.Id;
            order.CustName = customer.Name;
            order.CustBussLineId = customer.BussLineId;
            order.DeliverAddr = dto.DeliverAddr;
            order.DeliverContact = dto.DeliverContact;
            order.DeliveryCost = dto.DeliveryCost;
            order.DeliveryType = dto.DelId;
            order.DeliverName = delivery?.Name;
            order.EmpId = dto.EmpId ?? 0;
            order.IsValid = true;
            order.OrderId = dto.OrderId;
            // New orders always start in this one BillStatusEnum state, with its description
            // stored as the status name.
            order.StatusId = (int)BillStatusEnum.指派;
            order.StatusName = BillStatusEnum.指派.GetDescription();
            order.OrderNo = dto.OrderNo;
            order.TotalAmount = dto.TotalAmount ?? 0;

            order.CostDiscountAmount = dto.CostDiscountAmount ?? 0;
            order.CostDiscountRemark = dto.CostDiscountRemark;

            // When no bill date is given, the order is dated today.
            order.DoBillDate = dto.DoBillDate ?? DateTime.Today;
            order.SaleTypeId = dto.SaleTypeId;
            order.SaleTypeName = saleType?.Name;
            order.BillTypeSubId = dto.BillTypeSubId ?? 0;
            order.BillTypeSubName = billType?.Name;
            order.SettleCustId = await GetSettleCustIdAsync(dto.BussLineId, customer);
            // A missing source system type defaults to 32 and is stored as a string.
            order.SourceSysTypeId = (dto.SourceSysTypeId ?? 32).ToString();
            order.CreateUserId = dto.CreateUserId;
            order.CreateUserName = dto.CreateUserName;
            order.CollectionAmount = dto.CollectionAmount;

            // The DTO's value is cast to the data-layer enum by its numeric value.
            order.PriceApprovalType = (LanvoBex.Mobile.Data.Enums.PriceApprovalType)dto.PriceApprovalType;
            order.PriceApprovalContent = dto.PriceApprovalContent;
            order.PriceApprovalUserIds = dto.PriceApprovalUserIds;
            order.AogDate = dto.AogDate;
            order.Priority = dto.Priority;

            // Every distinct warehouse used by a line must have PtyId equal to dto.FromId; all
            // mismatches are named in one exception. Warehouse ids that return no entity are not
            // flagged here.
            List<long> wareHouseIds = dto.SeDoDetls.Select(t => t.WareHouseId).Distinct().ToList();
            var entities = await _warehouseService.GetEntitiesByIdsAsync(wareHouseIds);
            var unValid = entities.Where(t => t.PtyId != dto.FromId).ToList();
            if (unValid.Any())
            {
                throw new CaltaRo1Exception($"仓库{string.Join("，", unValid.Select(t => t.Name))}不属于选择的经销商。");
            }
            List<long> productIds = dto.SeDoDetls.Select(t => t.ProdId).Distinct().ToList();
            var products = await ProductService.GetEntitiesByIdsAsync(productIds);
            var details = new List<SedoOrderDetailEntity>();
            // Line numbers start at 1 and follow the DTO's line order.
            int sNo = 0;
            foreach (var item in dto.SeDoDetls)
            {
                sNo++;
                // Any line whose product is missing aborts the whole creation, so each DTO line
                // yields exactly one detail.
                var product = products.FirstOrDefault(t => t.Id == item.ProdId);
                if (product == null)
                {
                    throw new CaltaRo1Exception($"商品{item.ProdId}不存在");
                }

                // The entered quantity, in the line's unit, is converted by the product into
                // base-unit and minimum-unit quantities.
                var (baseUnitQty, minUnitQty) = product.CalculateQuantity(item.Quantity, item.UnitId);
                (string unitName, int changeQty) = GetUnitName(product, item);

                var detail = new SedoOrderDetailEntity
                {
                    SNo = sNo,
                    Price = item.Price,
                    PriceType = item.PriceType,
                    Quantity = item.Quantity,
                    DiscountAmount = item.DiscountAmount ?? 0,
                    MinUnitQty = minUnitQty,
                    BaseUnitQty = baseUnitQty,
                    Amount = item.Amount ?? 0,
                    State = EntityState.Added,
                    BillId = order.Id,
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
                    UnitName = unitName,
                    ChangeQty = changeQty,
                    ItemTypeId = item.ItemTypeId,
                    WareHouseId = item.WareHouseId,
                    WareHouseName = entities?.FirstOrDefault(t => t.Id == item.WareHouseId)?.Name,
                    Remark = item.Remark,
                    DetailPriceApproval = item.DetailPriceApproval,
                    BindType = item.BindType,
                    RuleType = item.RuleType,
                    RuleCode = item.RuleCode,
                    IsGift = item.IsGift,
                    IsSpecial = item.IsSpecial,
                    PurchasePrice = item.PurchasePrice,
                };
                // The detail gets its id here, before insertion, because the extension records are
                // linked to it inside the transaction.
                detail.EnsureAndGenerateId();
                details.Add(detail);
            }

            // The header, the details and the extensions are inserted in one transaction, so a
            // failure in any of them rolls back all three.
            await _context.RunInTransactionAsync(db =>
            {
                db.Insert(order);
                db.InsertAll(details);
                // A line's mark (purchase order, full gift) is kept with it, as an update keeps it;
                // details[i] is the line of SeDoDetls[i].
                for (var i = 0; i < details.Count; i++)
                {
                    // The index pairing holds only because details were built one per DTO line, in
                    // the same order.
                    if (dto.SeDoDetls[i].DetailExt != null) dto.SeDoDetls[i].DetailExt.SedoDetailId = details[i].Id;
                }
                // Only lines that carry an extension are passed on, each already pointing at its
                // saved detail id.
                _sedoDetailExtAppService.SaveOrUpdateForDto(db, dto.SeDoDetls.Where(detail => detail.DetailExt != null).Select(detail => detail.DetailExt).ToArray());
            });

            //添加时间线
            await _timelineService.CreateTimelineAsync(new CustomerTimelineCreateDto
            {
                ActionName = "销售提单",
                ActionTime = order.CreateTime,
                CustId = order.CustId,
                BillNo = order.BillNo,
            });

            // The result is built from the order entity rather than the DTO. The timeline call
            // above runs after the commit, so if it fails the order stays saved.
            SeDoQueryRetDto result = new SeDoQueryRetDto();
            result.Id = order.Id;
            result.BillNo = order.BillNo;
            result.TotalAmount = order.TotalAmount;
            result.Remark = order.Remark;
            result.CustId = order.CustId;
            result.DoBillDate = order.DoBillDate;
            result.CompBranchId  = order.CompBranchId;
            return result;
        }
    }
}
