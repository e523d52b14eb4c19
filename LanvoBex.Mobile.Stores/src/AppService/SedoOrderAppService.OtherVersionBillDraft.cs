/*
 * Loads the newest saved sales order draft that matches a customer, business line, distributor and
 * source system type, and builds it into one edit DTO. All reads run inside a single
 * SqlFactory.WithExecute connection callback. The callback reads the draft header first, because
 * every later query is keyed on its Id or CustId. It then reads the customer's addresses and
 * employee relations, the draft's valid detail lines with their batch rows and purchase extension
 * rows, and the draft's valid status logs. These are combined into a SeDoEditRetDto, and the
 * order-level extension is attached last; a missing draft raises DataNotFoundException inside the
 * callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using EzPinyin;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Helpers;
using SQLite;

namespace LanvoBex.Mobile.Stores.AppService
{
    /// <summary>
    /// 销售订单服务 V2
    /// </summary>
    public partial class SedoOrderAppService
    {
        #region queries

        /// <summary>
        /// 获取订单草稿
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public SeDoEditRetDto GetBillDraft(BillDraftQueryDto condition)
        {
            // Assigned only inside the callback, so the method returns whatever the callback set.
            SeDoEditRetDto result = null;

            // The source type enum is compared as the text of its numeric value because
            // SourceSysTypeId holds a string; for example, a value of 3 becomes "3", and a null
            // SourceType leaves the filter comparing against null.
            string querySysType = condition.SourceType == null ? null : ((long)condition.SourceType).ToString();

            SqlFactory.WithExecute((conn) =>
            {
                // Ordering by descending Id means that, when several drafts share the same four
                // keys, the one with the highest Id is read.
                var sedoOrderDraft = conn.GetEntity<SedoOrderDraftEntity>(query => query
                    .Where(r => r.CustId == condition.CustId)
                    .Where(r => r.CustBussLineId == condition.BussLineId)
                    .Where(r => r.DistributorId == condition.DistributionId)
                    .Where(r => r.SourceSysTypeId == querySysType)
                    .OrderByDescending(x => x.Id));

                // Every later query depends on the draft's Id or CustId, so the method stops here
                // when no draft matches.
                if (sedoOrderDraft is null)
                {
                    throw new DataNotFoundException("草稿不存在");
                }

                // The draft's CustId was matched against condition.CustId above, so these are the
                // requested customer's addresses.
                var addresses = conn.GetEntities<CustomerAddressEntity>(query => query
                    .Where(r => r.CustId == sedoOrderDraft.CustId));

                var custContacts = addresses.Select(Mappers.ToCustomerContactCreateOrUpdateDto).ToList();

                var orgCustEmpRels = conn.GetEntities<CustomerEmployeeRelEntity>(query => query
                    .Where(x => x.CustId == sedoOrderDraft.CustId));

                //客户对应员工信息
                var empIds = orgCustEmpRels.Select(x => x.EmpId).Distinct().ToList();
                // Employees are fetched once for the distinct ids, so a customer linked to the
                // same employee twice causes only one lookup.
                var emps = conn.GetEntitiesByIds<EmployeeEntity>(empIds);

                var custEmpRels = new List<CustomerEmployeeRelCreateOrUpdateDto>();
                // If no employee rows are found, custEmpRels stays an empty list even when
                // relation rows exist.
                if (emps != null && emps.Any())
                {
                    // Each relation is paired with its employee by Id; a relation whose employee
                    // was not returned gets null for the employee.
                    custEmpRels = orgCustEmpRels.Select(item => Mappers.ToCustomerEmployeeRelCreateOrUpdateDto(item, emps.FirstOrDefault(x => x.Id == item.EmpId))).ToList();
                }

                //订单详情
                var query = new StringBuilder("select detail.* from sedo_order_draft_detail as detail");
                // Values bind positionally to the two ? placeholders: the draft Id first, then 1
                // for IsValid, so only valid lines of this draft are read.
                var param = new object[]
                {
                    sedoOrderDraft.Id,
                    1
                };
                query.Append(" where detail.BillId = ? and detail.IsValid = ?");

                var details = conn.Query<SedoOrderDraftDetailEntity>(query.ToString(), param).ToList();
                var detailIds = details.Select(detail => detail.Id).ToList();
                // Batch rows are grouped by BillDetailId and keyed by it, so each detail line maps
                // to all of its batch rows.
                var batchList = _batchDetailAppService.QueryByDetailIds(conn, detailIds).GroupBy(batch => batch.BillDetailId).ToDictionary(batch => batch.FirstOrDefault().BillDetailId);

                Dictionary<long, SedoPurchaseOrderDto> detailExts = null;

                // The extension query is skipped when there are no detail lines, and detailExts
                // then stays null, which the ?. below handles.
                if (detailIds.Count > 0)
                {
                    // ToDictionary keys on SedoDetailId, so at most one extension row per detail
                    // line is expected here.
                    detailExts = conn.Table<SedoDetailExtEntity>().Where(d => detailIds.Contains(d.SedoDetailId)).Select((d) => d.Dto()).ToDictionary(d => d.SedoDetailId);
                }

                // This one variable is reused as the out target for every line; DetailExt is set
                // before PurchasePrice in the initializer, so PurchasePrice reads that same line's
                // extension.
                SedoPurchaseOrderDto detailExt = null;

                // Amount is recomputed from Price × Quantity rather than read from the stored
                // line; for example, 2.5 × 4 gives 10. ItemTypeName, MinUintId and Units are left
                // at empty or zero values. BatchDetails is null for lines with no batch rows, and
                // PurchasePrice falls back to 0 when a line has no extension, while a line whose
                // extension has PurchasePrice 12.5 gets 12.5.
                var detail = details.Select(r => new SeDoDetlEditRetDto
                {
                    Id = r.Id,
                    BillId = r.BillId,
                    Amount = r.Price * r.Quantity,
                    DiscountAmount = r.DiscountAmount,
                    GiveAmount = r.GiveAmount,
                    ItemTypeId = r.ItemTypeId,
                    ItemTypeName = "",
                    MinUintId = 0,
                    MinUnitName = r.MinUnitName,
                    MinUnitQty = r.MinUnitQty,
                    NoTaxPrice = r.NoTaxPrice,
                    NoTaxAmount = r.NoTaxAmount,
                    Price = r.Price,
                    PriceType = r.PriceType,
                    ProdCode = r.ProdCode,
                    ProdId = r.ProdId,
                    ProdName = r.ProdName,
                    ProdPhotoFullUrl = r.ProdPhotoFullUrl,
                    ProdPhotoUrl = r.ProdPhotoUrl,
                    ProdSpecName = r.ProdSpecName,
                    Quantity = r.Quantity,
                    Remark = r.Remark,
                    TaxRateId = r.TaxRateId,
                    TaxRateName = r.TaxRateName,
                    UnitId = r.UnitId,
                    UnitName = r.UnitName,
                    Units = new List<ProductUnitItemDto>(),
                    UsableQty = r.UsableQty,
                    WareHouseId = r.WareHouseId,
                    WareHouseName = r.WareHouseName,
                    Weight = r.Weight,
                    BindType = r.BindType,
                    RuleCode = r.RuleCode,
                    RuleType = r.RuleType,

                    BatchDetails = batchList.TryGetValue(r.Id, out var batch) ? batch.ToList() : null,
                    DetailExt = (detailExts?.TryGetValue(r.Id, out detailExt) ?? false) ? detailExt : null,
                    PurchasePrice = detailExt?.PurchasePrice ?? 0,
                    IsSelectedGift = r.IsSelectedGift
                }).ToList();

                // Only valid status log rows are read, and they are filtered by the draft's own
                // Id.
                var statusLogs = conn.GetEntities<SedoOrderStatusLogEntity>(query => query
                       .Where(r => r.IsValid)
                       .Where(r => r.BillId == sedoOrderDraft.Id));

                // Each status log row becomes one print log entry, carrying its bill, creator,
                // time and remark fields across.
                var printLogs = statusLogs
                 .Select(r => new SeDoPrintLogDto
                 {
                     BillId = r.BillId,
                     BillNo = r.BillNo,
                     CompanyId = r.CompanyId,
                     CreateTime = r.CreateTime,
                     CreateUserId = r.CreateUserId,
                     CreateUserName = r.CreateUserName,
                     Remark = r.Remark
                 }).ToList();

                // Nullable header fields such as AddressId, CustBussLineId and DeliveryCost become
                // 0 through GetValueOrDefault, so callers cannot tell an unset value from a stored
                // zero.
                result = new SeDoEditRetDto
                {
                    Id = sedoOrderDraft.Id,
                    AddressId = sedoOrderDraft.AddressId.GetValueOrDefault(),
                    BillNo = sedoOrderDraft.BillNo,
                    BillTypeSubId = sedoOrderDraft.BillTypeSubId,
                    BillTypeSubName = sedoOrderDraft.BillTypeSubName,
                    CompanyId = sedoOrderDraft.CompanyId,
                    CompBranchId = sedoOrderDraft.CompBranchId,
                    CustBussLineId = sedoOrderDraft.CustBussLineId.GetValueOrDefault(),
                    CompBranchName = sedoOrderDraft.CompBranchName,
                    CostDiscountAmount = sedoOrderDraft.CostDiscountAmount,
                    CostDiscountRemark = sedoOrderDraft.CostDiscountRemark,
                    CreateTime = sedoOrderDraft.CreateTime,
                    CreateUserId = sedoOrderDraft.CreateUserId,
                    CreateUserName = sedoOrderDraft.CreateUserName,
                    CustId = sedoOrderDraft.CustId,
                    CustName = sedoOrderDraft.CustName,
                    DeliverAddr = sedoOrderDraft.DeliverAddr,
                    DeliverContact = sedoOrderDraft.DeliverContact,
                    DeliverName = sedoOrderDraft.DeliverName,
                    DistributorContractId = sedoOrderDraft.DistributorContractId,
                    DeliveryCost = sedoOrderDraft.DeliveryCost.GetValueOrDefault(),
                    DistributorId = sedoOrderDraft.DistributorId,
                    DoBillDate = sedoOrderDraft.DoBillDate,
                    EmpId = sedoOrderDraft.EmpId,
                    EmpName = sedoOrderDraft.EmpName,
                    ICBillDate = sedoOrderDraft.ICBillDate,
                    IsValid = sedoOrderDraft.IsValid,
                    ModifyTime = sedoOrderDraft.ModifyTime,
                    OrderId = sedoOrderDraft.OrderId,
                    OrderNo = sedoOrderDraft.OrderNo,
                    Remark = sedoOrderDraft.Remark,
                    SaleTypeId = sedoOrderDraft.SaleTypeId,
                    SaleTypeName = sedoOrderDraft.SaleTypeName,
                    SeDoDetls = detail,
                    SeDoPrintLogs = printLogs,
                    CustContacts = custContacts,
                    CustEmpRels = custEmpRels,
                    SettleCustId = sedoOrderDraft.SettleCustId,
                    SourceSysTypeId = sedoOrderDraft.SourceSysTypeId,
                    StatusId = sedoOrderDraft.StatusId,
                    StatusName = sedoOrderDraft.StatusName,
                    TotalAmount = sedoOrderDraft.TotalAmount,
                    TotalBaseUnitQty = sedoOrderDraft.TotalBaseUnitQty,
                    TotalMinUnitQty = sedoOrderDraft.TotalMinUnitQty,
                    CollectionAmount = sedoOrderDraft.CollectionAmount,
                    Priority = sedoOrderDraft.Priority
                };

                // The extension lookup takes a list but is given only this draft's Id; SedoExt is
                // null when no extension is found.
                result.SedoExt = _sedoExtAppService.FindByBill(conn, new List<long> { result.Id })?.FirstOrDefault();
            });

            // The result is read after WithExecute returns, once the callback has assigned it.
            return result;
        }

        #endregion
    }
}
