/*
 * Drives a popup that lets the user photograph a customer site only while the device is near it,
 * then uploads the photos and hands their keys back. The constructor starts a repeating location
 * client. Its fixes arrive on the main scheduler and feed CalculateDistance, which compares each
 * fix with Latitude/Longitude and sets LocationAbnormal, Address and LocationMessage.
 * TakePhotoCommand and OnSubmitAsync both refuse to run unless the latest fix succeeded and
 * LocationAbnormal is false; EnableSubmit repeats that test and also requires a non-empty Images
 * list. Captured photos go into Images and DeletePhotoCommand removes them. OnSubmitAsync uploads
 * each photo, passes the keys to SubmitCallback and closes the popup.
 */
using Acr.UserDialogs;

using LanvoBex.Mobile.Core.ALocation;
using LanvoBex.Mobile.Core.Controls.AddPhoto;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Service.Interfaces;
using Plugin.Media.Abstractions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Rx;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp
{
    public class AmapVerifyPhotoViewModel : ViewModelBase
    {
        #region 参数
        /// <summary>
        /// 经度
        /// </summary>
        public double Longitude { get; set; }

        /// <summary>
        /// 纬度
        /// </summary>
        public double Latitude { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName { get; set; }

        private string _VerifyType;
        /// <summary>
        /// 核验类型
        /// </summary>
        public string VerifyType
        {
            get => _VerifyType;
            set => SetProperty(ref _VerifyType, value);
        }
        #endregion

        #region Add/Del Photos

        /// <summary>
        /// Resolved once per instance from the Xamarin.Forms DependencyService; OnSubmitAsync uses
        /// it to upload each photo.
        /// </summary>
        private readonly IFileService _fileService = DependencyService.Resolve<IFileService>();
        /// <summary>
        /// 是否已选择图表和未提交
        /// </summary>
        public bool EnableSubmit =>
            LocationInfo != null &&
            LocationInfo.ErrorCode == LocationErrorCode.Success &&
            !LocationAbnormal &&
            Images.Count > 0;

        /// <summary>
        /// 提交回调
        /// </summary>
        public Action<List<string>> SubmitCallback { get; set; }
        /// <summary>
        /// Going back closes the popup without calling SubmitCallback, so the caller receives no
        /// keys.
        /// </summary>
        public override ICommand GobackCommand { get; } = new AsyncCommand(() => NavigationHelper.PopPopupAsync(true));


        /// <summary>
        /// 照片显示
        /// </summary>
        public ObservableCollection<ShowPhoto> Images { get; } = new ObservableCollection<ShowPhoto>();


        /// <summary>
        /// 提交命令
        /// </summary>
        public ICommand SubmitCommand => new AsyncCommand(OnSubmitAsync);
        /// <summary>
        /// 异步提交
        /// </summary>
        private async Task OnSubmitAsync()
        {
            // Repeats the EnableSubmit test, so invoking the command while the button should be
            // disabled does nothing.
            if (LocationInfo == null ||
                LocationInfo.ErrorCode != LocationErrorCode.Success ||
                LocationAbnormal ||
                Images.Count == 0)
            {
                return;
            }

            var photoKeys = new List<string>();
            foreach (var img in Images)
            {
                var fileInfo = new FileInfo(img.PhotoPath);
                // Photos whose local file no longer exists are skipped without a message, so the
                // key list can be shorter than Images.
                if (!fileInfo.Exists) continue;

                var uploadResult = await _fileService.UploadImages(
                    fileInfo.FullName,
                    fileInfo.Name,
                    true,
                    "高德网点核验",
                    $"客户：{CustomerName}",
                    true);
                // One failed upload aborts the whole submit: the keys collected so far are
                // dropped, SubmitCallback is not invoked and the popup stays open.
                if (uploadResult == null || string.IsNullOrWhiteSpace(uploadResult.PhotoKey))
                {
                    DialogService.Toast("图片上传失败，请稍后再试");
                    return;
                }

                photoKeys.Add(uploadResult.PhotoKey);
            }

            // The caller receives the keys in the same order as Images, and only after that is the
            // popup closed.
            SubmitCallback?.Invoke(photoKeys);
            await NavigationHelper.PopPopupAsync(true);
        }

    /// <summary>
    /// 拍照
    /// </summary>
    public virtual ICommand TakePhotoCommand => new Command(async () => {
        // A photo can only be taken once a successful fix is within the allowed distance;
        // LocationAbnormal starts as true, so this blocks until CalculateDistance clears it.
        if (LocationInfo == null ||
            LocationInfo.ErrorCode != LocationErrorCode.Success ||
            LocationAbnormal)
        {
            return;
        }
        // _mediaProcessing stops a second tap from opening another capture while one is running;
        // both the permission-denied return and the normal path reset it.
        if (_mediaProcessing) return;
        // With MAX_SELECT_PHOTO at 4, a fifth capture is refused with a toast that shows the
        // limit.
        if (Images.Count >= MAX_SELECT_PHOTO)
        {
            DialogService.Toast(new ToastConfig(string.Format(Resource.TakePhoto_Max, MAX_SELECT_PHOTO)));
            return;
        }
        _mediaProcessing = true;
        // The watermark lines are fixed from the fix that is current when the tap starts, not from
        // updates that arrive while the camera is open; an empty Address prints a placeholder
        // instead.
        var watermarkContent = new string[]
        {
            CustomerName,
            $"{CurrentName} {CurrentUsername}",
            string.IsNullOrWhiteSpace(Address) ? "未知地址" : Address,
            $"{LocationInfo.Longitude}, {LocationInfo.Latitude}"
        };

        // 权限
        var permit =  await PermissionHelper.CheckCameraPermission();
        if (!permit)
        {
            _mediaProcessing = false;
            DialogService.Toast("请您开启相机权限", ToastPosition.Top);
            return;
        }


        var photoType = await MediaPicker.CapturePhotoAsync(new StoreCameraMediaOptions()
        {
            SaveToAlbum = false,
            Directory = "temp",
            PhotoSize = Plugin.Media.Abstractions.PhotoSize.Large,
            CompressionQuality = 50,
            RotateImage = true,
            SaveMetaData = false
        }, () => watermarkContent);

        _mediaProcessing = false;

        // A null capture result ends the command without adding anything to Images.
        if (photoType == null) return;
        var showPhoto = new ShowPhoto() { PhotoPath = photoType.Path, IsRemotePath = false };
        Images.Add(showPhoto);
        // EnableSubmit is computed, so it must be raised by hand whenever Images changes.
        RaisePropertyChanged(nameof(EnableSubmit));
        // Lets the owner react to each newly added photo.
        if (SeletedPhotoAction != null)
            SeletedPhotoAction(showPhoto);
    });

    private bool _mediaProcessing = false;

    private const int MAX_SELECT_PHOTO = 4;
    /// <summary>
    /// 选择照片
    /// </summary>

    protected virtual async Task<int> PhotoSelection(List<string> selectList)
    {
        var title = Resource.Select_Photo_Title;
        // Completed by the bottom sheet with the tapped position, or with -1 when the sheet's
        // second callback fires, so the caller can tell a choice from a dismissal.
        var comp = new TaskCompletionSource<int>();
        await NavigationHelper.PushPopupAsync(new CommonBottomSheetPage(title,
            selectList, position => {
            // TrySetResult ignores any later call once a result is set, so only the first callback
            // to fire decides the returned value.
            if (comp.Task.Status != TaskStatus.Canceled &&
            comp.Task.Status != TaskStatus.Faulted)
            {
                comp.TrySetResult(position);
            }
        }, () => {
            if (comp.Task.Status != TaskStatus.Canceled &&
            comp.Task.Status != TaskStatus.Faulted)
            {
                comp.TrySetResult(-1);

            }
        }));
        return await comp.Task;
    }

    /// <summary>
    /// 选择相片后处理
    /// </summary>
    public Action<ShowPhoto> SeletedPhotoAction { get; set; }

    /// <summary>
    /// 删除照片
    /// </summary>
    public virtual ICommand DeletePhotoCommand => new Command((photoItem) =>
    {
        var photo = photoItem as ShowPhoto;
        if (photo == null) return;
        // Only local photos have their file deleted; remote paths are just removed from the list.
        if (!photo.IsRemotePath)
        {
            var fileName = photo.PhotoPath;
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
        }
        Images.Remove(photo);
        // Raised because deleting the last photo turns submit off.
        RaisePropertyChanged(nameof(EnableSubmit));
    });
    #endregion

    #region AMap Location
    private readonly LocationClient _locationClient;
    private AMapLocationInfo LocationInfo { get; set; }
    private double? _locationDistance;
    private string _address;
    private string _locationMessage;
    /// <summary>
    /// Starts as true so that photos and submit stay blocked until the first good fix arrives.
    /// </summary>
    private bool _locationAbnormal = true;

    public double? LocationDistance
    {
        get => _locationDistance;
        set => SetProperty(ref _locationDistance, value);
    }

    public string Address
    {
        get => _address;
        set => SetProperty(ref _address, value);
    }

    public string LocationMessage
    {
        get => _locationMessage;
        set => SetProperty(ref _locationMessage, value);
    }

    public bool LocationAbnormal
    {
        get => _locationAbnormal;
        set => SetProperty(ref _locationAbnormal, value);
    }
        public AmapVerifyPhotoViewModel()
        {
            // Continuous tracking every 3 seconds with address lookup, so the distance and message
            // keep updating while the popup is open.
            _locationClient = new LocationClient
            {
                Option = new LocationOption
                {
                    IsNeedAddress = true,
                    IsLocationOnce = false,
                    UseCache = true,
                    Interval = TimeSpan.FromSeconds(3),
                    Log = true
                }
            };

            // Fixes are moved to the main scheduler before handling because the handler sets bound
            // properties.
            _locationClient.ToObservable().ObserveOn(MainScheduler.Instance)
                .Subscribe(HandleLocationChanged);
        }

        private void HandleLocationChanged(AMapLocationInfo locationInfo)
        {
            try
            {
                LocationInfo = locationInfo;
                CalculateDistance();
            }
            catch (Exception e)
            {
                // Any failure while handling a fix is logged through Track and treated as out of
                // range, which blocks photos and submit.
                e.Track();
                LocationAbnormal = true;
                RaisePropertyChanged(nameof(EnableSubmit));
            }
        }

        internal void CalculateDistance()
        {
            // A missing fix or any nonzero error code marks the location abnormal, but the
            // previous Address and LocationDistance are left as they were.
            if (LocationInfo == null || LocationInfo.ErrorCode != 0)
            {
                LocationAbnormal = true;
                LocationMessage = "定位异常，请稍后再试";
            }
            else
            {
                Address = LocationInfo.Address;
                // Latitude and Longitude are the target point set by the caller; the helper takes
                // latitude before longitude for both points.
                LocationDistance = LocationHelper.CalculateDistance(Latitude, Longitude,
                    LocationInfo.Latitude, LocationInfo.Longitude);

                // The limit is inclusive: a distance of 50 is accepted and 50.1 is not; 32.46 is
                // shown as 32.5 through the F1 format. A null distance makes the lifted comparison
                // false, so the else branch runs.
                if (LocationDistance <= 50)
                {
                    LocationAbnormal = false;
                    LocationMessage = $"当前位置距离门店约{LocationDistance:F1}米，请拍照提交";
                }
                else
                {
                    LocationAbnormal = true;
                    LocationMessage = "当前位置距离门店超过50米，请前往门店后拍照提交";
                }
            }

            // Raised on every path because every path can change LocationAbnormal.
            RaisePropertyChanged(nameof(EnableSubmit));
        }

        protected override void ReleaseUnmanagedResources()
        {
            // Disposing the client ends location updates when the view model releases its
            // resources.
            _locationClient?.Dispose();
        }
        #endregion
    }
}
