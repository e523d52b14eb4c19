/*
 * Drives the photo step of signing out of a customer visit. The constructor starts a one-shot
 * location request whose result replaces `_location`. The user can capture up to four watermarked
 * photos into `Images` and delete them. Cancelling deletes the local photo files and closes the
 * popup. Signing out uploads every photo in order and passes the returned keys, with `Remark`, to
 * the optional callback. `Images`, `_location` and `_mediaProcessing` are the state the commands
 * share.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.ALocation;
using LanvoBex.Mobile.Core.Controls.AddPhoto;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Visit
{
    public class SignOutTakePhotoViewModel : ViewModelBase
    {
        /// <summary>
        /// Checked before each capture: with four photos already in `Images`, the next tap shows a
        /// toast that includes this number and opens no camera.
        /// </summary>
        private const int MAX_SELECT_PHOTO = 4;

        /// <summary>
        /// Set inside the guarded capture block and cleared in its completedAction, so a second tap
        /// while the camera is open returns early.
        /// </summary>
        private bool _mediaProcessing;
        public ObservableCollection<ShowPhoto> Images { get; } = new ObservableCollection<ShowPhoto>();

        private readonly string _customerName;
        private readonly string _customerAddress;
        private readonly string _customerCode;
        private readonly Action<SignOutPhotoInfo> _callback;
        private readonly IFileService _fileService;
        private string _remark;
        /// <summary>
        /// Starts as the constructor argument and is overwritten when the location client reports.
        /// It is only read when a watermark is built.
        /// </summary>
        private AMapLocationInfo _location;
        private readonly bool _offline;
        public string Remark
        {
            get => _remark;
            set => SetProperty(ref _remark, value);
        }

        /// <summary>
        /// `location` and `callback` may be null. `offline` is forwarded to every upload call.
        /// </summary>
        public SignOutTakePhotoViewModel(string customerName,
            string customerCode,
            string customerAddress,
            AMapLocationInfo location = null,
            Action<SignOutPhotoInfo> callback = null,
            bool offline = false)
        {
            _offline = offline;
            _customerName = customerName;
            _customerAddress = customerAddress;
            _callback = callback;
            _location = location;
            _customerCode = customerCode;
            _fileService = GetService<IFileService>();

            // Requests a single fix that includes an address.
            _locationClient = new LocationClient
            {
                Option = new LocationOption
                {
                    IsNeedAddress = true,
                    IsLocationOnce = true
                }
            };
            // The first result disposes the client and stores the fix. Until it arrives,
            // watermarks use the constructor location, or omit location lines if that is null.
            _locationClient.ToObservable()
                .ObserveOn(System.Reactive.Concurrency.Scheduler.CurrentThread)
                .Subscribe(a =>
                {
                    _locationClient.Dispose();
                    _location = a;
                });
        }

        private LocationClient _locationClient;

        /// <summary>
        /// Every read of this property builds a new command. Checks run in this order: permission,
        /// busy flag, photo count.
        /// </summary>
        public ICommand TakePhotoCommand => new AsyncCommand(async () =>
        {
            var cameraStatus = await PermissionHelper.CheckCapturePhotoPermissionAsync();
            if (!cameraStatus)
            {
                DialogService.Toast("需要您的相机和存储权限，请前往系统设置中开启");
                return;
            }

            if (_mediaProcessing)
            {
                return;
            }

            if (Images.Count >= MAX_SELECT_PHOTO)
            {
                DialogService.Toast(new ToastConfig(string.Format(Resource.TakePhoto_Max, MAX_SELECT_PHOTO)));
                return;
            }

            await Proxy.GuardAsync(async () =>
            {
                _mediaProcessing = true;

                var file = await MediaPicker.CapturePhotoAsync(
                    new Plugin.Media.Abstractions.StoreCameraMediaOptions()
                    {
                        CompressionQuality = 50,
                        RotateImage = true,
                        SaveMetaData = false,
                        PhotoSize = Plugin.Media.Abstractions.PhotoSize.Large
                    },
                    () =>
                    {
                        // Builds the watermark lines: a fixed label, `CurrentName`, and code plus
                        // name. The address line is added only when non-empty. The longitude and
                        // latitude lines are added only when a location exists and its ErrorCode
                        // is Success.
                        var waterMark = new List<string>()
                        {
                            "结束拜访",
                            CurrentName,
                            _customerCode + " " + _customerName
                        };
                        if (_location != null && _location.ErrorCode == LocationErrorCode.Success)
                        {
                            if (!string.IsNullOrEmpty(_location.Address))
                            {
                                waterMark.Add("位置：" + _location.Address);
                            }
                            waterMark.Add($"经度：{_location.Longitude}");
                            waterMark.Add($"纬度：{_location.Latitude}");
                        }
                        return waterMark.ToArray();
                    }, false);

                // When no file comes back, `Images` is left unchanged.
                if (file == null)
                {
                    return;
                }

                Images.Add(new ShowPhoto()
                {
                    PhotoPath = file.Path,
                    IsRemotePath = false
                });
            }, completedAction: async () =>
            {
                _mediaProcessing = false;
                await Task.CompletedTask;
            });
        });

        /// <summary>
        /// A null photo or a declined confirmation does nothing.
        /// </summary>
        public ICommand DeletePhotoCommand => new AsyncCommand<ShowPhoto>(async (photo) =>
        {
            if (photo == null)
            {
                return;
            }


            if (!await DialogService.ConfirmAsync(Resource.Dialog_DeleteRemotePhoto_Message, Resource.Dialog_Tip))
            {
                return;
            }

            // Only local files are deleted from disk. Remote photos are only dropped from the
            // list.
            if (!photo.IsRemotePath)
            {
                var file = photo.PhotoPath;
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
            }
            Images.Remove(photo);
        });

        /// <summary>
        /// Deletes every local photo file before popping the popup, so captured files do not stay
        /// on disk after cancelling.
        /// </summary>
        public ICommand CancelCommand => new Command(async () =>
        {
            foreach (var item in Images)
            {
                if (!item.IsRemotePath && File.Exists(item.PhotoPath))
                {
                    File.Delete(item.PhotoPath);
                }
            }
            await NavigationHelper.PopPopupAsync(true);
        });

        public ICommand SignOutCommand => new AsyncCommand(async () =>
        {
            // At least one photo is required before anything is uploaded.
            if (Images.Count < 1)
            {
                await DialogService.AlertAsync("请拍照");
                return;
            }

            await Proxy.GuardAsync(async () =>
            {
                DialogService.ShowLoading("正在签退...");

                // Uploads finish before the callback runs. Keys arrive in the same order as
                // `Images`.
                var photoKeys = await UploadImageAsync();
                var info = new SignOutPhotoInfo()
                {
                    Photos = photoKeys,
                    Remark = _remark
                };

                // Without a callback, the uploaded keys and the remark are not passed on.
                _callback?.Invoke(info);
            }, async (exception) =>
            {
                DialogService.HideLoading();
                await Task.Delay(200);
                await DialogService.AlertAsync(Resource.Upload_Image_Failed + GetMessageForHttpException(exception));
            }, async () =>
            {
                DialogService.HideLoading();
                await Task.CompletedTask;
            });
        });

        /// <summary>
        /// Uploads one photo at a time. An exception from any upload ends the loop, and the keys
        /// collected so far are not returned.
        /// </summary>
        private async Task<List<string>> UploadImageAsync()
        {
            var keys = new List<string>();
            foreach (var item in Images)
            {
                // Only used to take the file name from the path.
                var info = new FileInfo(item.PhotoPath);
                var dto = await _fileService.UploadImages(item.PhotoPath, info.Name, _offline, "签退", "客户：" + _customerName);
                keys.Add(dto.PhotoKey);
            }
            return keys;
        }

        protected override void Dispose(bool disposing)
        {
            // The subscription may already have disposed this client after its first fix.
            _locationClient.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Handed to the sign-out callback: `Photos` holds upload keys and `Remark` is the user's text.
    /// </summary>
    public class SignOutPhotoInfo
    {
        public string Remark { get; set; }
        public List<string> Photos { get; set; }
    }
}
