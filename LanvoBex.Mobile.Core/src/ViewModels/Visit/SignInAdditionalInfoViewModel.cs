/*
 * A popup view model for signing in at a customer visit or for an attendance check-in. The user
 * takes up to four watermarked photos and can add a remark. On sign-in, every photo is uploaded
 * and the returned keys are handed to the caller's callback, or the popup closes if no callback
 * was given. The constructor may start a one-shot location request, and the latest result feeds
 * the photo watermark. Local photo files belong to this view model: deleting a photo or cancelling
 * removes them from disk.
 */
using LanvoBex.Mobile.Core.Controls.AddPhoto;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Service.Interfaces;
using Plugin.Media.Abstractions;
using Xamarin.CommunityToolkit.ObjectModel;
using Polly;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Services;
using Plugin.Permissions;
using LanvoBex.Mobile.Core.ALocation;
using System.IO;

namespace LanvoBex.Mobile.Core.ViewModels.Visit
{
    public class SignInAdditionalInfoViewModel : ViewModelBase
    {
        #region 字段 

        /// <summary>
        /// Upper limit checked by TakePhotoCommand; it is also formatted into the "too many photos"
        /// toast.
        /// </summary>
        const int MAX_SELECT_PHOTO = 4;
        bool _mediaProcessing;
        private readonly string _customerName;
        private readonly string _customerAddress;
        private readonly string _customerCode;
        public readonly Action<SignInAdditionalInfo> _callback;
        private readonly IFileService _fileService;
        private string _remark;
        private bool _inFence = false;
        private bool _isCheckKq = false;
        /// <summary>
        /// Starts as the location passed to the constructor; for a visit sign-in, the first
        /// location fix replaces it.
        /// </summary>
        private AMapLocationInfo _location;
        private readonly bool _offline;
        private readonly LocationClient _locationClient;


        #endregion

        #region 属性    

        public bool InFence
        {
            get => _inFence;
            set => SetProperty(ref _inFence, value);
        }

        public bool isCheckKq
        {
            get => _isCheckKq;
            set => SetProperty(ref _isCheckKq, value);
        }

        public string Remark
        {
            get => _remark;
            set => SetProperty(ref _remark, value);
        }

        public ICommand TakePhotoCommand => new AsyncCommand(async () =>
        {
            if (!await PermissionHelper.CheckCapturePhotoPermissionAsync(false))
            {
                DialogService.Toast("需要您的相机和存储权限,请前往系统设置中开启",Acr.UserDialogs.ToastPosition.Bottom);
                return;
            }
            if (_mediaProcessing) return;
            // With four images already in the list, the toast shows the formatted limit and no
            // camera opens.
            if (this.Images.Count >= MAX_SELECT_PHOTO)
            {
                DialogService.Toast(new Acr.UserDialogs.ToastConfig(string.Format(Resource.TakePhoto_Max, MAX_SELECT_PHOTO)));
                return;
            }
            await Proxy.GuardAsync(async () =>
            {   
                // Passed as a delegate, so its lines use _location and isCheckKq as they are when
                // MediaPicker calls it. The label line depends on isCheckKq, then come the user
                // name and the customer code and name. Location lines are added only for a
                // non-null location with ErrorCode 0, and the address line only when the address
                // is non-empty.
                string[] waterMarkData()
                {
                    var waterMarks = new List<string>()
                    {
                        !isCheckKq ? "开始拜访" : "打卡",
                        CurrentName,
                        $"{_customerCode} {_customerName}",                       
                    };
                    if (_location != null && _location.ErrorCode == 0)
                    {
                        if (!string.IsNullOrEmpty(_location.Address))
                        {
                            waterMarks.Add($"位置：{_location.Address}");
                        }
                        waterMarks.Add($"经度：{_location.Longitude}");
                        waterMarks.Add($"纬度：{_location.Latitude}");
                    }

                    return waterMarks.ToArray();
                }
                var photo = await MediaPicker.CapturePhotoAsync(new StoreCameraMediaOptions
                {
                    CompressionQuality = 50,
                    RotateImage = true,
                    SaveMetaData=false,
                    PhotoSize=Plugin.Media.Abstractions.PhotoSize.Large
                }, waterMarkData, false);
                // A null photo, e.g. when capture is cancelled, adds nothing.
                if (photo == null) return;

                this.Images.Add(new ShowPhoto() { PhotoPath = photo.Path, IsRemotePath = false });
            }, null, async () =>
            {
                _mediaProcessing = false;
                await Task.CompletedTask;
            });
        });


        public ICommand DeletePhotoCommand => new AsyncCommand<ShowPhoto>(async (photo) =>
        {
            if (photo == null) return;

            if (!await this.DialogService.ConfirmAsync(Resource.Dialog_DeleteRemotePhoto_Message, Resource.Dialog_Tip))
            {
                return;
            }

            // Only local files are deleted from disk; a remote photo is just removed from the
            // list. The list entry is removed even if the local file is already gone.
            if (!photo.IsRemotePath)
            {
                string path = photo.PhotoPath;
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }

            this.Images.Remove(photo);
        });

        public ICommand CancelCommand => new AsyncCommand(async () =>
        {
            // Deletes the local files but leaves Images as it is, then closes the popup.
            foreach (var image in this.Images)
            {
                if (!image.IsRemotePath)
                {
                    if (File.Exists(image.PhotoPath))
                    {
                        File.Delete(image.PhotoPath);
                    }
                }
            }

            DialogService.HideLoading();
            await NavigationHelper.PopPopupAsync(true);
        });

        public virtual ICommand SignInCommand => new AsyncCommand(async () =>
        {
            // At least one photo is required before anything is uploaded.
            if (this.Images.Count < 1)
            {
                await this.DialogService.AlertAsync("请拍照");
                return;
            }
            await Proxy.GuardAsync(async () =>
            {
                DialogService.ShowLoading("正在签到...", Acr.UserDialogs.MaskType.Black);
                var photos = await UploadImageAsync();
                var photoInfo = new SignInAdditionalInfo()
                {
                    Photos = photos,
                    Remark = _remark
                };

                // When a callback is given, it decides what happens next and the popup is not
                // popped here. Without one, the loading mask is hidden and the popup is closed.
                if (_callback != null)
                {
                    this._callback(photoInfo);
                }
                else
                {
                    DialogService.HideLoading();
                    await NavigationHelper.PopPopupAsync(true);
                }
            }, async (Exception exception) =>
            {
                DialogService.HideLoading();
                // Short pause after hiding the loading mask, before the failure alert is shown.
                await Task.Delay(200);
                await this.DialogService.AlertAsync(Resource.Upload_Image_Failed + GetMessageForHttpException(exception));
            }, async () =>
             {                 
                 DialogService.HideLoading();
                 await Task.CompletedTask;
             });
        });

        public ObservableCollection<ShowPhoto> Images { get; } = new ObservableCollection<ShowPhoto>();

        #endregion

        #region 构造函数
        public SignInAdditionalInfoViewModel(string customerName, string customerCode, string customerAddress, AMapLocationInfo location = null, Action<SignInAdditionalInfo> callback = null, bool inFence = false, bool offline = false,bool isCheckAttendance=false)
        {
            _offline = offline;   
            _customerName = customerName;
            _customerAddress=customerAddress;   
            _callback=callback;
            _location=location;
            _customerCode=customerCode;
            this.InFence = inFence;
            this.isCheckKq = isCheckAttendance;
            _fileService = GetService<IFileService>();
            // One-shot request that asks for an address, so the watermark can include a location
            // line.
            _locationClient= new LocationClient() { Option = new LocationOption() { IsNeedAddress = true, IsLocationOnce=true } };
            // For an attendance check the location passed in is kept as it is. Otherwise the first
            // fix disposes the client and replaces _location.
            if (!isCheckAttendance)
            {
                _locationClient.ToObservable().ObserveOn(Scheduler.CurrentThread).Subscribe(l =>
                {
                    _locationClient.Dispose();
                    _location = l;
                });
            }
        }
        #endregion

        #region 方法

        /// <summary>
        /// Uploads the images one at a time in list order, so each key sits at the same index as
        /// its image. The category label depends on isCheckKq, and each upload is tagged with the
        /// customer name. An exception from any upload stops the loop and reaches SignInCommand's
        /// error handler.
        /// </summary>
        public async Task<List<string>> UploadImageAsync()
        {
            var keys = new List<string>();
            foreach (var image in this.Images)
            {
                var fileInfo = new FileInfo(image.PhotoPath);
                var imageInfoResult = await _fileService.UploadImages(image.PhotoPath, fileInfo.Name,_offline,!isCheckKq?"签到":"打卡", $"客户："+_customerName);
              
                keys.Add(imageInfoResult.PhotoKey);
            }

            return keys;
        }

        protected override void Dispose(bool disposing)
        {
            _locationClient.Dispose();
            base.Dispose(disposing);
        }

        #endregion
    }
}
