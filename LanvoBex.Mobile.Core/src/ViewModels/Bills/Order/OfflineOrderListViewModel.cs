/*
 * Serves the order list from locally built services by overriding the base list view model's hooks
 * for date summaries, order pages, cancelling and printing; every hook forwards to a
 * LocalSaleOrderService. The view model reports itself as local with creation turned off. Before
 * date summaries are fetched, a query for a customer that passes the standard-customer check is
 * widened to that customer's terminal ids.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Services.DataImplement;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Bill;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Implements.Local;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Data.Request.Bills.Order;
using LanvoBex.Mobile.Core.ViewModels.Common;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.Order
{
    /// <summary>
    /// 离线单据列表VM
    /// </summary>
    public class OfflineOrderListViewModel : OrderListViewModel
    {

        /// <summary>
        /// Both service properties build a new instance on every access, so nothing is kept between
        /// calls.
        /// </summary>
        private ISaleOrderService SaleOrderService => new LocalSaleOrderService();
        private ICustomerService CustomerService => new LocalCustomerService();
        public OfflineOrderListViewModel(long? customerId = null, 
            bool isSubsidiaryCustomer = false,CreatOrderConfig config=null)
            : base(customerId, isSubsidiaryCustomer,config)
        {
        }
        public override bool IsLocal => true;
      
        public override bool CanCreate => false;

        protected override async Task<List<OrderDateSummaryDto>> SearchAsync(SaleOrderQueryCondition condition, int pageIndex, int pageSize)
        {
            // A positive customer id that passes the standard-customer check is swapped for its
            // list of terminal ids and CustId is cleared, so the summary covers all of them; the
            // caller's condition object is changed in place.
            if (condition.CustId.GetValueOrDefault() > 0 && CustomerConstants.IsStandardCustomerId(condition.CustId.Value))
            {
                condition.CustIds = await CustomerService.GetTerminalIdsAsync(condition.CustId.Value);
                condition.CustId = null;
            }
            return await SaleOrderService.GetOrderDateAsync(condition);
        }

        protected override async Task<IEnumerable<SaleOrderMobileHeaderRetDto>> QueryDetailsAsync(SaleOrderQueryCondition condition,
            int pageIndex, int pageSize, CancellationToken cancellationToken)
        {
            return await SaleOrderService.GetOrderListAsync(condition, pageIndex, pageSize, "", cancellationToken);
        }

        protected override async Task<OrderOperateResult> CancelAsync(long id)
        {
            // The single id is wrapped in a one-element array because the service's cancel takes a
            // batch of ids.
            return await SaleOrderService.CancelAsync(new[] { id });
        }

        protected override async Task CreatePrintLogAsync(BillPrintLogDto dto)
        {
            await SaleOrderService.CreatePrintLogAsync(dto);
        }

        protected override async Task<PrintBillDto> GetPrintDataAsync(long billId)
        {
         return  await  SaleOrderService.QueryPrintDatasAsync(billId);
        }
    }
}
