/*
 * Drives a form for creating or editing a CustomerKvDto customer record, including its photos and
 * salesmen. The constructor builds the form items, then collects the ones that can validate and
 * fill the DTO into an ordered list, and the ones that take lov values into another. When the page
 * is added, OnPageAddedCommand picks edit or create mode through UpdateKvCustomer and then fetches
 * lov values for the form. On commit, each collected item is validated in order, local photos are
 * uploaded, and every item writes its part into a new DTO before the create or update call. The
 * photo commands keep at most MaxSelectPhoto photos and delete local files when they are removed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Controls.AddPhoto;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Kv.AddKv;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.Kv.AddKv;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Request.Kv;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Kv
{
    public class AddKvCustomerViewModel : ViewModelBase, IAddCustomerAssist
    {
        #region Fileds

        /// <summary>
        /// Set while the camera or gallery picker is open, so a second tap on AddPhotoCommand
        /// returns at once; every path after it is set clears it again.
        /// </summary>
        private bool mediaProcessing = false;
        private IKaService _kaService;
        private IFileService _fileService;

        /// <summary>
        /// Non-null means edit mode: IsUpdateCustomer is derived from it, and its Id goes into the
        /// update call, the commit DTO and each uploaded photo's CustId.
        /// </summary>
        private CustomerKvDto _updateKvCustomer = null;

        private bool _isLoading = false;

        /// <summary>
        /// Also sits in AllFillInItems; it is kept here so OnChangeCooperationSituation can pass
        /// the new state to it.
        /// </summary>
        private KvCoorperationSitaution _kvCoorperationSitaution;
        //cooperation items
        private List<IAddKvItem> _cooperationItems = new List<IAddKvItem>();
        //是否添加合作情况的item
        private bool _isAddCoorperationItems = false;

        /// <summary>
        /// Order is PhotoItems, then the form items in display order, then SalesmanItems;
        /// validation stops at the first failing item, so the error toast follows this order. The
        /// cooperation items are in the form when this list is built, so any of them that generate
        /// DTO data stay here even after they are hidden.
        /// </summary>
        private List<IKvGenerateItem<CustomerKvDto>> _allEffectiveItems = new List<IKvGenerateItem<CustomerKvDto>>();

        /// <summary>
        /// Filled once from AllFillInItems; each entry gets the same lov result in
        /// RequestLovTypeValuesAsync.
        /// </summary>
        private List<ILovSpread> _lovSpreads = new List<ILovSpread>();

        #endregion
        #region Properties

        //4 ui binding property
        public ObservableRangeCollection<IAddKvItem> AllFillInItems { get; set; } = new ObservableRangeCollection<IAddKvItem>();

        public PhotoItems PhotoItems { get; set; } = new PhotoItems();

        public SalesmanItems SalesmanItems { get; set; } = new SalesmanItems();

        /// <summary>
        /// InitAllItems must run first because the other two init methods scan AllFillInItems,
        /// which is empty until it runs.
        /// </summary>
        public AddKvCustomerViewModel()
        {
            _kaService = GetService<IKaService>();
            _fileService = this.GetService<IFileService>();
            InitAllItems();
            InitEffictiveItems();
            InitLovTypeSpreads();
        }

        public Action<CustomerKvDto> SubmitSuccessCallback { get; set; }

        /// <summary>
        /// Used both for the limit check in AddPhotoCommand and as the number shown in the limit
        /// toast.
        /// </summary>
        public int MaxSelectPhoto => 4;

        /// <summary>
        /// Setting this does not raise a property change; it only back-fills or seeds the form.
        /// </summary>
        public CustomerKvDto UpdateKvCustomer
        {
            get { return _updateKvCustomer; }
            set
            {
                _updateKvCustomer = value;

                if (value != null)
                {
                    // Edit mode: each collected item, photos and salesmen included, fills its
                    // content from the existing customer.
                    _allEffectiveItems.ForEach(effectiveItem => effectiveItem.BackFillContentWithCustomerKv(value));
                    
                }
                else if(!PreferenceService.NotEmployee)
                {
                    // Create mode for an employee: the signed-in user is added as the default
                    // salesman. If NotEmployee is true and the value is null, nothing is added.
                    SalesmanItems.AddSalesmanItem(new SalesmanItem(SalesmanItems, new KAEmployeeDto
                    {
                        EmpId = PreferenceService.EmployeeId,
                        EmpCode = PreferenceService.EmployCode,
                        EmpMobile = PreferenceService.PhoneNumber,
                        EmpName = PreferenceService.Name,
                        OrgName = PreferenceService.CompanyName,
                        Remark = PreferenceService.EmployRemark,
                        OrgId = PreferenceService.OrgId,
                        IsDefault = true,
                    })) ;
                }
            }
        }

        public bool IsUpdateCustomer
        {
            get
            {
                return UpdateKvCustomer != null;
            }
        }

        public bool IsLoading
        {
            get { return _isLoading; }
            set { SetProperty(ref _isLoading, value); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Shows a bottom sheet and returns the tapped index, or -1 when the sheet is dismissed.
        /// The TaskCompletionSource turns the two callbacks into one awaitable result; the status
        /// checks together with TrySetResult keep only the first callback's value.
        /// </summary>
        private async Task<int> PhotoSelection(List<string> selectList)
        {
            string title = Resource.Select_Photo_Title;
            TaskCompletionSource<int> comp = new TaskCompletionSource<int>();
            await NavigationHelper.PushPopupAsync(new CommonBottomSheetPage(title,selectList,(position)=> {
                  if (comp.Task.Status != TaskStatus.RanToCompletion &&
                  comp.Task.Status != TaskStatus.Faulted)
                  {
                        comp.TrySetResult(position);
                  }}, () =>
                  {
                      if (comp.Task.Status != TaskStatus.RanToCompletion &&
                       comp.Task.Status != TaskStatus.Faulted)
                      {
                          comp.TrySetResult(-1);
                      }
                  }));
            return await comp.Task;
        }

        /// <summary>
        /// Only remote photos are handled here, after the user confirms; local photos are removed
        /// in DeletePhotoCommand, which also deletes their files.
        /// </summary>
        private void DeleteRemotePhoto(ShowPhoto photo)
        {
            if (photo.IsRemotePath)
            {
                PhotoItems.Remove(photo);
            }
        }

        /// <summary>
        /// Uploads local photos one at a time and marks each as remote, storing the server's
        /// relative path and full URL. If an upload throws, the exception reaches the caller, and
        /// photos already uploaded stay marked remote, so a retry skips them.
        /// </summary>
        public async Task UploadAllImageAsync()
        {
            foreach (ShowPhoto photo in PhotoItems)
            {
                if (!photo.IsRemotePath)
                {
                    var fileInfo = new FileInfo(photo.PhotoPath);

                   CustomerImageResultDto dto  = await _fileService.UploadImages(photo.PhotoPath, fileInfo.Name);
                    photo.IsRemotePath = true;
                    photo.RemotePhotoExtra = new CustomerPhotoDto
                    {
                        PhotoPath = dto.RelativePath,
                        PhotoPathUrl = dto.FullUrl,
                        CustId = IsUpdateCustomer? _updateKvCustomer.Id : 0
                    };
                }
            }
        }

        

        private void ShowLoadingDialog(string dialogTitle)
        {
            DialogService.ShowLoading(dialogTitle);
        }

        private void HideLoadingDialog()
        {
            DialogService.HideLoading();
        }

        /// <summary>
        /// The flag makes repeated calls harmless: calling with true twice adds the cooperation
        /// items only once, and false removes them only when they are shown. The situation item is
        /// updated in every case.
        /// </summary>
        public void OnChangeCooperationSituation(bool isCooperated)
        {
            if (isCooperated && !_isAddCoorperationItems)
            {
                AllFillInItems.AddRange(_cooperationItems);
                _isAddCoorperationItems = true;
            }
            else if(!isCooperated && _isAddCoorperationItems)
            {
                AllFillInItems.RemoveRange(_cooperationItems);
                _isAddCoorperationItems = false;
            }

            _kvCoorperationSitaution.UpdateCooprationSituation(isCooperated);
        }

        /// <summary>
        /// Builds the base-info items with dividers between them and keeps the cooperation items in
        /// their own list, so they can be added or removed as a block.
        /// </summary>
        private void InitAllItems()
        {
            List<IAddKvItem> commonItems = new List<IAddKvItem>();
           
            commonItems.Add(new AddKvTitleItem(Resource.BaseInfo));
            commonItems.Add(new KvCustomerNameItem());
            commonItems.Add(new AddKvDividerItem());
            commonItems.Add(new KvCustomerAbbName());
            commonItems.Add(new AddKvDividerItem());
            commonItems.Add(new KvCustomerType());
            commonItems.Add(new AddKvDividerItem());
            commonItems.Add(new KvCustomerAddress());
            commonItems.Add(new AddKvDividerItem());
            commonItems.Add(new KvEnterpriseIntrouce());
            commonItems.Add(new AddKvDividerItem());
            commonItems.Add(new KvTurnoverOfYear());
            commonItems.Add(new AddKvDividerItem());
            commonItems.Add(new KvBossName());
            commonItems.Add(new AddKvDividerItem());
            commonItems.Add(new KvResearchName());
            commonItems.Add(new AddKvDividerItem());
            commonItems.Add(new KvPurchaseName());
            commonItems.Add(new AddKvDividerItem()); 
            commonItems.Add(new KvPurchasePhone());
            commonItems.Add(new AddKvDividerItem());
            commonItems.Add(new KvCustomerSituationBelong());
            commonItems.Add(new AddKvDividerItem());
            commonItems.Add(new KvCoorperationWay(this));
            commonItems.Add(new AddKvDividerItem());
            commonItems.Add(new KvImportantAnUpdate());
            commonItems.Add(new AddKvDividerItem());
            // Must be assigned before the OnChangeCooperationSituation call at the end, which
            // updates this item.
            _kvCoorperationSitaution = new KvCoorperationSitaution();
            commonItems.Add(_kvCoorperationSitaution);
            commonItems.Add(new AddKvDividerItem());
            
            
            //cooperation items
            _cooperationItems.Add(new AddKvTitleItem(Resource.CoorperationInfo));
            _cooperationItems.Add(new KvRestruantType());
            _cooperationItems.Add(new AddKvDividerItem());
            _cooperationItems.Add(new KvRestruantOther());
            _cooperationItems.Add(new AddKvDividerItem());
            _cooperationItems.Add(new KvCustomGoodsType());
            _cooperationItems.Add(new AddKvDividerItem());
            _cooperationItems.Add(new KvCustomGoodsOther());
            _cooperationItems.Add(new AddKvDividerItem());
            // The common items go in first, so the cooperation block added next always appears
            // after them.
            AllFillInItems.AddRange(commonItems);
            //default add cooperation items
            OnChangeCooperationSituation(true);
        }

        /// <summary>
        /// Items that do not implement IKvGenerateItem&lt;CustomerKvDto&gt; are skipped by the
        /// as-cast and take no part in validation or DTO building.
        /// </summary>
        private void InitEffictiveItems()
        {
            _allEffectiveItems.Add(PhotoItems);
            foreach (IAddKvItem item in AllFillInItems)
            {
                var kvGenerateItem = item as IKvGenerateItem<CustomerKvDto>;
                if (kvGenerateItem != null)
                {
                    _allEffectiveItems.Add(kvGenerateItem);
                }
            }
            _allEffectiveItems.Add(SalesmanItems);
        }

        /// <summary>
        /// Same as-cast filtering, here for items that take lov values.
        /// </summary>
        private void InitLovTypeSpreads()
        {
            foreach (IAddKvItem item in AllFillInItems)
            {
                var lov = item as ILovSpread;
                if (lov != null)
                {
                    _lovSpreads.Add(lov);
                }
            }
        }

        private void RequestAllRemoteDatas()
        {
            RequestLovTypeValuesAsync();

        }

        /// <summary>
        /// async void means callers cannot await it; failures are caught here and shown as a toast.
        /// When the call fails, the lov items are left unchanged. The query is sent with a null
        /// argument, and the result's Items go to every collected lov item.
        /// </summary>
        private async void RequestLovTypeValuesAsync()
        {
            try
            {
                LovTypeResultDto lovValues = await _kaService.QueryLovValuesAsync(null);
                _lovSpreads.ForEach(lov => lov.UpdateLoveItems(lovValues.Items));
            }
            catch (Exception ex)
            {
                DialogService.Toast(GetMessageForHttpException(ex));
            }
        }
        #endregion

        /// <summary>
        /// Validation runs before the loading dialog is shown, so a failed check only shows a
        /// toast. HideLoadingDialog sits after the try/catch and runs after both success and
        /// failure.
        /// </summary>
        protected override async void OnCommitClick()
        {
            if (!CheckAllEffectiveItemsInput())
            {
                return;
            }
            ShowLoadingDialog("正在提交");
            try
            {
                // Upload must come first, because GenerateCommitCustomer reads each photo's
                // RemotePhotoExtra, which is set only after upload.
                await UploadAllImageAsync();
                CustomerKvDto commitCustomer = GenerateCommitCustomer();
             
                if (IsUpdateCustomer)
                {
                    await  _kaService.UpdateKvCustomerAsync(commitCustomer, _updateKvCustomer.Id);
                }
                else
                {
                    await _kaService.CreateKvCustomerAsync(commitCustomer);
                }
               
                // The callback gets the DTO that was sent and runs before the page is popped.
                SubmitSuccessCallback?.Invoke(commitCustomer);
                
                await NavigationHelper.PopPageAsync(true, this);
            }
            catch (Exception ex)
            {
               DialogService.Toast(GetMessageForHttpException(ex));
            }

            HideLoadingDialog();
        }

        /// <summary>
        /// Returns false at the first failing item after toasting its message. Because isPass
        /// starts false, an empty list would fail, but the list always holds at least PhotoItems
        /// and SalesmanItems.
        /// </summary>
        private bool CheckAllEffectiveItemsInput()
        {
            bool isPass = false;
            foreach (IKvGenerateItem<CustomerKvDto> effectiveItem in _allEffectiveItems)
            {
                isPass = effectiveItem.CheckInput();
                if (!isPass)
                {
                    DialogService.Toast(effectiveItem.CheckErrorMessage);
                    return isPass;
                }
            }

            return isPass;
        }


        /// <summary>
        /// Starts from a fresh DTO, not from UpdateKvCustomer, so only what the items write is
        /// sent. In edit mode the Id is copied first.
        /// </summary>
        private CustomerKvDto GenerateCommitCustomer()
        {
            CustomerKvDto pendingCommitObj = new CustomerKvDto();
            if (IsUpdateCustomer)
            {
                pendingCommitObj.Id = _updateKvCustomer.Id;
            }
            _allEffectiveItems.ForEach(item => item.CreateOrUpdateKvItem(pendingCommitObj));
            return pendingCommitObj;
        }

        #region Commands
        /// <summary>
        /// A new Command is created on each read of the property. The flow is guard, limit check,
        /// source choice, permission check, capture or pick, then adding the local photo.
        /// </summary>
        public ICommand AddPhotoCommand
        {
            get
            {
                return new Xamarin.Forms.Command(async () =>
                {
                    if (mediaProcessing)
                    {
                        return;
                    }
                    // For example, with 4 photos already present and MaxSelectPhoto 4, the toast
                    // shows the limit and no picker opens.
                    if (PhotoItems.Count >= MaxSelectPhoto)
                    {
                        DialogService.Toast(new Acr.UserDialogs.ToastConfig(string.Format(Resource.TakePhoto_Max, MaxSelectPhoto)));
                        return;
                    }

                    List<string> selectList = new List<string>{Resource.Select_From_Camera,Resource.Select_From_Gallery };
                    // Index 0 is the camera and 1 is the gallery, matching the order of
                    // selectList; -1 means the sheet was dismissed.
                    int position = await PhotoSelection(selectList);
                    if (position < 0)
                    {
                        return;
                    }

                    Plugin.Media.Abstractions.MediaFile file = null;
                    mediaProcessing = true;

                    try
                    {
                        // The watermark text is handed to the media picker as a callback. Its
                        // first entry depends on edit mode and its second is CurrentName.
                        string[] watermarkeContent = new string[] { IsUpdateCustomer ? "更新门头照" : "新增门店", CurrentName };
                        if (position == 0)
                        {
                            // Each early return in this block clears mediaProcessing first;
                            // otherwise later taps would be ignored.
                            if (!await PermissionHelper.CheckCameraPermission(true, false))
                            {
                                mediaProcessing = false;
                                DialogService.Toast("请您开启相机权限");
                                return;
                            }

                            Plugin.Media.Abstractions.StoreCameraMediaOptions cameraOption = new Plugin.Media.Abstractions.StoreCameraMediaOptions
                            {
                                SaveToAlbum = false
                            };
                            cameraOption.Directory = "temp";
                            cameraOption.PhotoSize = Plugin.Media.Abstractions.PhotoSize.Large;
                            cameraOption.CompressionQuality = 50;
                            cameraOption.RotateImage = true;
                            cameraOption.SaveMetaData = false;
                            file = await MediaPicker.CapturePhotoAsync(cameraOption,()=>watermarkeContent);
                        }
                        else
                        {
                            if (!await PermissionHelper.CheckStoragePermission(true, false))
                            {
                                mediaProcessing = false;
                                DialogService.Toast("请开启多媒体访问权限");
                                return;
                            }

                            file = await MediaPicker.PickPhotoAsync(new Plugin.Media.Abstractions.PickMediaOptions
                            {
                                CompressionQuality = 50,
                                PhotoSize = Plugin.Media.Abstractions.PhotoSize.Large,
                                RotateImage = true,
                                SaveMetaData = false
                            }, () => watermarkeContent);
                        }
                    }
                    catch (Exception ex)
                    {
                        mediaProcessing = false;
                        DialogService.Toast(GetMessageForHttpException(ex));
                        return;
                    }

                    mediaProcessing = false;
                    // When no file comes back, the photo list is left unchanged.
                    if (file == null)
                    {
                        return;
                    }
                    
                    // New photos start as local and are uploaded only on commit.
                    PhotoItems.Add(new ShowPhoto
                    {
                        PhotoPath = file.Path,
                        IsRemotePath = false // 不是网络图片
                    });
                });
            }
        }

        /// <summary>
        /// A local photo is removed at once and its file deleted if it still exists. A remote photo
        /// needs confirmation and is only removed from the list.
        /// </summary>
        public ICommand DeletePhotoCommand
        {
            get
            {
                return new Command((paramer) =>
                {
                    ShowPhoto photo = paramer as ShowPhoto;
                    if (photo != null)
                    {
                        if (!photo.IsRemotePath)
                        {
                            string path = photo.PhotoPath;
                            PhotoItems.Remove(photo);
                            if (File.Exists(path))
                            {
                                File.Delete(path);
                            }
                        }
                        else
                        {
                            DialogService.Confirm(new Acr.UserDialogs.ConfirmConfig
                            {
                                Title = Resource.Dialog_Tip,
                                Message = Resource.Dialog_DeleteRemotePhoto_Message,
                                OnAction = (confirmed)=> { if (confirmed) { DeleteRemotePhoto(photo); } }
                            });
                        }
                    }
                });
            }
        }

        /// <summary>
        /// The page parameter chooses the mode: a CustomerKvDto means edit, and anything else, null
        /// included, means create. Lov values are requested after the mode is set.
        /// </summary>
        public ICommand OnPageAddedCommand
        {
            get
            {
                return new Command(param =>
                {
                    CustomerKvDto param_dto = param as CustomerKvDto;
                    if (param_dto != null)
                    {
                        UpdateKvCustomer = param_dto;
                    }
                    else
                    {
                        UpdateKvCustomer = null;
                    }

                    RequestAllRemoteDatas();
                });
            }
        }

        /// <summary>
        /// Forwards page removal to CancelActivities.
        /// </summary>
        public ICommand OnPageRemovedCommand
        {
            get
            {
                return new Command(() =>
                {
                    CancelActivities();
                });
            }
        }

    }

    #endregion
}
