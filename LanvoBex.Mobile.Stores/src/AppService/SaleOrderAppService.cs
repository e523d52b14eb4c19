using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Bill;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Data.Request.Bills.Order;
using LanvoBex.Mobile.Stores.Common;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.AppService
{
    /// <summary>
    /// 离线销售订单：订单、明细与草稿存在本地库，新建与修改的订单由数据上传送往服务端
    /// </summary>
    public class SaleOrderAppService
    {
        private readonly DbContextBase _context;
        private readonly SaleOrderService _saleOrderService;
        private readonly SaleOrderDetailService _saleOrderDetailService;
        private readonly SaleOrderDraftService _saleOrderDraftService;
        private readonly SaleOrderDraftDetailService _saleOrderDraftDetailService;
        private readonly CustomerService _customerService;
        private readonly BranchService _branchService;
        private readonly LovValueService _lovValueService;
        private readonly IdAppService _idAppService;
        private readonly Snowflake _snowflake = Snowflake.GetInstance();

        public SaleOrderAppService(DbContextBase context)
        {
            _context = context;
            _saleOrderService = new SaleOrderService(context);
            _saleOrderDetailService = new SaleOrderDetailService(context);
            _saleOrderDraftService = new SaleOrderDraftService(context);
            _saleOrderDraftDetailService = new SaleOrderDraftDetailService(context);
            _customerService = new CustomerService(context);
            _branchService = new BranchService(context);
            _lovValueService = new LovValueService(context);
            _idAppService = new IdAppService(context);
        }

        public async Task<SaleOrderEditRetDto> GetAsync(long id)
        {
            id = await _idAppService.GetLatestIdAsync(id, OfflineModule.SaleOrder);
            var order = await _saleOrderService.GetEntityAsync(id);
            if (order == null) return null;
            var details = await _saleOrderDetailService.GetEntitiesAsync(query => query.Where(t => t.BillId == id).OrderBy(t => t.SNo));
            return ToEditDto(order, details);
        }

        /// <summary>
        /// 本地订单没有“生效”与原单之分，取的是同一张单
        /// </summary>
        public Task<SaleOrderEditRetDto> GetEffectiveAsync(long id) => GetAsync(id);

        public async Task<SaleOrderMobileRetDto> GetDetailAsync(long id)
        {
            id = await _idAppService.GetLatestIdAsync(id, OfflineModule.SaleOrder);
            var order = await _saleOrderService.GetEntityAsync(id);
            if (order == null) return null;
            var details = await _saleOrderDetailService.GetEntitiesAsync(query => query.Where(t => t.BillId == id).OrderBy(t => t.SNo));
            return new SaleOrderMobileRetDto
            {
                Id = order.Id,
                BillNo = order.BillNo,
                DoBillDate = order.DoBillDate,
                ICBillDate = order.ICBillDate ?? order.DoBillDate,
                TotalAmount = order.TotalAmount,
                TotalProdCategoryQty = (int)order.TotalProdCategoryQty,
                DistributorId = order.DistributorId,
                CustId = order.CustId,
                CustName = order.CustName,
                StatusId = order.StatusId,
                StatusName = order.StatusName,
                BillTypeSubId = order.BillTypeSubId,
                BillTypeSubName = order.BillTypeSubName,
                SaleTypeId = order.SaleTypeId,
                SaleTypeName = order.SaleTypeName,
                DeliverAddr = order.DeliverAddr,
                DeliverName = order.DeliverName,
                DeliverContact = order.DeliverContact,
                DelId = order.DelId,
                CreateUserId = order.CreateUserId,
                CreateUserName = order.CreateUserName,
                CostDiscountAmount = order.CostDiscountAmount,
                CostDiscountRemark = order.CostDiscountRemark,
                Remark = order.Remark,
                SourceSysTypeId = long.TryParse(order.SourceSysTypeId, out var sourceSysTypeId) ? sourceSysTypeId : (long?)null,
                SaleOrderExt = order.SaleOrderExt,
                SaleOrderMobileDetlDtos = details.Select(ToMobileDetail).ToList(),
                SaleOrderMobileLogDtos = new List<SaleOrderMobileLogRetDto>()
            };
        }

        public async Task<SaleOrderQueryRetDto> CreateAsync(SaleOrderCreateOrUpdateDto dto)
        {
            var order = new SaleOrderEntity
            {
                Id = _snowflake.Next(),
                UniqueId = Guid.NewGuid().ToString(),
                State = EntityState.Added,
                CreateTime = DateTime.Now,
                ModifyTime = DateTime.Now,
                IsValid = true,
                BillNo = dto.BillNo,
                StatusId = (int)BillStatusEnum.NewlyBuild,
                StatusName = BillStatusEnum.NewlyBuild.GetDescription(),
                CreateUserId = dto.CreateUserId,
                CreateUserName = dto.CreateUserName,
            };
            var details = await FillAsync(order, dto);
            await _context.RunInTransactionAsync(conn =>
            {
                conn.Insert(order);
                conn.InsertAll(details);
            });
            return ToQueryDto(order);
        }

        public async Task<bool> UpdateAsync(long id, SaleOrderCreateOrUpdateDto dto)
        {
            var order = await _saleOrderService.GetEntityAsync(id);
            if (order == null) return false;
            if (order.StatusId != (int)BillStatusEnum.NewlyBuild)
            {
                throw new CaltaRo1Exception("单据不是新建状态，无法修改");
            }
            var details = await FillAsync(order, dto);
            order.ModifyTime = DateTime.Now;
            // An order made offline stays a new one until it is uploaded.
            order.State = order.State == EntityState.Added ? EntityState.Added : EntityState.Modified;
            await _context.RunInTransactionAsync(conn =>
            {
                conn.Table<SaleOrderDetailEntity>().Delete(t => t.BillId == order.Id);
                conn.Update(order);
                conn.InsertAll(details);
            });
            return true;
        }

        /// <summary>
        /// 作废：未上传的订单直接删除，已上传的标记为作废等待上传
        /// </summary>
        public async Task<OrderOperateResult> CancelAsync(List<long> ids)
        {
            var result = new OrderOperateResult { IsSuccess = true, ExcBillNos = new List<string>() };
            var orders = await _saleOrderService.GetEntitiesAsync(query => query.Where(t => ids.Contains(t.Id)));
            foreach (var order in orders)
            {
                if (order.StatusId != (int)BillStatusEnum.NewlyBuild)
                {
                    result.IsSuccess = false;
                    result.ExcBillNos.Add(order.BillNo);
                    continue;
                }
                await _context.RunInTransactionAsync(conn =>
                {
                    if (order.State == EntityState.Added)
                    {
                        conn.Table<SaleOrderDetailEntity>().Delete(t => t.BillId == order.Id);
                        conn.Delete(order);
                    }
                    else
                    {
                        order.StatusId = (int)BillStatusEnum.Abolition;
                        order.StatusName = BillStatusEnum.Abolition.GetDescription();
                        order.ModifyTime = DateTime.Now;
                        order.State = EntityState.Modified;
                        conn.Update(order);
                    }
                });
            }
            return result;
        }

        public async Task<PagedResultDto<SaleOrderMobileRetDto>> SelectAsync(SaleOrderQueryCondition condition, int pagenum, int pagesize = 10, string sort = "")
        {
            var total = (await _saleOrderService.GetListAsync(condition)).Count;
            var orders = await _saleOrderService.GetListAsync(condition, pagenum, pagesize);
            var items = new List<SaleOrderMobileRetDto>();
            foreach (var order in orders)
            {
                items.Add(await GetDetailAsync(order.Id));
            }
            return new PagedResultDto<SaleOrderMobileRetDto> { TotalCount = total, Items = items };
        }

        /// <summary>
        /// 按单据日期分组的订单列表
        /// </summary>
        public async Task<List<SaleOrderMobileQueryRetDto>> SearchAsync(SaleOrderQueryCondition condition, int pagenum, int pagesize = 10, string sort = "")
        {
            var orders = await _saleOrderService.GetListAsync(condition, pagenum, pagesize);
            return orders.GroupBy(t => t.DoBillDate.Date).Select(g => new SaleOrderMobileQueryRetDto
            {
                DoBillDate = g.Key,
                TotalAmount = g.Sum(t => t.TotalAmount),
                Orders = g.Select(ToHeaderDto).ToList()
            }).ToList();
        }

        public async Task<List<OrderDateSummaryDto>> GetOrderDateAsync(SaleOrderQueryCondition condition, CancellationToken cancellationToken = default)
        {
            var orders = await _saleOrderService.GetListAsync(condition);
            return orders.GroupBy(t => t.DoBillDate.Date)
                .Select(g => new OrderDateSummaryDto { Date = g.Key, TotalAmount = g.Sum(t => t.TotalAmount) })
                .OrderByDescending(t => t.Date)
                .ToList();
        }

        /// <summary>
        /// 保存草稿：同一客户、经销商只保留一份草稿
        /// </summary>
        public async Task<SaleOrderQueryRetDto> SaveSaleOrderDraftAsync(SaleOrderCreateOrUpdateDto dto, CancellationToken cancellationToken = default)
        {
            var order = new SaleOrderEntity { Id = _snowflake.Next(), CreateUserId = dto.CreateUserId, CreateUserName = dto.CreateUserName };
            var details = await FillAsync(order, dto);
            var draft = new SaleOrderDraftEntity
            {
                Id = order.Id,
                IsValid = true,
                State = EntityState.Added,
                CreateTime = DateTime.Now,
                ModifyTime = DateTime.Now,
                CompanyId = order.CompanyId,
                DistributorId = order.DistributorId,
                DistributorContractId = order.DistributorContractId,
                CompBranchId = order.CompBranchId,
                CompBranchName = order.CompBranchName,
                DoBillDate = order.DoBillDate,
                ICBillDate = order.ICBillDate ?? order.DoBillDate,
                TotalAmount = order.TotalAmount,
                TotalProdCategoryQty = order.TotalProdCategoryQty,
                CustId = order.CustId,
                CustName = order.CustName,
                CustBussLineId = order.CustBussLineId,
                BillTypeSubId = order.BillTypeSubId,
                BillTypeSubName = order.BillTypeSubName,
                SaleTypeId = order.SaleTypeId,
                SaleTypeName = order.SaleTypeName,
                SourceSysTypeId = order.SourceSysTypeId,
                DeliverAddr = order.DeliverAddr,
                DeliverContact = order.DeliverContact,
                DelId = order.DelId,
                CostDiscountAmount = order.CostDiscountAmount,
                CostDiscountRemark = order.CostDiscountRemark,
                Remark = order.Remark,
                EmpId = order.EmpId,
                AddressId = order.AddressId,
                SettleCustId = order.SettleCustId,
                CreateUserId = order.CreateUserId,
                CreateUserName = order.CreateUserName,
            };
            var draftDetails = details.Select(d => new SaleOrderDraftDetailEntity
            {
                Id = _snowflake.Next(),
                BillId = draft.Id,
                SNo = d.SNo,
                WareHouseId = d.WareHouseId,
                WareHouseName = d.WareHouseName,
                ProdId = d.ProdId,
                ProdCode = d.ProdCode,
                ItemTypeId = d.ItemTypeId,
                Quantity = d.Quantity,
                Price = d.Price,
                UnitId = d.UnitId,
                DiscountAmount = d.DiscountAmount,
                Remark = d.Remark,
                IsValid = true,
            }).ToList();
            await _context.RunInTransactionAsync(conn =>
            {
                var oldIds = conn.Table<SaleOrderDraftEntity>().Where(t => t.CustId == draft.CustId && t.DistributorId == draft.DistributorId).ToList().Select(t => t.Id).ToList();
                foreach (var oldId in oldIds)
                {
                    conn.Table<SaleOrderDraftDetailEntity>().Delete(t => t.BillId == oldId);
                    conn.Delete<SaleOrderDraftEntity>(oldId);
                }
                conn.Insert(draft);
                conn.InsertAll(draftDetails);
            });
            return ToQueryDto(order);
        }

        public async Task<SaleOrderEditRetDto> GetSaleOrderDraftInfo(BillDraftQueryDto dto)
        {
            var custId = dto.CustId;
            var distributorId = dto.DistributionId;
            var draft = await _saleOrderDraftService.GetEntityAsync(query => query
                .Where(t => t.CustId == custId)
                .WhereIf(distributorId > 0, t => t.DistributorId == distributorId)
                .OrderByDescending(t => t.ModifyTime));
            if (draft == null) return null;
            var draftDetails = await _saleOrderDraftDetailService.GetEntitiesAsync(query => query.Where(t => t.BillId == draft.Id).OrderBy(t => t.SNo));
            var order = new SaleOrderEntity
            {
                Id = draft.Id,
                CompanyId = draft.CompanyId,
                DistributorId = draft.DistributorId,
                DistributorContractId = draft.DistributorContractId,
                CompBranchId = draft.CompBranchId,
                CompBranchName = draft.CompBranchName,
                DoBillDate = draft.DoBillDate,
                ICBillDate = draft.ICBillDate,
                TotalAmount = draft.TotalAmount,
                CustId = draft.CustId,
                CustName = draft.CustName,
                CustBussLineId = draft.CustBussLineId,
                BillTypeSubId = draft.BillTypeSubId,
                BillTypeSubName = draft.BillTypeSubName,
                SaleTypeId = draft.SaleTypeId,
                SaleTypeName = draft.SaleTypeName,
                SourceSysTypeId = draft.SourceSysTypeId,
                DeliverAddr = draft.DeliverAddr,
                DeliverContact = draft.DeliverContact,
                DelId = draft.DelId,
                CostDiscountAmount = draft.CostDiscountAmount,
                CostDiscountRemark = draft.CostDiscountRemark,
                Remark = draft.Remark,
                EmpId = draft.EmpId,
                AddressId = draft.AddressId,
                SettleCustId = draft.SettleCustId,
                StatusId = draft.StatusId,
                StatusName = draft.StatusName,
            };
            var details = draftDetails.Select(d => new SaleOrderDetailEntity
            {
                Id = d.Id,
                BillId = d.BillId,
                SNo = d.SNo,
                WareHouseId = d.WareHouseId,
                WareHouseName = d.WareHouseName,
                ProdId = d.ProdId,
                ProdCode = d.ProdCode,
                ProdName = d.ProdName,
                ItemTypeId = d.ItemTypeId,
                Quantity = d.Quantity,
                Price = d.Price,
                UnitId = d.UnitId,
                UnitName = d.UnitName,
                DiscountAmount = d.DiscountAmount,
                Amount = d.Quantity * d.Price - d.DiscountAmount,
                Remark = d.Remark,
            }).ToList();
            return ToEditDto(order, details);
        }

        public async Task<PrintBillDto> QueryPrintDatasAsync(long billId)
        {
            billId = await _idAppService.GetLatestIdAsync(billId, OfflineModule.SaleOrder);
            PrintBillDto result = null;
            await _context.RunInTransactionAsync(conn =>
            {
                var bill = conn.GetEntity<SaleOrderEntity>(billId);
                if (bill == null)
                    throw new CaltaRo1Exception("数据不存在");
                var company = conn.GetEntity<CompanyEntity>(bill.CompanyId);
                var cust = conn.GetEntity<CustomerEntity>(bill.CustId);
                var emp = conn.GetEntity<EmployeeEntity>(bill.EmpId);
                var branch = conn.GetEntity<BranchEntity>(bill.CompBranchId);
                var details = conn.GetEntities<SaleOrderDetailEntity>(r => r.Where(p => p.BillId == billId));
                result = new PrintBillDto
                {
                    BillDate = bill.DoBillDate.ToString("yyyy-MM-dd"),
                    CompanyName = company?.Name,
                    CompanyAddress = branch?.Address,
                    Phone = branch?.Telephone,
                    CreatorName = bill.CreateUserName,
                    CreatorPhone = emp?.MobilePhone,
                    CustomerName = cust?.Name ?? bill.CustName,
                    CustomerAddress = bill.DeliverAddr,
                    Remark = bill.Remark,
                    BillTypeSubName = bill.BillTypeSubName,
                    SaleTypeName = bill.SaleTypeName,
                    TotalMoeny = bill.TotalAmount.ToString(),
                    SourceSysTypeId = !string.IsNullOrEmpty(bill.SourceSysTypeId) ? Convert.ToInt64(bill.SourceSysTypeId) : (long)SourceSysTypeEnum.Mobile,
                    Products = details?.Select(r => new PrintProductDto
                    {
                        BarCode = r.ProdMinBarCode,
                        Name = r.ProdName,
                        Quantity = r.Quantity.ToString(),
                        SubtotalMoney = (r.Quantity * r.Price).ToString(),
                        UnitName = r.UnitName,
                        UnitPrice = r.Price.ToString(),
                        OrderItemType = (OrderItemType)(int)r.ItemTypeId
                    }).ToList()
                };
            });
            return result;
        }

        /// <summary>
        /// 把请求写入订单头，按客户与户头补齐公司、经销商与名称，并生成明细与合计
        /// </summary>
        private async Task<List<SaleOrderDetailEntity>> FillAsync(SaleOrderEntity order, SaleOrderCreateOrUpdateDto dto)
        {
            var customer = await _customerService.GetEntityAsync(dto.CustId ?? 0);
            if (customer == null)
            {
                throw new CaltaRo1Exception("客户不存在");
            }
            var branchId = (dto.CompBranchId ?? dto.BranchId ?? 0) > 0 ? (dto.CompBranchId ?? dto.BranchId).Value : customer.BranchId;
            var branch = await _branchService.GetEntityAsync(branchId);
            if (branch is { IsValid: false })
            {
                throw new CaltaRo1Exception($"户头{branch.Name}（{branch.Code}）被已被禁用。");
            }
            var billType = await _context.Table<BillTypeSubEntity>().FirstOrDefaultAsync(t => t.Id == dto.BillTypeSubId);
            var saleType = await _lovValueService.GetAsync("SaleType", dto.SaleTypeId);
            var delivery = await _context.Table<DeliveryTypeEntity>().FirstOrDefaultAsync(t => t.Code == dto.DelId);

            order.CompanyId = branch?.CompanyId ?? dto.CompanyId ?? 0;
            order.DistributorId = branch?.DistributorId ?? dto.DistributorId ?? 0;
            order.DistributorContractId = branch?.DistributorContractId ?? dto.DistributorContractId ?? 0;
            order.CompBranchId = branchId;
            order.CompBranchName = branch?.Name;
            order.CustId = customer.Id;
            order.CustName = customer.Name;
            order.CustBussLineId = customer.BussLineId;
            order.DoBillDate = dto.DoBillDate ?? DateTime.Today;
            order.ICBillDate = dto.ICBillDate;
            order.BillTypeSubId = dto.BillTypeSubId ?? 0;
            order.BillTypeSubName = billType?.Name;
            order.SaleTypeId = dto.SaleTypeId;
            order.SaleTypeName = saleType?.Name;
            order.SourceSysTypeId = (dto.SourceSysTypeId ?? (long)SourceSysTypeEnum.Mobile).ToString();
            order.DelId = dto.DelId;
            order.DeliverName = delivery?.Name;
            order.DeliverAddr = dto.DeliverAddr;
            order.DeliverContact = dto.DeliverContact;
            order.AddressId = dto.AddressId;
            order.EmpId = dto.EmpId ?? 0;
            order.SettleCustId = dto.SettleCustId ?? customer.Id;
            order.CostDiscountAmount = dto.CostDiscountAmount ?? 0;
            order.CostDiscountRemark = dto.CostDiscountRemark;
            order.Remark = dto.Remark;
            order.PriceApprovalContent = dto.PriceApprovalContent;
            order.SaleOrderExt = dto.SaleOrderExt;

            var sno = 1;
            var details = (dto.SaleOrderDetls ?? new List<SaleOrderDetlCreateOrUpdateDto>()).Select(d => new SaleOrderDetailEntity
            {
                Id = _snowflake.Next(),
                BillId = order.Id,
                SNo = sno++,
                WareHouseId = d.WareHouseId,
                WareHouseName = d.WareHouseName,
                ProdId = d.ProdId,
                ProdCode = d.ProdCode,
                ItemTypeId = d.ItemTypeId,
                Price = d.Price,
                PriceType = d.PriceType,
                UnitId = d.UnitId,
                Quantity = d.Quantity,
                MinUnitQty = d.MinUnitQty ?? 0,
                BaseUnitQty = d.BaseUnitQty ?? 0,
                DiscountAmount = d.DiscountAmount ?? 0,
                Amount = d.Amount ?? d.Quantity * d.Price - (d.DiscountAmount ?? 0),
                Remark = d.Remark,
                IsSelectedGift = d.IsSelectedGift,
                DetailExt = d.DetailExt,
                DetailPriceApproval = d.DetailPriceApproval,
                IsValid = true,
                State = EntityState.Added,
            }).ToList();
            order.TotalAmount = dto.TotalAmount ?? details.Sum(d => d.Amount);
            order.TotalProdCategoryQty = details.Select(d => d.ProdId).Distinct().Count();
            return details;
        }

        private static SaleOrderEditRetDto ToEditDto(SaleOrderEntity order, List<SaleOrderDetailEntity> details)
        {
            return new SaleOrderEditRetDto
            {
                Id = order.Id,
                IsValid = order.IsValid,
                BillNo = order.BillNo,
                BillTypeSubId = order.BillTypeSubId,
                BillTypeSubName = order.BillTypeSubName,
                CompanyId = order.CompanyId,
                DistributorId = order.DistributorId,
                DistributorContractId = order.DistributorContractId,
                CompBranchId = order.CompBranchId,
                CompBranchName = order.CompBranchName,
                CustId = order.CustId,
                CustName = order.CustName,
                CustBussLineId = order.CustBussLineId ?? 0,
                EmpId = order.EmpId,
                EmpName = order.EmpName,
                DelId = order.DelId,
                DeliverName = order.DeliverName,
                SaleTypeId = order.SaleTypeId,
                SaleTypeName = order.SaleTypeName,
                ICBillDate = order.ICBillDate ?? order.DoBillDate,
                DoBillDate = order.DoBillDate,
                DeliverContact = order.DeliverContact,
                DeliverAddr = order.DeliverAddr,
                AddressId = order.AddressId ?? 0,
                StatusId = order.StatusId,
                StatusName = order.StatusName,
                SourceSysTypeId = order.SourceSysTypeId,
                Remark = order.Remark,
                TotalAmount = order.TotalAmount,
                PayableAmount = order.TotalAmount - order.CostDiscountAmount,
                CostDiscountAmount = order.CostDiscountAmount,
                CostDiscountRemark = order.CostDiscountRemark,
                SaleOrderExt = order.SaleOrderExt,
                SettleCustId = order.SettleCustId,
                SaleOrderDetls = details.Select(d => new SaleOrderDetlEditRetDto
                {
                    Id = d.Id,
                    BillId = d.BillId,
                    WareHouseId = d.WareHouseId,
                    WareHouseName = d.WareHouseName,
                    ProdId = d.ProdId,
                    ProdCode = d.ProdCode,
                    ProdName = d.ProdName,
                    ProdSpecName = d.ProdSpecName,
                    ItemTypeId = d.ItemTypeId,
                    Price = d.Price,
                    PriceType = d.PriceType,
                    UnitId = d.UnitId,
                    UnitName = d.UnitName,
                    Quantity = d.Quantity,
                    RemainQty = d.RemainQty,
                    Amount = d.Amount,
                    MinUnitQty = d.MinUnitQty,
                    BaseUnitQty = d.BaseUnitQty,
                    DiscountAmount = d.DiscountAmount,
                    PayableAmount = d.Amount,
                    Remark = d.Remark,
                    ProdPhotoUrl = d.ProdPhotoUrl,
                    ProdPhotoFullUrl = d.ProdPhotoFullUrl,
                    IsSelectedGift = d.IsSelectedGift,
                    DetailExt = d.DetailExt,
                    DetailPriceApproval = d.DetailPriceApproval,
                }).ToList()
            };
        }

        private static SaleOrderMobileDetlRetDto ToMobileDetail(SaleOrderDetailEntity d)
        {
            return new SaleOrderMobileDetlRetDto
            {
                BillId = d.BillId,
                SNo = d.SNo,
                WareHouseId = d.WareHouseId,
                WareHouseName = d.WareHouseName,
                ProdId = d.ProdId,
                ProdCode = d.ProdCode,
                ProdName = d.ProdName,
                ItemTypeId = d.ItemTypeId,
                IsGiven = d.IsGiven,
                ProdBarCode = d.ProdBarCode,
                ProdMinBarCode = d.ProdMinBarCode,
                Quantity = d.Quantity,
                MinUnitQty = d.MinUnitQty,
                BaseUnitQty = d.BaseUnitQty,
                Price = d.Price,
                PriceType = d.PriceType,
                ProdSpecId = d.ProdSpecId,
                ProdSpecName = d.ProdSpecName,
                UnitId = d.UnitId,
                UnitName = d.UnitName,
                ProdPhotoUrl = d.ProdPhotoUrl,
                ProdPhotoFullUrl = d.ProdPhotoFullUrl,
                DiscountAmount = d.DiscountAmount,
                IsSelectedGift = d.IsSelectedGift,
                DetailExt = d.DetailExt,
                DetailPriceApproval = d.DetailPriceApproval,
            };
        }

        private static SaleOrderMobileHeaderRetDto ToHeaderDto(SaleOrderEntity order)
        {
            return new SaleOrderMobileHeaderRetDto
            {
                Id = order.Id,
                BillNo = order.BillNo,
                DoBillDate = order.DoBillDate,
                ICBillDate = order.ICBillDate ?? order.DoBillDate,
                TotalAmount = order.TotalAmount,
                DistributorId = order.DistributorId,
                CustId = order.CustId,
                CustName = order.CustName,
                CustBussLineId = order.CustBussLineId ?? 0,
                StatusId = order.StatusId,
                StatusName = order.StatusName,
                SaleTypeId = order.SaleTypeId,
                SaleTypeName = order.SaleTypeName,
                DeliverAddr = order.DeliverAddr,
                DeliverName = order.DeliverName,
                DeliverContact = order.DeliverContact,
                BillTypeSubId = order.BillTypeSubId,
                BillTypeSubName = order.BillTypeSubName,
                SourceSysTypeId = order.SourceSysTypeId,
                CreateUserId = order.CreateUserId,
                CreateUserName = order.CreateUserName,
                CostDiscountAmount = order.CostDiscountAmount,
                CostDiscountRemark = order.CostDiscountRemark,
                ReceiptAmount = order.ReceiptAmount,
                SaleOrderExt = order.SaleOrderExt,
            };
        }

        private static SaleOrderQueryRetDto ToQueryDto(SaleOrderEntity order)
        {
            return new SaleOrderQueryRetDto
            {
                Id = order.Id,
                IsValid = order.IsValid,
                BillNo = order.BillNo,
                BillTypeSubId = order.BillTypeSubId,
                BillTypeSubName = order.BillTypeSubName,
                CompanyId = order.CompanyId,
                DistributorId = order.DistributorId,
                DistributorContractId = order.DistributorContractId,
                CompBranchId = order.CompBranchId,
                CompBranchName = order.CompBranchName,
                CustId = order.CustId,
                CustName = order.CustName,
                EmpId = order.EmpId,
                DelId = order.DelId,
                DeliverAddr = order.DeliverAddr,
                DeliverContact = order.DeliverContact,
                ICBillDate = order.ICBillDate,
                DoBillDate = order.DoBillDate,
                SaleTypeId = order.SaleTypeId,
                SourceSysTypeId = order.SourceSysTypeId,
                StatusId = order.StatusId,
                StatusName = order.StatusName,
                TotalAmount = order.TotalAmount,
                PayableAmount = order.TotalAmount - order.CostDiscountAmount,
                CostDiscountAmount = order.CostDiscountAmount,
                CostDiscountRemark = order.CostDiscountRemark,
                Remark = order.Remark,
            };
        }
    }
}
