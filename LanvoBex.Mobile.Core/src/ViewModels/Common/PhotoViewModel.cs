/*
 * Keeps a bounded list of photo items that start as local files from the camera or gallery and
 * become remote entries once uploaded, with an optional one-shot device location added to the text
 * lines handed to the picker. PhotoOption picks the source, supplies those text lines and says
 * whether to upload right after picking. TakePhotoCommand adds local items, DeletePhotoCommand
 * deletes local files at once and remote ones only after confirmation, and UploadAndGetReturnData
 * uploads whatever is still local before collecting the remote values. Subclasses decide how an
 * upload result becomes a Remote and which paths are shown and deleted, while the mediaProcessing
 * flag keeps a second pick from starting while one is still open.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.ALocation;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Models.Common;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Service.Interfaces;
using Plugin.Media.Abstractions;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public enum PhotoSource
    {
        // 自动
        UserSelect,

        // 相机
        FromCamera,

        // 相册
        FromGallery
    }

    /// <summary>
    /// Per-call settings for TakePhotoCommand; a null option is replaced there by a default whose
    /// line callback returns a one-element array.
    /// </summary>
    public class PhotoOption
    {
        public PhotoSource PhotoSource { get; set; } = PhotoSource.UserSelect;
        /// <summary>
        /// Called by the picker callback each time it builds its text lines; returning null or an
        /// empty array also stops the location lines from being added.
        /// </summary>
        public Func<string[]> WaterContents { get; set; }
        /// <summary>
        /// Adds longitude and latitude lines only when an address line was added as well.
        /// </summary>
        public bool isShowLatitudeAndLongitude { get; set; }

        /// <summary>
        /// When true, the newly added item is uploaded right away instead of waiting for
        /// UploadAllImage.
        /// </summary>
        public bool UploadEager { get; set; }
    }

    /// <summary>
    /// Remote is whatever the subclass builds from an upload result or loads from a server; each
    /// PhotoViewItem pairs it with a display path and an IsRemotePath flag.
    /// </summary>
    public abstract class PhotoViewModel<Remote> : ViewModelBase
    {
        /// <summary>
        /// TakePhotoCommand and TakePhotoCommandOld refuse to add more once PhotoItems.Count
        /// reaches this value, and the refusal toast shows the number.
        /// </summary>
        public int MAX_SELECT_PHOTO { get; set; } = 4;
        /// <summary>
        /// Converts the server response of one upload into the item's Remote value; called by
        /// UploadImageAsync after each successful upload.
        /// </summary>
        protected abstract Remote CreatePhotoItemFromUploadResult(CustomerImageResultDto uploadResult);

        /// <summary>
        /// Relative path sent to the delete request for a remote item.
        /// </summary>
        protected abstract string GetRemoteDeletePath(Remote remote);

        /// <summary>
        /// Path shown for items added through AddPhotoFromItem.
        /// </summary>
        protected abstract string GetRemoteShowPath(Remote remote);

        /// <summary>
        /// Set just before a permission check and picker call and cleared once the picker returns
        /// or permission is refused, so a second tap during that time does nothing.
        /// </summary>
        private bool mediaProcessing = false;

        /// <summary>
        /// Raised after a photo is added by either take command and after a confirmed remote
        /// delete.
        /// </summary>
        public event EventHandler? PhotoItemsChanged;

        public ObservableRangeCollection<PhotoViewItem<Remote>> PhotoItems { get; set; } = new();
        private IFileService fileService;

        public PhotoViewModel()
        {
            fileService = GetService<IFileService>();
            // The client asks for a single fix that includes an address; it only starts producing
            // updates once Location is switched on.
            _locationClient = new LocationClient()
            {
                Option = new LocationOption
                {
                    IsLocationOnce = true,
                    IsNeedAddress = true
                }
            };
        }

        /// <summary>
        /// Tied to the owning view model's life: the location client stops when it is disposed.
        /// </summary>
        public PhotoViewModel(System.Reactive.Subjects.ISubject<LanvoBex.Mobile.Core.Rx.ViewModelLife> subject, bool location = false) : this()
        {
            // Disposes the location client when the owning view model reports Dispose, for the
            // case where no fix has arrived to dispose it first.
            subject.Where(life => life == LanvoBex.Mobile.Core.Rx.ViewModelLife.Dispose).Subscribe(_ => _locationClient?.Dispose());
            Location = location;
        }

        private bool _location;

        public bool Location
        {
            get => _location;
            set
            {
                // Subscribes only on a false-to-true change, so setting true twice does not add a
                // second subscription.
                if (value && !_location)
                {
                    _locationClient.ToObservable().ObserveOn(Scheduler.CurrentThread).Subscribe(locationInfo =>
                    {
                        // Only a fix with error code zero is stored; after that the client is
                        // disposed and cleared, so later photos reuse this single fix.
                        if ((int) locationInfo.ErrorCode == 0)
                        {
                            _locationClient.Dispose();
                            _locationClient = null;
                            _locationInfo = locationInfo;
                        }
                    });
                }

                _location = value;
            }
        }

        /// <summary>
        /// Null until the first accepted fix, in which case the picker callbacks add no location
        /// lines.
        /// </summary>
        protected AMapLocationInfo? _locationInfo;
        private LocationClient _locationClient;


        /// <summary>
        /// 默认方法
        /// </summary>
        public virtual ICommand TakePhotoCommand => new Command<PhotoOption>(async option =>
        {
            // With no option, the source defaults to UserSelect and the callback returns one line,
            // which is enough for the location lines to be added when Location is on.
            option ??= new PhotoOption
            {
                WaterContents = () => new[]
                {
                    "",
                }
            };


            if (mediaProcessing)
            {
                return;
            }

            // Example: with the default limit of 4 and four items already listed, the toast is
            // shown and no picker opens.
            if (PhotoItems.Count >= MAX_SELECT_PHOTO)
            {
                DialogService.Toast(string.Format(Resource.TakePhoto_Max, MAX_SELECT_PHOTO));
                return;
            }

            // Maps the source to a position in the same order as the selection sheet: 0 camera, 1
            // gallery, -1 nothing chosen.
            int option2 = -1;
            if (option.PhotoSource == PhotoSource.FromCamera)
            {
                option2 = 0;
            }
            else if (option.PhotoSource == PhotoSource.FromGallery)
            {
                option2 = 1;
            }

            // UserSelect asks the user; the sheet returns the tapped index or -1 when dismissed,
            // and -1 ends the command below.
            if (option.PhotoSource == PhotoSource.UserSelect)
            {
                var selectList = new List<string> {Resource.Select_From_Camera, Resource.Select_From_Gallery};
                option2 = await PhotoSelection(selectList);
            }

            if (option2 < 0)
            {
                return;
            }

            MediaFile pickedFile = null;
            // Set before the permission check, so each early return on a refused permission has to
            // clear it again.
            mediaProcessing = true;

            if (option2 == 0)
            {
                if (!await PermissionHelper.CheckCameraPermission())
                {
                    mediaProcessing = false;
                    DialogService.Toast("请您开启相机权限");
                    return;
                }

                // The callback passed here is run to build the text lines for the captured photo,
                // starting from the option's lines.
                pickedFile = await MediaPicker.CapturePhotoAsync(new StoreCameraMediaOptions
                    {
                        SaveToAlbum = false,
                        Directory = "temp",
                        CompressionQuality = 50,
                        PhotoSize = PhotoSize.Medium,
                        RotateImage = true,
                        SaveMetaData = false,
                    },
                    () =>
                    {
                        var waterContents = option.WaterContents?.Invoke();

                        var contents = new List<string>();
                        if (waterContents != null)
                        {
                            contents.AddRange(waterContents);
                        }

                        // Location lines are only added when the option produced at least one line
                        // of its own, Location is on and a fix with an address has arrived.
                        if (waterContents != null && waterContents.Any() && Location)
                        {
                            if (!string.IsNullOrEmpty(_locationInfo?.Address))
                            {
                                contents.Add("位置：" + _locationInfo!.Address);
                                if (option.isShowLatitudeAndLongitude)
                                {
                                    contents.Add($"经度：{_locationInfo.Longitude}");
                                    contents.Add($"纬度：{_locationInfo.Latitude}");
                                }
                            }
                        }

                        return contents.ToArray();
                    });
            }
            else
            {
                if (!await PermissionHelper.CheckStoragePermission())
                {
                    mediaProcessing = false;
                    DialogService.Toast("请开启多媒体访问权限");
                    return;
                }

                // Gallery picks use the same compression and size settings and build their text
                // lines the same way as camera captures.
                pickedFile = await MediaPicker.PickPhotoAsync(new PickMediaOptions
                    {
                        CompressionQuality = 50,
                        PhotoSize = PhotoSize.Medium,
                        RotateImage = true,
                        SaveMetaData = false
                    },
                    () =>
                    {
                        string[] waterContents = option.WaterContents?.Invoke();
                        var contents = new List<string>();
                        if (waterContents != null)
                        {
                            contents.AddRange(waterContents);
                        }

                        if (waterContents != null && waterContents.Any() && Location)
                        {
                            if (!string.IsNullOrEmpty(_locationInfo?.Address))
                            {
                                contents.Add("位置：" + _locationInfo!.Address);
                                if (option.isShowLatitudeAndLongitude)
                                {
                                    contents.Add($"经度：{_locationInfo.Longitude}");
                                    contents.Add($"纬度：{_locationInfo.Latitude}");
                                }
                            }
                        }

                        return contents.ToArray();
                    });
            }


            // Cleared only after the picker's await returns, so a cancelled pick also frees the
            // flag.
            mediaProcessing = false;

            // A null file means the user backed out of the picker; nothing is added and no event
            // is raised.
            if (pickedFile == null)
            {
                return;
            }

            // New picks are always local: the path points at the picked file and the item waits
            // for UploadImageAsync to turn it remote.
            PhotoItems.Add(new PhotoViewItem<Remote>()
            {
                PhotoPath = pickedFile.Path,
                IsRemotePath = false
            });
            PhotoItemsChanged?.Invoke(this, EventArgs.Empty);

            //及时加载
            if (option.UploadEager)
            {
                // The item just added is the last one in the list; its upload is not awaited and
                // the returned task goes to IgnoreExceptionAsync.
                var uploadItems = PhotoItems;
                var thePhoto = uploadItems[uploadItems.Count - 1];
                _ = UploadImageAsync(thePhoto).IgnoreExceptionAsync(true);
            }
        });

        /// <summary>
        /// 旧的，，item 自己选来源
        /// </summary>
        public virtual ICommand TakePhotoCommandOld => new Command(async () =>
        {
            // Same flow as TakePhotoCommand, but always asks for the source and passes no
            // text-line callback to the picker.
            if (mediaProcessing)
            {
                return;
            }

            if (PhotoItems.Count >= MAX_SELECT_PHOTO)
            {
                DialogService.Toast(string.Format(Resource.TakePhoto_Max, MAX_SELECT_PHOTO));
                return;
            }

            var selectList = new List<string> {Resource.Select_From_Camera, Resource.Select_From_Gallery};
            var selectPosition = await PhotoSelection(selectList);
            if (selectPosition < 0)
            {
                return;
            }

            MediaFile pickedFile = default;
            mediaProcessing = true;

            if (selectPosition == 0)
            {
                if (!await PermissionHelper.CheckCameraPermission())
                {
                    mediaProcessing = false;
                    DialogService.Toast("请您开启相机权限");
                    return;
                }

                pickedFile = await MediaPicker.CapturePhotoAsync(new StoreCameraMediaOptions
                {
                    SaveToAlbum = false,
                    Directory = "temp",
                    CompressionQuality = 50,
                    PhotoSize = PhotoSize.Medium,
                    RotateImage = true,
                    SaveMetaData = false,
                });
            }
            else
            {
                if (!await PermissionHelper.CheckStoragePermission())
                {
                    mediaProcessing = false;
                    DialogService.Toast("请开启多媒体访问权限");
                    return;
                }

                pickedFile = await MediaPicker.PickPhotoAsync(new PickMediaOptions
                {
                    CompressionQuality = 50,
                    PhotoSize = PhotoSize.Medium,
                    RotateImage = true,
                    SaveMetaData = false,
                });
            }

            mediaProcessing = false;

            if (pickedFile == null)
            {
                return;
            }

            PhotoItems.Add(new PhotoViewItem<Remote>()
            {
                PhotoPath = pickedFile.Path,
                IsRemotePath = false
            });
            PhotoItemsChanged?.Invoke(this, EventArgs.Empty);
        });

        /// <summary>
        /// The command parameter is the item to remove; any other type is ignored.
        /// </summary>
        public virtual ICommand DeletePhotoCommand => new Command(photoItem =>
        {
            if (photoItem is PhotoViewItem<Remote> photo)
            {
                //本地地址
                if (!photo.IsRemotePath)
                {
                    string theLocalPath = photo.PhotoPath;
                    // Local items are removed without confirmation, and the file is then deleted
                    // from disk only if it still exists.
                    PhotoItems.Remove(photo);
                    if (File.Exists(theLocalPath))
                    {
                        File.Delete(theLocalPath);
                    }

                    return;
                }
                //远程

                DialogService.Confirm(new Acr.UserDialogs.ConfirmConfig
                {
                    Title = Resource.Dialog_Tip,
                    Message = Resource.Dialog_DeleteRemotePhoto_Message,
                    OnAction = async confirmed =>
                    {
                        // Cancelling the dialog leaves the item in place; the event is raised
                        // after the delete attempt whether or not it succeeded.
                        if (confirmed)
                        {
                            await DeleteRemotePhoto(photo);
                            PhotoItemsChanged?.Invoke(this, EventArgs.Empty);
                        }
                    }
                });
            }
        });

        /// <summary>
        /// Shows a bottom sheet of options and returns the tapped index, or -1 when the sheet is
        /// closed without a choice.
        /// </summary>
        private async Task<int> PhotoSelection(List<string> selectList)
        {
            var title = Resource.Select_Photo_Title;
            var comp = new TaskCompletionSource<int>();
            await NavigationHelper.PushPopupAsync(
                new CommonBottomSheetPage(title, selectList,
                    position =>
                    {
                        // Whichever callback fires first sets the result; the status check and
                        // TrySetResult keep a later dismissal from replacing a chosen index.
                        if (comp.Task.Status != TaskStatus.RanToCompletion &&
                            comp.Task.Status != TaskStatus.Faulted)
                        {
                            comp.TrySetResult(position);
                        }
                    }, () =>
                    {
                        if (comp.Task.Status != TaskStatus.RanToCompletion &&
                            comp.Task.Status != TaskStatus.Faulted)
                        {
                            comp.TrySetResult(-1);
                        }

                    }
                    , -1)
            );

            // Pushing the popup finishes once it is shown, so this second await is what waits for
            // the user's choice.
            return await comp.Task;
        }

        /// <summary>
        /// Only acts on remote items; the item leaves PhotoItems only when the delete request
        /// succeeds.
        /// </summary>
        protected virtual async Task DeleteRemotePhoto(PhotoViewItem<Remote> showPhoto)
        {
            if (showPhoto.IsRemotePath)
            {
                DialogService.ShowLoading();
                try
                {
                    string imagePath = GetRemoteDeletePath(showPhoto.Remote);
                    await fileService.DeleteImage(new CustomerImageParam
                    {
                        RelativePath = imagePath,
                    }, false);
                    // Not reached when the delete request throws, so a failed delete leaves the
                    // item listed and shows a toast with the error message instead.
                    PhotoItems.Remove(showPhoto);
                }
                catch (Exception e)
                {
                    DialogService.Toast(Resource.Delete_Image_Failed + GetMessageForHttpException(e));
                }

                // Runs after both success and a caught failure, so the loading indicator is always
                // hidden again.
                DialogService.HideLoading();
            }
        }

        /// <summary>
        /// Uploads local items one at a time in list order; an exception stops the loop and
        /// propagates, while items already uploaded stay remote and are skipped on a retry.
        /// </summary>
        protected virtual async Task UploadAllImage()
        {
            foreach (var photoItem in PhotoItems)
            {
                if (!photoItem.IsRemotePath)
                {
                    await UploadImageAsync(photoItem);
                }
            }
        }

        /// <summary>
        /// The file name sent with the upload is taken from the local path; PhotoPath itself keeps
        /// pointing at the local file afterwards.
        /// </summary>
        private async Task UploadImageAsync(PhotoViewItem<Remote> photoItem)
        {
            var photoPath = photoItem.PhotoPath;
            var fileInfo = new FileInfo(photoPath);
            var result = await fileService.UploadImages(photoPath, fileInfo.Name, false);
            // Set only after the upload returns, so a failed upload leaves the item local for the
            // next UploadAllImage.
            photoItem.IsRemotePath = true;
            photoItem.Remote = CreatePhotoItemFromUploadResult(result);
        }

        /// <summary>
        /// Returns one Remote per listed item, in list order, after every local item has been
        /// uploaded.
        /// </summary>
        public virtual async Task<List<Remote>> UploadAndGetReturnData()
        {
            await UploadAllImage();
            var result = new List<Remote>();

            foreach (var uploadItem in PhotoItems)
            {
                if (uploadItem is not null)
                {
                    result.Add(uploadItem.Remote);
                }
            }

            return result;
        }

        /// <summary>
        /// Adds already-uploaded entries as remote items using their show path; a null sequence
        /// adds nothing, and the limit checked by the take commands is not applied here.
        /// </summary>
        public void AddPhotoFromItem(IEnumerable<Remote> remotes)
        {
            var photoItems = remotes?.Select(remote =>
            {
                string remotePath = GetRemoteShowPath(remote);
                return new PhotoViewItem<Remote>
                {
                    Remote = remote,
                    IsRemotePath = true,
                    PhotoPath = remotePath,
                };
            });
            if (photoItems is not null)
            {
                // The items are added in one range with an Add change notification.
                PhotoItems.AddRange(photoItems, NotifyCollectionChangedAction.Add);
            }
        }
    }
}
