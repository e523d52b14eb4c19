/*
 * Serves the high-seas customer tab of the customer list by supplying the search hint and the tab
 * kind. It also turns customer records loaded through HighSeasCustomerListViewModelX into map
 * markers. Each marker fetch replaces the cached records in MarkerMapSources and maps every record
 * to a marker titled with the customer Id.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.ViewModels.Customer.Fb;
using LanvoBex.Mobile.Data.Request.Customer;
using System.Linq;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    /// <summary>
    /// 公海客户-地图客户列表视图模型
    /// </summary>
    public class HighSeasCustomerListViewModel : TabViewModel
    {
        public HighSeasCustomerListViewModel(CustomerListViewModel presenter, string title) : base(presenter, title)
        {
            // ModelX gets both this tab and the presenter, and FetchMarkersAsync relies on it for
            // loading.
            ModelX = new HighSeasCustomerListViewModelX(this, presenter);
        }


        /// <summary>
        /// 搜索框占位提示
        /// </summary>
        public override string HintPlaceHolder => "搜索客户名称/代码";

        /// <summary>
        /// 当前列表Tab类型
        /// </summary>
        public override CustomerListTab Tab => CustomerListTab.HighSeasCustomer;

        /// <summary>
        /// modle类
        /// </summary>
        public HighSeasCustomerListViewModelX ModelX { get; }

        /// <summary>
        /// 地图标记数据源
        /// </summary>
        private List<HighSeasCustomerItemDto> MarkerMapSources { get; } = new List<HighSeasCustomerItemDto>();

        /// <summary>
        /// 异步获取地图标记
        /// </summary>
        /// <param name="size">范围大小</param>
        /// <param name="coord">中心坐标</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns></returns>
        public override async Task<List<MarkerInfo>> FetchMarkersAsync(int size, Latlng coord, CancellationToken cancellationToken = default)
        {
            // Requests page 1 with size items around coord. The continuation is tied to
            // cancellationToken, so a cancellation before it runs cancels the returned task
            // instead of yielding markers. A failed load makes task.Result rethrow, wrapped in an
            // AggregateException.
            return await ModelX.LoadDataAsync(1, size, coord, cancellationToken).ContinueWith(task =>
                {
                    var data = task?.Result;

                    // Clearing before filling means the cache holds only the latest fetch. A null
                    // result leaves it empty and yields an empty marker list.
                    MarkerMapSources.Clear();
                    if (data != null)
                    {
                        MarkerMapSources.AddRange(data);
                    }

                    // GetValueOrDefault turns missing coordinates into 0, so a record with a null
                    // GeoPointLat is placed at latitude 0. Every marker uses the same icon file.
                    return MarkerMapSources.Select(item => new MarkerInfo
                    {
                        Latitude = item.GeoPointLat.GetValueOrDefault(),
                        Longitude = item.GeoPointLng.GetValueOrDefault(),
                        Title = item.Id.ToString(),
                        AssetIconFileName = "ICON_MARKER_NOBILL.png"
                    }).ToList();
                },
                cancellationToken
            );
        }

        /// <summary>
        /// 选中标志物
        /// </summary>
        /// <param name="markerTitle">MarkerInfo.Title</param>
        public override Task MarkerClickAsync(string markerTitle)
        {
            // Clicking a marker, whose title is a customer Id string, causes no action here, and
            // the returned task is already complete.
            return Task.CompletedTask;
        }
    }
}
