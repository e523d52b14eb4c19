/*
 * Drives a form for creating or editing a key-account customer of the condiment or hotel kind,
 * built from pluggable form items. The constructor builds the visible item list for the customer
 * type, then collects the items that validate and write into a KaCondimentDto and the items that
 * take lookup values. When the page is added, items load remote data, a block of cooperation items
 * is shown, and a record passed in is back-filled into every collected item. On commit, items are
 * validated in order and then write into a fresh DTO. Item and photo tasks run next, and then the
 * create or update call for the customer type. Photos come from camera or gallery, up to four, and
 * are removed directly when local or after confirmation when remote.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls.AddPhoto;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Kv.AddKv;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.Kv.AddKv;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Models.KeyAccount.KaCondiment;
using LanvoBex.Mobile.Data.Request.Kv;
using LanvoBex.Mobile.Service.Interfaces;
using Plugin.Media.Abstractions;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount.KaCondiment
{
    /// <summary>
    /// Also passed as the IAddCustomerAssist to the cooperation-situation and cooperation-way
    /// items, so those items can reach back into this view model.
    /// </summary>
    public class CreateOrUpdateKaCondimentViewModel : ViewModelBase, IAddCustomerAssist
    {
        /// <summary>
        /// Set while the camera or gallery picker is open, so a second tap on the add-photo command
        /// returns at once instead of opening another picker.
        /// </summary>
        private bool _mediaProcessing;
        private readonly IKaService _kaService;
        /// <summary>
        /// Cooperation title, category and divider, kept apart from AllFillInItems so they can be
        /// shown or hidden as one block by OnChangeCooperationSituation.
        /// </summary>
        private readonly List<IAddKvItem> _cooperationItems = new List<IAddKvItem>();

        /// <summary>
        /// Items that validate and write into the DTO, in order: photos, then form items, then
        /// salesmen, with cooperation items appended when shown. It is not readonly because
        /// removing the cooperation items replaces the list.
        /// </summary>
        private List<IKvGenerateItem<KaCondimentDto>> _allEffectiveItems =
            new List<IKvGenerateItem<KaCondimentDto>>();

        public ObservableRangeCollection<IAddKvItem> AllFillInItems { get; set; } =
            new ObservableRangeCollection<IAddKvItem>();

        /// <summary>
        /// Filled once in the constructor from AllFillInItems only, so cooperation items, which are
        /// added to AllFillInItems later, never receive lookup values through this list.
        /// </summary>
        private readonly List<ILovSpread> _lovSpreads = new List<ILovSpread>();
        private IFileService _fileService;

        public PhotoItems PhotoItems { get; set; } = new PhotoItems();

        /// <summary>
        /// InitAllItems must run before InitLovTypeSpreads, since the latter scans the
        /// AllFillInItems that the former fills. SalesmanItems must exist before InitAllItems,
        /// which adds it to the effective items.
        /// </summary>
        public CreateOrUpdateKaCondimentViewModel(KaCustomerType customerType)
        {
            SalesmanItems = new SalesmanItems(customerType);
            CustomerType = customerType;
            _kaService = this.GetService<IKaService>();
            _fileService = this.GetService<IFileService>();
            InitAllItems();
            InitLovTypeSpreads();
        }

        public Action<KaCondimentDto> SubmitSuccessCallback { get; set; }

        public KaCustomerType CustomerType { get; }

        public SalesmanItems SalesmanItems { get; set; }

        /// <summary>
        /// A photo count of 4 or more makes the add-photo command show the limit toast instead of
        /// opening a picker.
        /// </summary>
        public int MaxSelectPhoto => 4;

        private KaCondimentDto _updateKvCustomer;

        public KaCondimentDto UpdateKvCustomer
        {
            get => _updateKvCustomer;
            // A non-null value puts an existing record into edit mode, and every effective item
            // fills its own field from it. Null means create mode.
            set
            {
                _updateKvCustomer = value;
                if (value != null)
                {
                    _allEffectiveItems.ForEach((effectiveItem) => effectiveItem.BackFillContentWithCustomerKv(value));
                }
                else
                {
                    // Only a group user who is not flagged NotEmployee gets themselves pre-added
                    // as the default salesman on a new record.
                    var isGroupUser = PreferenceService.IsGroupUser && !PreferenceService.NotEmployee;
                    if (isGroupUser)
                    {
                        var selfSalesmanItem = new SalesmanItem(SalesmanItems, new KAEmployeeDto
                        {
                            EmpId = PreferenceService.EmployeeId,
                            EmpCode = PreferenceService.EmployCode,
                            OrgName = PreferenceService.CompanyName,
                            EmpName = PreferenceService.Name,
                            IsDefault = true
                        });
                        SalesmanItems.AddSalesmanItem(selfSalesmanItem);
                    }
                }
            }
        }

        /// <summary>
        /// Decides both the Id copied into the commit DTO and whether OnCommitClick calls the
        /// create or the update service method.
        /// </summary>
        public bool IsUpdateCustomer => UpdateKvCustomer != null;

        private bool _isLoading = false;

        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }

        /// <summary>
        /// Returns the tapped row index, 0 for the first entry and 1 for the second, or -1 when the
        /// sheet is dismissed. It awaits the push of the sheet and then waits on the completion
        /// source until one of the callbacks fires.
        /// </summary>
        private async Task<int> PhotoSelection(List<string> selectList)
        {
            var title = Resource.Select_Photo_Title;
            var comp = new TaskCompletionSource<int>();
            await NavigationHelper.PushPopupAsync(new CommonBottomSheetPage(title, selectList,
                (position =>
                {
                    // The status check plus TrySetResult lets only the first outcome count. A
                    // dismiss after a selection cannot turn the result into -1.
                    if (comp.Task.Status != TaskStatus.RanToCompletion && comp.Task.Status != TaskStatus.Faulted)
                    {
                        comp.TrySetResult(position);
                    }
                }),
                () =>
                {
                    if (comp.Task.Status != TaskStatus.RanToCompletion && comp.Task.Status != TaskStatus.Faulted)
                    {
                        comp.TrySetResult(-1);
                    }
                }));
            return await comp.Task;
        }


        /// <summary>
        /// Takes effect only for remote photos. It removes the photo from the set, and any file
        /// behind it is left untouched.
        /// </summary>
        private void DeleteRemotePhoto(ShowPhoto photo)
        {
            if (photo.IsRemotePath)
            {
                PhotoItems.Remove(photo);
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

        private KvCooperationSituation _kvCooperationSituation;

        /// <summary>
        /// Forwards the change to the cooperation-situation item. Before InitAllItems has created
        /// that item the field is null and the call does nothing.
        /// </summary>
        public void ChangeCooperationSituation(bool isCooperated)
        {
            _kvCooperationSituation?.UpdateCorporationSituation(isCooperated);
        }

        /// <summary>
        /// Created only for hotel customers. For condiment customers it stays null, and the
        /// null-conditional call in OnChangeCooperationSituation skips it.
        /// </summary>
        private KvCoorperationWay _kvCoorperationWay;


        private bool _isAddCooperationItems = false;

        /// <summary>
        /// The flag makes the change idempotent. Two calls with true add the block once, and false
        /// removes it only if it was added. Cooperation items go to the end of both lists, after
        /// the salesman items in _allEffectiveItems.
        /// </summary>
        public void OnChangeCooperationSituation(bool isCooperated)
        {
            var cooperationEffectiveItems = _cooperationItems.Where(item => item is IKvGenerateItem<KaCondimentDto>)
                .Cast<IKvGenerateItem<KaCondimentDto>>();

            if (isCooperated && !_isAddCooperationItems)
            {
                AllFillInItems.AddRange(_cooperationItems);
                _allEffectiveItems.AddRange(cooperationEffectiveItems);
                _isAddCooperationItems = true;
            }
            else if (!isCooperated && _isAddCooperationItems)
            {
                // Except builds a new list without the cooperation items, which is why
                // _allEffectiveItems is not readonly.
                _allEffectiveItems = _allEffectiveItems.Except(cooperationEffectiveItems).ToList();
                AllFillInItems.RemoveRange(_cooperationItems);
                _isAddCooperationItems = false;
            }

            _kvCoorperationWay?.ChangeCooperationForce(isCooperated);
        }

        private void InitAllItems()
        {
            // Customer types other than condiment and hotel build no items, and InitEffictiveItems
            // is not called for them. The effective list then stays empty and validation on commit
            // returns false.
            if (CustomerType == KaCustomerType.Condiment) //KA调味品
            {
                var items = new List<IAddKvItem>
                {
                    new AddKvTitleItem(Resource.BaseInfo),
                    new KvCustomerNameItem<KaCondimentDto>(t => t.Name),
                    new AddKvDividerItem(),
                    new KvCustomerAbbName<KaCondimentDto>(t => t.ShortName),
                    new AddKvDividerItem(),
                    new KvCustomerType("KACondimentCustType"),
                    new AddKvDividerItem(),
                    new KvCustomerChannel(),
                    new AddKvDividerItem(),
                    new KvCustomerAddress(),
                    new AddKvDividerItem(),
                    new KvEnterpriseIntroduction(),
                    new AddKvDividerItem(),
                    new KvTurnoverOfYear(),
                    new AddKvDividerItem(),
                    new Supplier<KaCondimentDto>(t => t.SupplierName),
                    new AddKvDividerItem(),
                    new PrimaryContactor(),
                    new AddKvDividerItem()
                };

                // Built with this view model so the situation item can report cooperation changes
                // back. It is kept in a field so ChangeCooperationSituation can reach it.
                _kvCooperationSituation = new KvCooperationSituation(this);

                items.Add(_kvCooperationSituation);
                items.Add(new AddKvDividerItem());
                items.Add(new VisitTimesMonthly());
                items.Add(new AddKvDividerItem());

                _cooperationItems.Add(new AddKvTitleItem(Resource.CoorperationInfo));
                // The category item is given the cooperation list while that list holds only the
                // title item. The category and divider are appended to the same list afterwards.
                var cooperationCategory = new CooperationCategory(_cooperationItems);

                _cooperationItems.Add(cooperationCategory);
                _cooperationItems.Add(new AddKvDividerItem());

                // Only the base items become visible here. The cooperation block stays hidden
                // until OnChangeCooperationSituation(true).
                AllFillInItems.AddRange(items);

                InitEffictiveItems();
            }
            else if (CustomerType == KaCustomerType.Hotel)
            {
                // Kept as a variable so the affiliation section can be found again by reference
                // when the cooperation customer name is inserted after it.
                var guestroomDivider = new AddKvDividerItem();

                _kvCoorperationWay = new KvCoorperationWay("KAHotelCooperationType", this);

                var items = new List<IAddKvItem>
                {
                    new AddKvTitleItem(Resource.BaseInfo),
                    new KvCustomerNameItem<KaCondimentDto>(t => t.Name),
                    new AddKvDividerItem(),
                    new KvCustomerAbbName<KaCondimentDto>(t => t.ShortName),
                    new AddKvDividerItem(),
                    new KvCustomerType("KAHotelCustType"),
                    new AddKvDividerItem(),
                    new KvCustomerAddress(),
                    new AddKvDividerItem(),
                    new KvEnterpriseIntroduction<KaCondimentDto>(t => t.EnterpriseIntro, true),
                    new AddKvDividerItem(),
                    new KvTurnoverOfYear(),
                    new AddKvDividerItem(),
                    new CommonInputEntryItem<KaCondimentDto, string>("负责人",
                        t => t.BossName, true),
                    new AddKvDividerItem(),
                    new CommonInputEntryItem<KaCondimentDto, string>("厨务负责人",
                        t => t.DevName, true),
                    new AddKvDividerItem(),
                    new CommonInputEntryItem<KaCondimentDto, string>("采购姓名",
                        t => t.PurchaseName, true),
                    new AddKvDividerItem(),
                    new CommonInputEntryItem<KaCondimentDto, string>("采购电话",
                        t => t.PurchasePhone,false),
                    new AddKvDividerItem(),
                    new KvAffiliation(),
                    guestroomDivider,
                    new KvImportantAnUpdate(),
                    new AddKvDividerItem(),
                    _kvCoorperationWay,  
                    new AddKvDividerItem()
                };

                if (CustomerType == KaCustomerType.Hotel)
                {
                    // The cooperation customer name and its divider are placed right after the
                    // divider that follows the affiliation item, and before the important-update
                    // item.
                    var idx = items.IndexOf(guestroomDivider);
                    items.Insert(idx + 1, new CooperationCustomerName());
                    items.Insert(idx + 2, new AddKvDividerItem());
                }

                _kvCooperationSituation = new KvCooperationSituation(this);

                items.Add(_kvCooperationSituation);
                items.Add(new AddKvDividerItem());

                if (CustomerType == KaCustomerType.Condiment)
                {
                    items.Add(new VisitTimesMonthly());
                }

                items.Add(new AddKvDividerItem());

                _cooperationItems.Add(new AddKvTitleItem(Resource.CoorperationInfo));
                var cooperationCategory = new CooperationCategory(_cooperationItems);

                _cooperationItems.Add(cooperationCategory);
                _cooperationItems.Add(new AddKvDividerItem());

                AllFillInItems.AddRange(items);

                InitEffictiveItems();
            }
        }

        /// <summary>
        /// Runs after AllFillInItems is filled, so every visible item that can generate DTO content
        /// is collected. The order fixes both validation order and the order of writes into the
        /// DTO.
        /// </summary>
        private void InitEffictiveItems()
        {
            //必须增加照片集合数据项,照片其他数据项并列但照片视图上方的标题和下发的分割线属于照片展示样式
            _allEffectiveItems.Add(PhotoItems);
            foreach (var addKvItem in AllFillInItems)
            {
                if (addKvItem is IKvGenerateItem<KaCondimentDto> effectiveItem)
                {
                    _allEffectiveItems.Add(effectiveItem);
                }
            }

            // Salesmen are validated and written after all form items, so a form error is reported
            // before a salesman error.
            _allEffectiveItems.Add(SalesmanItems);
        }

        /// <summary>
        /// lov选项数据项绑定字典映射数据
        /// </summary>
        private void InitLovTypeSpreads()
        {
            foreach (var addKvItem in AllFillInItems)
            {
                if (addKvItem is ILovSpread lovSpread)
                {
                    _lovSpreads.Add(lovSpread);
                }
            }
        }

        /// <summary>
        /// 初始化由页面调用,请求后台数据
        /// </summary>
        private async Task RequestAllRemoteDatasAsync()
        {
            // Init tasks come from visible items and from the hidden cooperation block alike, so
            // cooperation items load their data before they are shown.
            var taskItems = AllFillInItems.Where(item => item is InitTaskItem).Cast<InitTaskItem>()
                .ToList();
            taskItems.AddRange(_cooperationItems.Where(item => item is InitTaskItem).Cast<InitTaskItem>());
            try
            {
                // Tasks run one at a time with the shared cancellation token. The first failure
                // shows a toast and skips the rest, while the lookup request below is still made.
                foreach (var taskItem in taskItems)
                {
                    await taskItem.InitTaskAsync(CustomerType, _initTaskCancelTokenSource.Token);
                }
            }
            catch (Exception e)
            {
                DialogService.Toast(GetMessageForHttpException(e));
            }

            // Not awaited. Lookup values may arrive after the page has added the cooperation block
            // and back-filled an edited record.
            RequestLovTypeValuesAsync();
        }

        private async void RequestLovTypeValuesAsync()
        {
            try
            {
                // One request carries the lookup codes used by both customer types. Each lookup
                // item is handed the whole result through UpdateLoveItems.
                var lovTypes = new List<string>
                {
                    "ContactRole",
                    "KACondimentCustType",
                    "CooperationType",
                    "KAHotelCooperationType",
                    "Affiliation",
                    "KACondimentCustChannel",
                    "KAHotelCustType"
                };
                var lovValues =
                    await _kaService.QueryLovValuesAsync(new LovValuesQueryCondition { LovTypeCodes = lovTypes });
                _lovSpreads.ForEach((lov) => lov.UpdateLoveItems(lovValues.Items));
            }
            catch (Exception e)
            {
                DialogService.Toast(GetMessageForHttpException(e));
            }
        }

        /// <summary>
        /// The order is: validate, show loading, build the DTO, run the item tasks and the photo
        /// task, then call the service for the customer type. On success the callback fires and the
        /// page is popped. Any exception in these steps becomes a toast, and the loading dialog is
        /// then hidden.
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
                //生成数据对象
                var commitCustomer = GenerateCommitCustomer();
                // Only visible items that implement the task interface take part here. Each gets
                // the same DTO that was just generated.
                var taskObjs = AllFillInItems.Where(item => item is ICreateOrUpdateTaskItem<KaCondimentDto>)
                    .Cast<ICreateOrUpdateTaskItem<KaCondimentDto>>();
                //分派执行任务
                foreach (var corComdimentTaskItem in taskObjs)
                {
                    await corComdimentTaskItem.CreateOrUpdateCustomerTaskAsync(commitCustomer);
                }

                //图片集合任务执行
                await PhotoItems.CreateOrUpdateCustomerTaskAsync(commitCustomer);

                // In edit mode the Id of the record being edited is sent along with the DTO. In
                // create mode only the DTO is sent.
                if (IsUpdateCustomer)
                {
                    switch (CustomerType)
                    {
                        case KaCustomerType.Condiment:
                            await _kaService.UpdateKaCondimentAsync(_updateKvCustomer.Id, commitCustomer);
                            break;
                        case KaCustomerType.Hotel:
                            await _kaService.UpdateKaHotelAsync(_updateKvCustomer.Id, commitCustomer);
                            break;
                        default:
                            return;
                    }
                }
                else
                {
                    switch (CustomerType)
                    {
                        case KaCustomerType.Condiment:
                            await _kaService.CreateKaCondimentAsync(commitCustomer);
                            break;
                        case KaCustomerType.Hotel:
                            await _kaService.CreateKaHotelAsync(commitCustomer);
                            break;
                        default:
                            return;
                    }
                }

                SubmitSuccessCallback?.Invoke(commitCustomer);
                await NavigationHelper.PopPageAsync(true, this);
            }
            catch (Exception e)
            {
                DialogService.Toast(GetMessageForHttpException(e));
            }

            HideLoadingDialog();
        }

        /// <summary>
        /// Stops at the first item whose check fails and toasts that item's message. If the list is
        /// empty, false is returned, so the commit is not carried out.
        /// </summary>
        private bool CheckAllEffectiveItemsInput()
        {
            var isPass = false;
            foreach (var item in _allEffectiveItems)
            {
                isPass = item.CheckInput();
                if (!isPass)
                {
                    DialogService.Toast(item.CheckErrorMessage);
                    return isPass;
                }
            }

            return isPass;
        }

        /// <summary>
        /// A fresh DTO is filled by each effective item in list order. When two items write the
        /// same property, the later one wins.
        /// </summary>
        private KaCondimentDto GenerateCommitCustomer()
        {
            var pendingCommitObj = new KaCondimentDto();
            if (IsUpdateCustomer)
            {
                pendingCommitObj.Id = _updateKvCustomer.Id;
            }

            // Each effective item writes its part into the same DTO, including the photo set and
            // the salesman set.
            _allEffectiveItems.ForEach((item) => item.CreateOrUpdateKvItem(pendingCommitObj));
            return pendingCommitObj;
        }

        /// <summary>
        /// Cancels the token shared by the init tasks at most once. Once cancelled, the source
        /// stays cancelled, so later init tasks are given a token that is already cancelled.
        /// </summary>
        public override void CancelActivities()
        {
            base.CancelActivities();
            if (!_initTaskCancelTokenSource.IsCancellationRequested)
            {
                _initTaskCancelTokenSource.Cancel();
            }
        }

        private readonly CancellationTokenSource _initTaskCancelTokenSource =
            new CancellationTokenSource();

        /// <summary>
        /// The expression-bodied property creates a new Command on each read. The guard against
        /// repeated taps lives in the _mediaProcessing field, not in the Command object.
        /// </summary>
        public ICommand AddPhotoCommand => new Command(async () =>
        {
            if (_mediaProcessing)
            {
                return;
            }

            if (PhotoItems.Count >= MaxSelectPhoto)
            {
                DialogService.Toast(
                    new ToastConfig(string.Format(Resource.TakePhoto_Max, MaxSelectPhoto)));
                return;
            }

            var selectList = new List<string>()
            {
                Resource.Select_From_Camera,
                Resource.Select_From_Gallery
            };
            // Index 0 is the camera entry and anything else non-negative is the gallery, matching
            // the order of selectList. -1 means the sheet was dismissed.
            var result = await PhotoSelection(selectList);

            if (result < 0)
            {
                return;
            }


            MediaFile file = null;

            // Every path out of the picker clears the flag again, whether permission is denied, an
            // exception occurs or the picker completes normally.
            _mediaProcessing = true;
            try
            {
                //拍照片
                if (result == 0)
                {
                    if (!await PermissionHelper.CheckCameraPermission())
                    {
                        _mediaProcessing = false;
                        DialogService.Toast("请您开启相机权限");
                        return;
                    }

                    // The photo is not saved to the album and metadata is dropped. The path of the
                    // returned file is what the new photo entry stores.
                    file = await MediaPicker.CapturePhotoAsync(new StoreCameraMediaOptions()
                    {
                        SaveToAlbum = false,
                        Directory = "temp",
                        PhotoSize = PhotoSize.Large,
                        CompressionQuality = 50,
                        RotateImage = true,
                        SaveMetaData = false
                    });
                }
                else //从相册选择
                {
                    if (!await PermissionHelper.CheckStoragePermission())
                    {
                        _mediaProcessing = false;
                        DialogService.Toast("请开启多媒体访问权限");
                        return;
                    }

                    file = await MediaPicker.PickPhotoAsync(new PickMediaOptions
                    {
                        CompressionQuality = 50,
                        PhotoSize = PhotoSize.Large,
                        RotateImage = true,
                        SaveMetaData = false
                    });
                }
            }
            catch (Exception ex)
            {
                _mediaProcessing = false;
                DialogService.Toast(GetMessageForHttpException(ex));
                return;
            }

            _mediaProcessing = false;

            // A null file, for example when the user backs out of the picker, adds nothing.
            if (file == null)
            {
                return;
            }

            PhotoItems.Add(new ShowPhoto()
            {
                PhotoPath = file.Path,
                IsRemotePath = false
            });
        });

        /// <summary>
        /// Local photos are removed at once and their file is deleted if it still exists. Remote
        /// photos are removed only after the user confirms, and only from the photo set.
        /// </summary>
        public ICommand DeletePhotoCommand => new Command(paramer =>
        {
            if (paramer is ShowPhoto photo)
            {
                if (!photo.IsRemotePath)
                {
                    var deletePhotoPath = photo.PhotoPath;
                    PhotoItems.Remove(photo);
                    if (File.Exists(deletePhotoPath))
                    {
                        File.Delete(deletePhotoPath);
                    }
                }
                else
                {
                    DialogService.Confirm(new ConfirmConfig()
                    {
                        Title = Resource.Dialog_Tip,
                        Message = Resource.Dialog_DeleteRemotePhoto_Message,
                        OnAction = confirmed =>
                        {
                            if (confirmed)
                            {
                                DeleteRemotePhoto(photo);
                            }
                        }
                    });
                }
            }
        });


        /// <summary>
        /// 页面生命周期事件,页面返回时判断是更新还是新增
        /// </summary>
        public ICommand OnPageAddedCommand => new Command(  async (param) =>
        {
            // Remote data is loaded first and then the cooperation block is shown. Only after that
            // is the edited record assigned, so the back-fill also reaches the cooperation items.
            await RequestAllRemoteDatasAsync();
            OnChangeCooperationSituation(true);
            if (param is KaCondimentDto kvItem)
            {
                UpdateKvCustomer = kvItem;
            }
            else
            {
                UpdateKvCustomer = null;
            }
        });


        /// <summary>
        /// Cancelling here stops any init task still waiting on the shared token once the page is
        /// removed.
        /// </summary>
        public ICommand OnPageRemovedCommand => new Command(() => { CancelActivities(); });
    }
}
