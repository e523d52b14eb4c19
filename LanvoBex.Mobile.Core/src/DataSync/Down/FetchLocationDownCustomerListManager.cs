/*
 * Finds the device's province and city before the customer list download runs. The constructor
 * starts a one-shot location request, or uses a saved address that has a city, and parks the
 * outcome in a TaskCompletionSource. DownloadAsync awaits that outcome, disposes the location
 * client, copies province and city into the base manager and then calls the base download. A
 * failed or timed-out location surfaces as a SyncException from DownloadAsync.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.ALocation;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.DataSync.Lite;

namespace LanvoBex.Mobile.Core.DataSync.Down
{
    /// <summary>
    /// 先定位再拉取客户列表
    /// </summary>
    public class FetchLocationDownCustomerListManager : SyncDownLocationCustomerManager
    {
        LocationClient _locationClient;

        /// <summary>
        /// Shared by the location request and DownloadAsync; it completes at most once, taking
        /// whichever of success, failure or cancellation comes first, since every setter is a Try
        /// call.
        /// </summary>
        TaskCompletionSource<AMapLocationInfo> _locationTaskSource = new TaskCompletionSource<AMapLocationInfo>();

        public FetchLocationDownCustomerListManager(bool forceErrorWhenEmpty = true) : base(forceErrorWhenEmpty)
        {
            _locationClient = new LocationClient();
            _locationClient.Option = new LocationOption()
            {
                IsLocationOnce = true, IsNeedAddress = true
            };
            
            //开始定位
            StartLocationAsync();
        }

        private async Task StartLocationAsync()
        {
            //已经有区域记录信息
            if (!string.IsNullOrEmpty(PreferenceService.LeastAddressLocation?.City))
            {
                _locationTaskSource.TrySetResult(PreferenceService.LeastAddressLocation);
                return;
            }

            //检查定位权限
            await PermissionHelper.CheckLocationGranted(true);
            // Gives the location request ten seconds before the token cancels it.
            var cts = new CancellationTokenSource(TimeSpan.FromSeconds(10));
            try
            {
                var aLocation = await _locationClient.StartLocationAsync(cts.Token);
                // A null result or any non-success error code is handled the same way as an
                // exception.
                if (aLocation != null && aLocation.ErrorCode == LocationErrorCode.Success)
                {
                    _locationTaskSource.TrySetResult(aLocation);
                    return;
                }

                Error();
            }
            catch (Exception e)
            {
                Error();
            }
        }

        void Error()
        {
            var errorMessage = "获取定位信息失败，无法更新当前城市客户，请检查定位后重试";
            _locationTaskSource.TrySetException(new SyncException(errorMessage, new Exception(errorMessage)));
        }
        
        protected override async Task DownloadAsync(CancellationToken cancellationToken = default)
        {
            cancellationToken.Register(() =>
            {
                // Cancelling the sync makes the await below throw TaskCanceledException instead of
                // waiting for a location that may never arrive.
                _locationTaskSource.TrySetCanceled();
            });
            var aMapInfo = await _locationTaskSource.Task;
           
            _locationClient.Dispose();

            ProvinceName = aMapInfo?.Province;
            CityName = aMapInfo?.City;
            await base.DownloadAsync(cancellationToken);
        }

        private Task<AMapLocationInfo> WaitingLocationAsync()
        {
            return _locationTaskSource.Task;
        }
    }
}
