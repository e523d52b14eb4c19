/*
 * Serves the order list from the remote sale order API by overriding the base list view model's
 * hooks for date summaries, order pages, cancelling and printing. Each call unwraps the API
 * response through ApiResponseHelper.HandleResponse before returning. The print-log call is the
 * exception, since it only awaits the API. The view model reports itself as not local, with
 * creation turned off.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Extension;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Bill;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Data.Request.Bills.Order;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using System.Linq;
using LanvoBex.Mobile.Core.ViewModels.Common;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.Order
{
    /// <summary>
    /// 在线单据列表VM
    /// </summary>
    public class OnlineOrderListViewModel : OrderListViewModel
    {
        /// <summary>
        /// Resolved from RequestApiManager.Current on every access rather than cached in a field.
        /// </summary>
        private static ISaleOrderApi SaleOrderApi => RequestApiManager.Current.GetApiClient<ISaleOrderApi>();

        public OnlineOrderListViewModel(long? customerId = null,
            bool isSubsidiaryCustomer = false,CreatOrderConfig config=null)
            : base(customerId, isSubsidiaryCustomer,config)
        {
        }

        public override bool IsLocal => false;

        public override bool CanCreate => false;

        protected override async Task<List<OrderDateSummaryDto>> SearchAsync(
            SaleOrderQueryCondition condition, int pageIndex, int pageSize)
        {
           var result= await SaleOrderApi.GetOrderDateAsync(condition);
            return ApiResponseHelper.HandleResponse(result);
        }

        protected override async Task<IEnumerable<SaleOrderMobileHeaderRetDto>> QueryDetailsAsync(SaleOrderQueryCondition condition,
            int pageIndex, int pageSize, CancellationToken cancellationToken)
        {
           var result= await SaleOrderApi.GetOrderListAsync(condition, new QueryPageParams(pageIndex, pageSize), cancellationToken);
            // The API returns items that each hold an Orders collection, and SelectMany flattens
            // them into one sequence; a null unwrapped response gives null rather than throwing.
            return ApiResponseHelper.HandleResponse(result)?.SelectMany(item => item.Orders);
        }

        protected override async Task<OrderOperateResult> CancelAsync(long id)
        {
            // The cancel endpoint takes a batch DTO, so the one id goes in as a single-item list.
            var updateDto = new SaleOrderBatchUpdateDto() {Ids =new List<long> {id}};
            return ApiResponseHelper.HandleResponse(await SaleOrderApi.CancelAsync(updateDto));
        }

        protected override async Task CreatePrintLogAsync(BillPrintLogDto dto)
        {
            await SaleOrderApi.CreatePrintLogAsync(dto);
        }

        protected override async Task<PrintBillDto> GetPrintDataAsync(long billId)
        {
       // Print data is queried for this one bill id only, and the converted print bills are
       // reduced to the first one, or null when none come back.
       var printSaleOrders= ApiResponseHelper.HandleResponse(await SaleOrderApi.QueryPrintDatasAsync(
                    new BillPrintDataQueryCondition() {Ids = new List<long> {billId}}));
            return printSaleOrders.CreatePrintBill()?.FirstOrDefault();
        }
    }
}
