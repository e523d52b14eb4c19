/*
 * Picks or captures a photo through the media plugin, optionally stamps watermarks onto the file,
 * and, if a stored preference asks for it, copies captured photos to the gallery. On Android,
 * capture goes through an in-app camera page. TakePhotoAsync pushes that page and awaits a shared
 * TaskCompletionSource, which OnCameraResultHandler completes when the page raises its result
 * event. Other platforms use the plugin camera and then the same watermark step used for picking.
 * A watermark call that reports failure deletes the file and returns null, while an exception
 * during watermarking is rethrown wrapped.
 */
using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Extensions;
using Plugin.Media;
using Plugin.Media.Abstractions;
using System.IO;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Helpers
{
    public class MediaPicker
    {
        private static readonly IMediaHelper MediaHelper = DependencyService.Get<IMediaHelper>();
        private static readonly IMedia Media = CrossMedia.Current;

        /// <summary>
        /// Holds the pending camera-page result. Only one wait is held at a time, and a newer
        /// request cancels an older one, so that caller gets null.
        /// </summary>
        private static TaskCompletionSource<MediaFile> _waitingCameraResultSource;

        public static async Task<MediaFile> PickPhotoAsync(PickMediaOptions mediaOptions, Func<string[]> watermark = null, bool addLeftTopWatermark = false)
        {
            await Media.Initialize();

            var file = await Media.PickPhotoAsync(mediaOptions).IgnoreExceptionAsync(true);
            // With no file, no watermark step runs and the caller gets null.
            if (file == null)
            {
                return null;
            }

            if (watermark != null)
            {
                try
                {
                    var watermarks = watermark.TryInvoke();
                    // Watermarking runs when the caller asked for the top-left mark, even if the
                    // delegate yields nothing, or when the delegate yields at least one entry. For
                    // example, an empty array with addLeftTopWatermark false skips it.
                    if (addLeftTopWatermark || (watermarks != null && watermarks.Length > 0))
                    {
                        bool result = await ImageHelper.AddWatermark(file.Path, watermarks);
                        if (!result)
                        {
                            // The unprocessed file is removed from disk, and the user is shown a
                            // toast before null is returned.
                            if (File.Exists(file.Path))
                            {
                                File.Delete(file.Path);
                            }
                            UserDialogs.Instance.Toast("图片处理失败，请重试", ToastPosition.Bottom);
                            return null;
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new CaltaRo1Exception("添加水印时发生错误", ex);
                }
            }

            return file;
        }

        public static async Task<MediaFile> CapturePhotoAsync(StoreCameraMediaOptions mediaOptions, Func<string[]> watermark = null, bool addLeftTopWatermark = false)
        {
            // Mutates the caller's options object, forcing full size, no metadata and rotation
            // whatever was set before.
            mediaOptions.PhotoSize = PhotoSize.Full;
            mediaOptions.SaveMetaData = false;
            mediaOptions.RotateImage = true;
            await Media.Initialize();
            // Android uses the in-app camera page instead of the plugin camera. The watermark
            // delegate is handed to that page, and addLeftTopWatermark is not used on this path.
            if (Device.RuntimePlatform == Device.Android)
            {
                var result = await TakePhotoAsync(mediaOptions, watermark);
                // Saving to the album is opt-in through a stored preference that defaults to off.
                if (result != null && Xamarin.Essentials.Preferences.Get("SaveCapturedPhotoToAlbum", false))
                {
                    // Storage permission is first checked with both flags false. It is checked
                    // again with both true only after the user accepts the explanation dialog.
                    // Declining, or still lacking permission, returns the photo without saving it.
                    var hasPermission = await PermissionHelper.CheckStoragePermission(false, false);
                    if (!hasPermission)
                    {
                        var confirm = await UserDialogs.Instance.ConfirmAsync("我们需要访问您的存储权限以便保存照片至相册");
                        if (confirm)
                        {
                            hasPermission = await PermissionHelper.CheckStoragePermission(true, true);
                            if (!hasPermission)
                            {
                                UserDialogs.Instance.Toast("无法保存照片至相册，请检查您是否授予了存储权限。");
                                return result;
                            }
                        }
                        else
                        {
                            return result;
                        }
                    }

                    MediaHelper.SaveToGallery(result.Path);
                }
                return result;
            }
            var file = await Media.TakePhotoAsync(mediaOptions).IgnoreExceptionAsync(true);
            if (file == null)
            {
                return null;
            }

            if (watermark != null)
            {
                try
                {
                    var watermarks = watermark.TryInvoke();
                    if (addLeftTopWatermark || (watermarks != null && watermarks.Length > 0))
                    {
                        bool result = await ImageHelper.AddWatermark(file.Path, watermarks);
                        if (!result)
                        {
                            if (File.Exists(file.Path))
                            {
                                File.Delete(file.Path);
                            }
                            UserDialogs.Instance.Toast("图片处理失败，请重试", ToastPosition.Bottom);
                            return null;
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new CaltaRo1Exception("添加水印时发生错误", ex);
                }
            }

            // On this path the gallery copy is made only after watermarking has succeeded or been
            // skipped.
            if (Xamarin.Essentials.Preferences.Get("SaveCapturedPhotoToAlbum", false))
            {
                MediaHelper.SaveToGallery(file.Path);
            }

            return file;
        }


        /// <summary>
        /// Completes with the file the camera page reports through OnCameraResultHandler, or with
        /// null if a later call cancels this wait.
        /// </summary>
        internal static async Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions mediaOptions, Func<string[]> watermarks)
        {
            var cameraPage = new CameraPage
            {
                Options = mediaOptions,
            };
            cameraPage.Watermarks = watermarks?.Invoke();
            // An earlier wait still pending is cancelled, so its awaiting caller returns null
            // instead of waiting forever.
            if (_waitingCameraResultSource != null && !_waitingCameraResultSource.Task.IsCompleted && !_waitingCameraResultSource.Task.IsCanceled)
            {
                _waitingCameraResultSource.TrySetCanceled();
            }

            _waitingCameraResultSource = new TaskCompletionSource<MediaFile>();
            cameraPage.CameraResultHandler += OnCameraResultHandler;
            await NavigationHelper.PushPageAsync(cameraPage);

            try
            {
                return await _waitingCameraResultSource.Task;
            }
            catch (OperationCanceledException)
            {
                return null;
            }
        }

        /// <summary>
        /// Unhooks itself from the sending page, so each page delivers one result. It then
        /// completes the pending wait with the page's file and clears the field, so later events
        /// have nothing to complete.
        /// </summary>
        private static void OnCameraResultHandler(object sender, CaptureResultArg e)
        {
            if (sender is CameraPage capturePage)
            {
                capturePage.CameraResultHandler -= OnCameraResultHandler;
            }

            if (_waitingCameraResultSource != null)
            {
                _waitingCameraResultSource.TrySetResult(e.MediaFile);
                _waitingCameraResultSource = null;
            }
        }
    }
}
