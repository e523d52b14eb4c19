/*
 * Backs a form that creates a subsidiary customer or edits an existing one, then submits it
 * through ICustomerService. Init must run first: it attaches the cascade handlers, copies an
 * existing customer into the form fields or seeds the current employee, then loads chain stores,
 * the business line tree and regions. Five IdNameEntry selections form a chain from business line
 * down to tiny type, and changing a parent Id swaps the child option list and resets the child
 * selection, which can cascade further. On commit, CheckFilled validates the form,
 * GenerateCommitParam builds a DTO from the fields, and photos are uploaded before the create or
 * update call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Base;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.Kv;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Subsidiary;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Shared.Customer;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Subsidiary
{
    /// <summary>
    /// Each IdNameEntry holds a picked Id and its displayed Name. Validation reads the Names, while
    /// submission reads the Ids.
    /// </summary>
    public class CreateOrUpdateSubsidiaryViewModel : ViewModelBase
    {

        private string _customerName;
        private string _customerShortName;
        private string _customerContactName;
        private string _customerContactPhone;
        private bool _isImageStore;
        private bool _isChainStore = false;
        private bool _isCondimentsKeyCustomer;
        private string _remark;
        /// <summary>
        /// A new customer starts with this flag on; Init overwrites it from IsWelnoto when editing.
        /// </summary>
        private bool _isWMCustomer = true;
        /// <summary>
        /// Option lists for each cascade level below the business line. The handlers and
        /// InitDataAsync replace these lists rather than editing them, and the handlers compare
        /// them by reference.
        /// </summary>
        private List<CustomerChannelTypeLookUpDto> _channelTypes;
        private List<CustomerTypeLookUpDto> _customerTypes;
        private List<CustomerChildTypeDto> _customerSmallTypes;
        private List<CustomerChildTypeDto> _customerTinyTypes;

        /// <summary>
        /// Created at field initialization and used here only for the region query.
        /// </summary>
        private readonly IBaseDataApi _api = RequestApiManager.Current.GetApiClient<IBaseDataApi>();

        public IdNameEntry BusinessLineItem { get; } = new IdNameEntry();
        public IdNameEntry CustomerChannelItem { get; } = new IdNameEntry();
        public IdNameEntry CustomerTypeItem { get; } = new IdNameEntry();
        public IdNameEntry CustomerSmallTypeItem { get; } = new IdNameEntry();
        public IdNameEntry CustomerTinyTypeItem { get; } = new IdNameEntry();

        /// <summary>
        /// An Id of null with a typed Name means a chain entered as free text; see
        /// SelectChainStoreCommand.
        /// </summary>
        public IdNameEntry ChainStoreItem { get; } = new IdNameEntry();

        public CustomerAddressModel AddressModel { get; } = new CustomerAddressModel();
        public CustomerAdminRegionModel RegionModel { get; } = new CustomerAdminRegionModel();
        public CustomerEmplyeeModel EmployeeModel { get; } = new CustomerEmplyeeModel();
        public CustomerDeliveryModel DeliveryModel { get; } = new CustomerDeliveryModel();
        private SubsidiaryCustomerDto _customer;
        private readonly ICustomerService _customerService;
        /// <summary>
        /// Starts true, so the chain field acts as a picker until the sentinel entry is chosen.
        /// </summary>
        private bool _chainStoreInputReadOnly = true;
        /// <summary>
        /// Created on first use and then reused for every region pick, so its callback and state
        /// persist between openings.
        /// </summary>
        private readonly Lazy<RegionPickPage> _regionPickPage= new Lazy<RegionPickPage>(() => new RegionPickPage(true,3));
        /// <summary>
        /// Invoked only after a create or update call completes without an exception.
        /// </summary>
        public Action CommitSucceedAction { get; set; }

        public CreateOrUpdateSubsidiaryViewModel()
        {
            _customerService = GetService<ICustomerService>();
            // _customer is assigned only in Init, so IsUpdate is false when the photo view model
            // is built here.
            PhotoViewModel = new SusidiaryCustomerPhotoViewModel(IsUpdate);
        }

        /// <summary>
        /// Last link of the cascade: it reacts only to Id changes of the small type entry and
        /// replaces the tiny type options. CustomerTinyTypeItem has no handler, so the chain stops
        /// here.
        /// </summary>
        private void CustomerSmallTypeItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var item = sender as IdNameEntry;
            if (string.Equals("Id", e.PropertyName))
            {
                // A null Id yields an empty list, but an Id not found in the small types, or a
                // small type without tiny types, yields null; CheckFilled only requires a tiny type
                // when the list is non-empty, so both cases skip the check.
                var tinyTypes = item?.Id == null
                    ? new List<CustomerChildTypeDto>()
                    : CustomerSmallTypes
                        ?.Find(businessLine => businessLine.Id == item.Id.Value)
                        ?.CustomerTinyTypeInfo;

                // Lists are compared by reference. Picking the same small type again returns the
                // same list object, so the current tiny type selection is kept.
                if (CustomerTinyTypes != tinyTypes)
                {
                    CustomerTinyTypes = tinyTypes;
                    // The selection is reset to 0, not null, so Id stays non-null after a parent
                    // change; only the Name being empty is what CheckFilled treats as missing.
                    CustomerTinyTypeItem.Id = 0;
                    CustomerTinyTypeItem.Name = "";
                }
            }
        }

        private void CustomerTypeItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var item = sender as IdNameEntry;
            if (string.Equals("Id", e.PropertyName))
            {
                // Same rule one level up: a missing type or one without small types gives null,
                // and the small type then becomes optional in CheckFilled.
                var smallTypes = item?.Id == null
                    ? new List<CustomerChildTypeDto>()
                    : CustomerTypes
                        ?.Find(businessLine => businessLine.Id == item.Id.Value)
                        ?.CustomerSmallTypeInfos;

                // Resetting CustomerSmallTypeItem.Id runs the small type handler, which clears the
                // tiny types in turn if they held a list.
                if (CustomerSmallTypes != smallTypes)
                {
                    CustomerSmallTypes = smallTypes;
                    CustomerSmallTypeItem.Id = 0;
                    CustomerSmallTypeItem.Name = "";
                }
            }
        }

        private void CustomerChannelItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var item = sender as IdNameEntry;
            if (string.Equals("Id", e.PropertyName))
            {
                // An Id of 0, as set when the business line changes, is not null, so it goes to
                // Find. Unless a channel has Id 0, the result is null and the customer types are
                // cleared.
                var customerType = item?.Id == null
                    ? new List<CustomerTypeLookUpDto>()
                    : ChannelTypes
                        ?.Find(businessLine => businessLine.Id == item.Id.Value)
                        ?.CustomerTypeInfos;

                if (CustomerTypes != customerType)
                {
                    CustomerTypes = customerType;
                    CustomerTypeItem.Id = 0;
                    CustomerTypeItem.Name = "";
                }
            }
        }

        /// <summary>
        /// Entry point of the cascade. Example: picking a new business line sets ChannelTypes to
        /// its list and CustomerChannelItem.Id to 0. When that entry reports the Id change, the
        /// channel handler looks up Id 0 and finds nothing. If CustomerTypes held a list, it
        /// becomes null and CustomerTypeItem.Id becomes 0, and the same step repeats down to the
        /// tiny type.
        /// </summary>
        private void BusinessLineItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var item = sender as IdNameEntry;
            if (string.Equals("Id", e.PropertyName))
            {
                var channlTypes = item?.Id == null
                    ? new List<CustomerChannelTypeLookUpDto>()
                    : BusinessLineInfos
                        ?.Find(businessLine => businessLine.Id == item.Id.Value)
                        ?.ChannelTypeInfos;
                
                if (ChannelTypes != channlTypes)
                {
                    ChannelTypes = channlTypes;
                    CustomerChannelItem.Id = 0;
                    CustomerChannelItem.Name = "";
                }
            }
        }

        /// <summary>
        /// A loaded customer with an Id means update; no customer, or one without an Id, means
        /// create. This also decides whether GenerateCommitParam clones or starts a fresh DTO.
        /// </summary>
        private bool IsUpdate => _customer?.Id != null;


        public bool ChainStoreInputReadOnly 
        {
            get => _chainStoreInputReadOnly;
            set => SetProperty(ref _chainStoreInputReadOnly, value);
        }

        public SusidiaryCustomerPhotoViewModel PhotoViewModel { get; }
        /// <summary>
        /// Filled by InitDataAsync, after which it always ends with the sentinel entry; it is null
        /// until then.
        /// </summary>
        public List<ChainStoreDto> ChainStoreItems { get; private set; }

        public string CustomerName
        {
            get => _customerName;
            set => SetProperty(ref _customerName, value);
        }

        public string CustomerShortName
        {
            get => _customerShortName;
            set => SetProperty(ref _customerShortName, value);
        }

        /// <summary>
        /// Shows the select prompt while the field is a picker and the input prompt while free text
        /// is allowed.
        /// </summary>
        public string InputChainStroePlaceHolder => ChainStoreInputReadOnly ? "请选择" : "请输入连锁系统";

        public string CustomerContactName
        {
            get => _customerContactName;
            set => SetProperty(ref _customerContactName, value);
        }

        public string CustomerContactPhone
        {
            get => _customerContactPhone;
            set => SetProperty(ref _customerContactPhone, value);
        }

        public bool IsWMCustomer
        {
            get => _isWMCustomer;
            set => SetProperty(ref _isWMCustomer, value);
        }

        public bool IsImageStore
        {
            get => _isImageStore;
            set => SetProperty(ref _isImageStore, value);
        }

        public bool IsChainStore
        {
            get => _isChainStore;
            set => SetProperty(ref _isChainStore, value);
        }

        public bool IsCondimentsKeyCustomer
        {
            get => _isCondimentsKeyCustomer;
            set => SetProperty(ref _isCondimentsKeyCustomer, value);
        }

        public string Remark
        {
            get => _remark;
            set => SetProperty(ref _remark, value);
        }

        /// <summary>
        /// Plain auto-property without change notification. It is set in InitDataAsync and read by
        /// the business line picker and handler.
        /// </summary>
        public List<BusinessLineLookUpDto> BusinessLineInfos { get; set; }

        public List<CustomerChannelTypeLookUpDto> ChannelTypes
        {
            get => _channelTypes;
            set => SetProperty(ref _channelTypes, value);
        }

        public List<CustomerTypeLookUpDto> CustomerTypes
        {
            get => _customerTypes;
            set => SetProperty(ref _customerTypes, value);
        }

        public List<CustomerChildTypeDto> CustomerSmallTypes
        {
            get => _customerSmallTypes;
            set => SetProperty(ref _customerSmallTypes, value);
        }

        public List<CustomerChildTypeDto> CustomerTinyTypes
        {
            get => _customerTinyTypes;
            set => SetProperty(ref _customerTinyTypes, value);
        }

        /// <summary>
        /// Filled at the end of Init from the region detail API as a province, city and county
        /// tree.
        /// </summary>
        private List<RegionDto> Regions { get; set; }

        /// <summary>
        /// Each access to a command property builds a new Command. The picker receives the current
        /// Id, or 0 when none, as its preselection. In the callback, setting the Id starts the
        /// cascade that resets the lower levels.
        /// </summary>
        public ICommand SelectBusinessLineCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new SelectBusinessLineViewModel(BusinessLineInfos, BusinessLineItem.Id ?? 0)
                    {
                        SelectCallback = result =>
                        {
                            BusinessLineItem.Id = result.Id;
                            BusinessLineItem.Name = result.Name;
                        }
                    }));
                });
            }
        }
        

        public ICommand SelectChannelCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new SelectChannelTypeViewModel(ChannelTypes, CustomerChannelItem.Id ?? 0)
                    {
                        SelectCallback = result =>
                        {
                            CustomerChannelItem.Id = result.Id;
                            CustomerChannelItem.Name = result.Name;
                        }
                    }));
                });
            }
        }

        public ICommand SelectCustomerTypeCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new SelectCustomerTypeViewModel(CustomerTypes, CustomerTypeItem.Id ?? 0)
                    {
                        SelectCallback = result =>
                        {
                            CustomerTypeItem.Id = result.Id;
                            CustomerTypeItem.Name = result.Name;
                        }
                    }));
                });
            }
        }

        public ICommand SelectSmallTypeCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new SelectCustomerSmallTypeViewModel(CustomerSmallTypes, CustomerSmallTypeItem.Id ?? 0)
                    {
                        SelectTitle = Resource.Select_Customer_SmallType,
                        SelectCallback = result =>
                        {
                            CustomerSmallTypeItem.Id = result.Id;
                            CustomerSmallTypeItem.Name = result.Name;
                        }
                    }));
                });
            }
        }

        /// <summary>
        /// Reuses the small type picker because both levels are lists of CustomerChildTypeDto; only
        /// the title differs.
        /// </summary>
        public ICommand SelectTinyTypeCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new SelectCustomerSmallTypeViewModel(CustomerTinyTypes, CustomerTinyTypeItem.Id ?? 0)
                    {
                        SelectTitle = Resource.Select_Customer_Tiny_Type,
                        SelectCallback = result =>
                        {
                            CustomerTinyTypeItem.Id = result.Id;
                            CustomerTinyTypeItem.Name = result.Name;
                        }
                    }));
                });
            }
        }

        /// <summary>
        /// Opens the map centered on the stored coordinates when an address exists, otherwise with
        /// no start point. One picked location fills both the address and the region, and then the
        /// modal closes.
        /// </summary>
        public ICommand SelectAddressCommand
        {
            get
            {
                return new Command(async () =>
                {
                    var latlng = AddressModel.AddressInfo != null
                        ? new Models.Map.Latlng(AddressModel.AddressInfo.Latitude, AddressModel.AddressInfo.Longitude)
                        : null;

                    await NavigationHelper.PushModalAsync(new CustomerAddressPickPage(async location =>
                    {
                        AddressModel.SetFromMapLocationInfo(location);
                        RegionModel.SetRegionFromMapLocation(location);
                        await NavigationHelper.PopModalAsync();
                    },
                    latlng, "ICON_MARKER_HASBILL.png"));
                });
            }
        }

        /// <summary>
        /// The callback is attached through ??= only on the first open, so later opens keep the
        /// same handler instead of replacing it. The current region Id path and name are pushed
        /// into the page before every open.
        /// </summary>
        public ICommand SelectRegionCommand
        {
            get
            {
                return new Command(async () =>
                {
                   var page =  _regionPickPage.Value;
                   page.SelectCallback ??= async result =>
                   {
                       RegionModel.SetRegionFromDataPickResult(result.Get<string>("FullPath"), result.Get<string>("FullName"));
                       await NavigationHelper.PopPopupAsync();
                   };
                   page.SetValue(RegionModel.FullRegionId, RegionModel.FullRegionName);
                   await NavigationHelper.PushPopupAsync(page);
                });
            }
        }

        /// <summary>
        /// The four toggle commands each invert one flag and touch nothing else. Turning
        /// IsChainStore off keeps the chosen chain in ChainStoreItem, and GenerateCommitParam still
        /// sends its Id and name.
        /// </summary>
        public ICommand SwitchIsWMCommand
        {
            get
            {
                return new Command(() =>
                {
                    IsWMCustomer = !IsWMCustomer;
                });
            }
        }

        public ICommand SwitchIsImageStoreCommand
        {
            get
            {
                return new Command(() =>
                {
                    IsImageStore = !IsImageStore;
                });
            }
        }

        public ICommand SwitchIsChainStoreCommand
        {
            get
            {
                return new Command(() =>
                {
                    IsChainStore = !IsChainStore;
                });
            }
        }

        public ICommand SwitchIsCondimentsKeyCustomersCommand
        {
            get
            {
                return new Command(() =>
                {
                    IsCondimentsKeyCustomer = !IsCondimentsKeyCustomer;
                });
            }
        }

        /// <summary>
        /// Opens the employee list with the Retail employee customer type; each picked employee is
        /// added through EmployeeModel.
        /// </summary>
        public ICommand AddEmployeeCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await NavigationHelper.PushPageAsync(new SelectKvEmployeeListPage(0, new List<EmployeeCustomerType>
                    {
                        EmployeeCustomerType.Retail
                    }, (result) => { EmployeeModel.AddEmployeeFromEmployeeDto(result); }));
                });
            }
        }

        /// <summary>
        /// Opens the delivery page with null as its first argument and appends the returned entry
        /// to DeliveryModel, which GenerateCommitParam later turns into contacts.
        /// </summary>
        public ICommand AddDeliveryCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await NavigationHelper.PushPageAsync(new AddDeliveryPage(null,
                        (result) => { DeliveryModel.AddDeliveryInfo(result); }));
                });
            }
        }

        /// <summary>
        /// Typed command: the bound list item arrives as the parameter and is removed from its
        /// model.
        /// </summary>
        public ICommand DeleteEmployeeCommand
        {
            get
            {
                return new Command<CustomerEmployeeRelDto>((item) =>
                {
                    EmployeeModel.Remove(item);
                });
            }
        }

        public ICommand DeleteDeliveryCommand
        {
            get
            {
                return new Command<CustomerDeliverInfo>((item) =>
                {
                    DeliveryModel.Remove(item);
                });
            }
        }

        /// <summary>
        /// The picker preselects the current chain Id, or 0, and lists ChainStoreItems including
        /// the sentinel entry.
        /// </summary>
        public ICommand SelectChainStoreCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await NavigationHelper.PushPopupAsync(new BaseSingleSelectPage(new ChainStoreSelectViewModel(
                        ChainStoreItem.Id ?? 0, ChainStoreItems)
                    {
                        SelectCallback = (chainStore) =>
                        {
                            // The sentinel clears the Id and empties the name, so the user types
                            // a new chain name and it is submitted without a chain Id.
                            if (chainStore.Code == "none")
                            {
                                ChainStoreItem.Id = null;
                                ChainStoreItem.Name = string.Empty;
                                ChainStoreInputReadOnly = false;
                            }
                            else
                            {
                                // Picking a real chain fills both the Id and Name and returns the
                                // field to picker mode.
                                ChainStoreItem.Id = chainStore?.Id;
                                ChainStoreItem.Name = chainStore?.Name;
                                ChainStoreInputReadOnly = true;
                            }
                            // The placeholder is computed from ChainStoreInputReadOnly, so it
                            // needs its own change notification after that flag changes.
                            RaisePropertyChanged(nameof(InputChainStroePlaceHolder));
                        },
                        SelectTitle = "选择连锁系统"
                    }));
                });
            }
        }


        /// <summary>
        /// Call this once after construction, because each call adds the four cascade handlers
        /// again. With a customer it edits that record; with null it prepares a new one.
        /// </summary>
        public async void Init(SubsidiaryCustomerDto customer = null)
        {
            // Handlers are attached before the fields are loaded, so the Id assignments below
            // already run the cascade. At that point the option lists are still null, and
            // InitDataAsync later rebuilds every list and name directly.
            BusinessLineItem.PropertyChanged += BusinessLineItem_PropertyChanged;
            CustomerChannelItem.PropertyChanged += CustomerChannelItem_PropertyChanged;
            CustomerTypeItem.PropertyChanged += CustomerTypeItem_PropertyChanged;
            CustomerSmallTypeItem.PropertyChanged += CustomerSmallTypeItem_PropertyChanged;
            await Proxy.GuardAsync(async () =>
                {
                    _customer = customer;
                    var editor = customer;
                    if (editor != null)
                    {

                        PhotoViewModel.AddPhotoFromItem(editor.CustomerPhotos);

                        CustomerName = editor.Name;
                        CustomerShortName = editor.GetCustomerShortName();

                        // Parents are set before children because a parent Id change can reset its
                        // child Id to 0. Example: a null BussLineId yields an empty channel list,
                        // which differs from null and resets CustomerChannelItem.Id. The next line
                        // then restores the saved channel Id.
                        BusinessLineItem.Id = editor.BussLineId;
                        CustomerChannelItem.Id = editor.CustChannelTypeId;
                        CustomerTypeItem.Id = editor.CustTypeId;
                        CustomerSmallTypeItem.Id = editor.CustSmallTypeId;
                        CustomerTinyTypeItem.Id = editor.CustTinyTypeId;

                        // ChainStoreItem has no handler. When its Id is set, InitDataAsync
                        // replaces this Name with the name found in the loaded chain list.
                        ChainStoreItem.Id = editor.CustomerExt.ChainId;
                        ChainStoreItem.Name = editor.CustomerExt.ChainName;


                        AddressModel.SetFromSubsidiaryCustomer(editor);
                        RegionModel.SetRegionFormSubsidiaryCustomer(editor);
                        // A customer without a main contact leaves both contact fields null.
                        CustomerContactName = editor.GetMainCustContact()?.CustContactor;
                        CustomerContactPhone = editor.GetMainCustContact()?.ContactTel;

                        IsWMCustomer = editor.IsWelnoto;
                        IsImageStore = editor.CustomerExt?.IsImageStore ?? false;
                        IsChainStore = editor.CustomerExt?.IsChain ?? false;
                        // A null flag becomes false.
                        IsCondimentsKeyCustomer = editor.CustomerExt.IsCondimentsKeyCustomer.GetValueOrDefault();
                        Remark = editor.Remark;

                        EmployeeModel.SetFromSubsidiaryCustomer(editor);
                        DeliveryModel.SetFromSubsidiaryCustomer(editor);
                    }
                    else if (PreferenceService.EmployeeId != 0)
                    {
                        // A new customer starts with the signed-in employee from
                        // PreferenceService, so the employee check in CheckFilled passes without
                        // adding one. When EmployeeId is 0, nothing is added and the user must
                        // pick an employee.
                        EmployeeModel.Add(new CustomerEmployeeRelDto
                        {
                            EmpCode = PreferenceService.EmployCode,
                            EmpId = PreferenceService.EmployeeId,
                            EmpName = PreferenceService.Name,
                            Remark = PreferenceService.EmployRemark
                        });
                    }
                    // Runs after the fields are filled, because InitDataAsync resolves names and
                    // option lists from the Ids set above.
                    await InitDataAsync();
                    Regions = await GetRegionDetail();
                },
                async exception =>
                {
                    // Any failure while loading shows its message and closes the page rather than
                    // leaving a form without option lists.
                    DialogService.Toast(exception.GetPromptMessage());
                    await NavigationHelper.PopPageAsync();
                });
        }

        /// <summary>
        /// If the API call fails, reading task.Result rethrows the failure as an
        /// AggregateException, which propagates out of this method.
        /// </summary>
        private async Task<List<RegionDto>> GetRegionDetail()
        {
            return await GetRegionDetailFromApi().ContinueWith((task) => RegionDeatilDtosToRegionDto(task.Result));
        }

        private async Task InitDataAsync()
        {
            // Both requests start before either is awaited, so they run at the same time.
            var chainStoreTask = _customerService.QueryChainStoreListAsync(new ChainStoreQueryCondition()
            {
                IsValid = true
            }, QueryPageParams.SingleonePage);
            var businessLinesTask = _customerService.GetSubsidiaryCustomerBusinessLineTreesAsync();
           
            Task[] tasks = { chainStoreTask, businessLinesTask };
            // Task.WaitAll blocks a pool thread, not the caller. If either request fails, it
            // throws an AggregateException, which leaves InitDataAsync before any field below is
            // set.
            await Task.Run(() =>

            {
                Task.WaitAll(tasks);
            });
            // A null chain result becomes an empty list before the sentinel entry is added.
            ChainStoreItems = chainStoreTask.Result ?? new List<ChainStoreDto>();
            // Sentinel entry with Id int.MaxValue and Code "none"; picking it switches the chain
            // field to free text. Because it is always appended, ChainStoreItems.Count is never 0
            // after loading, so the chain name check in CheckFilled applies whenever IsChainStore
            // is set.
            ChainStoreItems.Add(new ChainStoreDto() { Id = Int32.MaxValue, Code = "none", Name = "未找到系统，填写新系统" });
            BusinessLineInfos = businessLinesTask.Result;
            // For an edited customer, the saved chain Id is matched against the loaded list. An Id
            // not found there sets the Name to null, so CheckFilled asks for the chain again when
            // IsChainStore is set.
            if(ChainStoreItem.Id !=null)
            {

                    ChainStoreItem.Name = ChainStoreItems.Find(item => item.Id == ChainStoreItem.Id)?.Name;
            }
            // Rebuilds the option lists and names top down without assigning any Id, so no handler
            // runs and the saved selections survive. Example: for saved type 7 with small type 12,
            // Find locates type 7, its small types become the list, and the entry with Id 12
            // supplies the name. A level whose parent is not found gets an empty list, which also
            // makes that level optional in CheckFilled.
            if (BusinessLineItem.Id != null)
            {
                var businessLine = BusinessLineInfos.Find(item => item.Id == BusinessLineItem.Id);

                BusinessLineItem.Name = businessLine?.Name;
                ChannelTypes = businessLine?.ChannelTypeInfos ?? new List<CustomerChannelTypeLookUpDto>();

                if (CustomerChannelItem.Id != null)
                {
                    var channelType = ChannelTypes.Find(item => item.Id == CustomerChannelItem.Id);

                    CustomerChannelItem.Name = channelType?.Name;
                    CustomerTypes = channelType?.CustomerTypeInfos ?? new List<CustomerTypeLookUpDto>();

                    if (CustomerTypeItem.Id != null)
                    {
                        var customType = CustomerTypes.Find(item => item.Id == CustomerTypeItem.Id);

                        CustomerTypeItem.Name = customType?.Name;
                        CustomerSmallTypes = customType?.CustomerSmallTypeInfos ?? new List<CustomerChildTypeDto>();

                        if (CustomerSmallTypeItem.Id != null)
                        {
                            var smallType = CustomerSmallTypes.Find(item => item.Id == CustomerSmallTypeItem.Id);

                            CustomerSmallTypeItem.Name = smallType?.Name;
                            CustomerTinyTypes = smallType?.CustomerTinyTypeInfo ?? new List<CustomerChildTypeDto>();

                            if (CustomerTinyTypeItem.Id != null)
                            {
                                var tinyType = CustomerTinyTypes.Find(item => item.Id == CustomerTinyTypeItem.Id);

                                CustomerTinyTypeItem.Name = tinyType?.Name;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when no strings are given. Otherwise it stops at the first null or empty
        /// string with a single toast. Example: ("A", "", null) shows one toast and returns false
        /// at the second item.
        /// </summary>
        private bool CheckItemsFilled(params string[] checkStrings)
        {
            if (checkStrings == null || checkStrings.Length == 0)
                return true;

            foreach (var item in checkStrings)
            {
                if (string.IsNullOrEmpty(item))
                {
                    DialogService.Toast("请填写必填项", ToastPosition.Bottom);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks run in a fixed order (photos, then required text, then employees) and stop at the
        /// first failure, so the user sees one message. Selections are judged by Name, so a level
        /// reset to Id 0 with an empty Name counts as missing.
        /// </summary>
        private bool CheckFilled()
        {
            if (!PhotoViewModel.PhotoItems.Any())
            {
                DialogService.Toast("请添加门店照片", ToastPosition.Bottom);
                return false;
            }

            // Customer name, the three upper cascade levels, the address text and the region name
            // are always required.
            var strings = new List<string>
            {
                CustomerName, BusinessLineItem.Name, CustomerChannelItem.Name, CustomerTypeItem.Name, AddressModel.AddressText, RegionModel.FullRegionName
            };
            if (CustomerSmallTypes is { Count: > 0 })
            {
                strings.Add(CustomerSmallTypeItem.Name);
            }

            if (CustomerTinyTypes is { Count: > 0 })
            {
                strings.Add(CustomerTinyTypeItem.Name);
            }

            if (IsChainStore && ChainStoreItems.Count > 0)
            {
                strings.Add(ChainStoreItem.Name);
            }
            if (!CheckItemsFilled(strings.ToArray()))
                return false;

            if (!EmployeeModel.Any())
            {
                DialogService.Toast("请选择业务员", ToastPosition.Bottom);
                return false;
            }

            return true;
        }

        /// <summary>
        /// This override is async void, so every exception is handled inside. The loading dialog is
        /// hidden in finally on both paths, and CommitSucceedAction runs only when the create or
        /// update call returns.
        /// </summary>
        protected override async void OnCommitClick()
        {
            if (!CheckFilled())
                return;

            DialogService.ShowLoading();
            try
            {
                // The whole commit runs on a pool thread, including building the DTO from view
                // model fields.
                await Task.Run(async () =>
                {
                    var param = GenerateCommitParam();

                    // Photos are uploaded before the customer call so that the returned photo data
                    // goes into the request. GetResult rethrows an upload failure, which aborts
                    // the commit before any create or update.
                    param.CustomerPhotos = PhotoViewModel.UploadAndGetReturnData().GetAwaiter().GetResult();
                    if (!IsUpdate)
                    {
                        await _customerService.CreateSubsidiaryCustomerAsync(param);
                    }
                    else
                    {
                        // _customer.Id has a value here because IsUpdate checked it.
                        await _customerService.UpdateSubsidiaryCustomerAsync(_customer.Id.Value, param);
                    }
                });
                CommitSucceedAction?.Invoke();
            }
            catch (Exception exception)
            {
                // A failure at any step, whether upload, create or update, lands here. It is
                // tracked, and the user sees a message built from it.
                exception.Track();
                DialogService.Toast(GetMessageForHttpException(exception));
            }
            finally
            {
                DialogService.HideLoading();
            }
        }


        /// <summary>
        /// Builds the request DTO: a fresh one with an empty ext and contact list for a new
        /// customer, or _customer.Clone() for an update, so values not assigned below come from
        /// what Clone returns.
        /// </summary>
        private SubsidiaryCustomerDto GenerateCommitParam()
        {
            // Contacts and employee relations are cleared on _customer itself before cloning, so
            // the update starts from empty lists that are refilled below. This also empties those
            // lists on the loaded customer.
            _customer?.CustContact?.Clear();
            _customer?.CustomerEmployeesRel?.Clear();
            var param = !IsUpdate ? new SubsidiaryCustomerDto()  
            {
                 CustomerExt =new Customerext(),
                 CustContact = new List<Custcontact>()
            } : _customer.Clone() as SubsidiaryCustomerDto;
            
            if(IsUpdate)
            {
                // Id and Code are set from _customer after cloning, so the update targets the
                // loaded record whatever Clone copies.
                param.Id = _customer.Id;
                param.Code = _customer.Code;
            }

            param.Name = CustomerName;
            param.CustomerExt.PinCode = CustomerShortName;
            param.BussLineId = BusinessLineItem.Id;
            param.CustChannelTypeId = CustomerChannelItem.Id;
            param.CustTypeId = CustomerTypeItem.Id;
            param.CustSmallTypeId = CustomerSmallTypeItem.Id;
            param.CustTinyTypeId = CustomerTinyTypeItem.Id;

            param.GetMainCustContact().ContactTel = CustomerContactPhone;
            param.GetMainCustContact().CustContactor = CustomerContactName;

            param.IsWelnoto = IsWMCustomer;
            param.CustomerExt.IsImageStore = IsImageStore;
            param.CustomerExt.IsChain = IsChainStore;
            // A free-text chain is sent with a null ChainId and the typed name.
            param.CustomerExt.ChainName = ChainStoreItem.Name;
            param.CustomerExt.ChainId = ChainStoreItem.Id;

            param.CustomerExt.IsCondimentsKeyCustomer = IsCondimentsKeyCustomer;
            AddressModel.PutAddressInfoIntoSubsidiaryCustomer(param);
            RegionModel.PutRegionInfoSubsidiaryCustomer(param);
            param.CustomerEmployeesRel = EmployeeModel.ToList();

            // Delivery contacts are rebuilt from DeliveryModel and appended to CustContact after
            // the main contact values set above.
            param.GetDeliveryCustContact()?.Clear();
            param.CustContact.AddRange(DeliveryModel.GeneratorCustcontacts());

            param.Remark = Remark;
            return param;
        }

        /// <summary>
        /// Page 1 with size int.MaxValue asks for every region row in one response. A response
        /// without items yields null, which RegionDeatilDtosToRegionDto passes through as null.
        /// </summary>
        private async Task<List<RegionDetailResultDto>> GetRegionDetailFromApi()
        {
            var result = await _api.GetRegionDetail(new RegionDetailQueryCondition(), new QueryPageParams()
            {
                PageNum = 1,
                PageSize = int.MaxValue
            });
            return result.HandleResponse()?.Items;
        }


        /// <summary>
        /// Turns flat region rows, one per county, into a province, city and county tree. Example:
        /// rows (P1,C1,K1), (P1,C1,K2) and (P1,C2,K3) give one province P1 with cities C1 (K1, K2)
        /// and C2 (K3). Groups key on Id and name together, so one Id with two names yields two
        /// nodes. Counties are not grouped, so each row becomes one county node.
        /// </summary>
        internal static List<RegionDto> RegionDeatilDtosToRegionDto(IEnumerable<RegionDetailResultDto> regionDtos)
        {
            if (regionDtos == null) return null;
            return regionDtos
                .GroupBy(province => new { province.ProvinceId, province.ProvinceName })
                .Select(p => new RegionDto()
                {
                    Id = p.Key.ProvinceId,
                    Name = p.Key.ProvinceName,
                    Child = p
                            .GroupBy(cc => new { cc.CityId, cc.CityName })
                            .Select(city => new RegionDto()
                            {
                                Id = city.Key.CityId,
                                Name = city.Key.CityName,
                                ParentId = p.Key.ProvinceId,
                                Child = city.Select(dto => new RegionDto()
                                {
                                    Id = dto.CountyId,
                                    Name = dto.CountyName,
                                    ParentId = city.Key.CityId
                                }).ToList()
                            }).ToList()
                }).ToList();
        }
    }
}
