/*
 * Saves, looks up and deletes sales order drafts kept in local SQLite tables: a header row, its
 * detail rows, per-detail extension rows, batch rows tied to each detail, and order extension
 * data. SaveSeDoDraftAsync replaces a customer's draft for one distributor and source type in a
 * single transaction. It first deletes the old header, details, detail extensions and batches,
 * then inserts the new rows and builds a summary result. GetSedoDraftEntityAsync and
 * UpdateSedoDraftExtAsync find or create a draft header so extension data can be attached to it.
 * DeleteDraftAsync removes every draft of a customer under a distributor, with all dependent rows,
 * in one transaction.
 */
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Stores.AppService;
using LanvoBex.Mobile.Stores.Common;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using Newtonsoft.Json;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Service
{
    public partial class SedoOrderDraftService : BaseService<long, SedoOrderDraftEntity>, ISedoDraftService
    {
        #region 初始化
        /// <summary>
        /// Both helper services are resolved once from StoreRoom.Default. Inside transactions they
        /// receive the caller's connection, so their reads and writes take part in the same
        /// transaction.
        /// </summary>
        private BatchDetailAppService _batchDetailAppService;
        private SedoExtAppService _sedoExtAppService;

        public SedoOrderDraftService(DbContextBase dbContextBase) : base(dbContextBase)
        {
            _batchDetailAppService = StoreRoom.Default.GetService<BatchDetailAppService>();
            _sedoExtAppService = StoreRoom.Default.GetService<SedoExtAppService>();
        }
        #endregion

        #region 保存销售订单信息
        /// <summary>
        /// 保存销售订单信息
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public async Task<SedoDetailResult> SaveSeDoDraftAsync(SeDoCreateOrUpdateDto input, CancellationToken cancellationToken = default)
        {
            SedoDetailResult result = new SedoDetailResult();

            // Every delete and insert below runs in one transaction, so a cancellation or any
            // other exception part way through leaves the earlier draft as it was. The result is
            // assigned inside the callback and returned only after the transaction completes.
            await DbContext.RunInTransactionAsync((context) =>
            {
                // The source type column holds text, so the nullable input value is turned into a
                // string before it is compared.
                var querySourceType = input.SourceSysTypeId?.ToString();

                //删除原有记录
                var sedoDraft = context.Table<SedoOrderDraftEntity>()
                                             .Where(r => r.CustId == input.CustId && r.DistributorId == input.DistributorId && r.SourceSysTypeId == querySourceType)
                                             .ToList();
             
                cancellationToken.ThrowIfCancellationRequested();

                // The extension of the old draft is read before its rows are deleted, so it can be
                // reused further down when the input carries no extension of its own. Only the
                // first match is kept, and a null lookup result gives null.
                var oldSedoExt = _sedoExtAppService.FindByBill(context, sedoDraft.Select(s => s.Id).ToList())?.FirstOrDefault();

                foreach (var item in sedoDraft)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    context.Delete<SedoOrderDraftEntity>(item.Id);
                }

                // Dependent rows are only looked up when an old header existed, because details
                // are found through the deleted header ids.
                if (sedoDraft.Count > 0)
                {
                    var billIds = sedoDraft.Select(r => r.Id).ToList();
                    var details = context.Table<SedoOrderDraftDetailEntity>().Where(r => billIds.Contains(r.BillId)).ToList();
                    var detailIds = details.Select(d => d.Id).ToList();

                    foreach (var detail in details)
                    { 
                        cancellationToken.ThrowIfCancellationRequested();
                        context.Delete<SedoOrderDraftDetailEntity>(detail.Id);
                    }

                    //删除订单明细附加表
                    if (detailIds.Count > 0)
                    {
                        // One "?" placeholder is built per id, so three ids give "in (?,?,?)" with
                        // the ids bound as parameters. The count check above stops an empty "in
                        // ()" list from being sent.
                        context.Execute(@"delete from sedo_detail_ext where SedoDetailId in (" + string.Join(',', detailIds.Select(id => "?")) + ")", detailIds.Cast<object>().ToArray());
                    }

                    _batchDetailAppService.DeleteByDetailIds(context, details.Select(detail => detail.Id).ToArray());
                }
                cancellationToken.ThrowIfCancellationRequested();

                // The new header gets a fresh Snowflake id, and every detail row is linked to it
                // through BillId. The shared timestamp is used for all details; the header calls
                // DateTime.Now on its own.
                var sedoId = Snowflake.GetInstance().Next();
                var now = DateTime.Now;

                //保存新的记录
                var sedoBill = new SedoOrderDraftEntity
                {
                    Id = sedoId,
                    AddressId = input.AddressId,
                    BillNo = input.BillNo,
                    BillTypeSubId = input.BillTypeSubId ?? 0,
                    CustBussLineId = input.BussLineId,
                    CompanyId = input.CompanyId ?? 0,
                    CompBranchId = input.CompBranchId ?? 0,
                    CostDiscountAmount = input.CostDiscountAmount ?? 0,
                    CostDiscountRemark = input.CostDiscountRemark,
                    CreateTime = DateTime.Now,
                    CustId = input.CustId ?? 0,
                    DeliverAddr = input.DeliverAddr,
                    DeliverContact = input.DeliverContact,
                    DistributorContractId = input.DistributorContractId ?? 0,
                    DeliveryCost = input.DeliveryCost,
                    DistributorId = input.DistributorId ?? 0,
                    DoBillDate = input.DoBillDate ?? DateTime.Today,
                    EmpId = input.EmpId ?? 0,
                    ICBillDate = input.ICBillDate ?? DateTime.Today,
                    ModifyTime = DateTime.Now,
                    OrderId = input.OrderId,
                    OrderNo = input.OrderNo,
                    Remark = input.Remark,
                    SaleTypeId = input.SaleTypeId,
                    SourceSysTypeId = input.SourceSysTypeId?.ToString(),
                    StatusId = (int)(input.StatusId ?? 0),
                    TotalAmount = input.TotalAmount ?? 0,
                    TotalBaseUnitQty = input.TotalBaseUnitQty ?? 0,
                    TotalMinUnitQty = input.TotalMinUnitQty ?? 0,
                    CollectionAmount= input.CollectionAmount,
                    Priority= input.Priority,
                    IsValid = true,
                    State = EntityState.Added,
                    SettleCustId = input.SettleCustId ?? 0
                };
                // Extension data supplied with the input wins. Without it, the extension captured
                // from the deleted draft is saved again under the new header id.
                if (input.SedoExt != null)
                {
                    _sedoExtAppService.SaveOrUpdateByDto(context, input.SedoExt, sedoBill.Id);
                } 
                else //工作台针对没有返回订单拓展数据的情况，沿用已删除草稿的附加信息进行保存。
                { 
                    if (oldSedoExt != null)
                    {
                        _sedoExtAppService.DeleteByBillIds(context, new List<long> { oldSedoExt.Id });
                        _sedoExtAppService.SaveOrUpdateByDto(context, oldSedoExt, sedoBill.Id);
                    }
                }

                cancellationToken.ThrowIfCancellationRequested();
                sedoBill.SetLocalCreateState(true);
                cancellationToken.ThrowIfCancellationRequested();
                // The header is inserted before any detail row that points to it through sedoId.
                context.Insert(sedoBill);

                cancellationToken.ThrowIfCancellationRequested();
                if (input.SeDoDetls != null)
                {
                    List<BillDetailBatchDto> detailBatches = new List<BillDetailBatchDto>();

                    foreach (var detail in input.SeDoDetls)
                    {
                        cancellationToken.ThrowIfCancellationRequested();
                        var sedoDetail = new SedoOrderDraftDetailEntity
                        {
                            Amount = detail.Amount ?? 0,
                            BillId = sedoId,
                            CreateTime = now,
                            DiscountAmount = detail.DiscountAmount ?? 0,
                            GiveAmount = detail.GiveAmount ?? 0,
                            IsValid = true,
                            ItemTypeId = detail.ItemTypeId,
                            MinUintId = detail.MinUintId ?? 0,
                            MinUnitQty = detail.MinUnitQty ?? 0,
                            ModifyTime = now,
                            NoTaxAmount = detail.NoTaxAmount ?? 0,
                            NoTaxPrice = detail.NoTaxPrice ?? 0,
                            Price = detail.Price,
                            PriceType = detail.PriceType,
                            ProdCode = detail.ProdCode,
                            ProdId = detail.ProdId,
                            Quantity = detail.Quantity,
                            Remark = detail.Remark,
                            UsableQty = detail.UsableQty,
                            State = EntityState.Added,
                            TaxRateId = detail.TaxRateId ?? 0,
                            UnitId = detail.UnitId,
                            WareHouseId = detail.WareHouseId,
                            WareHouseName = detail.WareHouseName,
                            Weight = detail.Weight ?? 0,
                            DetailApproval = detail.DetailPriceApproval == null ? null : JsonConvert.SerializeObject(detail.DetailPriceApproval),
                            BindType = detail.BindType,
                            RuleCode = detail.RuleCode,
                            RuleType = detail.RuleType,
                            IsSelectedGift = detail.IsSelectedGift
                        };

                        // The id has to exist before the insert, because the detail extension and
                        // the batch rows below copy sedoDetail.Id as their link.
                        sedoDetail = sedoDetail.EnsureAndGenerateId();

                        cancellationToken.ThrowIfCancellationRequested();
                        sedoDetail.SetLocalCreateState(true);
                        cancellationToken.ThrowIfCancellationRequested();
                        context.Insert(sedoDetail);

                        // Extension rows are optional per detail. When DetailExt is null, or
                        // converts to null, nothing is written.
                        var sedoDetailExt = detail.DetailExt?.ToSaveEntity()?.EnsureAndGenerateId();

                        if (sedoDetailExt != null) { 
                            sedoDetailExt.SedoDetailId = sedoDetail.Id;
                            context.Insert(sedoDetailExt);
                        }

                        if (detail.BatchDetails != null)
                        {
                            foreach (var item in detail.BatchDetails)
                            {
                                // This writes the new detail id into the caller's batch DTOs, so
                                // the input objects are changed as a side effect.
                                item.BillDetailId = sedoDetail.Id;
                            }
                            detailBatches.AddRange(detail.BatchDetails);
                        }
                    }
                    // Batches from all details are gathered and saved in one call after the loop.
                    // The call still runs with an empty array when no detail has batches.
                    _batchDetailAppService.SaveOrUpdateForDto(context, detailBatches.ToArray());
                }

                // The summary is copied from the header entity that was just inserted. Properties
                // not set when the header was built keep whatever value the entity gives them.
                result = new SedoDetailResult
                {
                    OrderNum = sedoBill.BillNo,
                    OrderDate = sedoBill.DoBillDate,
                    StatusText = sedoBill.StatusName,
                    BillType = sedoBill.BillTypeSubName,
                    SaleType = sedoBill.SaleTypeName,
                    OrderAmount = sedoBill.TotalAmount,
                    OrderMaker = sedoBill.CreateUserName,
                    DeliverType = sedoBill.DeliverName,
                    AddressId = sedoBill.AddressId ?? 0,
                    DeliverAddress = sedoBill.DeliverAddr,
                    DeliverContact = sedoBill.DeliverContact,
                    CustName = sedoBill.CustName,
                    Remark = sedoBill.Remark,
                    CostDiscountAmount = sedoBill.CostDiscountAmount,
                    CostDiscountRemark = sedoBill.CostDiscountRemark,
                    DeliveryCost = sedoBill.DeliveryCost ?? 0,
                };
            });

            return result;
        }
        #endregion

        /// <summary>
        /// Finds one draft header by customer, business line, distributor and source type. When
        /// several rows match, ordering by Id descending returns the one with the highest Id.
        /// </summary>
        public Task<SedoOrderDraftEntity> GetSedoDraftEntityAsync(BillDraftQueryDto condition)
        {
            // The enum is cast to its integer and written as text so it can be compared with the
            // string column. A null source type stays null.
            string querySysType = condition.SourceType == null ? null : ((int)condition.SourceType).ToString();

            return GetEntityAsync(query => query.Where(r => r.CustId == condition.CustId)
                                                .Where(r => r.CustBussLineId == condition.BussLineId)
                                                .Where(r => r.DistributorId == condition.DistributionId)
                                                .Where(r => r.SourceSysTypeId == querySysType)
                                                .OrderByDescending(x => x.Id));
        }

        /// <summary>
        /// Attaches extension data to the draft that matches the condition, creating a bare header
        /// when none exists. Always returns true when no exception is thrown.
        /// </summary>
        public async Task<bool> UpdateSedoDraftExtAsync(BillDraftQueryDto condition, SedoExtDto sedoExt)
        {
            var sedo = await this.GetSedoDraftEntityAsync(condition);

            if (sedo == null)
            {
                sedo = new SedoOrderDraftEntity
                {
                    CustId = condition.CustId,
                    CustBussLineId = condition.BussLineId,
                    DistributorId = condition.DistributionId,
                    SourceSysTypeId = condition.SourceType == null ? null : ((int)condition.SourceType).ToString()
                };

                // The placeholder header carries only the key fields of the condition. Its Id is
                // whatever the entity holds after InsertOrReplaceAsync, and that value then keys
                // the extension.
                await InsertOrReplaceAsync(sedo);
            }

            // This call runs without the transaction used by the other methods, so the header
            // insert above and this save are committed separately.
            await _sedoExtAppService.SaveOrUpdateByDtoAsync(sedoExt, sedo.Id);
            return true;
        }

        /// <summary>
        /// 删除客户在经销商下的草稿及其明细、附加信息
        /// </summary>
        /// <returns></returns>
        public async Task DeleteDraftAsync(long customerId, long distributorId)
        {
            // Unlike SaveSeDoDraftAsync, this filter ignores source type and business line, so
            // drafts of every source type for the pair are removed.
            await DbContext.RunInTransactionAsync(connection =>
            {
                var list = connection.Table<SedoOrderDraftEntity>().Where(r => r.CustId == customerId && r.DistributorId == distributorId).ToList();

                // When no header exists there is nothing to delete, and the method returns before
                // any detail query.
                if (list == null || list.Count == 0)
                {
                    return;
                }

                var orderIds = list.Select(t => t.Id).ToList();

                var details = connection.Table<SedoOrderDraftDetailEntity>()
                    .Where(t => orderIds.Contains(t.BillId))
                    .ToList();

                var detailids = details.Select(t => t.Id).ToList();


                // Order extensions are removed by header id before any detail is deleted.
                _sedoExtAppService.DeleteByBillIds(connection, orderIds);

                // Detail rows, their batches and their extension rows are only touched when at
                // least one detail exists.
                if (detailids.Count > 0)
                {
                    SQLiteConnectionExtension.Delete<SedoOrderDraftDetailEntity>(connection, detailids);

                    _batchDetailAppService.DeleteByDetailIds(connection, detailids.ToArray());

                    //删除订单明细附加表
                    if (detailids.Count > 0)
                    {
                        // The same placeholder expansion as in the save path. Each detail id is
                        // bound as a separate parameter.
                        connection.Execute(@"delete from sedo_detail_ext where SedoDetailId in (" + string.Join(',', detailids.Select(id => "?")) + ")", detailids.Cast<object>().ToArray());
                    }
                }

                // Headers are deleted last, after all rows that point to them are gone.
                SQLiteConnectionExtension.Delete<SedoOrderDraftEntity>(connection, orderIds);
            });
        }
    }
}
