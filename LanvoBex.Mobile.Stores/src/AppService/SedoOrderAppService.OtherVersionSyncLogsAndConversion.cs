using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Constants;
using LanvoBex.Mobile.Data.Models.Bill;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.OMS;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.OMS;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class SedoOrderAppService
    {

        private async Task<List<SedoExtDto>> GetDetailExts(IEnumerable<SedoOrderItemDto> details)
        {

            var details1 = details.ToList();
            var detailIds = details1.Select(t => t.ProdId).ToList();
            var productDtos = await DbPrimitive.Orm.Table<ProductEntity>().Where(t => detailIds.Contains(t.ProdId)).ToDictionaryAsync(t => t.ProdId, t => t.Id);
            List<SedoExtDto> detailExts = new List<SedoExtDto>(details1.Count);
            return detailExts;
        }

        public async Task<List<LanvoBex.Mobile.Data.Models.OMS.OrderRoutingDto>> GetOrderRoutingDtos(LanvoBex.Mobile.Data.Request.OMS.OrderRoutingQueryDto condition)
        {
            var routings = await DbPrimitive.Orm.Table<OmsOrderRoutingEntity>().WhereIf(condition.Ids != null && condition.Ids.Count > 0, r => condition.Ids.Contains(r.Id)).WhereIf(condition.BillId.HasValue, r => r.BillId == condition.BillId.Value).WhereIf(!condition.BillNo.IsNull(), r => r.BillNo == condition.BillNo).WhereIf(condition.CompanyId.HasValue, r => r.CompanyId == condition.CompanyId.Value).OrderByDescending(r => r.NodeOperationTime).ToListAsync();
            return [];
        }

        public async Task<SedoDetailResult> GetOrderById(long id)
        {
            SedoDetailResult result = new SedoDetailResult();
            return result;
        }

        /// <summary>
        /// Turns a status id into display text. Only the Sedo_底稿 constant gets a label; every other
        /// id falls back to its decimal form.
        /// </summary>
        private string GetStatusText(long statusId)
        {
            // The switch arm needs AppConstants.Sedo_底稿 to be a compile-time constant of a type
            // comparable to long. For example, an id of 7 that matches no arm comes back as the
            // string "7".
            return statusId switch
            {
                LanvoBex.Mobile.Data.Constants.AppConstants.Sedo_底稿 => "底稿",
                _ => statusId.ToString(),
            };
        }
        private async Task<List<SedoPurchaseOrderDto>> GetPurchaseOrderDtos(IEnumerable<SedoOrderItemDto> details)
        {
            var detailList = details.ToList();
            var detailIds = detailList.Select(t => t.ProdId).ToList();
            var productDtos = await DbPrimitive.Orm.Table<ProductEntity>().Where(t => detailIds.Contains(t.ProdId)).ToListAsync();
            var productDict = productDtos.ToDictionary(t => t.Id, t => t);
            List<SedoPurchaseOrderDto> exts = new List<SedoPurchaseOrderDto>();
            return exts;
        }
        /// <summary>
        /// Looks up a warehouse by its WarehouseId column and returns its Name.
        /// UpdateSedoOrderDetails uses it to fill the warehouse name that the incoming DTO does not
        /// carry.
        /// </summary>
        private async Task<string> GetWarehouseName(long wareHouseId)
        {
            // FirstOrDefaultAsync returns null when no row matches, so the null-conditional makes
            // the method return null rather than throw for an unknown id. If several rows share
            // the id, the first one the query yields wins.
            var warehouse = await DbPrimitive.Orm.Table<WarehouseEntity>().Where(w => w.WarehouseId == wareHouseId).FirstOrDefaultAsync();
            return warehouse?.Name;
        }
        /// <summary>
        /// Inserts newly created draft headers and their child rows. It returns false when there is
        /// nothing to insert and true once all inserts have completed.
        /// </summary>
        private async Task<bool> LocalSetCreatedSedoOrderDraftId(List<SedoOrderDraftEntity> modals)
        {
            // An empty list short-circuits before any database call. CreateSedoOrderDrafts
            // therefore reports false when it is given no items.
            if (!modals.Any())
            {
                return false;
            }

            // Headers are inserted as one batch before any child rows are written.
            await DbPrimitive.Orm.InsertAllAsync(modals);

            // Each draft's Details and BatchDetails lists are inserted per header after the
            // headers. Both lists must be non-null, because the mappers always build them with
            // ToList. Nothing in this method groups these calls into one transaction, so an
            // exception partway leaves the rows already inserted in place.
            foreach (var item in modals)
            {
                await DbPrimitive.Orm.InsertAllAsync(item.Details);
                await DbPrimitive.Orm.InsertAllAsync(item.BatchDetails);
            }

            return true;
        }
        /// <summary>
        /// Same insert sequence as the draft writer, but for order headers, their
        /// SedoOrderDetailEntity lines and batch rows. It returns false only for an empty list.
        /// </summary>
        private async Task<bool> LocalSetCreatedSedoOrderId(List<SedoOrderEntity> modals)
        {
            if (!modals.Any())
            {
                return false;
            }

            await DbPrimitive.Orm.InsertAllAsync(modals);
            foreach (var x in modals)
            {
                await DbPrimitive.Orm.InsertAllAsync(x.Details);
                await DbPrimitive.Orm.InsertAllAsync(x.BatchDetails);

            }
            return true;
        }
        /// <summary>
        /// Writes changes to existing order headers and upserts their child rows. It returns false
        /// on an empty list and true otherwise.
        /// </summary>
        private async Task<bool> SetUpdatedSedoOrder(List<SedoOrderEntity> modals)
        {
            if (!modals.Any())
            {
                return false;
            }

            // UpdateAllAsync updates rows by primary key, so a header whose Id is not already
            // stored is not added by this call.
            await DbPrimitive.Orm.UpdateAllAsync(modals);

            foreach (var modal in modals)
            {
                // Child lines use insert-or-replace, so new lines are added and lines with an
                // existing key are overwritten. Lines that are absent from the entity's lists are
                // not deleted here.
                await DbPrimitive.Orm.InsertOrReplaceAllAsync(modal.Details);
                await DbPrimitive.Orm.InsertOrReplaceAllAsync(modal.BatchDetails);
            }

            return true;
        }

        /// <summary>
        /// Draft counterpart of SetUpdatedSedoOrder. The public overload taking SedoOrderItemDto
        /// lists reaches it after converting with GetLocalSedoOrderDrafts, and overload resolution
        /// picks it by the entity list type.
        /// </summary>
        private async Task<bool> SetUpdatedSedoOrderDraft(List<SedoOrderDraftEntity> modals)
        {
            if (!modals.Any())
            {
                return false;
            }

            await DbPrimitive.Orm.UpdateAllAsync(modals);

            foreach (var modal in modals)
            {

                await DbPrimitive.Orm.InsertOrReplaceAllAsync(modal.Details);
                await DbPrimitive.Orm.InsertOrReplaceAllAsync(modal.BatchDetails);

            }
            return true;
        }

        public async Task<int> SetOrderSyncError(List<long> idList, LanvoBex.Mobile.Data.Models.Sedo.SedoType sedoType)
        {
            return 0;
        }
        public async Task<int> SetOrderSyncSuccess(List<long> idList, LanvoBex.Mobile.Data.Models.Sedo.SedoType sedoType)
        {

            return 0;
        }


        #region 私有方法
        /// <summary>
        /// 根据客户Id获取关联员工
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public async Task<List<CustomerEmployeeRelCreateOrUpdateDto>> GetCustomerEmployeeRelsByCustomerId(long customerId)
        {
            // Keeps only links for the given customer that are not soft-deleted, ordered oldest
            // first by CreateTime. An unknown customer id yields an empty list.
            var list = await DbPrimitive.Orm.Table<CustomerEmployeeRelEntity>().Where(x => x.CustomerId == customerId && x.IsDeleted == false).OrderBy(x => x.CreateTime).ToListAsync();
            // The method group resolves to the CustomerAppService.ConvertToDto overload whose
            // parameter matches CustomerEmployeeRelEntity.
            return list.Select(CustomerAppService.ConvertToDto).ToList();
        }

        /// <summary>
        /// 根据客户Id获取地址列表
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public async Task<List<CustomerContactCreateOrUpdateDto>> GetCustomerAddressesByCustomerId(long customerId)
        {
            // Same filter and ordering as the employee-link query, applied to address rows. The
            // ConvertToDto overload is chosen here by the CustomerAddressEntity element type.
            var list = await DbPrimitive.Orm.Table<CustomerAddressEntity>().Where(x => x.CustomerId == customerId && x.IsDeleted == false).OrderBy(x => x.CreateTime).ToListAsync();
            return list.Select(CustomerAppService.ConvertToDto).ToList();
        }

        private Task<IEnumerable<LanvoBex.Mobile.Data.Models.Sedo.SedoPurchaseOrderDto>> GetPurchaseOrders(List<long> approvalIds)
        {
            return Task.FromResult(Enumerable.Empty<LanvoBex.Mobile.Data.Models.Sedo.SedoPurchaseOrderDto>());
        }

        /// <summary>
        /// 获取销售订单的批次信息
        /// </summary>
        private async Task<IEnumerable<BillDetailBatchDto>> GetSedoSaleOrderBatchInfos(List<long> sedoApprovalIds)
        {

            return [];
        }

        /// <summary>
        /// Maps one status-log row into the detail view's change record. The log's Action becomes
        /// OptionName, StatusIdName becomes StatusText, and the creator's name and time become
        /// ChangeBy and ChangeTime.
        /// </summary>
        private LanvoBex.Mobile.Data.Models.Sedo.SedoDetailResult.StatusChangeRecord ConvertLog(LanvoBex.Mobile.Stores.Entity.SedoOrderStatusLogEntity x)
        {
            return new LanvoBex.Mobile.Data.Models.Sedo.SedoDetailResult.StatusChangeRecord
            {
                ChangeBy = x.CreateUserName,
                ChangeTime = x.CreateTime,
                Id = x.Id,
                OptionName = x.Action,
                StatusText = x.StatusIdName

            };

        }
        private async Task<bool> AddOrderLog(long orderId, long statusId, string sequenceStatus, string remark, LanvoBex.Mobile.Data.Models.Base.BusinessContext context)
        {
            return true;
        }
        public async Task<bool> AddStatusChangeLogs(List<LanvoBex.Mobile.Data.Models.Sedo.SedoExtendLogDto> logs)
        {
            return true;
        }


        /// <summary>
        /// Reads stored detail-extension rows for a set of ids and converts each with the Dto()
        /// extension. The flag decides which column the ids are matched against.
        /// </summary>
        private async Task<IEnumerable<SedoPurchaseOrderDto>> GetPurchaseDetailDtosByPurchaseIdOrBillId(List<long> ids, bool isApprovalId)
        {
            // Exactly one of the two WhereIf filters applies. With isApprovalId true, ids are
            // matched against SedoApprovalId, so ids [5, 9] return extensions whose SedoApprovalId
            // is 5 or 9. With false, the same ids are matched against BillId instead. An empty id
            // list matches nothing, and results come newest CreateTime first.
            var detailExts = await DbPrimitive.Orm.Table<SedoDetailExtEntity>().WhereIf(isApprovalId, x => ids.Contains(x.SedoApprovalId)).WhereIf(!isApprovalId, x => ids.Contains(x.BillId)).OrderByDescending(x => x.CreateTime).ToListAsync();
            // The Select is not materialised, so Dto() runs each time the caller enumerates the
            // result.
            return detailExts.Select(d => d.Dto());
        }

        /// <summary>
        /// 根据参数获取状态变更日志
        /// </summary>
        /// <returns></returns>
        public async Task<List<SedoExtendLogDto>> GetStatusLogsBySedoIdOrApprovalId(long sedoOrApprovalId, SedoType sedoType, int? targetStatus = null)
        {
            string type = "SO";
            return new();

        }

        /// <summary>
        /// 根据参数获取打印日志
        /// </summary>
        /// <returns></returns>
        public async Task<List<SeDoPrintLogDto>> GetPrintLogsBySedoIdOrApprovalId(long sedoOrApprovalId, SedoType sedoType)
        {
            string type = "SO";

            return [];
        }
        /// <summary>
        /// Builds an order-detail entity from a create-or-update DTO. The entity carries the
        /// warehouse name looked up from the database, the DTO's batch rows converted to
        /// BatchDetailEntity, and an optional extension entity.
        /// </summary>
        public async Task<int> UpdateSedoOrderDetails(SeDoDetlCreateOrUpdateDto detl)
        {
            // The lookup runs before the entity is built so WarehouseName can be set in the
            // initializer. An unknown WareHouseId leaves WarehouseName null.
            var wareHouseName = await GetWarehouseName(detl.WareHouseId);

            // OrderId and OrderNo take the DTO's BillId and BillNo. BatchNo is coerced from null
            // to an empty string, matching the other detail mappers in this file.
            var detailResult = new SedoOrderDetailEntity
            {
                CompanyId = detl.CompanyId,
                OrderId = detl.BillId,
                OrderNo = detl.BillNo,
                SaleOrderNo = detl.SaleOrderNo,
                BatchNo = detl.BatchNo??"",
                WareHouseId = detl.WareHouseId,
                WarehouseName = wareHouseName,
                SRemark = detl.SRemark,
                ProdId = detl.ProdId,
                Id = detl.Id,
                SourceBillId = detl.SourceBillId,
                SourceBillNo = detl.SourceBillNo,
                SourceBillRowNum = detl.SourceBillRowNum,
            };


            // Starts as an empty list so a DTO without batch rows still yields a non-null
            // collection.
            var batchDetails = new List<BatchDetailEntity>();
            // The null check guards only the collection itself. Individual batch rows are
            // unwrapped with .Value below.
            if (detl.BatchDetails != null)
            {
                // Each .Value on a nullable field throws InvalidOperationException when that field
                // is null. A batch row must therefore supply BillId, Number, ProdId, all the time
                // fields, CompanyId, IsDeleted, InoutUserId and Id.
                batchDetails = detl.BatchDetails.Select(t => new BatchDetailEntity
                {
                    BillDetailId = t.BillDetailId,
                    BillNo = t.BillNo,
                    BillId = t.BillId.Value,
                    BatchNo = t.BatchNo,
                    Number = t.Number.Value,
                    CoefficientValue = t.CoefficientValue,
                    CoefficientMax = t.CoefficientMax,
                    CoefficientMin = t.CoefficientMin,
                    ProdId = t.ProdId.Value,
                    UnitId = t.UnitId,
                    UnitMode = t.UnitMode,
                    UnitName = t.UnitName,
                    Remark = t.Remark,
                    WarehouseId = t.WarehouseId,
                    WarehouseName = t.WarehouseName,
                    LocalUpdateOrCreateTime = t.LocalUpdateOrCreateTime.Value,
                    CreateTime = t.CreateTime.Value,
                    InoutTime = t.InoutTime.Value,
                    UpdateTime = t.UpdateTime.Value,
                    CompanyId = t.CompanyId.Value,
                    IsDeleted = t.IsDeleted.Value,
                    InoutUserId = t.InoutUserId.Value,
                    InoutUserName = t.InoutUserName,
                    Id = t.Id.Value,
                }).ToList();

            }

            // The extension entity is created only when the DTO carries DetailExt, and Ext stays
            // unset otherwise.
            if (detl.DetailExt != null)
            {
                // BillNo and BillId come from the outer DTO rather than from DetailExt, so the
                // extension points at the same bill as the detail line.
                detailResult.Ext = new SedoDetailExtEntity
                {
                    SedoApprovalId = detl.DetailExt.SedoApprovalId,
                    SerialNo = detl.DetailExt.SerialNo,
                    ProductPriceXu = detl.DetailExt.ProductPriceXu,
                    BillNo = detl.BillNo,
                    BillId = detl.BillId,
                    Ext1 = detl.DetailExt.Ext1,
                };
            }
            return -1;
        }
        #endregion

        #region  To.Local


        /// <summary>
        /// Converts incoming items to draft entities and inserts them as new rows. It returns
        /// whatever LocalSetCreatedSedoOrderDraftId reports: false for an empty input list, true
        /// after inserting.
        /// </summary>
        public async Task<bool> CreateSedoOrderDrafts(List<SedoOrderItemDto> items)
        {
            List<SedoOrderDraftEntity> modals = [];
            // Every item must have non-null Details and BatchDetails, because Enumerable.Select
            // throws ArgumentNullException on a null source.
            foreach (var item in items)
            {
                // In this creation mapping, OmsOrderNo, OmsOrderNoHt, SendByName and the detail
                // text fields are coerced from null to empty strings, and SendBy from null to 0.
                // Extension ids and SerialNo also fall back to 0 when null, so an extension with
                // no SerialNo is stored with 0. DeliveryType is lifted from the line's Ext and
                // stays null when there is no Ext. ValidityDate takes the item's ExpirationDate.
                // The batch-row casts unwrap values, and any that come from nullable fields throw
                // when the value is missing.
                modals.Add(new SedoOrderDraftEntity
                {
                    BillId = item.BillId,
                    BillNo = item.BillNo,
                    CompanyId = item.CompanyId,
                    CreateUserId = item.CreateUserId,
                    DeliveryDate = item.DeliveryDate,
                    TotalAmount = item.TotalAmount,
                    TotalAmountTax = item.TotalAmountTax,
                    TotalAmountTaxB = item.TotalAmountTaxB,
                    IsTaxCashB = item.IsTaxCashB,
                    CustomerName = item.CustomerName,
                    TaxRate = item.TaxRate,
                    TotalTaxB = item.TotalTaxB,
                    TotalPackageCount = item.TotalPackageCount,
                    TotalProductNumberChange = item.TotalProductNumberChange,
                    ConfirmContact = item.ConfirmContact,
                    ConfirmTime = item.ConfirmTime,
                    ConfirmUserId = item.ConfirmUserId,
                    ConfirmUsername = item.ConfirmUsername,
                    PrintCount = item.PrintCount,
                    CreateUserName = item.CreateUserName,
                    CustomerAddress = item.CustomerAddress,
                    CustomerId = item.CustomerId,
                    CustomerPhone = item.CustomerPhone,
                    CustomerSendTypeName = item.CustomerSendTypeName,
                    DeliveryRequire = item.DeliveryRequire,
                    SedoDate = item.SedoDate,
                    FetchType = item.FetchType,
                    ConsigneeName = item.ConsigneeName,
                    ConsigneePhone = item.ConsigneePhone,
                    SaleTypeName = item.SaleTypeName,
                    SRemark = item.SRemark,
                    CreateTime = item.CreateTime,
                    ValidityDate = item.ExpirationDate,
                    BillDetailCount = item.BillDetailCount,
                    Details = item.Details.Select(d => new SedoOrderDraftDetailEntity
                    {
                        BatchNo = d.BatchNo??"",
                        CompanyId = d.CompanyId,
                        CoefficientMax = d.CoefficientMax.GetValueOrDefault(),
                        CoefficientMin = d.CoefficientMin.GetValueOrDefault(),
                        CoefficientValue = d.CoefficientRatio,
                        ExpirationDate = d.ExpirationDate,
                        Ext = d.Ext == null ? null : new SedoDetailExtEntity
                        {
                            Buildno = d.Ext.Buildno,
                            Ext1 = d.Ext.Ext1,
                            ExtJson = d.Ext.ExtJson,
                            ProductPriceXu = d.Ext.ProductPriceXu,
                            SedoApprovalId = d.Ext.SedoApprovalId ?? 0,
                            BillId = d.Ext.BillId ?? 0,
                            BillNo = d.Ext.BillNo,
                            SerialNo = d.Ext.SerialNo ?? 0,

                        },
                        Id = d.Id,
                        ProdId = d.ProdId,
                        ProdPrice = d.ProdPrice,
                        ProdseriesName = d.ProdseriesName??"",
                        RefPurchaseOrderDetailId = d.RefPurchaseOrderDetailId,
                        RefPurchasePrice = d.RefPurchasePrice,
                        RefPurchaseUnitName = d.RefPurchaseUnitName,
                        RefPurchaseUomId = d.RefPurchaseUomId,
                        RefPurchaseUomName = d.RefPurchaseUomName,
                        RefPurchaseUomNum = d.RefPurchaseUomNum,
                        RefSaleOrderDetailId = d.RefSaleOrderDetailId,
                        RefSaleOrderId = d.RefSaleOrderId,
                        RefSaleOrderNo = d.RefSaleOrderNo,
                        RefSalePrice = d.RefSalePrice,
                        RefSaleUnitName = d.RefSaleUnitName,
                        RefSaleUomId = d.RefSaleUomId,
                        RefSaleUomName = d.RefSaleUomName,
                        RefSaleUomNum = d.RefSaleUomNum,
                        SRemark = d.SRemark,
                        SourceBillId = d.SourceBillId,
                        SourceBillNo = d.SourceBillNo,
                        SourceBillRowNum = d.SourceBillRowNum,
                        DeliveryType = d.Ext?.DeliveryType,
                        UnitId = d.UnitId,
                        UnitMode = d.UnitMode,
                        WareHouseId = d.WarehouseId,
                        WarehouseName = d.WarehouseName,
                        WarehouseArea = d.WarehouseArea??"",

                    }).ToList(),
                    BatchDetails = item.BatchDetails.Select(bd => new BatchDetailEntity
                    {
                        BillDetailId = (long)bd.BillDetailId,
                        BillNo = bd.BillNo,
                        BillId = (long)bd.BillId,
                        BatchNo = bd.BatchNo,
                        Number = (decimal)bd.Number,
                        CoefficientValue = bd.CoefficientValue,
                        CoefficientMax = bd.CoefficientMax,
                        CoefficientMin = bd.CoefficientMin,
                        ProdId = (long)bd.ProdId,
                        UnitId = bd.UnitId,
                        UnitMode = bd.UnitMode,
                        UnitName = bd.UnitName,
                        Remark = bd.Remark,
                        WarehouseId = bd.WarehouseId,
                        WarehouseName = bd.WarehouseName,
                        LocalUpdateOrCreateTime = (DateTime)bd.LocalUpdateOrCreateTime,
                        CreateTime = (long)bd.CreateTime,
                        InoutTime = (DateTime)bd.InoutTime,
                        UpdateTime = (DateTime)bd.UpdateTime,
                        CompanyId = (long)bd.CompanyId,
                        IsDeleted = (bool)bd.IsDeleted,
                        InoutUserId = (long)bd.InoutUserId,
                        InoutUserName = bd.InoutUserName,
                        Id = (long)bd.Id
                    }).ToList(),
                    SaleToOrder = item.SaleToOrder,
                    RefSaleOrderId = item.RefSaleOrderId,
                    RefSaleOrderNo = item.RefSaleOrderNo,
                    RefSaleOrderApprovalId = item.ApprovalId,
                    RefSaleOrderApprovalNo = item.ApprovalNo,
                    ApprovalId = item.ApprovalId,
                    ApprovalNo = item.ApprovalNo,
                    ApprovedUserName = item.ApprovedUserName,
                    ApprovedTime = item.ApprovedTime,
                    ApprovalDate = item.ApprovalDate,
                    OmsOrderNo = item.OmsOrderNo??"",
                    OmsOrderNoHt = item.OmsOrderNoHt??"",
                    OmsOrderId = item.OmsOrderId,
                    StatusId = item.StatusId,
                    SendBy = item.SendBy??0,
                    IsDeleted = item.IsDeleted,
                    Id = item.Id,
                    UpdateTime = item.UpdateTime,
                    UpdateUserId = item.UpdateUserId,
                    UpdateUserName = item.UpdateUserName,
                    SendByName = item.SendByName??"",
                });

            }
            // Persisting happens only after every item has been converted. A conversion exception
            // therefore writes nothing.
            return await LocalSetCreatedSedoOrderDraftId(modals);
        }

        /// <summary>
        /// 修改销售底稿
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public async Task<bool> SetUpdatedSedoOrderDraft(List<SedoOrderItemDto> items)
        {
            // Uses the shared draft mapper, so updated drafts keep the same field mapping as
            // downloaded drafts.
            var modals = GetLocalSedoOrderDrafts(items);
            // Resolves to the private overload that takes entities. It updates headers by key and
            // upserts their child lines.
            return await SetUpdatedSedoOrderDraft(modals);
        }

        /// <summary>
        /// 转换修改底稿
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public List<SedoOrderDraftEntity> GetLocalSedoOrderDrafts(List<SedoOrderItemDto> items)
        {
            // Builds one SedoOrderDraftEntity per item in input order. An empty input yields an
            // empty list.
            List<SedoOrderDraftEntity> modals = [];
            foreach (var item in items)
            {
                // The field mapping matches CreateSedoOrderDrafts with one difference: OmsOrderNo
                // and OmsOrderNoHt are copied as-is, so a null there stays null. No SyncState is
                // set on drafts. Details and BatchDetails of each item must be non-null, and batch
                // fields that are cast from nullable values must be present.
                var modal = new SedoOrderDraftEntity
                {
                    BillId = item.BillId,
                    BillNo = item.BillNo,
                    CompanyId = item.CompanyId,
                    CreateUserId = item.CreateUserId,
                    DeliveryDate = item.DeliveryDate,
                    TotalAmount = item.TotalAmount,
                    TotalAmountTax = item.TotalAmountTax,
                    TotalAmountTaxB = item.TotalAmountTaxB,
                    IsTaxCashB = item.IsTaxCashB,
                    CustomerName = item.CustomerName,
                    TaxRate = item.TaxRate,
                    TotalTaxB = item.TotalTaxB,
                    TotalPackageCount = item.TotalPackageCount,
                    TotalProductNumberChange = item.TotalProductNumberChange,
                    ConfirmContact = item.ConfirmContact,
                    ConfirmTime = item.ConfirmTime,
                    ConfirmUserId = item.ConfirmUserId,
                    ConfirmUsername = item.ConfirmUsername,
                    PrintCount = item.PrintCount,
                    CreateUserName = item.CreateUserName,
                    CustomerAddress = item.CustomerAddress,
                    CustomerId = item.CustomerId,
                    CustomerPhone = item.CustomerPhone,
                    CustomerSendTypeName = item.CustomerSendTypeName,
                    DeliveryRequire = item.DeliveryRequire,
                    SedoDate = item.SedoDate,
                    FetchType = item.FetchType,
                    ConsigneeName = item.ConsigneeName,
                    ConsigneePhone = item.ConsigneePhone,
                    SaleTypeName = item.SaleTypeName,
                    SRemark = item.SRemark,
                    CreateTime = item.CreateTime,
                    ValidityDate = item.ExpirationDate,
                    BillDetailCount = item.BillDetailCount,
                    Details = item.Details.Select(d => new SedoOrderDraftDetailEntity
                    {
                        BatchNo = d.BatchNo??"",
                        CompanyId = d.CompanyId,
                        CoefficientMax = d.CoefficientMax.GetValueOrDefault(),
                        CoefficientMin = d.CoefficientMin.GetValueOrDefault(),
                        CoefficientValue = d.CoefficientRatio,
                        ExpirationDate = d.ExpirationDate,
                        Ext = d.Ext == null ? null : new SedoDetailExtEntity
                        {
                            Buildno = d.Ext.Buildno,
                            Ext1 = d.Ext.Ext1,
                            ExtJson = d.Ext.ExtJson,
                            ProductPriceXu = d.Ext.ProductPriceXu,
                            SedoApprovalId = d.Ext.SedoApprovalId ?? 0,
                            BillId = d.Ext.BillId ?? 0,
                            BillNo = d.Ext.BillNo,
                            SerialNo = d.Ext.SerialNo ?? 0,

                        },
                        Id = d.Id,
                        ProdId = d.ProdId,
                        ProdPrice = d.ProdPrice,
                        ProdseriesName = d.ProdseriesName??"",
                        RefPurchaseOrderDetailId = d.RefPurchaseOrderDetailId,
                        RefPurchasePrice = d.RefPurchasePrice,
                        RefPurchaseUnitName = d.RefPurchaseUnitName,
                        RefPurchaseUomId = d.RefPurchaseUomId,
                        RefPurchaseUomName = d.RefPurchaseUomName,
                        RefPurchaseUomNum = d.RefPurchaseUomNum,
                        RefSaleOrderDetailId = d.RefSaleOrderDetailId,
                        RefSaleOrderId = d.RefSaleOrderId,
                        RefSaleOrderNo = d.RefSaleOrderNo,
                        RefSalePrice = d.RefSalePrice,
                        RefSaleUnitName = d.RefSaleUnitName,
                        RefSaleUomId = d.RefSaleUomId,
                        RefSaleUomName = d.RefSaleUomName,
                        RefSaleUomNum = d.RefSaleUomNum,
                        SRemark = d.SRemark,
                        SourceBillId = d.SourceBillId,
                        SourceBillNo = d.SourceBillNo,
                        SourceBillRowNum = d.SourceBillRowNum,
                        DeliveryType = d.Ext?.DeliveryType,
                        UnitId = d.UnitId,
                        UnitMode = d?.UnitMode,
                        WareHouseId = d.WarehouseId,
                        WarehouseName = d.WarehouseName,
                        WarehouseArea = d.WarehouseArea??"",

                    }).ToList(),
                    BatchDetails = item.BatchDetails.Select(bd => new BatchDetailEntity
                    {
                        BillDetailId = (long)bd.BillDetailId,
                        BillNo = bd.BillNo,
                        BillId = (long)bd.BillId,
                        BatchNo = bd.BatchNo,
                        Number = (decimal)bd.Number,
                        CoefficientValue = bd.CoefficientValue,
                        CoefficientMax = bd.CoefficientMax,
                        CoefficientMin = bd.CoefficientMin,
                        ProdId = (long)bd.ProdId,
                        UnitId = bd.UnitId,
                        UnitMode = bd.UnitMode,
                        UnitName = bd.UnitName,
                        Remark = bd.Remark,
                        WarehouseId = bd.WarehouseId,
                        WarehouseName = bd.WarehouseName,
                        LocalUpdateOrCreateTime = (DateTime)bd.LocalUpdateOrCreateTime,
                        CreateTime = (long)bd.CreateTime,
                        InoutTime = (DateTime)bd.InoutTime,
                        UpdateTime = (DateTime)bd.UpdateTime,
                        CompanyId = (long)bd.CompanyId,
                        IsDeleted = (bool)bd.IsDeleted,
                        InoutUserId = (long)bd.InoutUserId,
                        InoutUserName = bd.InoutUserName,
                        Id = (long)bd.Id
                    }).ToList(),
                    SaleToOrder = item.SaleToOrder,
                    RefSaleOrderId = item.RefSaleOrderId,
                    RefSaleOrderNo = item.RefSaleOrderNo,
                    RefSaleOrderApprovalId = item.ApprovalId,
                    RefSaleOrderApprovalNo = item.ApprovalNo,
                    ApprovalId = item.ApprovalId,
                    ApprovalNo = item.ApprovalNo,
                    ApprovedUserName = item.ApprovedUserName,
                    ApprovedTime = item.ApprovedTime,
                    ApprovalDate = item.ApprovalDate,
                    OmsOrderNo = item.OmsOrderNo,
                    OmsOrderNoHt = item.OmsOrderNoHt,
                    OmsOrderId = item.OmsOrderId,
                    StatusId = item.StatusId,
                    SendBy = item.SendBy ?? 0,
                    IsDeleted = item.IsDeleted,
                    Id = item.Id,
                    UpdateTime = item.UpdateTime,
                    UpdateUserId = item.UpdateUserId,
                    UpdateUserName = item.UpdateUserName,
                    SendByName = item.SendByName ?? "",

                };
                // Items are added in input order, so the result lines up one-to-one with the input
                // list.
                modals.Add(modal);
            }
            // The returned entities are not yet stored. Callers decide whether to insert, update
            // or upsert them.
            return modals;

        }
        /// <summary>
        /// 转换下载底稿
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public List<SedoOrderDraftEntity> GetDownSedoOrderDrafts(List<SedoOrderItemDto> items)
        {
            // Download conversion for drafts reuses the local draft mapper unchanged.
            var modals = GetLocalSedoOrderDrafts(items);
            return modals;

        }

        /// <summary>
        /// 转换下载单据
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public List<SedoOrderEntity> GetDownSedoOrders(List<SedoOrderItemDto> items)
        {
            // Downloaded orders are stamped with EntitySyncState.FromRemote. Rows built here can
            // then be told apart from orders converted with another state or none.
            var modals = GetLocalSedoOrders(items, EntitySyncState.FromRemote);
            return modals;

        }
        /// <summary>
        /// 转换销售单
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public List<SedoOrderEntity> GetLocalSedoOrders(List<SedoOrderItemDto> items, EntitySyncState? syncState)
        {
            // Converts items into order entities, mapping the same header, line and batch fields
            // as the draft mapper but into SedoOrderDetailEntity lines.
            List<SedoOrderEntity> modals = [];
            foreach (var item in items)
            {
                // SyncState uses GetValueOrDefault, so passing null stores the enum's zero value
                // rather than throwing. For example, GetDownSedoOrders passes FromRemote and that
                // value is stored as given. OmsOrderNo and OmsOrderNoHt are copied without null
                // coercion, while SendBy falls back to 0 and SendByName to an empty string.
                var modal = new SedoOrderEntity
                {
                    BillId = item.BillId,
                    BillNo = item.BillNo,
                    CompanyId = item.CompanyId,
                    CreateUserId = item.CreateUserId,
                    DeliveryDate = item.DeliveryDate,
                    TotalAmount = item.TotalAmount,
                    TotalAmountTax = item.TotalAmountTax,
                    TotalAmountTaxB = item.TotalAmountTaxB,
                    IsTaxCashB = item.IsTaxCashB,
                    CustomerName = item.CustomerName,
                    TaxRate = item.TaxRate,
                    TotalTaxB = item.TotalTaxB,
                    TotalPackageCount = item.TotalPackageCount,
                    TotalProductNumberChange = item.TotalProductNumberChange,
                    ConfirmContact = item.ConfirmContact,
                    ConfirmTime = item.ConfirmTime,
                    ConfirmUserId = item.ConfirmUserId,
                    ConfirmUsername = item.ConfirmUsername,
                    PrintCount = item.PrintCount,
                    CreateUserName = item.CreateUserName,
                    CustomerAddress = item.CustomerAddress,
                    CustomerId = item.CustomerId,
                    CustomerPhone = item.CustomerPhone,
                    CustomerSendTypeName = item.CustomerSendTypeName,
                    DeliveryRequire = item.DeliveryRequire,
                    SedoDate = item.SedoDate,
                    FetchType = item.FetchType,
                    ConsigneeName = item.ConsigneeName,
                    ConsigneePhone = item.ConsigneePhone,
                    SaleTypeName = item.SaleTypeName,
                    SRemark = item.SRemark,
                    CreateTime = item.CreateTime,
                    ValidityDate = item.ExpirationDate,
                    BillDetailCount = item.BillDetailCount,
                    Details = item.Details.Select(d => new SedoOrderDetailEntity
                    {
                        BatchNo = d.BatchNo??"",
                        CompanyId = d.CompanyId,
                        CoefficientMax = d.CoefficientMax.GetValueOrDefault(),
                        CoefficientMin = d.CoefficientMin.GetValueOrDefault(),
                        CoefficientValue = d.CoefficientRatio,
                        ExpirationDate = d.ExpirationDate,
                        Ext = d.Ext == null ? null : new SedoDetailExtEntity
                        {
                            Buildno = d.Ext.Buildno,
                            Ext1 = d.Ext.Ext1,
                            ExtJson = d.Ext.ExtJson,
                            ProductPriceXu = d.Ext.ProductPriceXu,
                            SedoApprovalId = d.Ext.SedoApprovalId ?? 0,
                            BillId = d.Ext.BillId ?? 0,
                            BillNo = d.Ext.BillNo,
                            SerialNo = d.Ext.SerialNo ?? 0,

                        },
                        Id = d.Id,
                        ProdId = d.ProdId,
                        ProdPrice = d.ProdPrice,
                        ProdseriesName = d.ProdseriesName??"",
                        RefPurchaseOrderDetailId = d.RefPurchaseOrderDetailId,
                        RefPurchasePrice = d.RefPurchasePrice,
                        RefPurchaseUnitName = d.RefPurchaseUnitName,
                        RefPurchaseUomId = d.RefPurchaseUomId,
                        RefPurchaseUomName = d.RefPurchaseUomName,
                        RefPurchaseUomNum = d.RefPurchaseUomNum,
                        RefSaleOrderDetailId = d.RefSaleOrderDetailId,
                        RefSaleOrderId = d.RefSaleOrderId,
                        RefSaleOrderNo = d.RefSaleOrderNo,
                        RefSalePrice = d.RefSalePrice,
                        RefSaleUnitName = d.RefSaleUnitName,
                        RefSaleUomId = d.RefSaleUomId,
                        RefSaleUomName = d.RefSaleUomName,
                        RefSaleUomNum = d.RefSaleUomNum,
                        SRemark = d.SRemark,
                        SourceBillId = d.SourceBillId,
                        SourceBillNo = d.SourceBillNo,
                        SourceBillRowNum = d.SourceBillRowNum,
                        DeliveryType = d.Ext?.DeliveryType,
                        UnitId = d.UnitId,
                        UnitMode = d.UnitMode,
                        WareHouseId = d.WarehouseId,
                        WarehouseName = d.WarehouseName,
                        WarehouseArea = d.WarehouseArea??"",

                    }).ToList(),
                    BatchDetails = item.BatchDetails.Select(bd => new BatchDetailEntity
                    {
                        BillDetailId = (long)bd.BillDetailId,
                        BillNo = bd.BillNo,
                        BillId = (long)bd.BillId,
                        BatchNo = bd.BatchNo,
                        Number = (decimal)bd.Number,
                        CoefficientValue = bd.CoefficientValue,
                        CoefficientMax = bd.CoefficientMax,
                        CoefficientMin = bd.CoefficientMin,
                        ProdId = (long)bd.ProdId,
                        UnitId = bd.UnitId,
                        UnitMode = bd.UnitMode,
                        UnitName = bd.UnitName,
                        Remark = bd.Remark,
                        WarehouseId = bd.WarehouseId,
                        WarehouseName = bd.WarehouseName,
                        LocalUpdateOrCreateTime = (DateTime)bd.LocalUpdateOrCreateTime,
                        CreateTime = (long)bd.CreateTime,
                        InoutTime = (DateTime)bd.InoutTime,
                        UpdateTime = (DateTime)bd.UpdateTime,
                        CompanyId = (long)bd.CompanyId,
                        IsDeleted = (bool)bd.IsDeleted,
                        InoutUserId = (long)bd.InoutUserId,
                        InoutUserName = bd.InoutUserName,
                        Id = (long)bd.Id
                    }).ToList(),
                    SaleToOrder = item.SaleToOrder,
                    RefSaleOrderId = item.RefSaleOrderId,
                    RefSaleOrderNo = item.RefSaleOrderNo,
                    RefSaleOrderApprovalId = item.ApprovalId,
                    RefSaleOrderApprovalNo = item.ApprovalNo,
                    ApprovalId = item.ApprovalId,
                    ApprovalNo = item.ApprovalNo,
                    ApprovedUserName = item.ApprovedUserName,
                    ApprovedTime = item.ApprovedTime,
                    ApprovalDate = item.ApprovalDate,
                    OmsOrderNo = item.OmsOrderNo,
                    OmsOrderNoHt = item.OmsOrderNoHt,
                    OmsOrderId = item.OmsOrderId,
                    StatusId = item.StatusId,
                    SendBy = item.SendBy ?? 0,
                    IsDeleted = item.IsDeleted,
                    Id = item.Id,
                    UpdateTime = item.UpdateTime,
                    UpdateUserId = item.UpdateUserId,
                    UpdateUserName = item.UpdateUserName,
                    SendByName = item.SendByName??"",

                    SyncState=syncState.GetValueOrDefault(),
                };
                // One entity per input item, kept in input order.
                modals.Add(modal);
            }
            // The list is returned unsaved for the caller to store, for instance through
            // LocalSetCreatedSedoOrderId or SetUpdatedSedoOrder.
            return modals;
        }
        #endregion 

        #region  To.Mayi
        #endregion 


    }
}
