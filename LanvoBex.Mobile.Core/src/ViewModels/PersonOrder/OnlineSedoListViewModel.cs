/*
 * Online variant of the incoming-goods order list view model. IsLocal is false and the order
 * service is a newly constructed SedoOrderService. One ISedoOrderApi client is fetched in the
 * constructor and reused for every recall. Recall builds a SedoCancelAuditRequest and awaits the
 * API call, showing a success alert only when HandleResponse accepts the response. Any exception
 * leads, after a 300 ms pause, to a failure toast.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Request.PersonOrder;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.PersonOrder
{
    /// <summary>
    /// 线上来货单。
    /// </summary>
    public class OnlineSedoListViewModel : SedoListViewModel
    {
        /// <summary>
        /// ISedoOrderApi
        /// 单个操作
        /// </summary>
        private ISedoOrderApi _api;

        public override bool IsLocal => false;

        /// <summary>
        /// A plain new OnlineSedoListViewModel() binds to this overload rather than the
        /// all-optional one, and it forwards the same defaults.
        /// </summary>
        public OnlineSedoListViewModel() : this(null, false, null) { }

        public OnlineSedoListViewModel(long? customerId = null, bool isSubsidiaryCustomer = false, Common.CreatOrderConfig config = null)
            : base(customerId, isSubsidiaryCustomer, config)
        {
            // Because the client is resolved in the constructor, RequestApiManager.Current must
            // already be set up when the view model is created.
            _api = RequestApiManager.Current.GetApiClient<ISedoOrderApi>();
        }

        protected override ISedoOrderService InitService()
        {
            return new SedoOrderService();
        }

        /// <summary>
        /// 撤回
        /// </summary>
        /// <param name="id"></param>
        /// <param name="billTypeSubId"></param>
        /// <returns></returns>
        protected override async Task CancelAuditAsync(long id, long billTypeSubId)
        {
            try
            {
                var model = new SedoCancelAuditRequest
                {
                    Id = id,
                    BillTypeSubId = billTypeSubId
                };
                // The call is started here and awaited on the next line, so any exception it
                // raises is caught by the catch below.
                var result = _api.RecallAsync(model);
                if ((await result).HandleResponse())
                {
                    await DialogService.AlertAsync("操作成功");
                }
            }
            catch (Exception e)
            {
                await Task.Delay(300);
                // Toast is not awaited, so the method returns as soon as the toast is requested.
                DialogService.Toast("操作失败：" + GetMessageForHttpException(e));
            }
        }
    }
}
