/*
 * Implements the sale-order service against the local store through SaleOrderAppService, which is
 * resolved once from StoreRoom.Default. Almost every override is a direct pass-through to that
 * store. Creation can also push the order to the server first and then merge the server's id, bill
 * number and status into the local result. The order list query narrows any date range to its
 * start day and flattens grouped search results into a single list of order headers.
 */
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Bill;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Data.Request.Bills.Order;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.AppService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Service.Implements.Local
{
    public class LocalSaleOrderService : SaleOrderService
    {
        /// <summary>
        /// Local store service that backs every method in this class.
        /// </summary>
        private readonly SaleOrderAppService _saleOrderAppService;

        public LocalSaleOrderService()
        {
            _saleOrderAppService = StoreRoom.Default.GetService<SaleOrderAppService>();
        }

        /// <inheritdoc />
        public override async Task<SaleOrderEditRetDto> GetAsync(long id)
        {
            return await _saleOrderAppService.GetAsync(id);
        }

        public override async Task<SaleOrderMobileRetDto> GetDetailAsync(long id)
        {
            return await _saleOrderAppService.GetDetailAsync(id);
        }

        public override async Task<SaleOrderEditRetDto> GetEffectiveAsync(long id)
        {
            return await _saleOrderAppService.GetEffectiveAsync(id);
        }

        /// <summary>
        /// With forceRemote, the order is bulk-saved on the server first and only then created
        /// locally. The local id is then written into the server record as SfaId, and the server's
        /// Id, DataNo and StatusId replace the local values in the returned dto. A missing status
        /// becomes the type's default. Finally the server records are reported to the upload
        /// service, which is resolved through Xamarin's DependencyService.
        /// </summary>
        public override async Task<SaleOrderQueryRetDto> CreateAsync(SaleOrderCreateOrUpdateDto dto, bool forceRemote)
        {
            SaleOrderQueryRetDto r;
            if (forceRemote)
            {
                var uploadService = DependencyService.Get<IDataUploadService>();
                var service = GetApi<IUploadApi>();
                // Sends a one-element list, so the code below reads the server's answer for this
                // dto at index 0.
                var remote = HandleResponse(await service.BulkSaveOrdersAsync(new List<SaleOrderCreateOrUpdateDto>() { dto }));
                r = await _saleOrderAppService.CreateAsync(dto);
                // The local create must already have run here, because its id is what links the
                // server record back to the local one.
                remote[0].SfaId = r.Id;
                r.Id = remote[0].Id;
                r.BillNo = remote[0].DataNo;
                r.StatusId = remote[0].StatusId.GetValueOrDefault();
                await uploadService.UploadOrderSucceedAsync(remote);
            }
            else
            {
                r = await _saleOrderAppService.CreateAsync(dto);
            }
            return r;
        }

        /// <inheritdoc />
        public override async Task<bool> UpdateAsync(long id, SaleOrderCreateOrUpdateDto dto)
        {
            return await _saleOrderAppService.UpdateAsync(id, dto);
        }

        public override async Task<OrderOperateResult> CancelAsync(params long[] ids)
        {
            return await _saleOrderAppService.CancelAsync(ids.ToList());
        }

        public override async Task<PagedResultDto<SaleOrderMobileRetDto>> SelectAsync(SaleOrderQueryCondition condition, int pagenum, int pagesize = 10, string sort = "")
        {
            return await _saleOrderAppService.SelectAsync(condition, pagenum, pagesize, sort);
        }

        public override async Task<List<SaleOrderMobileQueryRetDto>> SearchAsync(SaleOrderQueryCondition condition, int pagenum, int pagesize = 10, string sort = "")
        {
            return await _saleOrderAppService.SearchAsync(condition, pagenum, pagesize, sort);
        }

        public override async Task<List<OrderDateSummaryDto>> GetOrderDateAsync(SaleOrderQueryCondition condition, CancellationToken cancellationToken = default)
        {
            return await _saleOrderAppService.GetOrderDateAsync(condition, cancellationToken);
        }

        public override async Task<List<SaleOrderMobileHeaderRetDto>> GetOrderListAsync(SaleOrderQueryCondition condition, int pagenum, int pagesize = 10, string sort = "", CancellationToken cancellationToken = default)
        {
            // When a start date is given, the end date is set to the same value, so the query
            // covers that single day. A start date of the 3rd with an end of the 10th becomes the
            // 3rd to the 3rd. This changes the caller's condition object.
            if (condition.DoBillDateFrom != null)
            {
                condition.DoBillDateTo = condition.DoBillDateFrom;
            }
            var items = await SearchAsync(condition, pagenum, pagesize, sort);
            // SearchAsync returns results grouped by date, and each group's Orders are
            // concatenated in order into one flat list.
            return items.SelectMany(t => t.Orders).ToList();
        }

        public override async Task<SaleOrderQueryRetDto> SaveSaleOrderDraftAsync(SaleOrderCreateOrUpdateDto dto, CancellationToken cancellationToken = default)
        {
            return await _saleOrderAppService.SaveSaleOrderDraftAsync(dto, cancellationToken);
        }

        public override async Task<SaleOrderEditRetDto> GetSaleOrderDraftInfo(BillDraftQueryDto dto)
        {
            return await _saleOrderAppService.GetSaleOrderDraftInfo(dto);
        }

        public override async Task<PrintBillDto> QueryPrintDatasAsync(long billId)
        {
            return await _saleOrderAppService.QueryPrintDatasAsync(billId);
        }
    }
}
