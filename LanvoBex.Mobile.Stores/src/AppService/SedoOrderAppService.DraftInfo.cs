/*
 * Loads one saved marketing-order draft and turns it into an edit DTO, all within a single SQLite
 * connection callback. It picks the draft matching the optional filters, then reads the customer's
 * addresses, the salespeople linked to that customer, the draft's valid detail lines with their
 * batch rows, the status-log entries and an extension record. The result is built inside the
 * callback and returned once the callback finishes.
 */
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Common.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Inventory;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Helpers;
using Newtonsoft.Json;
using SQLite;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LanvoBex.Mobile.Stores.AppService
{
    /// <summary>
    /// 营销订单服务
    /// </summary>
    public partial class SedoOrderAppService
    {
        /// <summary>
        /// 获取草稿详情
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public SeDoEditRetDto GetDraftInfo(BillDraftQueryDto condition)
        {
            // Assigned inside the connection callback and returned after it completes.
            SeDoEditRetDto result = null;
            SQLiteConnectionExtension.Conn(conn =>
            {
                // The draft stores SourceSysTypeId as text, so the enum's integer value is
                // compared as a string. For example, a source type whose value is 2 matches "2". A
                // null SourceType leaves this null and skips that filter.
                var querySysType = condition.SourceType == null ? null : ((int)condition.SourceType).ToString();
                // 获取草稿
                var sedoOrderDraft = conn.GetEntity<SedoOrderDraftEntity>(query =>
                {
                    // Each filter applies only when its condition value is positive or non-empty.
                    // Zero or null values add no filter, so a condition with no values matches
                    // drafts of any customer.
                    query = query.WhereIf(condition.CustId > 0, r => r.CustId == condition.CustId)
                    .WhereIf(condition.BussLineId > 0, r => r.CustBussLineId == condition.BussLineId)
                    .WhereIf(condition.DistributionId > 0, r => r.DistributorId == condition.DistributionId)
                    .WhereIf(!string.IsNullOrEmpty(querySysType), r => r.SourceSysTypeId == querySysType);

                    // Sorting by descending Id puts the matching draft with the highest Id first.
                    query = query.OrderByDescending(x => x.Id);

                    return query;
                });
                // With no matching draft the method throws instead of returning a null result.
                if (sedoOrderDraft == null)
                {
                    throw new DataNotFoundException("草稿不存在");
                }
                // 获取客户地址
                var custContacts = conn.GetEntities<CustomerAddressEntity>(query =>
                {
                    return query.Where(r => r.CustId == sedoOrderDraft.CustId);
                }).Select(Helpers.Mappers.ToCustomerContactCreateOrUpdateDto).ToList();
                // 获取客户业务员数据
                var empRels = conn.GetEntities<CustomerEmployeeRelEntity>(query =>
                {
                    return query.Where(x => x.CustId == sedoOrderDraft.CustId);
                });
                // 查询员工数据
                var empIds = empRels.Select(x => x.EmpId).Distinct().ToList();
                // The employee lookup uses the distinct Ids, so a salesperson linked more than
                // once is read only once.
                var emps = conn.GetEntitiesByIds<EmployeeEntity>(empIds);
                // Starts as an empty list, so callers get an empty collection rather than null
                // when no employees are found.
                var custEmpRels = new List<CustomerEmployeeRelCreateOrUpdateDto>();
                if (emps != null && emps.Any())
                {
                    // One DTO per relation row. A relation whose employee was not returned passes
                    // null to the mapper for that row.
                    custEmpRels = empRels.Select(item => Mappers.ToCustomerEmployeeRelCreateOrUpdateDto(item, emps.FirstOrDefault(x => x.Id == item.EmpId))).ToList();
                }
                // 组装草稿详情SQL
                var sql = new StringBuilder("select detail.* from sedo_order_draft_detail as detail");
                // Positional parameters must match the order of the ? placeholders: draft Id
                // first, then the valid flag.
                var paras = new object[] { sedoOrderDraft.Id, (int)IsValid.Valid };
                if(condition.ChannelTypeId > 0)
                {
                    // Keeps only lines whose product has no channel type (null or 0) or the
                    // requested one. Lines with no product row are dropped by the inner join.
                    sql.Append(" join product on product.Id = detail.ProdId and (product.CustChannelTypeId isnull or product.CustChannelTypeId is 0 or" +
                        " product.CustChannelTypeId = ?)");
                    // The join's placeholder comes before the WHERE placeholders, so the channel
                    // type has to be first in the rebuilt array.
                    paras = new object[] { condition.ChannelTypeId.Value, sedoOrderDraft.Id, (int)IsValid.Valid };
                }
                
                sql.Append(" where detail.BillId = ? and detail.IsValid = ?");
                // 获取详情
                var details = conn.Query<SedoOrderDraftDetailEntity>(sql.ToString(), paras).ToList();
                // These Ids limit the batch query to the selected detail lines only.
                var detailIds = details.Select(detail => detail.Id).ToList();
                // 查询批次信息
                var batchList = _batchDetailAppService.QueryByDetailIds(conn, detailIds).GroupBy(batch => batch.BillDetailId).ToDictionary(batch => batch.FirstOrDefault().BillDetailId);
                // Amount is recomputed from price times quantity rather than copied: price 2.5
                // with quantity 4 gives 10. ItemTypeName, MinUintId and Units are left empty or
                // zero. BatchDetails is null for lines without batch rows.
                var seDoDetls = details.Select(r => new SeDoDetlEditRetDto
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
                }).ToList();
                // 获取营销单打印记录
                var printLogEntities = conn.GetEntities<SedoOrderStatusLogEntity>(query =>
                {
                    // Only valid log rows are kept, so entries marked invalid never reach
                    // SeDoPrintLogs.
                    query = query.Where(r => r.IsValid);
                    // Log entries are matched on the draft's own Id, not on its OrderId.
                    query = query.Where(r => r.BillId == sedoOrderDraft.Id);
                    return query;
                });
                // Only the identifying, creator and remark fields are carried over from each log
                // row.
                var printLogs = printLogEntities.Select(r => new SeDoPrintLogDto
                {
                    BillId = r.BillId,
                    BillNo = r.BillNo,
                    CompanyId = r.CompanyId,
                    CreateTime = r.CreateTime,
                    CreateUserId = r.CreateUserId,
                    CreateUserName = r.CreateUserName,
                    Remark = r.Remark,
                }).ToList();
                // Nullable draft fields (AddressId, CustBussLineId, DeliveryCost) become 0 when
                // empty. Lists built above are attached as they are, so an empty detail or log
                // query yields empty lists.
                result = new SeDoEditRetDto
                {
                    Id = sedoOrderDraft.Id,
                    AddressId = sedoOrderDraft.AddressId ?? 0,
                    BillNo = sedoOrderDraft.BillNo,
                    BillTypeSubId = sedoOrderDraft.BillTypeSubId,
                    BillTypeSubName = sedoOrderDraft.BillTypeSubName,
                    CompanyId = sedoOrderDraft.CompanyId,
                    CompBranchId = sedoOrderDraft.CompBranchId,
                    CustBussLineId = sedoOrderDraft.CustBussLineId ?? 0,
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
                    DeliveryCost = sedoOrderDraft.DeliveryCost ?? 0,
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
                    SeDoDetls = seDoDetls,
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
                    Priority = sedoOrderDraft.Priority,
                };
                // Looks up the extension for this single draft Id. The null-conditional and
                // FirstOrDefault leave SedoExt null when the lookup returns null or an empty list.
                result.SedoExt = _sedoExtAppService.FindByBill(conn, new List<long> { result.Id })?.FirstOrDefault();
            });
            // Holds the DTO built inside the callback, since the not-found case throws earlier.
            return result;
        }
    }
}
