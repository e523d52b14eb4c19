/*
 * Base view model for a photo list that mixes local files, taken or picked on the device, with
 * uploaded photos of a subclass-defined Remote type. TakePhotoAsync chooses a source, checks
 * permissions, captures or picks with a watermark callback and adds a local item. DeletePhoto
 * removes local files at once and remote ones after confirmation, and UploadAllImage turns local
 * items into remote ones. Subclasses decide how a Remote is built from an upload result and which
 * paths show or delete it. Turning Location on starts a one-shot address lookup whose result is
 * used in the watermark.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using Acr.UserDialogs;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ALocation;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Models.Common;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Service.Extensions;
using LanvoBex.Mobile.Service.Interfaces;
using Plugin.Media.Abstractions;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using ZXing.Net.Mobile.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public abstract class MutliplePhotoViewModel<Remote> : ViewModelBase
    {
        /// <summary>
        /// Default cap on the list size; TakePhotoAsync refuses a new photo once the list holds
        /// this many.
        /// </summary>
        private const int MAX_SELECT_PHOTO = 5;
        /// <summary>
        /// Set while a capture or pick is in progress, so a second TakePhotoAsync call returns at
        /// once instead of opening another picker.
        /// </summary>
        private bool mediaProcessing = false;
        private bool _location;

        /// <summary>
        /// Last successful location result, read by the watermark callbacks; it is null until a
        /// lookup succeeds.
        /// </summary>
        protected AMapLocationInfo _locationInfo;

        LocationClient _locationClient;
        // 照片列表变化时的事件
        public event EventHandler PhotoItemsChanged;

        IFileService fileService;
        public MutliplePhotoViewModel()
        {
            fileService = GetService<IFileService>();
            // Configured for a single location fix that includes an address.
            _locationClient = new LocationClient()
            {
                Option = new LocationOption()
                {
                    IsLocationOnce = true,
                    IsNeedAddress = true
                }
            };
        }

        public bool Location
        {
            get => _location;
            set
            {
                // Only a switch from false to true subscribes. On the first successful fix the
                // client is disposed and cleared and the result is kept for watermarks; failed
                // results are ignored.
                if (value && !_location)
                {
                    _locationClient.ToObservable().ObserveOn(Scheduler.CurrentThread).Subscribe(locationInfo =>
                    {
                        if (locationInfo.ErrorCode == LocationErrorCode.Success)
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
        /// maxPhoto caps the list: with the default of 5, a sixth photo is refused with a toast.
        /// The method returns without adding anything when the source choice is dismissed,
        /// permission is denied or the picker returns no file.
        /// </summary>
        public virtual async Task TakePhotoAsync(ObservableRangeCollection<PhotoViewItem<Remote>> photoItems, PhotoOption option = null, int maxPhoto = MAX_SELECT_PHOTO)
        {
            if (option is null)
            {
                option = new PhotoOption();
            }


            if (mediaProcessing)
            {
                return;
            }
            else
            {
                if (photoItems.Count >= maxPhoto)
                {
                    DialogService.Toast(string.Format(Resource.TakePhoto_Max, maxPhoto));
                    return;
                }
            }

            // Maps the source to a picker branch: 0 is the camera, 1 is the gallery, and -1 means
            // no choice, which ends the call.
            int index = -1;

            if (option.PhotoSource == PhotoSource.FromCamera)
            {
                index = 0;
            }
            else if (option.PhotoSource == PhotoSource.FromGallery)
            {
                index = 1;
            }
            

            if (option.PhotoSource == PhotoSource.UserSelect)
            {
                
                // The order matters: PhotoSelection returns the tapped position, so the camera
                // entry must stay at 0 and the gallery entry at 1.
                List<string> selectList = new List<string>()
                {
                    Resource.Select_From_Camera,
                    Resource.Select_From_Gallery
                };
                index = await PhotoSelection(selectList);



            }

            if (index < 0)
            {
                return;
            }

            MediaFile mediaFile = null;

            // The flag is set before the permission check, so the permission-denied returns below
            // clear it themselves.
            mediaProcessing = true;
            try
            {
                if (index == 0)
                {
                    if (await PermissionHelper.CheckCameraPermission(true,false) == false)
                    {
                        mediaProcessing = false;
                        DialogService.Toast("请您开启相机权限");
                        return;
                    }

                    // The photo goes to a temp directory instead of the album, compressed to
                    // quality 50 and saved without metadata.
                    var camerOption = new Plugin.Media.Abstractions.StoreCameraMediaOptions
                    {
                        SaveToAlbum = false,
                        Directory = "temp",
                        CompressionQuality = 50,
                        PhotoSize = PhotoSize.Large,
                        RotateImage = true,
                        SaveMetaData = false
                    };

                    mediaFile = await MediaPicker.CapturePhotoAsync(camerOption,
                        () =>
                        {
                            // Builds the watermark lines: the caller's lines come first, then,
                            // with Location on and an address known, the address and optionally
                            // the longitude and latitude.
                            var result = option.WaterContents?.Invoke();
                            List<string> waterContents =  new List<string>();
                            if (result is not null)
                            {
                                waterContents.AddRange(result);
                            }
                            
                            // Location lines are added only when HasItems holds for the caller's
                            // lines and Location is on.
                            if (result.HasItems() && Location)
                            {
                                if (!string.IsNullOrEmpty(_locationInfo?.Address))
                                {
                                    waterContents.Add($"位置：{_locationInfo.Address}");

                                    if (option.isShowLatitudeAndLongitude)
                                    {
                                        
                                        waterContents.Add($"经度：{_locationInfo.Longitude}");
                                        waterContents.Add($"纬度：{_locationInfo.Latitude}");
                                    }
                                }

                                
                            }

                            return waterContents.ToArray();
                        },false);




                }
                else
                {
                    if (await PermissionHelper.CheckStoragePermission(true,false) == false)
                    {
                        mediaProcessing = false;
                        DialogService.Toast("请开启多媒体访问权限");
                        return;
                    }

                    // 选择照片
                    var pickOption = new Plugin.Media.Abstractions.PickMediaOptions
                    {
                        CompressionQuality = 50,
                        PhotoSize = PhotoSize.Large,
                        RotateImage = true,
                        SaveMetaData = false
                    };

                    // The gallery path builds the same watermark lines, but adds location lines
                    // only when the caller supplied at least one line.
                    mediaFile = await MediaPicker.PickPhotoAsync(pickOption,
                        () =>
                        {
                            var result = option.WaterContents?.Invoke();
                            List<string> waterContents = new List<string>();
                            if (result is not null)
                            {
                                waterContents.AddRange(result);
                                
                                if (result.Any() && Location)
                                {
                                    if (!string.IsNullOrEmpty(_locationInfo?.Address))
                                    {
                                        waterContents.Add($"位置：{_locationInfo.Address}");

                                        if (option.isShowLatitudeAndLongitude)
                                        {
                                            
                                            waterContents.Add($"经度：{_locationInfo.Longitude}");
                                            waterContents.Add($"纬度：{_locationInfo.Latitude}");
                                        }
                                    }


                                }
                            }
                            
                            return waterContents.ToArray();
                        },false);
                }


            }
            catch (Exception e)
            {
                e.Track();
                // On an exception mediaProcessing is cleared before rethrowing, so later take-photo
                // calls can run.
                mediaProcessing = false;
                throw;
            }

            // Reached after the picker returned without throwing; a null file leaves both the list
            // and the event untouched.
            mediaProcessing = false;
            if (mediaFile is null)
            {
                return;
            }


            // New items are local (IsRemotePath false), so UploadAllImage will upload them and
            // DeletePhoto will remove their file from disk.
            photoItems.Add(new PhotoViewItem<Remote>()
            {
                PhotoPath = mediaFile.Path,
                IsRemotePath=false
            });

            PhotoItemsChanged?.Invoke(this, EventArgs.Empty);

        }

        public virtual void DeletePhoto(ObservableRangeCollection<PhotoViewItem<Remote>> photoItems,PhotoViewItem<Remote> photoItem)
        {
            if (photoItem != null)
            {
                // Local photos are removed from the list and their file deleted from disk without
                // a prompt, and this path does not raise PhotoItemsChanged.
                if (photoItem.IsRemotePath == false)
                {
                    var existPath = photoItem.PhotoPath;
                    photoItems.Remove(photoItem);
                    if (File.Exists(existPath))
                    {
                        File.Delete(existPath);
                    }
                    
                }
                else
                {
                    // Remote photos need confirmation; the server delete and PhotoItemsChanged run
                    // later in the dialog callback, after this method has returned.
                    DialogService.Confirm(new ConfirmConfig
                    {
                        Title = Resource.Dialog_Tip,
                        Message = Resource.Dialog_DeleteRemotePhoto_Message,
                        OnAction = async (confirmed) =>
                        {
                            if (confirmed)
                            {
                                await DeleteRemotePhoto(photoItems,photoItem);

                                PhotoItemsChanged?.Invoke(this,EventArgs.Empty);
                            }
                        }
                    });
                }

                
            }

        }

        public void AddPhotoFromItem(ObservableRangeCollection<PhotoViewItem<Remote>> photoItems, IEnumerable<Remote>remotes)
        {
            // Wraps each remote as a remote item whose PhotoPath is the subclass's show path, and
            // a null remotes adds nothing. The projection is lazy and runs when AddRange
            // enumerates it.
            var items = remotes?.Select(remote => {
                var show = GetRemoteShowPath(remote);
                return new PhotoViewItem<Remote>()
                {
                    Remote = remote, 
                    IsRemotePath = true,
                    PhotoPath = show
                };

            });

            if (items != null)
            {
                photoItems.AddRange(items,NotifyCollectionChangedAction.Add);
            }
        }

        /// <summary>
        /// Calls the file service with the subclass's delete path and removes the item only if that
        /// call succeeds. A failure is tracked and shown in a toast with the HTTP message, and the
        /// item stays in the list.
        /// </summary>
        protected virtual async Task DeleteRemotePhoto(ObservableRangeCollection<PhotoViewItem<Remote>> photoItems,PhotoViewItem<Remote> showPhoto)
        {
            if (showPhoto.IsRemotePath)
            {

                DialogService.ShowLoading();

                try
                {
                    await fileService.DeleteImage(new CustomerImageParam()
                    {
                        RelativePath = GetRemoteDeletePath(showPhoto.Remote)
                    });
                    photoItems.Remove(showPhoto);

                }
                catch (Exception e)
                {
                    e.Track();
                    DialogService.Toast(Resource.Delete_Image_Failed + GetMessageForHttpException(e));
                }

                // Reached both after success and after a caught failure, so the loading indicator
                // closes in either case.
                DialogService.HideLoading();
            }


        }

        /// <summary>
        /// Uploads each local item in list order, one at a time, and turns it into a remote item in
        /// place, built from the upload response; items that are already remote are skipped.
        /// </summary>
        protected virtual async Task UploadAllImage(ObservableRangeCollection<PhotoViewItem<Remote>> photoItems)
        {
            foreach (var photo in photoItems)
            {

                if (photo.IsRemotePath == false)
                {
                    // The local file's name, without its directory, is sent as the upload file
                    // name.
                    var fi = new FileInfo(photo.PhotoPath);
                    var response = await fileService.UploadImages(photo.PhotoPath, fileName: fi.Name);
                    photo.IsRemotePath = true;
                    photo.Remote = CreatePhotoItemFromUploadResult(response);

                }
               
            }

        }

        protected abstract Remote CreatePhotoItemFromUploadResult(CustomerImageResultDto uploadResult);


        protected abstract string GetRemoteDeletePath(Remote remote);

        protected abstract string GetRemoteShowPath(Remote remote);
        
        
        /// <summary>
        /// Shows a bottom sheet with the given options and waits until it reports a tapped
        /// position, or -1 through its other callback.
        /// </summary>
        private async Task<int> PhotoSelection(List<string> selectList)
        {
            var tip = Resource.Select_Photo_Title;


            TaskCompletionSource<int> comp = new TaskCompletionSource<int>();

            await NavigationHelper.PushPopupAsync(
                new CommonBottomSheetPage(tip, selectList, (int position) =>
                    {
                        // These status checks, together with TrySetResult, keep only the first
                        // callback's answer.
                        if (comp.Task.Status != TaskStatus.RanToCompletion &&
                            comp.Task.Status != TaskStatus.Faulted)
                        {
                            comp.TrySetResult(position);
                        }
                    },
                    () =>
                    {
                        if (comp.Task.Status != TaskStatus.RanToCompletion &&
                            comp.Task.Status != TaskStatus.Faulted)
                        {
                            comp.TrySetResult(-1);
                        }
                    }));


            // The returned task finishes only when one of the sheet callbacks sets a result.
            return await comp.Task;
        }
    }
}
