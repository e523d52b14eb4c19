/*
 * Checks and, when asked, requests the location, camera, microphone and storage permissions, and
 * returns true when the permission ends up granted. Each check first reads the current status. It
 * requests the permission only when sendRequest is true. When gotoSettingIfNeverShow is set and
 * the platform reports that no rationale should be shown, it falls back to AlertPermissionDialog.
 * That dialog opens the app's settings page through IApplicationPermissionService, then runs a
 * supplied recheck delegate that reads the status without prompting, so the result reflects what
 * the user changed there. Location checks share one TaskCompletionSource, so an overlapping call
 * can wait on a check that is still running.
 */
using System;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Services;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Xamarin.Essentials;
using Xamarin.Forms;
using PermissionStatus = Xamarin.Essentials.PermissionStatus;

namespace LanvoBex.Mobile.Core.Helpers
{
    public static class PermissionHelper
    {
        /// <summary>
        /// Holds the outcome of the latest location check. A new source is created on each pass
        /// beyond the wait below, and every exit path of CheckLocationGranted completes it.
        /// </summary>
        private static TaskCompletionSource<bool> _locationCompleteSource;

        /// <summary>
        /// 检查定位权限
        /// </summary>
        /// <param name="sendRequest">是否发送授权请求</param>
        /// <param name="gotoSettingIfNeverShow">是否在没有授权且是第一次请求的时候一直显示更改定位配置</param>
        public static async Task<bool> CheckLocationGranted(bool sendRequest = true, bool gotoSettingIfNeverShow = false)
        {
            // If an earlier location check is still running, this call waits for its outcome. A
            // granted result is reused at once. A refusal falls through to a fresh check with this
            // call's own flags, so a caller that asks to be sent to settings still gets that
            // chance.
            if (_locationCompleteSource != null && !_locationCompleteSource.Task.IsCanceled
                                                && !_locationCompleteSource.Task.IsCompleted)
            {
                var result = await _locationCompleteSource.Task;
                if (result)
                    return true;
            }

            // The source is replaced before any await below, so a caller arriving from here on
            // waits on this pass and not on the finished one.
            _locationCompleteSource = new TaskCompletionSource<bool>();

            var status =
                await CheckLocationGrantedOnly();

            if (status == PermissionStatus.Granted)
            {
                _locationCompleteSource.TrySetResult(true);
                return true;
            }

            if (sendRequest)
            {
                // Only the when-in-use location permission is requested here.
                status = await Xamarin.Essentials.Permissions.RequestAsync<Permissions.LocationWhenInUse>();
                if (status == PermissionStatus.Granted)
                {
                    _locationCompleteSource.TrySetResult(true);
                    return true;
                }

                // After a refusal, ShouldShowRationale returning false is read as the system no
                // longer prompting, so the settings dialog is offered.
                if (gotoSettingIfNeverShow && !Xamarin.Essentials.Permissions.ShouldShowRationale<Permissions.LocationWhenInUse>())
                {
                    var result = await AlertPermissionDialog(() =>
                    {
                        // The recheck only reads the status and does not request again, because
                        // the user has just returned from the settings page.
                        return CheckLocationGrantedOnly().ContinueWith(task => task.Result == PermissionStatus.Granted);
                    });
                    _locationCompleteSource.TrySetResult(result);
                    return result;
                }
            }

            _locationCompleteSource.TrySetResult(false);

            return false;
        }


        /// <summary>
        /// Reads the status without prompting. It serves both as the first check and as the recheck
        /// after the settings page.
        /// </summary>
        private static async Task<PermissionStatus> CheckLocationGrantedOnly()
        {
            var status = await Xamarin.Essentials.Permissions.CheckStatusAsync<Permissions.LocationWhenInUse>();
            return status;
        }

        /// <summary>
        /// 检测相机权限
        /// </summary>
        /// <param name="sendRequest">是否发送授权请求</param>
        /// <param name="gotoSettingIfNeverShow">授权失败&是第一次请求的时候一直显示更改定位配置</param>
        public static async Task<bool> CheckCameraPermission(bool sendRequest = true, bool gotoSettingIfNeverShow = false)
        {
            if (await Xamarin.Essentials.Permissions.CheckStatusAsync<Xamarin.Essentials.Permissions.Camera>() !=
                PermissionStatus.Granted)
            {
                if (sendRequest)
                {
                    await Xamarin.Essentials.Permissions.RequestAsync<Xamarin.Essentials.Permissions.Camera>();
                    // Recursing with both flags false turns the call into a plain status read, so
                    // the outcome of the request is checked without a second prompt or dialog.
                    var retryStatus = await CheckCameraPermission(false, false);
                    if (retryStatus)
                        return true;

                    if (gotoSettingIfNeverShow)
                    {
                        // The rationale query goes through Plugin.Permissions, while the status
                        // check and the request use Xamarin.Essentials.
                        var result =
                            await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Permission.Camera);
                        if (!result)
                        {
                            return await AlertPermissionDialog(() => CheckCameraPermission(false, false));
                        }
                    }
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// 检测录音权限
        /// </summary>
        /// <param name="sendRequest">是否发送授权请求</param>
        /// <param name="gotoSettingIfNeverShow">从未授权情况获取重新提醒在设置页面设置权限</param>
        public static async Task<bool> CheckAudioRecordPermission(bool sendRequest = true, bool gotoSettingIfNeverShow = false)
        {
            if (await Xamarin.Essentials.Permissions.CheckStatusAsync<Xamarin.Essentials.Permissions.Microphone>() !=
                PermissionStatus.Granted)
            {
                if (sendRequest)
                {
                    await Xamarin.Essentials.Permissions.RequestAsync<Xamarin.Essentials.Permissions.Microphone>();
                    // Same recursion as the camera check: a status-only read after the request.
                    if (await CheckAudioRecordPermission(false, false))
                        return true;

                    if (gotoSettingIfNeverShow &&
                        !await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Permission.Microphone))
                    {
                        return await AlertPermissionDialog(() => CheckAudioRecordPermission(false, false));
                    }
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// 检测存储权限
        /// </summary>
        /// <param name="sendRequest">是否发送授权请求</param>
        /// <param name="gotoSettingIfNeverShow">从未授权情况获取重新提醒在设置页面设置权限</param>
        public static async Task<bool> CheckStoragePermission(bool sendRequest = true, bool gotoSettingIfNeverShow = false)
        {
            // Storage counts as granted when read is granted. After a request, write must also be
            // granted. If read is already granted at the first check, the method returns true
            // without looking at write.
            var status =
                await Xamarin.Essentials.Permissions.CheckStatusAsync<Xamarin.Essentials.Permissions.StorageRead>();
            if (status != PermissionStatus.Granted)
            {
                if (sendRequest)
                {
                    status = await Xamarin.Essentials.Permissions.RequestAsync<Xamarin.Essentials.Permissions.StorageRead>();

                    // Write is only requested after read has been granted; a refused read goes on
                    // to the settings offer below.
                    if (status == PermissionStatus.Granted)
                    {
                        status = await Xamarin.Essentials.Permissions.CheckStatusAsync<Xamarin.Essentials.Permissions.StorageWrite>();
                        if (status != PermissionStatus.Granted)
                            status = await Xamarin.Essentials.Permissions.RequestAsync<Xamarin.Essentials.Permissions.StorageWrite>();
                    }

                    if (status == PermissionStatus.Granted)
                        return true;

                    if (gotoSettingIfNeverShow)
                    {
                        var result =
                            await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Permission.Storage);
                        if (!result)
                        {
                            // The recheck is CheckStoragePermission(false, false), which reads
                            // only the read-permission status.
                            return await AlertPermissionDialog(() => CheckStoragePermission(false, false));
                        }
                    }
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Camera is checked first, and storage only when camera is granted, so a refused camera
        /// returns false with no storage prompt. Both checks get the same gotoSettingIfNeverShow,
        /// so the settings dialog can appear once for each permission.
        /// </summary>
        public static async Task<bool> CheckCapturePhotoPermissionAsync(bool gotoSettingIfNeverShow = false)
        {
            var cameraResult = await CheckCameraPermission(gotoSettingIfNeverShow: gotoSettingIfNeverShow);
            if (cameraResult)
                return await CheckStoragePermission(gotoSettingIfNeverShow: gotoSettingIfNeverShow);
            return false;
        }

        /// <summary>
        /// 推出权限检查对话框
        /// </summary>
        public static async Task<bool> AlertPermissionDialog(Func<Task<bool>> returnCheck)
        {
            // Exactly one of the two popup callbacks completes this source, so the awaiting caller
            // resumes only after the user commits or cancels.
            var comp = new TaskCompletionSource<bool>();
            await NavigationHelper.PushPopupAsync(new AlertMessagePage("授权失败", "是否现在跳转至设置页面打开相应授权", true)
            {
                BackgroundAndBackPressToCancel = true,
                AutoClose = false,
                CommitCallback = async () =>
                {
                    // Once GotoPemissionSettings has completed, returnCheck supplies the result.
                    // The popup is then popped by this callback, since AutoClose is false.
                    await DependencyService.Get<IApplicationPermissionService>().GotoPemissionSettings();
                    comp.SetResult(await returnCheck());
                    await NavigationHelper.PopPopupAsync();
                },
                CancelCallback = async () =>
                {
                    // Cancelling reports false without rechecking the permission.
                    comp.SetResult(false);
                    await NavigationHelper.PopPopupAsync();
                }
            });
            return await comp.Task;
        }
    }
}
