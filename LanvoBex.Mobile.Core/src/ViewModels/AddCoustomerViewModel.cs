/*
 * Backs the page that creates or edits a business customer: it builds the form as a list of row
 * objects, keeps that list in step with the chosen customer type, and turns the filled rows into a
 * CustomerDetailDto for the customer service. The constructor creates an AddCustomerImpletation
 * shared with the rows, subscribes to its change delegates and, in reply, inserts or removes
 * optional rows in BaseInfos while tracking where the chain-store row belongs. In edit mode the
 * detail is fetched, pushed into every row through CustomerDetailBack and used to rebuild the
 * cascading branch, line, channel and type lists; otherwise only the account-header list is
 * loaded. On commit the rows are validated, local photos uploaded, each row writes its part
 * through GenerateCustomer, missing region ids are matched by name, and the create or update call
 * runs before the page is popped.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls.AddPhoto;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Models.AddCustomer;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.AddCustomer;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.Customer;
using LanvoBex.Mobile.Core.Views.Customer.DalviTorTerminal;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.DalviTorTerminal;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Data.Request.Kv;
using LanvoBex.Mobile.Data.Shared.Customer;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;
using Microsoft.AppCenter.Analytics;
using Newtonsoft.Json;
using Plugin.Media.Abstractions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Plugin.Permissions.Abstractions;

namespace LanvoBex.Mobile.Core.ViewModels
{
    /// <summary>
    /// View model for the create or edit customer form; most of its state is the set of row objects
    /// in BaseInfos plus the side sections (salesmen, delivery, finance, account period, photos,
    /// DalviTor terminals).
    /// </summary>
    public class AddCoustomerViewModel : ViewModelBase, Customer.IBusinessCustomerControl
    {
       
        /// <summary>
        /// 最大选择照片数量
        /// </summary>
        const int MAX_SELECT_PHOTO = 4;

        /// <summary>
        /// Invoked after a successful create, always with null rather than the saved detail.
        /// </summary>
        public Action<CreateCustomerResultDto> CreateCallback { get; set; }

        /// <summary>
        /// Invoked after a successful update with the detail that was submitted.
        /// </summary>
        public Action<CustomerDetailDto> EditCallback { get; set; }

        public string ToolBarTitle
        {
            get { return Resource.AddCutomer_Info_Title; }
        }

        /// <summary>
        /// Holds the detail being edited; it is null when creating, and CommitForms treats a
        /// non-null value with a non-zero Id as an update.
        /// </summary>
        CustomerDetailDto EditDetail
        {
            get => _updateCustomer;
            set => _updateCustomer = value;
        }

        /// <summary>
        /// Null while no detail has been set or loaded, so callers must handle the create case.
        /// </summary>
        public long? CustomerId => EditDetail?.Id;

        int _tabIndex;
        bool _isEdit;
        public ICommand TabIndexChangedCommand
        {
            get
            {
                return new Command(() =>
                {
                });
            }
        }

        /// <summary>
        /// 切换时的标题
        /// </summary>
        public ObservableCollection<string> Tabs { get; set; } = new ObservableCollection<string>()
        {
            Resource.Customer_Add_Salesman,
            Resource.Customer_Add_Delivery_Info,
            Resource.Customer_Finance_Info,
            Resource.Customer_Credit_Period
        };
        /// <summary>
        /// Selected section tab; the value is stored and raised as a property change, with no other
        /// logic attached here.
        /// </summary>
        public int TabIndex
        {
            get => _tabIndex;
            set => SetProperty(ref _tabIndex, value);
        }

        public ObservableRangeCollection<IAddItem<AddCustomerItemType>> BaseInfos { get; set; }

        public ObservableRangeCollection<IAddItem<AddCustomerItemType>> ManageProperties { get; set; }

        public SalesmanItems SalesmanItems { get; set; }

        public DeliverInfoItems DeliveryInfoItems { get; set; }

        /// <summary>
        /// Created on first read, so the terminal list is built only when a DalviTor section or
        /// command touches it.
        /// </summary>
        public DalviTorTerminaltems DalviTorTerminalItems => _dalviTorTerminalItemsLazy.Value;

        public ObservableRangeCollection<ShowPhoto> PhotoItems { get; set; }

        public FinanceInfo FinanceInfo { get; set; }

        public AccountPeriodInfo AccountPeriodInfo { get; set; }

        public List<LovTypeDto> LovTypes { get; set; }

        /// <summary>
        /// Shared by this view model and by the rows it creates; rows and view model exchange
        /// change notifications through its delegates, so it must exist before any row is
        /// constructed.
        /// </summary>
        private AddCustomerImpletation customerImpletation;

        public AddCustomerImpletation CustomerImpletation => customerImpletation;

        /// <summary>
        /// Dialog service used for loading indicators, toasts and the remote-photo delete
        /// confirmation.
        /// </summary>
        Acr.UserDialogs.IUserDialogs userDialogs = UserDialogs.Instance;

        private readonly ICustomerService customerService;

        private readonly IBaseDataService _baseDataService;

        private readonly IFileService fileService;

        /// <summary>
        /// 是否已经添加了CKA和Rest，相关的客户时
        /// TRUE:CKA或Rest
        /// FALSE：CKA非Rest
        /// </summary>
        bool _isCKARestItemsAdded = false;

        /// <summary>
        /// CKA,Rest相关客户的额外必填字段
        /// </summary>
        readonly List<IAddItem<AddCustomerItemType>> _ckaAndRestCustomerFillinItems = new List<IAddItem<AddCustomerItemType>>();


        /// <summary>
        /// CKA相关的额外补充字段
        /// </summary>
        readonly List<IAddItem<AddCustomerItemType>> _ckaFillItems = new List<IAddItem<AddCustomerItemType>>();

        /// <summary>
        /// CKA是否已添加
        /// </summary>
        bool _isCkaAdded = false;


        /// <summary>
        /// Rest相关的额外补充字段
        /// </summary>
        readonly List<IAddItem<AddCustomerItemType>> _restFillItems = new List<IAddItem<AddCustomerItemType>>();

        /// <summary>
        /// Rest是否已添加
        /// </summary>
        bool _isRestAdded = false;

        /// <summary>
        /// Divider kept as a field so the same instance that was inserted with the wholesale market
        /// row can later be found and removed.
        /// </summary>
        readonly AddCustomerDividerItem _wholesaleDividerItem = new AddCustomerDividerItem();

        /// <summary>
        /// 客户账号头信息
        /// </summary>
        CustomerCompBranchListDto _customerCompBranchs;


        /// <summary>
        /// Dividers paired with the hotel-only business owner and manager rows; held as fields so
        /// ChangeHotelItems can remove exactly these instances.
        /// </summary>
        readonly AddCustomerDividerItem _businessOwnerDividerItem = new AddCustomerDividerItem();
        readonly AddCustomerDividerItem _bussinessManagerDividerItem = new AddCustomerDividerItem();

        private CustomerDetailDto _updateCustomer;

        ChainStoreCustomerItem _chainStoreCustomerItem;
        AddCustomerDividerItem _chainStoreDividerItem;

        /// <summary>
        /// Set while the camera or gallery picker is open so a second tap on the photo command
        /// returns at once.
        /// </summary>
        bool mediaProcessing = false;

        /// <summary>
        /// 客户小类
        /// </summary>
        CustomerChildTypeItem _customerSmallTypeItem;

        /// <summary>
        /// 客户细类
        /// </summary>
        CustomerTinyTypeItem _customerTinyTypeItem;

        /// <summary>
        /// Two separate dividers: _dividerItem follows the small-type row and _tinyDividerItem
        /// follows the tiny-type row, and their positions are used as anchors for later inserts.
        /// </summary>
        AddCustomerDividerItem _tinyDividerItem;
        AddCustomerDividerItem _dividerItem;
        WholesaleMarketItem _wholesaleMarketItem;

        BusinessOwnerItem _businessOwnerItem;
        BusinessManagerItem _businessManagerItem;

        /// <summary>
        /// API client used directly for region matching and for downloading the region list.
        /// </summary>
        readonly IBaseDataApi _baseDataApi = RequestApiManager.Current.GetApiClient<IBaseDataApi>();

        /// <summary>
        /// _smallTypeIndex is the fixed slot for the small-type row, set once in CreateBaseInfos;
        /// _chainStoreItemsIndex is the chain-store slot and is shifted by one for every
        /// conditional row inserted or removed above it.
        /// </summary>
        int _smallTypeIndex;
        int _chainStoreItemsIndex;

        /// <summary>
        /// Deferred because the terminal items take this view model in their constructor.
        /// </summary>
        Lazy<DalviTorTerminaltems> _dalviTorTerminalItemsLazy;

        /// <summary>
        /// Sets up the form; the order of steps matters because row constructors need
        /// customerImpletation and CreateBaseInfos and InitAllItems read _isEdit and IsReview.
        /// </summary>
        public AddCoustomerViewModel(CustomerDetailDto select = null, long selectId = -1, BusinessCustomerType customerType = BusinessCustomerType.Terminal, ReviewCustomerArg reviewCustomerArg = null)
        {
            ReviewArg = reviewCustomerArg;
            // The factory captures this, so the terminal items are built against the fully
            // constructed view model when first read.
            _dalviTorTerminalItemsLazy = new Lazy<DalviTorTerminaltems>(() => { return new DalviTorTerminaltems(this); });

            // Created before InitCKARestItems and InitAllItems, which pass it to the rows they
            // build.
            this.customerImpletation = new AddCustomerImpletation(this);
            CustomerType = customerType;

            //客户必须填写的补充信息
            InitCKARestItems();

            EditDetail = select;
            // Edit mode is on when a detail object is passed or when an id of 0 or more is given
            // for the detail to be fetched later.
            _isEdit = select != null || selectId >= 0;

            // Subscriptions are made before rows are created so any notification raised during
            // setup already reaches the handlers.
            customerImpletation.IsWmCutomerChanged += IsWmCustomerChecked;
            customerImpletation.CustomerDistributionIdChanged += DistributionIdChange;
            customerImpletation.CustomerChannelTypeChanged += ChannelTypeChanged;
            customerImpletation.CustomerTypeChanged += CustomerTypeChanged;
            customerImpletation.CustomerChildTypeChanged += CustomerSmallTypeChanged;
            customerImpletation.IsChainStoreChanged += CustomerIsChainStoreChanged;
            customerImpletation.CustomerChildTypeListUpdated += CustomerSmallTypeUpdated;
            customerImpletation.CustomerTinyTypeListUpdated += CustomerTinyTypeUpdated;

            // Must run after _isEdit is known: it decides whether the edit-only price row is added
            // and whether the current employee is preset as salesman.
            InitAllItems();

            fileService = this.GetService<IFileService>();
            customerService = this.GetService<ICustomerService>();
            _baseDataService = this.GetService<IBaseDataService>();
            // Fired once the rows exist so listeners on the shared object can start their own
            // work.
            customerImpletation.OnInited?.Invoke();
            // Edit mode loads the detail and the account headers together; create mode loads only
            // the account headers. Both paths then load hotel manager values and regions.
            if (_isEdit)
                RequestAllForDetail(select, selectId);
            else
                RequestAccountHeader();
            RequestLovTypesAsync();
            RequestRegions();
        }

        /// <summary>
        /// Rebuilds every form section from scratch; BaseInfos comes from CreateBaseInfos,
        /// ManageProperties starts empty.
        /// </summary>
        public void InitAllItems()
        {
            BaseInfos = new ObservableRangeCollection<IAddItem<AddCustomerItemType>>(CreateBaseInfos());
            ManageProperties = new ObservableRangeCollection<IAddItem<AddCustomerItemType>>();
            SalesmanItems = new SalesmanItems(customerImpletation);
            //编辑时不自动添加业务员，因为编辑业务员列表来自详情接口的列表
            //员工端只允许在客户列表选中客户时，自动添加业务员
            //PC端可以从任何地方进入建档，但只允许在客户列表选中客户时自动添加
            if ((!_isEdit || IsReview) &&
                (PreferenceService.EmployeeId > 0)
                )
            {
                // Prefills the current employee as a valid salesman, only when creating or
                // reviewing and when an employee id above 0 is stored.
                SalesmanItems.Add(new SalesmanItem(SalesmanItems, new CustomerEmployeeRelDto()
                {
                    EmpCode = PreferenceService.EmployCode,
                    EmpId = PreferenceService.EmployeeId,
                    EmpName = PreferenceService.Name,
                    Remark = PreferenceService.EmployRemark,
                    IsValid = true
                }, customerImpletation));
            }
            // New section objects replace old ones; FinanceInfo and AccountPeriodInfo raise their
            // own property changes so bound views pick up the new instances, with both control
            // switches starting off.
            DeliveryInfoItems = new DeliverInfoItems();
            FinanceInfo = new FinanceInfo();
            RaisePropertyChanged(nameof(FinanceInfo));
            AccountPeriodInfo = new AccountPeriodInfo()
            {
                CreditControlOpen = false,
                PeriodControlOpen = false
            };
            RaisePropertyChanged(nameof(AccountPeriodInfo));
        }

        public bool IsUpdatedMode => _isEdit;

        public BusinessCustomerType CustomerType { get; }
        public bool IsTerminalCustomerType => CustomerType == BusinessCustomerType.Terminal;

        private bool _isDalviTorCustomer;
        public bool IsDalviTorCustomer
        {
            get => _isDalviTorCustomer;
            set => SetProperty(ref _isDalviTorCustomer, value);
        }
        /// <summary>
        /// 编辑并且是终端客户可保存
        //    新建并有客户保存按钮权限
        /// </summary>
        public bool IsSaveEnabled => (IsTerminalCustomerType && FunctionalAuthHelper.Instance.FindAuth(Component.Enums.MoudleDefine.Customer.Rest.Terminal.Info.Function.Detail.SaveEnable)) ||
                                     (!IsTerminalCustomerType && FunctionalAuthHelper.Instance.FindAuth(Component.Enums.MoudleDefine.Customer.Rest.DalviTorTerminal.Info.Detail.SaveEnable));

        /// <summary>
        /// Review mode is decided only by whether a ReviewCustomerArg was passed to the
        /// constructor.
        /// </summary>
        public bool IsReview => ReviewArg != null;
        private readonly ReviewCustomerArg ReviewArg;

        /// <summary>
        /// A local photo is removed from the list and its file deleted at once; a remote photo
        /// needs confirmation and is then only removed from PhotoItems, so it is left out of
        /// CustomerPhotos on the next save.
        /// </summary>
        public ICommand DeletePhotoCommand
        {
            get
            {
                return new Command((photoItem) =>
                {
                    var photo = photoItem as ShowPhoto;
                    if (photo != null)
                    {
                        if (!photo.IsRemotePath)
                        {
                            string photoPath = photo.PhotoPath;
                            PhotoItems.Remove(photo);
                            if (File.Exists(photoPath))
                                File.Delete(photoPath);
                        }
                        else
                        {
                            userDialogs.Confirm(new ConfirmConfig()
                            {
                                Title = Resource.Dialog_Tip,
                                Message = Resource.Dialog_DeleteRemotePhoto_Message,
                                OnAction = confirmed =>
                                {
                                    if (confirmed)
                                        DeleteRemotePhoto(photo);
                                }
                            });
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Loads everything the edit form needs and feeds it to the rows; any exception shows a
        /// toast and the loading indicator is hidden in both outcomes.
        /// </summary>
        private async void RequestAllForDetail(CustomerDetailDto detail, long selectId)
        {
            ShowLoading();
            //编辑状态   1.选中列表item的编辑按钮 2.扫码维码以后跳转  3.选中列表详情进入建档页
            try
            {
                // When only an id was given, the detail is fetched, passing IsReview through to
                // the service.
                if (detail == null)
                    detail = await customerService.RequestCustomerDetail(selectId, IsReview, RequestCancellationTokenSource.Token);
                EditDetail = detail;

                if (EditDetail != null)
                {
                    // In review mode the distributor, branch and business line come from the
                    // review argument instead of the stored detail, so all later lookups use those
                    // values.
                    if (IsReview)
                    {
                        detail.DistributorId = ReviewArg.DistributorId;
                        detail.CompBranchId = ReviewArg.BranchId;
                        detail.BussLineId = ReviewArg.BusinessLineId;
                    }
                    // A label row and divider are added to the CKA list each time a detail is
                    // loaded, before the CKA list may be shown.
                    _ckaFillItems.Add(new CustomerLabel());
                    _ckaFillItems.Add(new AddCustomerDividerItem());
                    // Rows are appended with AddRange, so calling the shared CKA/Rest list first
                    // keeps it above the CKA-only and Rest-only rows.
                    if (detail.IsCKAOrRestCustomer())
                    {
                        ChangeCkaRestItems(true);
                        //不要放在下面
                        ChangeCkaItems(detail.IsCkaCustomer());
                        ChangeRestItems(detail.IsRestCustomer());
                    }
                }
                // Announces the distributor so the price-set list is loaded for it through
                // DistributionIdChange.
                customerImpletation.CustomerDistributionIdChanged?.Invoke(detail.DistributorId);
                //无连锁店设置，那么需要将链接店置为false
                CustomerIsChainStoreChanged(detail.CustomerExt?.IsChain ?? false);

                // The detail is pushed only after the optional rows above are in place, so every
                // row that may be shown receives its values.
                NotifyCustomerDetailResult(detail);
                // PhotoItems already exists because CreateBaseInfos creates it during
                // construction.
                ShowRemoteImageWithDetail(detail);

                // Uses the cached branch list when RequestAccountHeader has already loaded it.
                var compBranchs = await GetAndCheckCompBranchList();
                customerImpletation.CustomerAccountHeaderListUpdated.Invoke(compBranchs);
                // Branch id 0 means no branch is set, so the cascading lists are not rebuilt.
                if (detail.CompBranchId != 0)
                {
                    // Walks branch, business line, channel type, customer type and small type by
                    // the ids on the detail; each step is null-conditional, so a missing id leaves
                    // the lists below it null.
                    var businessLines = compBranchs?.Find(branch => branch.Id == detail.CompBranchId)?.BusinessLineInfos;
                    var channelTypes = businessLines?.Find(businessLine => businessLine.Id == detail.BussLineId)?.ChannelTypeInfos;
                    var channelType = channelTypes?.Find(item => item.Id == detail.CustChannelTypeId);
                    var customerType = channelType?.CustomerTypeInfos;
                    var customerSmallType = customerType?.Find(item => item.Id == detail.CustTypeId);
                    // Set before the small-type list is pushed, because CustomerSmallTypeUpdated
                    // reads this flag to decide whether to show the wholesale market row.
                    _needInsertWholesale = customerSmallType is null ? false : customerSmallType.IsWholesaleCustomer();
                    var smallType = customerSmallType?.CustomerSmallTypeInfos;
                    var tinyType = smallType?.Find(item => item.Id == detail.CustSmallTypeId)?.CustomerTinyTypeInfo;

                    // Each list is pushed to the shared object so the matching picker rows get
                    // their options; the small-type and tiny-type pushes also reach this view
                    // model's handlers and reshape BaseInfos.
                    customerImpletation.CustomerChannelTypeListUpdated.Invoke(channelTypes);
                    customerImpletation.CustomerBusinessLineListUpdate.Invoke(businessLines);
                    customerImpletation.CustomerTypeListUpdated.Invoke(customerType);
                    customerImpletation.CustomerChildTypeListUpdated.Invoke(smallType);
                    customerImpletation.CustomerTinyTypeListUpdated.Invoke(tinyType);
                    //根据编辑出来的详情判断酒店
                    ChangeHotelItems(channelType.IsHotelCustomer());
                }
            }
            catch (Exception ex)
            {
                // Failures from the detail request or the branch list end up here as a toast; the
                // form keeps whatever was filled before the failure.
                Toast(GetMessageForHttpException(ex));
            }
            HideLoading();
        }

        /// <summary>
        /// Loads the values for the hotel manager value type and hands them to the shared object.
        /// </summary>
        private async void RequestLovTypesAsync()
        {
            var result = _baseDataService.QueryLovValuesAsync(new LovValuesQueryCondition()
            {
                LovTypeCodes = new List<string>
                {
                    "HotelManager"
                }
            });
            // Only the Items of the result are kept; the awaited call is wrapped by
            // IgnoreExceptionAsync.
            LovTypes = await result.ContinueWith(task => task.Result.Items)
                .IgnoreExceptionAsync(true);
            // Passed on even when the list is null, leaving handling of that case to the listener.
            customerImpletation?.LovTypesResultChanged?.Invoke(LovTypes);
        }

        /// <summary>
        /// Shows or hides the rows shared by CKA and Rest customers; the flag makes repeated calls
        /// with the same value do nothing, and removal uses the same instances that were added.
        /// </summary>
        private void ChangeCkaRestItems(bool addIfNotExists)
        {
            if (addIfNotExists == true)
            {
                if (_isCKARestItemsAdded == false)
                {
                    BaseInfos.AddRange(_ckaAndRestCustomerFillinItems);
                    _isCKARestItemsAdded = true;
                }
            }
            else
            {
                if (_isCKARestItemsAdded == true)
                {
                    BaseInfos.RemoveRange(_ckaAndRestCustomerFillinItems);
                    _isCKARestItemsAdded = false;
                }
            }
        }

        /// <summary>
        /// Same add-once and remove-once pattern for the CKA-only rows, appended at the end of
        /// BaseInfos.
        /// </summary>
        private void ChangeCkaItems(bool addIfNotExists)
        {
            if (addIfNotExists == true)
            {
                if (_isCkaAdded == false)
                {
                    BaseInfos.AddRange(_ckaFillItems);
                    _isCkaAdded = true;
                }
            }
            else
            {
                if (_isCkaAdded == true)
                {
                    BaseInfos.RemoveRange(_ckaFillItems);
                    _isCkaAdded = false;
                }
            }
        }

        /// <summary>
        /// Same pattern for the Rest-only rows, kept independent of the CKA flags.
        /// </summary>
        private void ChangeRestItems(bool addIfNotExists)
        {
            if (addIfNotExists == true)
            {
                if (_isRestAdded == false)
                {
                    BaseInfos.AddRange(_restFillItems);
                    _isRestAdded = true;
                }
            }
            else
            {
                if (_isRestAdded == true)
                {
                    BaseInfos.RemoveRange(_restFillItems);
                    _isRestAdded = false;

                }
            }

        }

        /// <summary>
        /// Turns each stored photo into a list entry marked remote, so UploadAllImage skips it.
        /// </summary>
        private void ShowRemoteImageWithDetail(CustomerDetailDto detail)
        {
            if (detail.CustomerPhotos != null)
                detail.CustomerPhotos.ForEach((photo =>
                {
                    // Terminal customers outside review use the local photo path from
                    // GetLocalPhotoPath; all other cases use the remote URL.
                    PhotoItems.Add(new ShowPhoto()
                    {
                        IsRemotePath = true,
                        PhotoPath = IsTerminalCustomerType && !IsReview ? photo.GetLocalPhotoPath() : photo.GetRemotePhotoUrl(),
                        PhotoId = photo.Id,
                        RemotePhotoExtra = photo
                    });
                }));
        }

        //删除远程的图片
        private void DeleteRemotePhoto(ShowPhoto showPhoto)
        {
            // Only remote entries are handled here; the photo is dropped from the list and no
            // request is made.
            if (showPhoto.IsRemotePath)
            {
                PhotoItems.Remove(showPhoto);
            }
        }

        /// <summary>
        /// Opens the terminal picker with the ids already chosen, and adds whatever the picker
        /// returns to the terminal list.
        /// </summary>
        public ICommand AddDalviTorTerminalCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await NavigationHelper.PushPageAsync(new SelectDalviTorTerminalPage(DalviTorTerminalItems.Select(item => item.ChildCustId).ToList(), items =>
                    {
                        DalviTorTerminalItems.AddWithDto(items, true);
                    }), true);
                });
            }
        }
        /// <summary>
        /// Removes one terminal entry from the list; nothing is sent until the form is saved.
        /// </summary>
        public ICommand DeleteDalviTorTerminalCommand
        {
            get
            {
                return new Command<DalviTorTerminalInfo>((item) =>
                {
                    DalviTorTerminalItems.Remove(item);
                });
            }
        }
        /// <summary>
        /// Flips the checked state of the tapped check row.
        /// </summary>
        public ICommand ItemCheckClickCommand
        {
            get
            {
                return new Command((item) =>
                {
                    (item as AddCutomerCheckItem).IsChecked = !((item as AddCutomerCheckItem).IsChecked);
                });
            }
        }

        /// <summary>
        /// Adds one photo from the camera or gallery, with a watermark, up to a maximum of four
        /// photos.
        /// </summary>
        public ICommand TakePhotoCommand => new Command(async () =>
        {
            // Ignores taps while a previous pick is still in progress.
            if (mediaProcessing)
                return;
            // With 4 photos already present the toast is shown and nothing is opened.
            if (PhotoItems.Count >= 4)
            {
                userDialogs.Toast(new ToastConfig(string.Format(Resource.TakePhoto_Max, MAX_SELECT_PHOTO)));
                return;
            }

            List<string> selectList = new List<string>
            {
                Resource.Select_From_Camera,
                Resource.Select_From_Gallery,
            };

            // Index 0 is the camera entry, 1 the gallery entry, and -1 means the sheet was
            // dismissed.
            int select = await PhotoSelection(selectList);
            if (select < 0)
                return;
            MediaFile media = null;
            // Set only after the sheet closes, and cleared on every exit path below, including
            // both permission failures.
            mediaProcessing = true;
            //水印内容
            var watermarkeContent = new string[] { IsUpdatedMode ? "更新门头照" : "新增门店", CurrentName };
            // The watermark is one of two captions chosen by IsUpdatedMode, plus CurrentName,
            // supplied through the callback.
            if (select == 0) //camera
            {
                if (!await PermissionHelper.CheckCameraPermission(true, false))
                {
                    mediaProcessing = false;
                    DialogService.Toast("请您开启相机权限", ToastPosition.Bottom);
                    return;
                }
                // Both pickers use compression quality 50, large size, rotation on and no
                // metadata; a cancelled pick yields null.
                media = await MediaPicker.CapturePhotoAsync(new StoreCameraMediaOptions
                {
                    CompressionQuality = 50,
                    RotateImage = true,
                    SaveMetaData = false,
                    PhotoSize = PhotoSize.Large
                }, () => watermarkeContent, false);
            }
            else //gallery
            {
                if (!await PermissionHelper.CheckStoragePermission(true, false))
                {
                    mediaProcessing = false;
                    DialogService.Toast("请开启多媒体访问权限", ToastPosition.Bottom);
                    return;
                }
                media = await MediaPicker.PickPhotoAsync(new PickMediaOptions
                {
                    CompressionQuality = 50,
                    PhotoSize = PhotoSize.Large,
                    RotateImage = true,
                    SaveMetaData = false
                }, () => watermarkeContent, false);
            }
            // Cleared before the null check so a cancelled pick does not block later taps.
            mediaProcessing = false;
            if (media is null)
                return;

            // New photos are local until UploadAllImage uploads them on save.
            PhotoItems.Add(new ShowPhoto()
            {
                PhotoPath = media.Path,
                IsRemotePath = false
            });
        });

        /// <summary>
        /// Shows a bottom sheet and waits for the user; picking a row completes with its position,
        /// closing completes with -1.
        /// </summary>
        private async Task<int> PhotoSelection(List<string> selectList)
        {
            string title = Resource.Select_Photo_Title;
            var comp = new TaskCompletionSource<int>();

            // The await only covers pushing the popup; the wait for the user's choice happens on
            // the completion source below.
            await NavigationHelper.PushPopupAsync(new CommonBottomSheetPage(title, selectList, position =>
            {
                // Whichever callback fires first sets the result; the status check and
                // TrySetResult together keep a later callback from overwriting it.
                if (comp.Task.Status != TaskStatus.RanToCompletion
                    && comp.Task.Status != TaskStatus.Faulted)
                    comp.TrySetResult(position);
            }, () =>
            {
                if (comp.Task.Status != TaskStatus.RanToCompletion
                    && comp.Task.Status != TaskStatus.Faulted)
                    comp.TrySetResult(-1);
            }));
            // Completes when one of the two callbacks above sets the result.
            return await comp.Task;
        }

        /// <summary>
        /// Builds the fixed rows in display order and records the slots where conditional rows are
        /// inserted later.
        /// </summary>
        private IEnumerable<IAddItem<AddCustomerItemType>> CreateBaseInfos()
        {
            // Conditional rows and their dividers are created once and kept, so they can be
            // inserted and removed by instance.
            _customerSmallTypeItem = new CustomerChildTypeItem(customerImpletation);
            _customerTinyTypeItem = new CustomerTinyTypeItem(customerImpletation);
            _businessOwnerItem = new BusinessOwnerItem();
            _businessManagerItem = new BusinessManagerItem(customerImpletation);
            _tinyDividerItem = new AddCustomerDividerItem();
            _dividerItem = new AddCustomerDividerItem();
            // PhotoItems is created here, before any detail is loaded, so
            // ShowRemoteImageWithDetail can add to it.
            PhotoItems = new ObservableRangeCollection<ShowPhoto>();
            var customerInfos = new List<IAddItem<AddCustomerItemType>>
            {
                new CustomerNameItem(),
                new AddCustomerDividerItem(),
                new CustomerAbbItem(),
                new AddCustomerDividerItem(),
            };
            // DalviTor customers get a parent-customer row, which shifts every later slot down by
            // two.
            if (CustomerType == Data.Models.Customer.BusinessCustomerType.DalviTor)
            {
                customerInfos.Add(new DalviTorParentCustomer(customerImpletation));
                customerInfos.Add(new AddCustomerDividerItem());
            }

            customerInfos.AddRange(new List<IAddItem<AddCustomerItemType>>
            {
                new CustomerAccountHeader(this.customerImpletation),
                new AddCustomerDividerItem(),
                new CustomerAreaItem(customerImpletation),
                new AddCustomerDividerItem(),
                new CustomerDetailAddress(customerImpletation),
                new AddCustomerDividerItem(),
                new CustomerBusinessLineItem(customerImpletation),
                new AddCustomerDividerItem(),
                new CustomerChannelTypeItem(customerImpletation),
                new AddCustomerDividerItem(),
                new CustomerTypeItem(customerImpletation),
                new AddCustomerDividerItem(),
            });

            // Count of rows before the contact row: 16 for a Terminal customer (name, abbreviation
            // and seven more rows, each with a divider), 18 for DalviTor; the small-type row goes
            // here.
            _smallTypeIndex = customerInfos.Count;

            customerInfos.AddRange(new List<IAddItem<AddCustomerItemType>>
            {
                new CustomerContactItem(),
                new AddCustomerDividerItem(),
                new CustomerPhoneItem(),
                new AddCustomerDividerItem(),

                new PriceSetItem(this, customerImpletation),

                new AddCustomerDividerItem(),
            });
            // Only non-review edits show the basic price row, which moves the chain-store slot
            // down by two.
            if (IsUpdatedMode && !IsReview)
            {
                customerInfos.Add(new BasicPriceSetItem());
                customerInfos.Add(new AddCustomerDividerItem());
            }
            customerInfos.AddRange(new List<IAddItem<AddCustomerItemType>>
            {
                new AverageCosumption(customerImpletation),
                new AddCustomerDividerItem(),
                new SystemSourceItem(),
                new AddCustomerDividerItem(),
                new IsWMCustomerItem(customerImpletation),
                new AddCustomerDividerItem(),
                new IsImageStoreCustomerItem(customerImpletation),
                new AddCustomerDividerItem(),
                new IsChainStoreCustomerItem(this.customerImpletation),
                new AddCustomerDividerItem(),
            });


            // This is the insertion point for the chain-store row, counted before the terminal or
            // DalviTor-specific rows are appended. Rows inserted or removed above it later must
            // adjust this value.
            _chainStoreItemsIndex = customerInfos.Count;
            // Chain-store row and its divider start hidden; CustomerIsChainStoreChanged inserts
            // them at _chainStoreItemsIndex, which is 32 for a new Terminal customer (16 + 6 + 10)
            // and 34 for a non-review edit.
            _chainStoreCustomerItem = new ChainStoreCustomerItem();
            _chainStoreDividerItem = new AddCustomerDividerItem();
            // Terminal and DalviTor customers get different trailing rows; any other type gets
            // neither set.
            if (CustomerType == BusinessCustomerType.Terminal)
            {
                customerInfos.Add(new IsDalviTorCustomerItem(customerImpletation));
                customerInfos.Add(new AddCustomerDividerItem());
                customerInfos.Add(new IsKeyCustomersCondimentsItem(customerImpletation));
            }
            if (CustomerType == BusinessCustomerType.DalviTor)
            {
                customerInfos.Add(new IsDalviTorTerminalValidItem());
            }
            customerInfos.Add(new AddCustomerDividerItem());
            customerInfos.Add(new CustomerRemark());
            customerInfos.Add(new AddCustomerDividerItem());
            customerInfos.Add(new CustomerRemark2());
            customerInfos.Add(new AddCustomerDividerItem());
            // The wholesale market row is kept out of the list until CustomerSmallTypeUpdated
            // decides it is needed.
            _wholesaleMarketItem = new WholesaleMarketItem(customerImpletation);
            return customerInfos;
        }

        /// <summary>
        /// Fills the CKA and Rest extra-row lists once; the lists stay outside BaseInfos until the
        /// Change methods add them.
        /// </summary>
        private void InitCKARestItems()
        {
            _ckaFillItems.Add(new CustomerEnterpriseIntro());
            _ckaFillItems.Add(new AddCustomerDividerItem());
            _ckaFillItems.Add(new CustomerBossName());
            _ckaFillItems.Add(new AddCustomerDividerItem());
            _ckaFillItems.Add(new CustomerResearchName());
            _ckaFillItems.Add(new AddCustomerDividerItem());
            _ckaFillItems.Add(new CustomerPurchaseName());
            _ckaFillItems.Add(new AddCustomerDividerItem());
            _ckaFillItems.Add(new CustomerPurchasePhone());
            _ckaFillItems.Add(new AddCustomerDividerItem());
            // Each list gets its own CustomerLevel instance, so removing one list by instance
            // never removes the other list's row.
            _ckaFillItems.Add(new CustomerLevel(customerImpletation));
            _ckaFillItems.Add(new AddCustomerDividerItem());
            _ckaFillItems.Add(new RestSeatAmount(customerImpletation));
            _ckaFillItems.Add(new AddCustomerDividerItem());
            _ckaFillItems.Add(new TurnoverRate());
            _ckaFillItems.Add(new AddCustomerDividerItem());
            _ckaFillItems.Add(new AnnualTurnOver());
            _ckaFillItems.Add(new AddCustomerDividerItem());

            _restFillItems.Add(new AnnualComsuption());
            _restFillItems.Add(new AddCustomerDividerItem());
            _restFillItems.Add(new CustomerLevel(customerImpletation));
            _restFillItems.Add(new AddCustomerDividerItem());
            _restFillItems.Add(new ConsumeSubjectList());
        }

        /// <summary>
        /// Uploads each local photo in turn and converts it to a remote entry; a failure stops the
        /// loop with the earlier photos already marked remote, so a retry uploads only the rest.
        /// </summary>
        public async Task UploadAllImage()
        {
            foreach (var photo in PhotoItems)
            {
                // Remote photos, loaded from the detail or uploaded before, are skipped.
                if (!photo.IsRemotePath)
                {
                    var file = new FileInfo(photo.PhotoPath);
                    // The boolean argument is true only for Terminal customers outside review
                    // mode, the same condition ShowRemoteImageWithDetail uses to pick a local
                    // path.
                    CustomerImageResultDto result = await fileService.UploadImages(photo.PhotoPath, file.Name,
                        (CustomerType == BusinessCustomerType.Terminal && !IsReview), "餐饮客户", null, false);
                    // Once marked remote, CommitForms sends RemotePhotoExtra; PhotoKey falls back
                    // to RelativePath when the service returns none.
                    photo.IsRemotePath = true;
                    photo.RemotePhotoExtra = new CustomerPhotoDto()
                    {
                        PhotoPath = result.RelativePath,
                        PhotoPathUrl = result.FullUrl,
                        PhotoUrl = result.FullPath,
                        PhotoKey = result.PhotoKey ?? result.RelativePath,
                        PhotoTypeId = 1
                    };
                }
            }
        }

        /// <summary>
        /// Pushes a loaded detail into every row and section, including optional rows not currently
        /// shown, so their values are ready if they are added later.
        /// </summary>
        private void NotifyCustomerDetailResult(CustomerDetailDto customerDetail)
        {
            foreach (var vm in BaseInfos)
            {
                if (vm is ICustomerTemplate customVm)
                    customVm.CustomerDetailBack(customerDetail);
            }
            _customerSmallTypeItem.CustomerDetailBack(customerDetail);
            _customerTinyTypeItem.CustomerDetailBack(customerDetail);
            // When a list is shown its rows are already in BaseInfos and were handled above, so
            // each hidden list is filled here instead; this prevents a row from getting the detail
            // twice.
            if (_isCKARestItemsAdded == false)
            {
                foreach (var vm in _ckaAndRestCustomerFillinItems)
                {
                    if (vm is ICustomerTemplate customVm)
                        customVm.CustomerDetailBack(customerDetail);
                }
            }
            if (_isCkaAdded == false)
            {
                foreach (var vm in _ckaFillItems)
                {
                    if (vm is ICustomerTemplate customVm)
                        customVm.CustomerDetailBack(customerDetail);
                }
            }

            if (_isRestAdded == false)
            {
                foreach (var vm in _restFillItems)
                {
                    if (vm is ICustomerTemplate customVm)
                        customVm.CustomerDetailBack(customerDetail);
                }
            }
            foreach (var vm in ManageProperties)
            {
                if (vm is ICustomerTemplate customVm)
                    customVm.CustomerDetailBack(customerDetail);
            }
            _wholesaleMarketItem.CustomerDetailBack(customerDetail);

            SalesmanItems.CustomerDetailBack(customerDetail);

            DeliveryInfoItems.CustomerDetailBack(customerDetail);

            // DalviTor terminal rows are only filled when IsDalviTorCustomer is set. The lazy collection
            // is created on first access here or in the commands.
            if (IsDalviTorCustomer)
            {
                DalviTorTerminalItems.CustomerDetailBack(customerDetail);
            }
            FinanceInfo.CustomerDetailBack(customerDetail);

            _businessManagerItem.CustomerDetailBack(customerDetail);
            _businessOwnerItem.CustomerDetailBack(customerDetail);
        }

        /// <summary>
        /// Validates the form in order and shows the first problem as a toast; only a form that
        /// passes every check reaches CommitForms.
        /// </summary>
        protected override void OnCommitClick()
        {
            // Terminal customers need a company id above 1.
            if (CustomerType == Data.Models.Customer.BusinessCustomerType.Terminal && CurrentUserCompanyId <= 1)
            {
                DialogService.Toast(Resource.Common_Message_OnlyDistributorAllowed, ToastPosition.Bottom);
                return;
            }



            // At least one photo is required.
            if (!PhotoItems.Any(item => item != null))
            {
                DialogService.Toast(Resource.AtLeastOnePhoto, ToastPosition.Bottom);
                return;
            }
            var result = true;
            string hintMessage = null;
            foreach (var vm in BaseInfos)
            {
                if (vm is ICustomerTemplate customVm)
                {
                    // The name row is first checked against the name pattern; a failure stops here
                    // with its own message, before the row's own CheckInput.
                    if (customVm is CustomerNameItem item)
                    {
                        if (!RegexHelper.CheckCustomerName(item.Content))
                        {
                            result = false;
                            hintMessage = "客户名称只能包含中文，英文，数字，*，英文下的-，_，(，)，中文下的（）";
                            break;
                        }
                    }
                    // The message is taken from the last row checked, so on failure it belongs to
                    // the failing row.
                    result = customVm.CheckInput();
                    hintMessage = customVm.ErrorInputMessage;
                    if (result == false)
                        break;
                }
            }

            if (result)
            {
                foreach (var vm in ManageProperties)
                {
                    if (vm is ICustomerTemplate customVm)
                    {
                        result = customVm.CheckInput();
                        hintMessage = customVm.ErrorInputMessage;
                        if (result == false)
                            break;
                    }

                }
            }

            // Finance and account-period checks set no message, so their failures fall back to the
            // generic check message.
            if (result)
                result = FinanceInfo.CheckInput();

            if (result)
                result = AccountPeriodInfo.CheckInput();


            // Any failure from the rows, finance or account period ends here.
            if (result == false)
            {
                this.Toast(string.IsNullOrEmpty(hintMessage) ? Resource.AddCustomer_Check_Message : hintMessage);
                return;
            }
            // Salesman validation runs last and has its own message.
            result = SalesmanItems.CheckInput();
            if (result == false)
            {
                Toast(Resource.AtLeastOneEmploy);
                return;
            }
            // Runs without being awaited; it handles its own errors and the loading indicator.
            CommitForms();
        }

        /// <summary>
        /// Builds and submits the customer; any exception, including an incomplete region name,
        /// shows a toast, hides the loading indicator and is tracked, leaving the page open for a
        /// retry.
        /// </summary>
        private async void CommitForms()
        {
            bool isEdit = false;
            CustomerDetailDto submitDetail = new CustomerDetailDto()
            {
                CustomerExt = new Customerext()
            };
            // A detail with Id 0 still counts as create, but its PoolId is carried over.
            if (EditDetail != null)
            {
                if (EditDetail.Id != 0)
                {
                    //编辑时顾客id存在
                    isEdit = true;
                    submitDetail.Id = EditDetail.Id;
                    submitDetail.Code = EditDetail.Code;
                }
                submitDetail.PoolId = EditDetail?.PoolId;
            }
            ShowLoading();
            try
            {
                // Photos must be uploaded first so every entry has RemotePhotoExtra when the list
                // below is built.
                await UploadAllImage();
                List<CustomerPhotoDto> photos = new List<CustomerPhotoDto>();
                foreach (var photo in PhotoItems)
                {
                    if (photo != null)
                    {
                        photos.Add(photo.RemotePhotoExtra);
                    }
                }
                submitDetail.CustomerPhotos = photos;
                // Each row writes its own part into the shared submit detail; later writers can
                // overwrite fields set by earlier ones.
                foreach (var vm in BaseInfos)
                {
                    if (vm is ICustomerTemplate customVm)
                        customVm.GenerateCustomer(submitDetail);
                }
                foreach (var vm in ManageProperties)
                {
                    if (vm is ICustomerTemplate customVm)
                        customVm.GenerateCustomer(submitDetail);
                }

                // Terminal items are asked to write their part for every customer type, not only
                // DalviTor.
                SalesmanItems.GenerateCustomer(submitDetail);

                DeliveryInfoItems.GenerateCustomer(submitDetail);

                DalviTorTerminalItems.GenerateCustomer(submitDetail);

                FinanceInfo.GenerateCustomer(submitDetail);
                AccountPeriodInfo.GenerateCustomer(submitDetail);
                // Region matching starts only if at least one contact has RegionId 0.
                if (submitDetail.CustContact != null)
                {
                    if (submitDetail.CustContact.Any(t => t.RegionId == 0))
                    {
                        foreach (var contact in submitDetail.CustContact)
                        {
                            // A contact is matched when its id is 0 or less, or it is the register
                            // address even with a valid id; contacts without a region name keep
                            // their values.
                            if (contact.RegionId <= 0 ||
                                contact.AddrTypeId == CustContactType.CustomerRegisterAddress)
                            {
                                if (!string.IsNullOrWhiteSpace(contact.FullRegionName))
                                {
                                    var region = await MatchRegionAsync(contact.FullRegionName);
                                    if (region != null)
                                    {
                                        contact.RegionId = region.Id;
                                        contact.FullRegionId = region.FullPath;
                                    }
                                }
                            }
                        }
                    }
                }
                // DalviTor customers use the terminal update and create calls; all others use the
                // customer calls.
                if (isEdit == true)
                {
                    if (CustomerType == Data.Models.Customer.BusinessCustomerType.DalviTor)
                        await customerService.UpdateDalviTorTerminalAsync(submitDetail, submitDetail.Id);
                    else
                    {
                        // For edits of non-DalviTor customers, the id is first resolved through
                        // GetLatestIdAsync for the offline CustomerFamily module before
                        // EditCustomer is called.
                        submitDetail.Id = await ((ID)submitDetail.Id).GetLatestIdAsync(Data.Enums.OfflineModule.CustomerFamily);
                        await customerService.EditCustomer(submitDetail, submitDetail.Id, IsReview);
                    }
                    EditCallback?.Invoke(submitDetail);
                }
                else
                {
                    if (CustomerType == Data.Models.Customer.BusinessCustomerType.DalviTor)
                    {
                        // New DalviTor terminals are sent with IsDalviTorCust false and class Wework.
                        submitDetail.CustomerExt.IsDalviTorCust = false;
                        submitDetail.CustomerExt.DalviTorClass = DalviTor.Wework;
                        await customerService.CreateDalviTorTerminalAsync(submitDetail);
                    }
                    else
                        await customerService.CreateCustomer(submitDetail);
                    // Create reports back with null, so listeners cannot read the new customer
                    // from this callback.
                    CreateCallback?.Invoke(null);
                }
                // Listeners are told about a Terminal change even for DalviTor saves. For creates the
                // id is whatever submitDetail holds after the service call, and may be 0.
                EventBus.Current.SendCustomerChanged(submitDetail?.Id ?? 0, BusinessCustomerType.Terminal);

                // Reached only after a successful save; the page is then popped.
                HideLoading();
                await NavigationHelper.PopPageAsync(true, this);
            }
            catch (Exception ex)
            {
                // Errors show a toast and leave the page open with its current values.
                Toast(GetMessageForHttpException(ex));
                HideLoading();
                ex.Track();
            }
        }

        /// <summary>
        /// Resolves a region from a name of the form province/city/district; for "A/B/C" the
        /// condition gets Province A, City B and District C at level 3.
        /// </summary>
        async Task<RegionDto> MatchRegionAsync(string name)
        {
            // Empty segments are dropped, so "A//C" has only two parts and is rejected below.
            var strArr = name.Split("/", StringSplitOptions.RemoveEmptyEntries);
            // This exception is thrown outside the try below, so it reaches CommitForms and stops
            // the save.
            if (strArr.Length < 3)
            {
                throw new LanvoBex.Mobile.CaltaRo1Exception("行政区域不完整");
            }
            var condition = new RegionMatchDto()
            {
                Level = 3,
                IncludeSuperior = false
            };
            // ItemAt passes each segment to the setter; parts beyond the third are not used.
            strArr.ItemAt(0, value => condition.Province = value);
            strArr.ItemAt(1, value => condition.City = value);
            strArr.ItemAt(2, value => condition.District = value);
            // API errors are tracked and give null, so the contact keeps its old region values and
            // the save continues.
            try
            {
                var result = ApiResponseHelper.HandleResponse(await _baseDataApi.MatchRegionAsync(condition));
                return result?.FirstOrDefault();
            }
            catch (Exception ex)
            {
                ex.Track();
                return null;
            }
        }

        /// <summary>
        /// Create-mode loader for the account-header list; errors show a toast and the loading
        /// indicator is hidden in both outcomes.
        /// </summary>
        async void RequestAccountHeader()
        {
            ShowLoading();
            try
            {
                customerImpletation.CustomerAccountHeaderListUpdated(await GetAndCheckCompBranchList());
            }
            catch (Exception ex)
            {
                Toast(GetMessageForHttpException(ex));
            }
            HideLoading();
        }

        /// <summary>
        /// Caches the branch list for the view model's lifetime; a null result is not cached, so
        /// the next call requests again.
        /// </summary>
        private async Task<CustomerCompBranchListDto> GetAndCheckCompBranchList()
        {
            if (_customerCompBranchs != null)
                return _customerCompBranchs;
            _customerCompBranchs = await customerService.GetCompBranchListAsync();
            return _customerCompBranchs;
        }

        /// <summary>
        /// Loads the region tree and passes it to the area row; errors are tracked and shown as a
        /// toast.
        /// </summary>
        private async void RequestRegions()
        {
            try
            {
                var regions = await GetDistrictsAsync();
                // The loaded list is flattened into rows and regrouped into a three-level tree
                // before it is handed over.
                customerImpletation.RegionDtoCallback(ConvertToRegionResult(regions
                    .Select(t => new RegionDetailResultDto(t))));
            }
            catch (Exception ex)
            {
                ex.Track();
                Toast(GetMessageForHttpException(ex));
            }
        }

        /// <summary>
        /// Builds a province, city, county tree from flat rows; null or empty input gives an empty
        /// list.
        /// </summary>
        internal static List<RegionDto> ConvertToRegionResult(IEnumerable<RegionDetailResultDto> regionDtos)
        {
            if (regionDtos == null || !regionDtos.Any())
            {
                return new List<RegionDto>();
            }
            // Rows are grouped by id and name together, so two rows with the same province id but
            // different names become two provinces; for two rows sharing province and city but
            // with different counties, one province with one city and two counties results.
            return regionDtos.GroupBy(m => new { m.ProvinceId, m.ProvinceName })
                    .Select(p => new RegionDto
                    {
                        Id = p.Key.ProvinceId,
                        Name = p.Key.ProvinceName,
                        Child = p.GroupBy(m => new { m.CityId, m.CityName })
                        .Select(cc => new RegionDto
                        {
                            Id = cc.Key.CityId,
                            Name = cc.Key.CityName,
                            ParentId = p.Key.ProvinceId,
                            Child = cc.Select(conty =>
                            new RegionDto { Id = conty.CountyId, Name = conty.CountyName, ParentId = cc.Key.CityId }).ToList()
                        }).ToList()
                    }).ToList();
        }

        /// <summary>
        /// Reads the region list from a cache file in the app cache directory and refreshes it from
        /// the API at level 3 when the file is missing or older than seven days.
        /// </summary>
        private async Task<List<RegionDto>> GetDistrictsAsync()
        {
            var file = Path.Combine(Xamarin.Essentials.FileSystem.CacheDirectory, "districts.json");
            // A file last written three days ago is still used; one written eight days ago
            // triggers a download.
            if (File.Exists(file) && File.GetLastWriteTime(file) >= DateTime.Now.AddDays(-7))
            {
                //文件存在且未过期
                return JsonConvert.DeserializeObject<List<RegionDto>>(await File.ReadAllTextAsync(file));
            }
            else
            {
                var response = await _baseDataApi.GetRegionsAsync(3);
                var regions = response.HandleResponse();
                // An empty result is not written, so an empty answer never replaces or creates the
                // cache file.
                if (regions.Count > 0)
                    await File.WriteAllTextAsync(file, JsonConvert.SerializeObject(regions));
                return regions;
            }
        }

        /// <summary>
        /// Loads the price sets for the chosen distributor; any error is swallowed and the price
        /// list stays unchanged.
        /// </summary>
        private async void DistributionIdChange(long distributionId)
        {
            try
            {
                var prices = await customerService.GetPriceSetAsync(distributionId);
                customerImpletation.PriceSetUpdate?.Invoke(prices);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Channel changes show or hide the hotel-only business owner and manager rows.
        /// </summary>
        private void ChannelTypeChanged(CustomerChannelTypeLookUpDto channelType)
        {
            ChangeHotelItems(channelType.IsHotelCustomer());
        }

        //需要判断是否是批发市场

        bool _needInsertWholesale = false;
        /// <summary>
        /// Records whether the new customer type is a wholesale one before updating small types,
        /// because CustomerSmallTypeUpdated reads that flag; then syncs the CKA and Rest rows.
        /// </summary>
        private void CustomerTypeChanged(CustomerTypeLookUpDto customerType)
        {
            _needInsertWholesale = customerType.IsWholesaleCustomer();
            var smallTypes = customerType?.CustomerSmallTypeInfos;
            CustomerSmallTypeUpdated(smallTypes);
            ChangeCkaRestItems(customerType.IsCKAOrRestCustomer());
            ChangeCkaItems(customerType.IsCkaCustomer());
            ChangeRestItems(customerType.IsRestCustomer());
        }

        /// <summary>
        /// Shows the chain-store row only for chain stores; the Contains checks make repeated calls
        /// with the same value do nothing.
        /// </summary>
        private void CustomerIsChainStoreChanged(bool isChainStore)
        {
            //是连锁店 隐藏 连锁总店，否则显示。
            if (isChainStore)
            {
                if (!BaseInfos.Contains(_chainStoreCustomerItem))
                {
                    // Inserted at the tracked slot, right after the chain-store switch and its
                    // divider, with its divider next.
                    BaseInfos.Insert(_chainStoreItemsIndex, _chainStoreCustomerItem);
                    BaseInfos.Insert(_chainStoreItemsIndex + 1, _chainStoreDividerItem);
                }
            }
            else if (BaseInfos.Contains(_chainStoreCustomerItem))
            {
                // The row is reset before removal so a later re-show starts empty.
                _chainStoreCustomerItem.Reset();
                BaseInfos.Remove(_chainStoreCustomerItem);
                BaseInfos.Remove(_chainStoreDividerItem);
            }
        }

        /// <summary>
        /// Shows the small-type row when there are options and hides it otherwise, and also shows
        /// or hides the wholesale market row; each insert or removal above the chain-store slot
        /// moves _chainStoreItemsIndex by one.
        /// </summary>
        private void CustomerSmallTypeUpdated(List<CustomerChildTypeDto> smallTypes)
        {
            if (smallTypes is null || !smallTypes.Any())
            {
                // Remove returns false when the row was not shown, so the index only moves for
                // rows that were really removed.
                if (BaseInfos.Remove(_customerSmallTypeItem))
                    _chainStoreItemsIndex--;
                if (BaseInfos.Remove(_dividerItem))
                    _chainStoreItemsIndex--;
            }
            else
            {
                if (!BaseInfos.Contains(_customerSmallTypeItem))
                {
                    // Inserted at the fixed slot from CreateBaseInfos, with its divider directly
                    // after.
                    BaseInfos.Insert(_smallTypeIndex, _customerSmallTypeItem);
                    _chainStoreItemsIndex++;
                }
                if (!BaseInfos.Contains(_dividerItem))
                {
                    BaseInfos.Insert(_smallTypeIndex + 1, _dividerItem);
                    _chainStoreItemsIndex++;
                }
            }
            // Wholesale market row and divider go after the tiny-type divider when tiny types are
            // shown, otherwise after the small-type divider.
            if (_needInsertWholesale)
            {//批发市场
                // Anchoring on a divider's current index keeps the wholesale row below whichever
                // type rows are visible.
                var index = BaseInfos.IndexOf(_tinyDividerItem);
                if (index < 0)
                    index = BaseInfos.IndexOf(_dividerItem);
                index++;
                if (!BaseInfos.Contains(_wholesaleMarketItem))
                {
                    BaseInfos.Insert(index, _wholesaleMarketItem);
                    BaseInfos.Insert(index + 1, _wholesaleDividerItem);
                    // Two rows were inserted above the chain-store slot, so it moves by two;
                    // removal below moves it back by two.
                    _chainStoreItemsIndex += 2;
                }
            }
            else
            {
                if (BaseInfos.Remove(_wholesaleMarketItem))
                {
                    BaseInfos.Remove(_wholesaleDividerItem);
                    _chainStoreItemsIndex -= 2;
                }
            }
        }

        /// <summary>
        /// Selecting a small type refreshes the tiny-type row from that small type's tiny types; a
        /// null selection hides it.
        /// </summary>
        private void CustomerSmallTypeChanged(CustomerChildTypeDto smallType)
        {
            CustomerTinyTypeUpdated(smallType?.CustomerTinyTypeInfo);
        }

        /// <summary>
        /// Shows the tiny-type row directly after the small-type divider when there are options,
        /// hides it otherwise, keeping the chain-store slot in step.
        /// </summary>
        private void CustomerTinyTypeUpdated(List<CustomerChildTypeDto> tinyTypes)
        {
            // Computed before any removal; it is used only on the insert path.
            var index = BaseInfos.IndexOf(_dividerItem) + 1;
            if (tinyTypes is null || !tinyTypes.Any())
            {
                if (BaseInfos.Remove(_customerTinyTypeItem))
                    _chainStoreItemsIndex--;
                if (BaseInfos.Remove(_tinyDividerItem))
                    _chainStoreItemsIndex--;
            }
            else
            {
                if (!BaseInfos.Contains(_customerTinyTypeItem))
                {
                    BaseInfos.Insert(index, _customerTinyTypeItem);
                    _chainStoreItemsIndex++;
                }
                if (!BaseInfos.Contains(_tinyDividerItem))
                {
                    BaseInfos.Insert(index + 1, _tinyDividerItem);
                    _chainStoreItemsIndex++;
                }
            }
        }

        /// <summary>
        /// Passes the checkbox value to each ManageProperties row that implements the
        /// management-property template.
        /// </summary>
        public void IsWmCustomerChecked(bool check)
        {
            foreach (var vm in ManageProperties)
            {
                if (vm is ICustomerManageProertyTemplate customVm)
                    customVm.ChangeIsWMCustomer(check);
            }
        }

        void ShowLoading(string message = null)
        {
            userDialogs.ShowLoading();
        }

        void HideLoading()
        {
            userDialogs.HideLoading();
        }

        void Toast(string message)
        {
            userDialogs.Toast(message);
        }

        /// <summary>
        /// Appends the four hotel rows at the end of BaseInfos or removes them; the business owner
        /// row's presence stands for all four, so they are always added or removed together.
        /// </summary>
        void ChangeHotelItems(bool fill)
        {
            var containsBusinessOwner = BaseInfos.Contains(_businessOwnerItem);
            if (fill && !containsBusinessOwner)
            {
                BaseInfos.Add(_businessOwnerItem);
                BaseInfos.Add(_businessOwnerDividerItem);
                BaseInfos.Add(_businessManagerItem);
                BaseInfos.Add(_bussinessManagerDividerItem);
            }
            else if (!fill && containsBusinessOwner)
            {
                BaseInfos.Remove(_businessOwnerItem);
                BaseInfos.Remove(_businessOwnerDividerItem);
                BaseInfos.Remove(_businessManagerItem);
                BaseInfos.Remove(_bussinessManagerDividerItem);
            }
        }
    }
}
