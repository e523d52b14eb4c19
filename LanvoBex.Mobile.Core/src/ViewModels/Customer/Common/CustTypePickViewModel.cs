/*
 * Loads customer types for a picker, filtered by the channel type and industry already chosen, and
 * marks the item matching SelectedId. Callers set CustChannelTypeId and CustIndustryId before
 * Initialize runs, because Initialize reads them once to build the query. Each failure is tracked
 * and shown as a toast rather than thrown.
 */
using System.Net.NetworkInformation;
using System.Net.Sockets;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Interfaces;
using Refit;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Common
{
    public class CustTypePickViewModel : DataPickBaseViewModel<CustTypePickItemModel>
    {
        private readonly IBaseDataService _service;

        public CustTypePickViewModel()
        {
            _service = GetService<IBaseDataService>();
        }

        #region 业务策略条线、客户行业选择关联

        public long CustChannelTypeId { get; set; }
        
        public long CustIndustryId { get; set; }

        #endregion

        /// <summary>
        /// This is async void, so callers cannot await it. Any exception left uncaught here would
        /// not reach them, so every one is caught below.
        /// </summary>
        public override async void Initialize()
        {
            try
            {
                var query = new CustomerTypeQueryDto()
                {
                    CustChannelTypeId = CustChannelTypeId,
                    CustIndustryId = CustIndustryId
                };
                
                var items = await _service.LookupCustomerTypeAsync(query);
                // The list is cleared only after the lookup returns, so a failed request leaves
                // the previous items in place.
                Items.Clear();
                foreach (var item in items)
                {
                    var model = new CustTypePickItemModel(item)
                    {
                        MdpId = item.MdpId
                    };
                    // Selection is matched by id: a SelectedId of 5 marks only the item whose Id
                    // is 5.
                    model.Selected = model.Id == SelectedId;
                    Items.Add(model);
                }
            }
            catch (NetworkInformationException ex)
            {
                ex.Track();
                DialogService.Toast("网络连接异常");
            }
            catch (SocketException ex)
            {
                ex.Track();
                // The socket error code is added to the message to tell the failure kinds apart.
                DialogService.Toast($"网络连接异常：{ex.SocketErrorCode}");
            }
            catch (RequestFailedException ex)
            {
                ex.Track();
                DialogService.Toast("请求服务接口失败");
            }
            catch (ApiException ex)
            {
                ex.Track();
                DialogService.Toast("请求服务接口失败");
            }
            catch (System.Exception ex)
            {
                // This catch-all has to stay after the more specific clauses, or they could never
                // be reached.
                ex.Track();
                DialogService.Toast("应用程序错误");
            }
        }
    }
}
