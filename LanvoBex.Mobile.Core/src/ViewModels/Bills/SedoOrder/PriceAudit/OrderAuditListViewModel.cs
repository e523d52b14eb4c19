/*
 * Supplies the sales-order data source for the price-approval list. It turns the shared filter
 * into an order request, calls the sale-order API client fetched when the instance is built, and
 * wraps each returned row in a PriceAuditItemModel. It also submits an approval decision for a
 * single bill.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Bill;
using LanvoBex.Mobile.Data.Request.PriceAudit;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder.PriceAudit
{
    public class OrderAuditListViewModel : BasePriceAuditListViewModel
    {
        private const string TAB_PENDING = "pending";
        private const string TAB_COMPLETED = "completed";
        private const string TAB_AVOID = "avoid";

        private readonly Dictionary<string, CancellationTokenSource> _searchCancellations = new Dictionary<string, CancellationTokenSource>();
        private readonly ISaleOrderApi _api = RequestApiManager.Current.GetApiClient<ISaleOrderApi>();

        public override OrderTypeEnum OrderType => OrderTypeEnum.CUST_ORDER;

        protected override async Task<List<PriceAuditItemModel>> LoadDataAsync(PriceQueryCondition condition, QueryPageParams paginate, CancellationToken cancellationToken = default)
        {
            // Enum values are cast to long ids, and a null Status or ApproveStatus yields a null
            // list through the ?. operator. The search text is sent as CustCodeOrName.
            OrderPriceAuditCondition dto = new OrderPriceAuditCondition
            {
                StatusIds = condition.Status?.Select(s => (long)s).ToList(),
                PriceApprovalStatusIds = condition.ApproveStatus?.Select(s => (long)s).ToList(),
                CustCodeOrName = condition.SearchText
            };
            var resp = await _api.GetPriceApprovalListAsync(dto, paginate, cancellationToken);
            // HandleResponse unwraps the response, and each row is then projected into a list
            // model.
            return ApiResponseHelper.HandleResponse(resp).Select(t => new PriceAuditItemModel(t)).ToList();
        }

        public override async Task<bool> CommitApprovalAsync(long sedoId, AlertApprovalPage alertPage)
        {
            // The dialog's ApprovalType is sent as its int value and the edited text as Content,
            // while ActionType is fixed at 2. No cancellation token is passed for this call.
            var resp = await _api.SubmitPriceApproval(new SubmitPriceApprovalDto
            {
                BillId = sedoId,
                Content = alertPage.EditContent,
                ActionResult = (int)alertPage.ApprovalType,
                ActionType = 2
            });
            return ApiResponseHelper.HandleResponse(resp);
        }
    }
}
