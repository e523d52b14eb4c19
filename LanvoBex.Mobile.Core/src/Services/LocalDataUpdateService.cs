/*
 * Keeps locally stored orders and customer data in step with the server by reacting to events
 * raised on the shared event bus. Start must run first, because it is what subscribes the three
 * handlers. A sale or sedo order change refreshes that order only if it already exists locally:
 * the order is fetched from its API, and its header and detail rows are rebuilt and rewritten in
 * one transaction. A customer upload starts a SyncLite load for the uploaded customers, chosen by
 * business line, with a post-processor that pulls related reference data down. All handlers pass
 * their work to Proxy.Guard and use the database context of StoreRoom.Default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.DataSync.Down;
using LanvoBex.Mobile.Core.DataSync.Processor;
using LanvoBex.Mobile.Core.Event;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.DataSync.Lite;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;

namespace LanvoBex.Mobile.Core.Services
{
    /// <summary>
    /// 单据本地数据更新服务
    /// </summary>
    public class LocalDataUpdateService
    {
        /// <summary>
        /// Both API clients are resolved once, when the service is constructed, from the
        /// RequestApiManager current at that moment.
        /// </summary>
        private readonly ISaleOrderApi _saleOrderApi = RequestApiManager.Current.GetApiClient<ISaleOrderApi>();
        private readonly ISedoOrderApi _sedoOrderApi = RequestApiManager.Current.GetApiClient<ISedoOrderApi>();

        /// <summary>
        /// Read again on every access rather than cached, so each query and transaction uses
        /// whatever context StoreRoom.Default holds at that time.
        /// </summary>
        private LanvoBex.Mobile.Stores.ORM.DbContextBase Context => StoreRoom.Default.DbContext;
        
        /// <summary>
        /// Each handler is removed before it is added, so calling Start twice still leaves exactly
        /// one subscription per event and one event never triggers two syncs.
        /// </summary>
        internal void Start()
        {
            EventBus.Current.SaleOrderChanged -= HandleSaleOrderChanged;
            EventBus.Current.SedoOrderChanged -= HandleSedoOrderChanged;
            EventBus.Current.CustomerUploaded -= HandleCustomerUploaded;
            EventBus.Current.SaleOrderChanged += HandleSaleOrderChanged;
            EventBus.Current.SedoOrderChanged += HandleSedoOrderChanged;
            EventBus.Current.CustomerUploaded += HandleCustomerUploaded;
        }

        /// <summary>
        /// Refreshes customer data after an upload. The business line on the args picks the
        /// down-sync manager, the ID lookup and the post-processing steps.
        /// </summary>
        private void HandleCustomerUploaded(object sender, CustomerUploadedEventArgs args)
        {
            // A null or empty ID list ends here, so no sync manager is built and no download
            // starts.
            if (args.CustomerIds == null || args.CustomerIds.Count == 0)
            {
                return;
            }
            
            // Event handlers return void, so the async work is handed to Proxy.Guard as a delegate
            // instead of being awaited here.
            Proxy.Guard(async () =>
            {
                // For FinishedProduct, maps each uploaded local customer ID that has a
                // CustomerCpDetailEntity row to its StdCustId. For example, uploaded IDs [5, 9]
                // where only 5 has a row with StdCustId 120 give {5: 120}. Baking always gets an
                // empty map.
                async Task<Dictionary<long, long>> GetStdIdMapAsync()
                {
                    switch (args.BusinessLine)
                    {
                        case BusinessLineEnum.FinishedProduct:
                            return await Context.Table<CustomerCpDetailEntity>().Where(t => args.CustomerIds.Contains(t.Id)).ToDictionaryAsync(t => t.Id, t => t.StdCustId);
                        case BusinessLineEnum.Baking:
                            return new Dictionary<long, long>();
                        default:
                            // Any other business line throws inside the guarded delegate.
                            throw new ArgumentOutOfRangeException();
                    }
                }

                // Registered below as the post-processor of the SyncLite load, so the map is built
                // only when this delegate runs and reflects the local table at that point.
                Func<CancellationToken, Task> action = async cancellationToken =>
                {
                    var stdIdMap = await GetStdIdMapAsync();
                    switch (args.BusinessLine)
                    {
                        case BusinessLineEnum.FinishedProduct:
                            {
                                // The distributor sync result is compared only when it is non-null
                                // and has at least one entry.
                                var taskMap = await DownSyncHelper.SyncAllDistributors(true, null,cancellationToken);
                                if (taskMap != null&&taskMap.Count>0)
                                {
                                    DownSyncHelper.CompareResult(taskMap);
                                }
                                await DownSyncHelper.SyncAllDistribContracts(true, null,cancellationToken);
                                await DownSyncHelper.SyncInvoiceTitle(true, null,cancellationToken);
                                // The customer-detail download is keyed by the standard IDs from
                                // the map, not by the uploaded local IDs. Customers with no
                                // CustomerCpDetailEntity row are therefore left out.
                                var downCustSyncResult = await DownSyncHelper.SyncCpCustDetail(stdIdMap.Values, true, null,cancellationToken);
                                var custInfo = await DownSyncHelper.GetCpCustomer(stdIdMap.Values);
                            }
                            break;
                        case BusinessLineEnum.Baking:
                            {
                                var taskMap = await DownSyncHelper.SyncAllDistributors(true, null,cancellationToken);
                                if (taskMap!=null&&taskMap.Count > 0)
                                {
                                    DownSyncHelper.CompareResult(taskMap);
                                }
                                await DownSyncHelper.SyncInvoiceTitle(true, null,cancellationToken);
                                // Only IDs absent from the map are sent. For Baking the map is
                                // always empty, so uploaded IDs [5, 9] are sent as [5, 9].
                                var resultBaking = await DownSyncHelper.SyncFbCustDetail(args.CustomerIds.Where(t => !stdIdMap.ContainsKey(t)).ToList(), true, null,cancellationToken);
                                var bakingCustInfo = await DownSyncHelper.GetFbCustomer(resultBaking.SuccCount);
                                break;
                            }
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                };

                // The same uploaded local IDs drive the sync manager, whichever business line is
                // chosen.
                var customerDetail = new DataTransferQueryDto { CustomerIds = args.CustomerIds };
                SyncDownCustomerDetailManager syncManager;
                // This switch must accept the same business lines as the two above, or the upload
                // fails here before the post-processor is registered.
                switch (args.BusinessLine)
                {
                    case BusinessLineEnum.FinishedProduct:
                        syncManager = new SyncDownCpCustomerDetailManager(customerDetail);
                        break;
                    case BusinessLineEnum.Baking:
                        syncManager = new SyncDownFbCustomerDetailManager(customerDetail);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // The chosen manager is wrapped in a MultiSyncManager holding just that one
                // manager. The action above is attached as the post-processor of the same load.
                await SyncLite.Instance.Load().PostProcessor(new FuncTaskProcessor(action))
                    .ZipManager(new MultiSyncManager.Builder()
                        .AddSyncManager(syncManager).Build()).LoadAsync();
            });
        }

        /// <summary>
        /// Delegates to the public method so the same refresh can also be awaited directly by
        /// callers.
        /// </summary>
        private void HandleSedoOrderChanged(object sender, OrderChangedEventArgs args)
        {
            Proxy.Guard(()=>SyncSedoEagerAsync(args.Id));
        }

        /// <summary>
        /// Refreshes one sedo order from the server. An ID with no local row returns at once,
        /// without any API call, so orders never stored on the device are not created by this path.
        /// </summary>
        public async Task SyncSedoEagerAsync(long id)
        {
            var order = await Context.Table<SedoOrderEntity>().FirstOrDefaultAsync(t => t.Id == id);
            SedoOrderEntity entity = null;
            if (order == null)
            {
                return;
            }

            var response = await _sedoOrderApi.GetAsync(id);
            // The status is checked before the body is handed to ApiResponseHelper.
            await response.EnsureSuccessStatusCodeAsync();
            var queryResult = ApiResponseHelper.HandleResponse(response);
            // A null parsed result leaves the local header and detail rows untouched.
            if (queryResult == null)
            {
                return;
            }
            // The header is rebuilt from the server copy rather than merged with the local row.
            // IsValid is forced to true, and a null SettleCustId becomes 0.
            entity = new SedoOrderEntity
            {
                Id = queryResult.Id,
                Remark = queryResult.Remark,
                AddressId = queryResult.AddressId,
                BillNo = queryResult.BillNo,
                CompanyId = queryResult.CompanyId,
                CreateTime = queryResult.CreateTime,
                CustId = queryResult.CustId,
                CustName = queryResult.CustName,
                DeliverAddr = queryResult.DeliverAddr,
                DeliverContact = queryResult.DeliverContact,
                DeliverName = queryResult.DeliverName,
                DeliveryCost = queryResult.DeliveryCost,
                DeliveryType = queryResult.DeliveryType,
                DistributorId = queryResult.DistributorId,
                EmpId = queryResult.EmpId,
                EmpName = queryResult.EmpName,
                IsValid = true,
                ModifyTime = queryResult.ModifyTime,
                OrderId = queryResult.OrderId,
                OrderNo = queryResult.OrderNo,
                StatusId = queryResult.StatusId,
                StatusName = queryResult.StatusName,
                TotalAmount = queryResult.TotalAmount,
                CompBranchId = queryResult.CompBranchId,
                CompBranchName = queryResult.CompBranchName,
                CostDiscountAmount = queryResult.CostDiscountAmount,
                CostDiscountRemark = queryResult.CostDiscountRemark,
                CreateUserId = queryResult.CreateUserId,
                CreateUserName = queryResult.CreateUserName,
                DistributorContractId = queryResult.DistributorContractId,
                DoBillDate = queryResult.DoBillDate,
                SaleTypeId = queryResult.SaleTypeId,
                SaleTypeName = queryResult.SaleTypeName,
                SettleCustId = queryResult.SettleCustId ?? 0,
                BillTypeSubId = queryResult.BillTypeSubId,
                BillTypeSubName = queryResult.BillTypeSubName,
                CustBussLineId = queryResult.CustBussLineId,
                ICBillDate = queryResult.ICBillDate,
                SourceSysTypeId = queryResult.SourceSysTypeId,
                TotalBaseUnitQty = queryResult.TotalBaseUnitQty,
                TotalMinUnitQty = queryResult.TotalMinUnitQty,
                CollectionAmount = queryResult.CollectionAmount,
                AogDate = queryResult.AogDate,
                Priority = queryResult.Priority,
            };
            // Detail rows keep the server-side Id along with their BillId and OrderDetlId.
            var details = queryResult.SeDoDetls.Select(detail => new SedoOrderDetailEntity
            {
                Id = detail.Id,
                Amount = detail.Amount,
                Price = detail.Price,
                PriceType = detail.PriceType,
                Quantity = detail.Quantity,
                MinUnitQty = detail.MinUnitQty,
                BaseUnitQty = detail.BaseUnitQty,
                BillId = detail.BillId,
                DiscountAmount = detail.DiscountAmount,
                OrderId = detail.OrderId,
                OrderDetlId = detail.OrderDetlId,
                ProdCode = detail.ProdCode,
                ProdId = detail.ProdId,
                ProdName = detail.ProdName,
                UnitId = detail.UnitId,
                UnitName = detail.UnitName,
                ItemTypeId = detail.ItemTypeId,
                ProdPhotoUrl = detail.ProdPhotoUrl,
                ProdPhotoFullUrl = detail.ProdPhotoFullUrl,
                WareHouseId = detail.WareHouseId,
                WareHouseName = detail.WareHouseName
            }).ToList();

            // Existing details are deleted, the new ones are inserted, and the header is then
            // replaced, all inside one transaction call. Deleting first removes lines the server
            // no longer has. Without it, refreshed lines would sit beside stale ones under the
            // same BillId.
            await Context.RunInTransactionAsync(tran =>
            {
                // The delete matches the BillId column against the ID returned by the server, not
                // the ID that was requested.
                tran.BeachDelete<SedoOrderDetailEntity, long>(new List<long>() {queryResult.Id},
                    "BillId");
                tran.InsertAll(details, false);
                tran.InsertOrReplace(entity);
            });
        }

        /// <summary>
        /// Same refresh flow as SyncSedoEagerAsync but for sale orders, run inline inside
        /// Proxy.Guard. As there, an ID with no local row ends without a server call.
        /// </summary>
        private void HandleSaleOrderChanged(object sender, OrderChangedEventArgs args)
        {
            Proxy.Guard(async () =>
            {
                var order = await Context.Table<SaleOrderEntity>().FirstOrDefaultAsync(t => t.Id == args.Id);
                SaleOrderEntity entity = null;
                if (order == null)
                {
                    return;
                }

                await Context.Table<SaleOrderDetailEntity>()
                    .Where(t => t.BillId == args.Id).ToListAsync();


                var response = await _saleOrderApi.GetAsync(args.Id);
                await response.EnsureSuccessStatusCodeAsync();
                // A null result ends the refresh with the local order unchanged.
                var queryResult = ApiResponseHelper.HandleResponse(response);
                if (queryResult == null)
                {
                    return;
                }
                // Unlike the sedo refresh, the rebuilt header is marked with EntityState.Update.
                entity = new SaleOrderEntity
                {
                    State = EntityState.Update,
                    Id = queryResult.Id,
                    Remark = queryResult.Remark,
                    AddressId = queryResult.AddressId,
                    BillNo = queryResult.BillNo,
                    CompanyId = queryResult.CompanyId,
                    CustId = queryResult.CustId,
                    CreateTime = queryResult.CreateTime,
                    CustName = queryResult.CustName,
                    DelId = queryResult.DelId,
                    DeliverAddr = queryResult.DeliverAddr,
                    DeliverContact = queryResult.DeliverContact,
                    DeliverName = queryResult.DeliverName,
                    DistributorId = queryResult.DistributorId,
                    EmpId = queryResult.EmpId,
                    EmpName = queryResult.EmpName,
                    IsValid = true,
                    ModifyTime = queryResult.ModifyTime,
                    StatusId = queryResult.StatusId,
                    StatusName = queryResult.StatusName,
                    TotalAmount = queryResult.TotalAmount,
                    CompBranchId = queryResult.CompBranchId,
                    CompBranchName = queryResult.CompBranchName,
                    CostDiscountAmount = queryResult.CostDiscountAmount,
                    CostDiscountRemark = queryResult.CostDiscountRemark,
                    CreateUserId = queryResult.CreateUserId,
                    CreateUserName = queryResult.CreateUserName,
                    DistributorContractId = queryResult.DistributorContractId,
                    DoBillDate = queryResult.DoBillDate,
                    SaleTypeId = queryResult.SaleTypeId,
                    SaleTypeName = queryResult.SaleTypeName,
                    SettleCustId = queryResult.SettleCustId ?? 0,
                    BillTypeSubId = queryResult.BillTypeSubId,
                    BillTypeSubName = queryResult.BillTypeSubName,
                    CustBussLineId = queryResult.CustBussLineId,
                    ICBillDate = queryResult.ICBillDate,
                    SourceSysTypeId = queryResult.SourceSysTypeId
                };
                // Detail Ids are not copied from the server here, unlike the sedo details.
                var details = queryResult.SaleOrderDetls.Select(detail => new SaleOrderDetailEntity
                {
                    Amount = detail.Amount,
                    Price = detail.Price,
                    PriceType = detail.PriceType,
                    Quantity = detail.Quantity,
                    MinUnitQty = detail.MinUnitQty,
                    BaseUnitQty = detail.BaseUnitQty,
                    BillId = detail.BillId,
                    DiscountAmount = detail.DiscountAmount,
                    ProdCode = detail.ProdCode,
                    ProdId = detail.ProdId,
                    ProdName = detail.ProdName,
                    UnitId = detail.UnitId,
                    UnitName = detail.UnitName,
                    ItemTypeId = detail.ItemTypeId,
                    ProdPhotoUrl = detail.ProdPhotoUrl,
                    WareHouseId = detail.WareHouseId,
                    WareHouseName = detail.WareHouseName,
                    ProdPhotoFullUrl = detail.ProdPhotoFullUrl
                }).ToList();

                await Context.RunInTransactionAsync(tran =>
                {
                    // The details for this BillId are deleted before the new list is inserted and
                    // the header replaced, in one transaction, so a refresh never leaves old and
                    // new lines mixed.
                    tran.BeachDelete<SaleOrderDetailEntity, long>(new List<long>() {queryResult.Id}, "BillId");
                    tran.InsertAll(details, false);
                    tran.InsertOrReplace(entity);
                });
            });
        }
    }
}
