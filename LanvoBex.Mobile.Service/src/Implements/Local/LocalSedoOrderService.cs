/*
 * Serves sales-order operations from the local store by delegating to app services resolved from
 * StoreRoom.Default, and falls back on the inherited implementation in a few places. Detail and
 * edit reads try the local store first and ask the base class only when the local result is null.
 * The order-list observable emits a local page, then optionally fetches remote orders, saves them
 * locally and queries again, so subscribers receive two emissions. With forceRemote, create and
 * update post the order to the upload API first, then write it locally, then report the upload as
 * succeeded.
 */
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Bill;
using LanvoBex.Mobile.Data.Models.OMS;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Data.Request.OMS;
using LanvoBex.Mobile.Data.Request.PersonOrder;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.AppService;
using LanvoBex.Mobile.Stores.Entity;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Service.Implements.Local
{
    public class LocalSedoOrderService : SedoOrderService
    {
        private readonly SedoOrderAppService _sedoOrderAppService;
        private readonly DriverAppService _driverAppService;
        private readonly CarShipAppService _carShipAppService;

        /// <summary>
        /// The three app services are resolved once here and reused by every call on this instance.
        /// </summary>
        public LocalSedoOrderService()
        {
            _sedoOrderAppService = StoreRoom.Default.GetService<SedoOrderAppService>();
            _driverAppService = StoreRoom.Default.GetService<DriverAppService>();
            _carShipAppService = StoreRoom.Default.GetService<CarShipAppService>();
        }

        public override Task<List<OrderRoutingDto>> GetListAsync(OrderRoutingQueryDto condition, CancellationToken cancellationToken = default)
        {
            return _sedoOrderAppService.GetPagedListAsync(condition, cancellationToken);
        }

        public override async Task<List<SedoItemResult>> SearchAsync(SedoOrderQueryCondition condition, QueryPageParams queryPage = null, CancellationToken cancellationToken = default)
        {
            return await _sedoOrderAppService.GetSedoListAsync(condition, queryPage, cancellationToken);
        }

        public override async Task<List<OrderDateSummaryDto>> GetOrderDateAsync(SedoOrderQueryCondition condition, CancellationToken cancellationToken = default)
        {
            return await _sedoOrderAppService.GetDateSummaryAsync(condition, cancellationToken);
        }

        public override async Task<List<SedoOrderItemDto>> GetOrderListAsync(SedoOrderQueryCondition condition, QueryPageParams pageParams, CancellationToken cancellationToken = default)
        {
            return await _sedoOrderAppService.GetOrderListAsync(condition, pageParams, cancellationToken);
        }

        public override IObservable<List<SedoOrderItemDto>> GetOrderListObservable(SedoOrderQueryCondition condition, QueryPageParams pageParams)
        {
            // Concat subscribes to the second source only after the first completes, so the local
            // page arrives first and the refreshed page second; if the first query throws, the
            // second never runs.
            return Observable.Concat(
                Observable.FromAsync(token => GetOrderListAsync(condition, pageParams, token)),
                Observable.FromAsync(async token =>
                {
                    // With remote fetching turned off, the local query simply runs again, so
                    // subscribers still get a second emission.
                    if (!IsFetchRemoteOrderList)
                    {
                        return await GetOrderListAsync(condition, pageParams, token);
                    }
                    var result = await base.GetOrderListAsync(condition, pageParams, token);
                    return await SaveAndReQueryAsync(condition, pageParams, token, result);
                })
            );
        }

        /// <summary>
        /// Subclasses can return false to keep the order list purely local.
        /// </summary>
        protected virtual bool IsFetchRemoteOrderList => true;

        /// <summary>
        /// Saving before re-querying makes the returned page come from the store with the caller's
        /// filter and paging applied, not from the raw remote list.
        /// </summary>
        private async Task<List<SedoOrderItemDto>> SaveAndReQueryAsync(SedoOrderQueryCondition condition, QueryPageParams pageParams, CancellationToken token, List<SedoOrderItemDto> result)
        {
            await SaveOrderListAsync(result, token);
            return await GetOrderListAsync(condition, pageParams, token);
        }

        private Task SaveOrderListAsync(List<SedoOrderItemDto> orderItemDtos, CancellationToken cancellationToken)
            => _sedoOrderAppService.SaveOrderListAsync(orderItemDtos, cancellationToken);

        #region 销售订单
        public override async Task<SedoDetailResult> GetSedoDetailAsync(long id)
        {
            var result = await _sedoOrderAppService.GetSedoDetailAsync(id);
            // The inherited lookup runs only when the local store has no detail for this id.
            result ??= await base.GetSedoDetailAsync(id);
            return result;
        }
        public override async Task<SeDoQueryRetDto> CreateAsync(SeDoCreateOrUpdateDto dto, bool forceRemote = false)
        {
            SeDoQueryRetDto result;
            if (forceRemote)
            {
                // The remote save comes first: if HandleResponse throws, no local record is
                // created.
                var uploadService = DependencyService.Get<IDataUploadService>();
                var api = GetApi<IUploadApi>();
                var remote = HandleResponse(await api.BulkSavesedosAsync(new List<SeDoCreateOrUpdateDto> { dto }));

                result = await _sedoOrderAppService.CreateAsync(dto);

                // The remote record is tagged with the local id, while the returned result takes
                // the server's id, bill number and status. For example, local id 17 and remote id
                // 9001 give result.Id 9001 and remote[0].SfaId 17.
                remote[0].SfaId = result.Id;
                result.Id = remote[0].Id;
                result.BillNo = remote[0].DataNo;
                // A null remote status yields a null StatusId string.
                result.StatusId = remote[0].StatusId?.ToString();

                await uploadService.UploadSedoSucceedAsync(remote);
            }
            else
            {
                result = await _sedoOrderAppService.CreateAsync(dto);
            }
            return result;
        }
        public override async Task<bool> UpdateAsync(long id, SeDoCreateOrUpdateDto dto, bool forceRemote = false)
        {
            bool result;
            if (forceRemote)
            {
                var uploadService = DependencyService.Get<IDataUploadService>();
                // The route id is written into the dto and then copied into SfaId, so the uploaded
                // order carries the same id in both fields.
                dto.Id = id;
                dto.SfaId = dto.Id;
                var api = GetApi<IUploadApi>();
                var remote = HandleResponse(await api.BulkSavesedosAsync(new List<SeDoCreateOrUpdateDto> { dto }));
                // The local update runs only after the remote save has returned, and the upload is
                // marked as succeeded last.
                result = await _sedoOrderAppService.UpdateAsync(id, dto);
                await uploadService.UploadSedoSucceedAsync(remote);
            }
            else
            {
                result = await _sedoOrderAppService.UpdateAsync(id, dto);
            }
            return result;
        }
        public override async Task<OrderOperateResult> CancelAsync(params long[] ids)
        {
            // The params array is turned into a list for the app service; calling with no ids
            // passes an empty list.
            return await _sedoOrderAppService.CancelAsync(ids.ToList());
        }

        public override async Task<SeDoEditRetDto> GetAsync(long id)
        {
            var result = await _sedoOrderAppService.GetAsync(id);
            result ??= await base.GetAsync(id);
            return result;
        }
        public override async Task<List<SalesInfoDto>> GetSalesInfoAsync(long customerId, DateTime selectDate)
        {
            // The window covers the whole calendar day of selectDate: a time of 15:30 gives a
            // start at 00:00:00 and an end at 23:59:59 of the same day.
            var start = selectDate.Date;
            var end = start.AddDays(1).AddSeconds(-1);

            var condition = new SalesInfoQueryCondition
            {
                CustId = customerId,
                DateFrom = start,
                DateTo = end
            };
            return await _sedoOrderAppService.GetSalesInfoAsync(condition);
        }
        public override async Task<List<DateTime>> GetOrderRecorderDateAsync(OrderRecordsDateQueryCondition query)
        {
            return await _sedoOrderAppService.GetOrderRecorderDateAsync(query);
        }
        public override async Task<SedoDetailResult> SaveSeDoDraftAsync(SeDoCreateOrUpdateDto dto, CancellationToken cancellationToken = default)
        {
            return await _sedoOrderAppService.SaveSeDoDraftAsync(dto, cancellationToken);
        }
        public override Task DeleteSedoDraftAsync(long customerId, long distributorId, CancellationToken cancellationToken = default)
        {
            return _sedoOrderAppService.DeleteSedoDraftAsync(customerId, distributorId, cancellationToken);
        }
        public async override Task<SeDoEditRetDto> GetSeDoDraftInfo(BillDraftQueryDto dto)
        {
            return await _sedoOrderAppService.GetSeDoDraftInfo(dto);
        }
        public override Task<PrintBillDto> QueryPrintDatasAsync(long billId)
        {
            try
            {
                return _sedoOrderAppService.QueryPrintDatasAsync(billId);
            }
            catch (Exception)
            {
                return base.QueryPrintDatasAsync(billId);
            }
        }

        public override async Task CreatePrintLogAsync(BillPrintLogDto dto)
        {
            try
            {
                // Print logging goes through the inherited implementation, and any exception is
                // swallowed so a failed log never fails the caller.
                await base.CreatePrintLogAsync(dto);
            }
            catch { }

        }
        #endregion
        #region 单据审核
        public override async Task<List<SsoUserEntity>> GetAuditUsersAsync(string searchText, CancellationToken cancellationToken = default)
        {
            // Audit users are looked up in the local store, filtered by the search text.
            return await _sedoOrderAppService.GetAuditUsersAsync(searchText, cancellationToken);
        }
        #endregion

        #region

        public override Task<List<DriverDto>> QueryDriversAsync(DriverQueryDto queryDto, CancellationToken cancellationToken = default)
        {
            return _driverAppService.QueryAsync(queryDto);
        }

        public override Task<List<CarShipDto>> QueryVehiclesAsync(VehicleQueryDto queryDto, CancellationToken cancellationToken = default)
        {
            return _carShipAppService.QueryAsync(queryDto);
        }

        #endregion


        #region 扩展功能
        public override Task<bool> UpdateSedoDraftExtAsync(BillDraftQueryDto condition, SedoExtDto sedoExt)
        {
            // Extension data is written to the local draft identified by the condition.
            return _sedoOrderAppService.UpdateSedoDraftExtAsync(condition, sedoExt);
        }
        #endregion

    }
}
