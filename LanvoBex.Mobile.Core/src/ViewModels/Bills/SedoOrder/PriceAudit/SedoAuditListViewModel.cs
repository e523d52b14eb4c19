/*
 * Supplies the Sedo order tab of price approval. It converts the shared query condition into the
 * Sedo API's own query, unwraps the response into PriceAuditItemModel rows, and submits approve or
 * reject decisions with the page's text and approval type.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.PersonOrder;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Data.Request.Bills.SalesPriceApproval;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder.PriceAudit
{
  public class SedoAuditListViewModel : BasePriceAuditListViewModel
  {
    readonly ISedoOrderApi _api = RequestApiManager.Current.GetApiClient<ISedoOrderApi>();
    public override OrderTypeEnum OrderType => OrderTypeEnum.Sedo;

    protected override async Task<List<PriceAuditItemModel>> LoadDataAsync(PriceQueryCondition condition, QueryPageParams paginate, CancellationToken cancellationToken = default)
    {
      // A null Status or ApproveStatus list stays null in the request rather than becoming empty,
      // and enum values are sent as their numeric codes.
      var param = new SedoOrderQueryCondition
      {
        StatusIds = condition.Status?.Select(s => (long)s).ToList(),
        PriceApprovalStatusIds = condition.ApproveStatus?.Select(s => (int)s).ToList(),
        CustCodeOrName = condition.SearchText,
      };

      var result = await _api.GetApprovalListAsync(param, paginate, cancellationToken);

      var data = ApiResponseHelper.HandleResponse(result);
      return data.Select(t => new PriceAuditItemModel(t)).ToList();
    }


    public override async Task<bool> CommitApprovalAsync(long sedoId, AlertApprovalPage alertPage)
    {
      // The enum value of the page's approval type, agree or refused, is sent as a long alongside
      // the typed opinion.
      var result = await _api.SubmitPriceApproval(new ApprovalSubmitCondition
      {
        SedoId = sedoId,
        Content = alertPage.EditContent,
        ActionResult = (long)alertPage.ApprovalType,
      });

      return ApiResponseHelper.HandleResponse(result);
    }
  }
}
