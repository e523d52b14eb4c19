/*
 * Remote sale-order operations: each method sends its arguments to the ISaleOrderApi client from
 * the base class and, except for the print-log call, passes the reply through HandleResponse. No
 * state is kept between calls. The read and write methods are virtual, so a subclass can override
 * them one at a time. A few methods add steps of their own: cancel turns an unsuccessful result
 * into a RequestFailedException, the order list flattens grouped results, and print data is built
 * by BillExtension and cut down to one bill.
 */
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Data.Shared;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.Bill;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Extension;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Data.Request.Bills.Order;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Models.Sedo.SalesPriceApproval;
using LanvoBex.Mobile.Data.Request.PriceAudit;

namespace LanvoBex.Mobile.Service.Implements.Remote
{
    public class SaleOrderService : BaseApiService<ISaleOrderApi>, ISaleOrderService
    {
        public virtual async Task<SaleOrderEditRetDto> GetAsync(long id)
        {
            var response = await Client.GetAsync(id);
            return HandleResponse(response);
        }
        public virtual async Task<SaleOrderMobileRetDto> GetDetailAsync(long id)
        {
            var response = await Client.GetDetailAsync(id);
            return HandleResponse(response);
        }
        public virtual async Task<SaleOrderEditRetDto> GetEffectiveAsync(long id)
        {
            var response = await Client.GetEffectiveAsync(id);
            return HandleResponse(response);
        }
        public virtual async Task<SaleOrderQueryRetDto> CreateAsync(SaleOrderCreateOrUpdateDto dto, bool forceRemote)
        {
            var response = await Client.CreateAsync(dto);
            return HandleResponse(response);
        }
        public virtual async Task<bool> UpdateAsync(long id, SaleOrderCreateOrUpdateDto dto)
        {
            var response = await Client.UpdateAsync(id, dto);
            return HandleResponse(response);
        }
        public virtual async Task<OrderOperateResult> CancelAsync(params long[] ids)
        {
            // The params array is copied into the Ids list, so calling with no ids sends an empty
            // list. Example: CancelAsync(5, 9) sends Ids [5, 9].
            var request = new SaleOrderBatchUpdateDto
            {
                Ids = new List<long>(ids)
            };
            var response = HandleResponse(await Client.CancelAsync(request));
            // A reply that HandleResponse returns can still carry IsSuccess false. That case is
            // turned into an exception, so a result returned from here has IsSuccess true.
            if (!response.IsSuccess)
            {
                // WarningMsg fills both Message and Details, and Code is set to -1, so the
                // server's warning text reaches whoever catches the RequestFailedException.
                throw new RequestFailedException(new RequestFailedError { Message = response.WarningMsg, Details = response.WarningMsg, Code = -1 });
            }
            return response;
        }
        public virtual async Task<PagedResultDto<SaleOrderMobileRetDto>> SelectAsync(SaleOrderQueryCondition condition, int pagenum, int pagesize = 10, string sort = "")
        {
            var response = await Client.SelectAsync(condition, pagenum, pagesize, sort);
            return HandleResponse(response);
        }

        /// <summary>
        /// Takes the same arguments as SelectAsync, but returns a plain list of query items instead
        /// of a paged wrapper.
        /// </summary>
        public virtual async Task<List<SaleOrderMobileQueryRetDto>> SearchAsync(SaleOrderQueryCondition condition, int pagenum, int pagesize = 10, string sort = "")
        {
            var response = await Client.SearchAsync(condition, pagenum, pagesize, sort);
            return HandleResponse(response);
        }

        public virtual async Task<List<OrderDateSummaryDto>> GetOrderDateAsync(SaleOrderQueryCondition condition, CancellationToken cancellationToken = default)
        {
            var response = await Client.GetOrderDateAsync(condition, cancellationToken);
            return HandleResponse(response);
        }

        public virtual async Task<List<SaleOrderMobileHeaderRetDto>> GetOrderListAsync(SaleOrderQueryCondition condition, int pagenum, int pagesize = 10, string sort = "", CancellationToken cancellationToken = default)
        {
            // Page number, size and sort are bundled into one QueryPageParams here. SelectAsync
            // and SearchAsync pass them as separate arguments instead.
            var paginate = new QueryPageParams(pagenum, pagesize, sort);
            var response = await Client.GetOrderListAsync(condition, paginate, cancellationToken);
            var items = HandleResponse(response);
            // The reply is a list of groups, each holding Orders, and they are flattened in group
            // order. Example: groups with 2 and 3 orders yield 5 items. A group whose Orders is
            // null makes SelectMany throw.
            return items.SelectMany(t => t.Orders).ToList();
        }
        public virtual async Task<SaleOrderQueryRetDto> SaveSaleOrderDraftAsync(SaleOrderCreateOrUpdateDto dto, CancellationToken cancellationToken = default)
        {
            var response = await Client.SaveSaleOrderDraftAsync(dto);
            return HandleResponse(response);
        }
        public virtual async Task<SaleOrderEditRetDto> GetSaleOrderDraftInfo(BillDraftQueryDto dto)
        {
            var response = await Client.GetSaleOrderDraftInfo(dto);
            return HandleResponse(response);
        }
        /// <summary>
        /// 查询打印的单据数据
        /// </summary>
        public virtual async Task<PrintBillDto> QueryPrintDatasAsync(long billId)
        {
            // The single bill id is wrapped in a list because the print query condition takes a
            // list of Ids.
            var response = HandleResponse(await Client.QueryPrintDatasAsync(new BillPrintDataQueryCondition
            {
                Ids = new List<long> { billId }
            }));
            // CreatePrintBill turns the raw reply into print bills. The null-conditional and
            // FirstOrDefault give null when it returns null or an empty list; otherwise the first
            // bill is returned.
            return BillExtension.CreatePrintBill(response)?.FirstOrDefault();
        }
        /// <summary>
        /// 创建打印日志
        /// </summary>
        public async Task CreatePrintLogAsync(BillPrintLogDto dto)
        {
            // The reply is neither passed to HandleResponse nor returned, so only an exception
            // from the client call itself reaches the caller.
            await Client.CreatePrintLogAsync(dto);
        }

        /// <summary>
        /// 满赠规则验证
        /// </summary>
        public async Task<FullGiftDto> ComputeFullGiftForSaleAsync(FullGiftReqDto sedo, CancellationToken cancellationToken = default)
        {
            // Full-gift rules are computed remotely for the sale, and no rule logic runs locally.
            return HandleResponse(await Client.ComputeFullGiftForSaleAsync(sedo, cancellationToken));
        }

        /// <summary>
        /// 根据销售单ID查询账户金额核算结果
        /// </summary>
        public async Task<List<SedoAccountReceiptStatisticResultDto>> GetAccountReceiptStatisticAsync(List<long> ids, CancellationToken cancellationToken = default)
        {
            // All ids go out in one request, and the statistics come back as one list that is not
            // keyed by id here.
            return HandleResponse(await Client.GetAccountReceiptStatisticAsync(ids, cancellationToken));
        }

        public async Task<List<ApprovalRecordItemDto>> QueryApprovalRecordsAsync(OrderApprovalRecordQueryCondition condition, CancellationToken cancellationToken = default)
        {
            return HandleResponse(await Client.QueryApprovalRecordsAsync(condition, cancellationToken));
        }

        /// <summary>
        /// This check and the save check below both take the same SaleOrderCreateOrUpdateDto type
        /// as CreateAsync and UpdateAsync.
        /// </summary>
        public async Task<CheckSedoApprovalDto> QueryApprovalCheckAsync(SaleOrderCreateOrUpdateDto dto, CancellationToken cancellationToken = default)
        {
            return HandleResponse(await Client.QueryApprovalCheckAsync(dto, cancellationToken));
        }

        public async Task<SedoSaveCheckResultDto> SaleOrderSaveCheckAsync(SaleOrderCreateOrUpdateDto data, CancellationToken cancellationToken = default)
        {
            return HandleResponse(await Client.SaleOrderSaveCheckAsync(data, cancellationToken));
        }
    }
}
