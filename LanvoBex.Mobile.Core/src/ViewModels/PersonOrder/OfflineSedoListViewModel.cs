/*
 * Offline variant of the incoming-goods order list view model. It reports IsLocal as true, uses
 * LocalCustomerService for customers, and gets its order service from GetService instead of
 * constructing one. Recall requests still go to ISedoOrderApi through RequestApiManager.Current. A
 * response accepted by HandleResponse shows a success alert, and any thrown exception becomes a
 * failure toast.
 */
using LanvoBex.Mobile.Common.Helpers;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Request.PersonOrder;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Implements.Local;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.PersonOrder
{
    /// <summary>
    /// 来货单。
    /// </summary>
    public class OfflineSedoListViewModel: SedoListViewModel
    {
        private readonly ISedoOrderService _service;
        private readonly ICustomerService _customerService;

        /// <summary>
        /// The online subclass returns false here, so callers can tell the two list variants apart.
        /// </summary>
        public override bool IsLocal => true;

        public OfflineSedoListViewModel(long? customerId = null, bool isSubsidiaryCustomer = false, Common.CreatOrderConfig config = null)
            : base(customerId, isSubsidiaryCustomer, config)
        {
            // The base constructor has already run with the same customer, subsidiary flag and
            // config arguments before this assignment.
            _customerService = new LocalCustomerService();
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
                // A new API client is fetched on every recall rather than being kept in a field.
                var result = RequestApiManager.Current.GetApiClient<ISedoOrderApi>().RecallAsync(model);
                // When HandleResponse returns false, no alert is shown here.
                if ((await result).HandleResponse())
                {
                    await DialogService.AlertAsync("操作成功");
                }
            }
            catch (Exception e)
            {
                // Toast is not awaited, so the method returns as soon as the toast is requested.
                DialogService.Toast("操作失败：" + GetMessageForHttpException(e));
            }
        }

        protected override ISedoOrderService InitService()
        {
            return this.GetService<ISedoOrderService>();
        }
    }
}
