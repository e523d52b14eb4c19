/*
 * Backs the detail page of a consumer-goods customer, which is either a terminal customer or a
 * standard customer with linked terminal customers, as chosen by BusinessCustomerType. Initialize
 * resolves the newest id, builds the action list from the user's permissions, and calls
 * RequestDetailData. That step starts a location fix, queries local data when a copy exists, and
 * runs a remote sync whose success leads to QueryInner. QueryInner loads the customer detail and
 * then starts the business-item, sign-in, statistics, count, timeline and SKU requests. Sign-in
 * state lives in CustomerSignInfo, whose setter updates the sign-in and sign-out entries through
 * indexes saved during Initialize. Event subscriptions are paired: OnBindCommand with
 * OnUnBindCommand, and PageAdded with CancelActivities.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.DataSync.Down;
using LanvoBex.Mobile.Core.DataSync.Processor;
using LanvoBex.Mobile.Core.Event;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.Seedwork;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Core.ViewModels.Customer.Cp;
using LanvoBex.Mobile.Core.ViewModels.Purchase;
using LanvoBex.Mobile.Core.ViewModels.Sales;
using LanvoBex.Mobile.Core.ViewModels.ShopQRCode;
using LanvoBex.Mobile.Core.ViewModels.Visit;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.Customer.Cp;
using LanvoBex.Mobile.Core.Views.Customer.Std;
using LanvoBex.Mobile.Core.Views.InformationCollection;
using LanvoBex.Mobile.Core.Views.Purchase;
using LanvoBex.Mobile.Core.Views.Sales;
using LanvoBex.Mobile.Core.Views.ShopQRCode;
using LanvoBex.Mobile.Core.Views.Visit;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using LanvoBex.Mobile.Data.Models.Customer.Employ;
using LanvoBex.Mobile.Data.Models.Sfa;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using LanvoBex.Mobile.Data.Request.Customer.Common;
using LanvoBex.Mobile.Data.Request.Visit;
using LanvoBex.Mobile.DataSync.Lite;
using LanvoBex.Mobile.Logging;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores.AppService;
using LanvoBex.Mobile.Stores.Entity;
using Polly;
using Refit;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using CaltaRo1Exception = LanvoBex.Mobile.CaltaRo1Exception;
using LanvoBex.Mobile.Component.Enums;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public class CpCustomerDetailViewModel : CustomerDetailViewModelBase, INaviSelector
    {
        /// <summary>
        /// True only while a remote detail download runs for a customer that has no local copy yet,
        /// so the spinner is not shown over data that is already local.
        /// </summary>
        private bool _isLoadingData;
        private bool _isVisitRunning;

        private readonly IDataUploadService _upLoadservice;

        /// <summary>
        /// The API client is created on first use through RequestApiManager.Current, so building
        /// the view model does not touch the API manager.
        /// </summary>
        private IVisitApi VisitApi => _visitApi.Value;
        private readonly Lazy<IVisitApi> _visitApi = new Lazy<IVisitApi>(() => RequestApiManager.Current.GetApiClient<IVisitApi>());

        private ICustomerApi CustomerApi => _customerApi.Value;
        private readonly Lazy<ICustomerApi> _customerApi = new Lazy<ICustomerApi>(() => RequestApiManager.Current.GetApiClient<ICustomerApi>());

        /// <summary>
        /// Replaced whenever GetLatestIdAsync is awaited, so code that reads it after an await may
        /// see a newer id than before. It is compared with long thresholds through its conversion
        /// to long.
        /// </summary>
        private ID _customerId;
        private AddressInfo _addressInfo;
        private LocalCustomerStatisticsInfo _statisticsInfo;
        private Latlng _myLocationInfo;
        private bool _hasLocation;
        private string _distanceInfo;
        private DateTime _selectDate;
        private bool _showNavi;
        private string _name;
        private string _custTypeName;
        private string _code;
        private string _codeLabel;
        private string _branchName;
        private CustomerCpDto _detail;
        private StandardCustomerDetailDto _stDetail;
        /// <summary>
        /// Year and Month start at the current month and pick the month whose visit timeline is
        /// loaded; a change to either reloads the timeline through HandlePropertyChanged.
        /// </summary>
        private int _year = DateTime.Today.Year;
        private int _month = DateTime.Today.Month;

        /// <summary>
        /// Holds today's last visit record for this employee and customer. It is written through
        /// CustomerSignInfo so that the sign-in and sign-out entries stay in step.
        /// </summary>
        private SignInQueryRetDto _customerSignInInfo;

        private string _contactTel;
        private string _distributorName;
        /// <summary>
        /// Captured once in Initialize and used by RequestCustomerSignInfo.
        /// RequestGlobalCustomerSignInfo reads PreferenceService.EmployeeId directly instead.
        /// </summary>
        private long _employeeId;

        /// <summary>
        /// Dates that have timeline entries in the loaded month, for the calendar to mark;
        /// RequestVisitInfo replaces the list only under the rule noted there.
        /// </summary>
        private List<DateTime> _visitDates;
        private int _visitCount;

        /// <summary>
        /// Action entries shown on the page, in the order Initialize adds them. The sign-in and
        /// sign-out entries are later reached by their positions, so reordering the list changes
        /// which entries get updated.
        /// </summary>
        public ObservableRangeCollection<CustomerDetailSelection> SelectionList { get; set; } = new ObservableRangeCollection<CustomerDetailSelection>();
        public ObservableRangeCollection<string> Photos { get; set; } = new ObservableRangeCollection<string>();
        /// <summary>
        /// Timeline items for SelectDate only, newest first, refilled by RequestVisitInfo.
        /// </summary>
        public ObservableRangeCollection<TimeLineItemDto> VisitInfoList { get; } = new ObservableRangeCollection<TimeLineItemDto>();
        public int Week { get; set; } = 1;
        public ObservableRangeCollection<CustomerBusinessItemDto> BusinessItemsSource { get; } = new ObservableRangeCollection<CustomerBusinessItemDto>();
        /// <summary>
        /// Picks which of the two trade item lists in BusinessItemCollection feeds
        /// BusinessItemsSource.
        /// </summary>
        private BusinessItemType _businessItemType;
        private bool _hasMoreBusinessItems;

        /// <summary>
        /// Kept as fields so later loads can set counts, loading flags and customer ids on them.
        /// The promotion, info-collection and coupon entries stay null when their permission is
        /// missing, and the code checks for null before using them.
        /// </summary>
        private CpFastPlaceOrder _cpFastPlaceOrder;
        private CpSaleOrder _cpSaleOrder;
        private CpOrderManage _orderManage;
        private CpPromotionActivity _cpPromotionActivity;
        private CpInfoCollect _cpInfoCollect;
        private CustomerCouponSelection _couponSelection;
        /// <summary>
        /// Merged timeline of the last month loaded with reload. A reload=false call, made for past
        /// dates, only filters this cached list.
        /// </summary>
        private List<TimeLineRetDto> _timeLineRetList;

        /// <summary>
        /// Setup that depends on the customer happens in Initialize. The constructor only wires the
        /// property-change handler and the first/last marking of timeline items.
        /// </summary>
        public CpCustomerDetailViewModel(ID id, bool isDownloaded, BusinessCustomerType customerType = default)
        {
            PropertyChanged += HandlePropertyChanged;

            _upLoadservice = GetService<IDataUploadService>();

            // On each change of VisitInfoList the first and last items are flagged for the
            // timeline's ends. The handler only ever sets these flags to true, and an emptied list
            // is left alone.
            VisitInfoList.CollectionChanged += delegate
            {
                if (VisitInfoList.Count == 0)
                {
                    return;
                }

                VisitInfoList[0].IsFirst = true;
                VisitInfoList[VisitInfoList.Count - 1].IsLast = true;
            };
        }

        public Action ClearUreadCallback { get; set; }

        private CustomerSKUInfoDataModel _sKUInfoDataModel = new CustomerSKUInfoDataModel();
        public CustomerSKUInfoDataModel SKUInfoDataModel { get => _sKUInfoDataModel; set => SetProperty(ref _sKUInfoDataModel, value); }
        private OutControlCustomerDataModel _outControlCustomerModel = new OutControlCustomerDataModel();
        public OutControlCustomerDataModel OutControlCustomerModel { get => _outControlCustomerModel; set => SetProperty(ref _outControlCustomerModel, value); }
        public bool PopSelf { get; set; }

        public override long CustomerId => _customerId;

        /// <summary>
        /// Returns 0 when no terminal detail is loaded or the detail is not a CustomerBaseInfo.
        /// </summary>
        public override long StandardCustomerId => (this.CustomerDetail as CustomerBaseInfo)?.StandardCustomerId ?? 0;

        /// <summary>
        /// Built anew on each read from the current CustomerId, so every sync uses the id as it
        /// stands at that moment.
        /// </summary>
        private DataTransferQueryDto DownloadCondition => new DataTransferQueryDto
        {
            CustomerIds = new List<long>
            {
                CustomerId,
            },
        };

        public string DistributorName
        {
            get => _distributorName;
            set => SetProperty(ref _distributorName, value);
        }

        public bool AllowEditCustomer => true;

        /// <summary>
        /// A repeated value is ignored. A new value refills the visible items from the cached
        /// BusinessItemCollection without a server call.
        /// </summary>
        public BusinessItemType BusinessItemType
        {
            get => _businessItemType;
            set
            {
                if (value == _businessItemType)
                {
                    return;
                }

                SetProperty(ref _businessItemType, value);
                SwitchBusinessItems(value);
            }
        }

        public FunctionalAuthHelper FunctionalAuthHelper => FunctionalAuthHelper.Instance;

        public string CustTypeName
        {
            get => _custTypeName;
            set => SetProperty(ref _custTypeName, value);
        }

        public string Code
        {
            get => _code;
            set => SetProperty(ref _code, value);
        }

        public override string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        public string CodeLabel
        {
            get => _codeLabel;
            set => SetProperty(ref _codeLabel, value);
        }

        public string BranchName
        {
            get => _branchName;
            set => SetProperty(ref _branchName, value);
        }

        public string ContactTel
        {
            get => _contactTel;
            set => SetProperty(ref _contactTel, value);
        }

        private SignInQueryRetDto GlobalLastSignInfo { get; set; }

        private int SignInSelectionIndex { get; set; }

        private int SignOutSelectionIndex { get; set; }

        /// <summary>
        /// Raises no change notification of its own. It recomputes the markers of the sign-in entry
        /// (signed in today) and sign-out entry (signed out today), so a null value clears both.
        /// </summary>
        public SignInQueryRetDto CustomerSignInfo
        {
            get => _customerSignInInfo;
            set
            {
                _customerSignInInfo = value;

                SelectionList.ItemAt(SignInSelectionIndex, item => item.IsPostVisible = CheckIsCustomerSignIn());
                SelectionList.ItemAt(SignOutSelectionIndex, item => item.IsPostVisible = CheckIsCustomerSignOut());
            }
        }

        public int VisitCount
        {
            get => _visitCount;
            set => SetProperty(ref _visitCount, value);
        }

        public bool IsDetailGranted => FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Goods.List.Info.Function.EditDetail);

        public bool IsStisticsGranted => FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Goods.List.Info.Function.Statistic);

        public bool IsBusinessItemGranted => FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Goods.List.Info.Function.BusinessItem);

        public bool IsVisitRecordGranted => FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Goods.List.Info.Function.VisitRecord);

        public List<DateTime> VisitDates
        {
            get => _visitDates;
            set => SetProperty(ref _visitDates, value);
        }

        /// <summary>
        /// For a terminal customer this holds only its own id. For a standard customer it holds the
        /// linked terminal ids from StandardCustomerDetail.CustomerList, which can be empty.
        /// </summary>
        public long[] CustIds { get; set; }

        public bool IsLoadingData
        {
            get => _isLoadingData;
            set => SetProperty(ref _isLoadingData, value);
        }

        public bool IsVisitRunning
        {
            get => _isVisitRunning;
            set => SetProperty(ref _isVisitRunning, value);
        }

        /// <summary>
        /// The value must not be null, as its members are read straight away. The setter copies the
        /// display fields, rebuilds the address, distance and photos, and may add the activation
        /// entry or send an approval-state event.
        /// </summary>
        public CustomerCpDto CustomerDetail
        {
            get => _detail;
            set
            {
                // The activation entry is offered only when the global employee flag, a terminal
                // customer type and the activation permission are all present, and the detail is
                // not already flagged as from that source.
                if (GlobalInfoHelper.Instance.IsZalnotixEmployee &&
                    BusinessCustomerType == BusinessCustomerType.CpCustomer &&
                    FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Goods.List.Info.Function.ActivateZalnotix) &&
                    !value.IsFromZalnotix)
                {
                    // Guards against a second activation entry, since this setter runs again after
                    // every detail reload or edit.
                    if (!SelectionList.Any(selection => selection.GetType().IsAssignableFrom(typeof(CpActivateZalnotix))))
                    {
                        SelectionList.Add(new CpActivateZalnotix(this));
                    }
                }

                // An event goes out only when a previous detail was loaded and its status differs;
                // the first load never sends one.
                if (_detail != null && _detail.Status != value.Status)
                {
                    SyncLite.Instance.SendEvent(new CustomerApprovalStateChangAction(value.Id, value.Status));
                }

                _detail = value;

                ContactTel = value.Telephone;
                // Joins type and channel names with a space, for example "Retail" and "Chain" give
                // "Retail Chain". A null part leaves only the space.
                CustTypeName = value.CustTypeName + " " + value.CustChannelTypeName;
                Code = value.Code;
                BranchName = value.BranchName;
                Name = value.Name;

                ChangeAddress(value);

                Photos.Clear();
                if (value.CustomerPhotos != null)
                {
                    // Photos hold local file paths. HandleImageDownloaded rebinds the list when
                    // one of these files arrives.
                    Photos.AddRange(value.CustomerPhotos.Select(photo => photo.GetLocalPhotoPath()).ToList());
                }
            }
        }

        /// <summary>
        /// The value and its CustomerList must not be null. Setting it also replaces CustIds with
        /// the linked terminal ids, which the order entries and the statistics and timeline queries
        /// then use.
        /// </summary>
        public StandardCustomerDetailDto StandardCustomerDetail
        {
            get => _stDetail;
            set
            {
                _stDetail = value;

                CustTypeName = value.StandardCustomerChannel + " " + value.StandardCustomerType;
                Code = value.StandardCustomerCode;
                Name = value.StandardCustomerName;

                ChangeAddress(null, value);

                Photos.Clear();
                if (value.PhotoList != null)
                {
                    Photos.AddRange(value.PhotoList.Select(photo => photo.GetLocalPhotoPath()).ToList());
                }

                CustIds = value.CustomerList.Select(t => t.CustomerId).ToArray();
            }
        }

        public AddressInfo AddressInfo
        {
            get => _addressInfo;
            set => SetProperty(ref _addressInfo, value);
        }

        public LocalCustomerStatisticsInfo StatisticsInfo
        {
            get => _statisticsInfo;
            set => SetProperty(ref _statisticsInfo, value);
        }

        /// <summary>
        /// SetProperty is reached only on a real change, and HandlePropertyChanged then reloads or
        /// filters the timeline for the new date.
        /// </summary>
        public DateTime SelectDate
        {
            get => _selectDate;
            set
            {
                if (_selectDate == value)
                {
                    return;
                }

                SetProperty(ref _selectDate, value);
            }
        }

        /// <summary>
        /// Whether a local copy of the detail exists. It is passed in by Initialize and set to true
        /// after a successful remote sync, and it decides between silent and visible failure
        /// handling in LoadRemoteDataAsync.
        /// </summary>
        private bool IsDataDownloaded { get; set; }

        public string DistanceInfo
        {

            get => _distanceInfo;
            set => SetProperty(ref _distanceInfo, value);
        }

        public bool ShowNaviIcon
        {
            get => _showNavi;
            set => SetProperty(ref _showNavi, value);
        }

        /// <summary>
        /// A change triggers a timeline load for the first day of the new month, once both Year and
        /// Month pass the checks in HandlePropertyChanged.
        /// </summary>
        public int Year
        {
            get => _year;
            set => SetPropertyIfDifferent(ref _year, value);
        }

        public int Month
        {
            get => _month;
            set => SetPropertyIfDifferent(ref _month, value);
        }

        public bool ShowCreateSubsidiaryButton => true;

        public bool HideMenus => false;

        private CustomerBusinessItemCollectionDto BusinessItemCollection { get; set; }

        private List<CustomerBusinessItemDto> OriginalBusinessItems { get; set; }

        public bool HasMoreBusinessItems
        {
            get => _hasMoreBusinessItems;
            set => SetProperty(ref _hasMoreBusinessItems, value);
        }

        private bool IsSubsidiaryCreating { get; set; }

        /// <summary>
        /// Each read creates a new Command, but the handlers are method groups. OnUnBindCommand
        /// therefore removes the same delegates, while binding twice without unbinding subscribes
        /// twice.
        /// </summary>
        public ICommand OnBindCommand => new Command(() =>
        {
            EventBus.Current.SignSucceed += OnSignSucceed;
            ImageDownloadQueue.Instance.Dequeued += HandleImageDownloaded;
        });

        public ICommand OnUnBindCommand => new Command(() =>
        {
            EventBus.Current.SignSucceed -= OnSignSucceed;
            ImageDownloadQueue.Instance.Dequeued -= HandleImageDownloaded;
        });

        public bool IsTerminalCustomer => BusinessCustomerType == BusinessCustomerType.CpCustomer;

        public bool IsStandardCustomer => BusinessCustomerType == BusinessCustomerType.CpBshopCustomer;

        /// <summary>
        /// Depends on the collection contents, so SwitchBusinessItems raises its change by hand.
        /// </summary>
        public bool IsBusinessItemEmpty => IsBusinessItemGranted && !BusinessItemsSource.Any();

        public ICommand SwitchBusinessItemCommand => new Command<BusinessItemType>(type =>
        {
            BusinessItemType = type;
        });

        /// <summary>
        /// Appends up to three more items from the full list. For example, with 8 items and 3
        /// shown, the first call shows 6 with more left and the second shows all 8 with
        /// HasMoreBusinessItems false.
        /// </summary>
        public ICommand LoadMoreBusinessItemsCommand => new Command(() =>
        {
            if (OriginalBusinessItems.Count > BusinessItemsSource.Count)
            {
                var items = OriginalBusinessItems.Skip(BusinessItemsSource.Count);

                items = items.Count() > 3
                    ? items.Take(3)
                    : items;

                BusinessItemsSource.AddRange(items);
            }

            HasMoreBusinessItems = OriginalBusinessItems.Count > BusinessItemsSource.Count;
        });

        /// <summary>
        /// Leaving while signed in today but not signed out only shows a toast; the page is popped
        /// either way.
        /// </summary>
        public override ICommand BackCommand => new Command(async () =>
        {
            if (CheckIsCustomerSignIn() && !CheckIsCustomerSignOut())
            {
                var content = Name + "还未结束拜访";

                DialogService.Toast(content);
            }

            await NavigationHelper.PopPageAsync(true, this);
        });

        /// <summary>
        /// ShowNaviIcon is false when the customer's coordinates are both 0. Otherwise the map
        /// service asks this object, through SelectNavi, which navigation app to use.
        /// </summary>
        public ICommand NaviCommand => new Command(() =>
        {
            if (!ShowNaviIcon)
            {
                DialogService.Toast(Resource.LocationInfoEmpty);
                return;
            }

            MapService.SelectNavi(AddressInfo, this);
        });

        public ICommand CallTelephoneCommand => new Command(() =>
        {
            if (!string.IsNullOrEmpty(ContactTel))
            {
                PhoneDialer.Open(ContactTel);
            }
        });

        /// <summary>
        /// The edit page depends on BusinessCustomerType. Any other type throws inside the page
        /// factory passed to PushPageAsync.
        /// </summary>
        public ICommand EditCustomerCommand => new AsyncCommand(async () =>
        {
            await NavigationHelper.PushPageAsync(() =>
            {
                Page page;
                switch (BusinessCustomerType)
                {
                    case BusinessCustomerType.CpCustomer:
                        // After a save the edit page closes and the detail reads the customer again.
                        page = new Views.Customer.Cp.Edit(null, _customerId, completeAction: async _ =>
                        {
                            await NavigationHelper.PopPageAsync();
                            RequestCustomerDetailData(null);
                        });
                        break;
                    case BusinessCustomerType.CpBshopCustomer:
                        page = new Views.Customer.Std.Edit(_customerId);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                return page;
            });
        });

        /// <summary>
        /// The argument must be one of the strings in Photos; a path not in the list gives index -1
        /// to the carousel.
        /// </summary>
        public ICommand PreviewPhotoCommand => new Command(async args =>
        {
            if (!(args is string path))
            {
                return;
            }

            var index = Photos.IndexOf(path);

            await NavigationHelper.PushPageAsync(() => new CarouselImagePage(Photos, index));
        });

        private bool _refreshing;

        public bool Refreshing
        {
            get => _refreshing;
            set => SetProperty(ref _refreshing, value);
        }

        /// <summary>
        /// Remote loading starts only when the device reports internet access. LoadRemoteDataAsync
        /// is fire-and-forget, so Refreshing is cleared without waiting for it.
        /// </summary>
        public ICommand RefreshCommand => new Command(() =>
        {
            Refreshing = true;

            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                LoadRemoteDataAsync();
            }

            Refreshing = false;
        });

        public ICommand CalendarSwipedCommand => new Command<Tuple<int, int, int>>(args =>
        {
        });

        /// <summary>
        /// Runs inside Proxy.GuardAsync, and any exception pops the page. The order matters: the id
        /// is resolved first, the selections are created and indexed next, SelectDate and
        /// BusinessItemType are set before any data exists, and RequestDetailData comes last.
        /// </summary>
        public async void Initialize(ID id, bool isDownloaded, BusinessCustomerType customerType = default, bool fromEdit = false)
        {
            await Proxy.GuardAsync(async () =>
            {
                // 转最新id
                id = await id.GetLatestIdAsync(OfflineModule.Customer);

                IsDataDownloaded = isDownloaded;
                BusinessCustomerType = customerType;

                // Only the label text for the code field differs between the two customer types.
                CodeLabel = customerType == BusinessCustomerType.CpCustomer ? "客户代码: " : "标准客户代码: ";

                _customerId = id;
                // Starts with the customer's own id. For a standard customer,
                // RequestCustomerDetailData replaces it with the linked terminal ids once the
                // detail arrives.
                CustIds = new[] { _customerId.Id };
                _employeeId = PreferenceService.EmployeeId;

                // Read only to learn IsShop, which decides between the coupon entry and the
                // QR-code entry further down.
                var entity = await LocalDataService.GetAsync<CustomerEntity>(CustomerId);

                var beginVisit = new BeginVisit
                {
                    GotoBeginVisit = GotoSignInPage
                };

                var endVisit = new EndVisit
                {
                    GotoEndVisit = GotoSignOutPage
                };

                // Opens the third-party fast order flow through GotoSedoOrderCreatePageAsync. For
                // standard customers, RequestCustomerDetailData later retargets _customerId to the
                // first linked terminal.
                _cpFastPlaceOrder = new CpFastPlaceOrder(this, customerType)
                {
                    Action = async () =>
                    {
                        GotoSedoOrderCreatePageAsync(OrderTypeEnum.ThirdPartyFastOrder);
                    }
                };

                _cpFastPlaceOrder._customerId = _customerId;

                // Always created with the terminal type. For standard customers its target id is
                // set later from the linked terminals.
                _cpSaleOrder = new CpSaleOrder(_customerId, BusinessCustomerType.CpCustomer)
                {
                    cpParent = this,
                    Action = GotoSaleOrderCreatePageAsync
                };

                _orderManage = new CpOrderManage(_customerId)
                {
                    cpParent = this,
                };

                // Group users get no fast order, normal order or van-sale entry, even when they
                // hold the permission.
                if (FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Goods.List.Info.Function.FastBill) &&
                    !PreferenceService.IsGroupUser)
                {
                    SelectionList.Add(_cpFastPlaceOrder);
                }

                if (FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Goods.List.Info.Function.CreateOrder) &&
                    !PreferenceService.IsGroupUser)
                {
                    SelectionList.Add(_cpSaleOrder);
                }

                if (FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Goods.List.Info.Function.OrderManage))
                {
                    SelectionList.Add(_orderManage);
                }

                if (FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Goods.List.Info.Function.SignIn))
                {
                    SelectionList.Add(beginVisit);

                    // The saved index is the entry's position at this moment. Entries inserted
                    // before it later would send the visibility updates to the wrong item, while
                    // appended ones, such as the activation entry, are harmless.
                    SignInSelectionIndex = SelectionList.IndexOf(beginVisit);
                }

                if (FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Goods.List.Info.Function.SignOut))
                {
                    SelectionList.Add(endVisit);

                    SignOutSelectionIndex = SelectionList.IndexOf(endVisit);
                }

                if (FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Goods.List.Info.Function.FillActive))
                {
                    _cpPromotionActivity = new CpPromotionActivity(this);
                    SelectionList.Add(_cpPromotionActivity);
                }

                if (FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Goods.List.Info.Function.InfoCollection))
                {
                    _cpInfoCollect = new CpInfoCollect(this)
                    {
                        Action = GotoInformationCollectionPageAsync
                    };
                    SelectionList.Add(_cpInfoCollect);
                }

                if (FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Goods.List.Info.Function.VansaleSedo) &&
                    !PreferenceService.IsGroupUser)
                {
                    SelectionList.Add(new CpVanOrder(_customerId)
                    {
                        Action = async () => { await GotoSedoOrderCreatePageAsync(OrderTypeEnum.ThirdPartySedo); }
                    });
                }

                // Shops get the coupon entry and not the QR-code entry. Non-shops, and customers
                // with no local entity, get the QR code and not the coupon.
                if (FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Goods.List.Info.Function.IssueCoupon) && entity?.IsShop == true)
                {
                    _couponSelection = new CustomerCouponSelection(this);
                    SelectionList.Add(_couponSelection);
                }
                if (FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Goods.List.Info.Function.ShopQRCode))
                {
                    if (entity?.IsShop != true)
                    {
                        var selection = new ShopQRCode()
                        {
                            Action = GoToQrCodePage
                        };
                        SelectionList.Add(selection);
                    }
                }

                Week = 1;

                var today = DateTime.Today;

                // Uses DateTime.Today, so the time parts are zero, which matches the date-only
                // comparison with timeline entries. The SelectDate change handler fires here, but
                // RequestVisitInfo returns at once because no detail is loaded yet.
                SelectDate = new DateTime(today.Year, today.Month, today.Day, today.Hour, today.Minute, today.Second,
                    DateTimeKind.Unspecified);

                // If the type changes, the setter refills from BusinessItemCollection, which is
                // still null here, so the list starts empty until RequestBusinessItemsAsync
                // completes.
                BusinessItemType = BusinessItemType.LastTime;

                RequestDetailData(fromEdit);
            }, async exception =>
            {
                await NavigationHelper.PopPageAsync();
            });
        }

        /// <summary>
        /// For a date of today or later the month is fetched again; for past dates only the cached
        /// month timeline is filtered. A Year or Month change loads the timeline from day 1 of that
        /// month, and is skipped while Year is 2000 or less or Month is 0.
        /// </summary>
        void HandlePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            switch (args.PropertyName)
            {
                case nameof(SelectDate):
                    RequestVisitInfo(SelectDate, SelectDate >= DateTime.Today);
                    break;
                case nameof(Year):
                case nameof(Month):
                    if (Year > 2000 && Month > 0)
                    {
                        RequestVisitInfo(new DateTime(Year, Month, 1));
                    }

                    break;
            }
        }

        /// <summary>
        /// Item2 of the event tuple is the file name. The list is rebound only when one of the
        /// shown paths contains it, so unrelated downloads cause no redraw.
        /// </summary>
        void HandleImageDownloaded(object sender, Tuple<string, string> args)
        {
            if (Photos.Count == 0)
            {
                return;
            }

            var filename = args.Item2;

            // The photo list is rebound only when a path contains the downloaded file name.
            // This redraws the images now present on disk.
            if (!Photos.Any(t => t.Contains(filename)))
            {
                return;
            }

            // The snapshot is taken before switching to the main thread, and ReplaceRange with the
            // same paths then makes the view reload the images.
            var items = Photos.ToList();

            Device.BeginInvokeOnMainThread(() =>
            {
                Photos.ReplaceRange(items);
            });
        }

        /// <summary>
        /// Async void event handler. The id is refreshed before the comparison, so an event
        /// carrying the current id for this customer matches.
        /// </summary>
        private async void OnSignSucceed(object sender, SignInArg arg)
        {
            Logger.Info("签到成功：{Id}", arg.CustomerId);

            _customerId = await _customerId.GetLatestIdAsync(OfflineModule.Customer);

            if (arg.CustomerId != CustomerId)
            {
                return;
            }

            // Records this customer as the last one signed into. SignOutCallback clears that
            // record again.
            CustomerSignService.Instance.SetLastSignInCustomer(_customerId);

            // Shows the sign-in marker and hides the sign-out marker at once, before the server
            // query below confirms the state.
            SelectionList.ItemAt(SignInSelectionIndex, item => item.IsPostVisible = true);
            SelectionList.ItemAt(SignOutSelectionIndex, item => item.IsPostVisible = false);

            // A provisional record with the event's sign-in key keeps JumpToSignOutPage and the
            // information-collection flow working until RequestCustomerSignInfo replaces it.
            if (CustomerSignInfo == null)
            {
                CustomerSignInfo = new SignInQueryRetDto
                {
                    CustId = CustomerId,
                    SignInTime = DateTime.Now,
                    SignInKey = arg.SignInKey
                };
            }

            RequestCustomerSignInfo();
        }

        /// <summary>
        /// Acts only on a successful auto sign-out of this customer. Setting SignOutTime on the
        /// existing object does not run the CustomerSignInfo setter, so the sign-out marker is set
        /// here by hand.
        /// </summary>
        private void CustomerAutoSignOutStateChanged(long customerId, CustomerAutoSignOutState state)
        {
            if (_customerId != customerId || state != CustomerAutoSignOutState.SUCCESS)
            {
                return;
            }

            if (CustomerSignInfo != null)
            {
                CustomerSignInfo.SignOutTime = DateTime.Now;
                SelectionList.ItemAt(SignOutSelectionIndex, item => item.IsPostVisible = true);
            }

            // The global last-visit record is also stamped, so it shows this customer as signed
            // out now.
            if (GlobalLastSignInfo != null)
            {
                GlobalLastSignInfo.CustId = customerId;
                GlobalLastSignInfo.SignOutTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Must be balanced by CancelActivities, which removes this handler again; calling
        /// PageAdded twice subscribes twice.
        /// </summary>
        public void PageAdded()
        {
            CustomerSignService.Instance.CustomerAutoSignOutStateChanged += CustomerAutoSignOutStateChanged;
        }

        /// <summary>
        /// Example paths: with a local copy and internet, only the summary is queried locally and
        /// the full query runs after the remote sync. With a local copy and no internet, the full
        /// query runs locally and the remote step exits quietly. Without a local copy, only the
        /// remote sync runs, and its failure pops the page. From the edit page, only the local full
        /// query runs.
        /// </summary>
        private void RequestDetailData(bool fromEdit)
        {
            StartLocation();

            if (IsDataDownloaded)
            {
                QueryInner(!fromEdit && Connectivity.NetworkAccess == NetworkAccess.Internet);
            }

            if (!fromEdit)
            {
                LoadRemoteDataAsync(() => NavigationHelper.PopPageAsync());
            }
        }


        /// <summary>
        /// 本地查询
        /// </summary>
        private void QueryInner(bool onlySummary = false)
        {
            // The detail is loaded first because every later request reads CustomerDetail,
            // StandardCustomerDetail or CustIds. A selection whose Loading flag is set is skipped,
            // since its own sync requests the count when it finishes.
            RequestCustomerDetailData(completedAction: () =>
            {
                RequestBusinessItemsAsync();
                RequestGlobalCustomerSignInfo();
                RequestCustomerSignInfo();
                RequestCustomerStatisticsInfo();

                if (_cpInfoCollect != null && !_cpInfoCollect.Loading)
                {
                    RequestInfoCollectionCount(result =>
                    {
                        _cpInfoCollect.UnreadCount = result;
                    });
                }

                if (_cpPromotionActivity != null && !_cpPromotionActivity.Loading)
                {
                    // 进行中的活动
                    RequestUnderwayActivityCount();
                }

                if (_couponSelection != null && !_couponSelection.Loading)
                {
                    GetCouponCountAsync(result =>
                    {
                        _couponSelection.UnreadCount = result;
                    });
                }

                // The summary path stops here, leaving the timeline, missing-customer and SKU
                // requests to the QueryInner call that follows a remote sync.
                if (onlySummary)
                {
                    return;
                }

                // The "VisitInfoLoaded" message is sent with this view model as sender after the
                // month's timeline request ends. An early return in RequestVisitInfo means no
                // message is sent.
                RequestVisitInfo(new DateTime(Year, Month, 1), finalAction: () =>
                {
                    Xamarin.Forms.MessagingCenter.Instance.Send(this, "VisitInfoLoaded");
                });

                RequestMissCustomerInfo();
                RequestSkuInfo();
            }, failureAction: exception =>
            {
                DialogService.Toast(GetMessageForHttpException(exception));
            });
        }

        /// <summary>
        /// 从服务器获取详情
        /// </summary>
        private async void LoadRemoteDataAsync(Func<Task> failureAction = null)
        {
            // Async void, so callers continue at once. Success marks the data as downloaded and
            // runs the full local query, and the activity, order and sale-standard syncs then
            // start. Those three also start after a cancellation, an authentication error, or a
            // declined retry, but not after an accepted retry or an error when local data exists,
            // both of which return.
            try
            {
                // Offline with a local copy the method returns silently, because RequestDetailData
                // already queried local data. Offline without one, it alerts and runs
                // failureAction, which pops the page when called from RequestDetailData.
                if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                {
                    // 不可用，本地查询
                    if (IsDataDownloaded)
                    {
                        return;
                    }

                    await DialogService.AlertAsync("你当前无网络连接，请检查网络后再试");
                    failureAction?.Invoke();

                    return;
                }

                // The spinner is shown only when there is nothing local to display meanwhile.
                IsLoadingData = !IsDataDownloaded;

                // One detail sync for the current customer. The verification predicate is false
                // for ids from 1900000000 up to, but not including, 2000000000, for example
                // 1950000000. What the processor does with false is left to VerificationProcessor.
                // The post processor announces a finished CpDetail sync for this customer.
                await SyncLite.Instance.Load()
                              .ZipManager(
                                  new MultiSyncManager.Builder()
                                      .AddSyncManager(new SyncDownCpCustomerDetailManager(DownloadCondition))
                                      .Build())
                              .BeforeProcessor(new VerificationProcessor(() =>
                              {
                                  return _customerId < 1900000000L || _customerId >= 2000000000L;
                              }))
                              .PostProcessor(new SendSyncCompletedPostProcessor(SyncType.CpDetail, CustomerId))
                              .LoadAsync();

                IsDataDownloaded = true;

                QueryInner();
            }
            catch (TaskCanceledException exception)
            {
                Logger.Warn(exception, "操作被取消{Message}", exception.Message);
                failureAction?.Invoke();
            }
            catch (AuthenticationException)
            {
            }
            catch (Exception exception)
            {
                exception.Track();

                if (!IsDataDownloaded)
                {
                    // Retrying calls this method again with the same failureAction, so each
                    // further failure asks again. The return keeps this call from starting the
                    // follow-up syncs twice.
                    if (await DialogService.ConfirmAsync("下载客户详情失败", null, "重试", "取消"))
                    {
                        LoadRemoteDataAsync(failureAction);
                        return;
                    }
                    else
                    {
                        failureAction?.Invoke();
                    }
                }
                else
                {
                    return;
                }
            }
            finally
            {
                // Also runs on the early offline returns inside the try, so the spinner is always
                // cleared.
                IsLoadingData = false;
            }

            // These three are started without awaiting, and each checks its own permission and
            // selection.
            LoadActivityRemoteDataAsync();
            LoadOtherSellingDataAsync();
            LoadSaleStandardRemoteDataAsync();
        }

        /// <summary>
        /// Refreshes order data only with the OrderManage permission; errors go to an empty
        /// handler.
        /// </summary>
        private async Task LoadOtherSellingDataAsync()
        {
            if (!FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Goods.List.Info.Function.OrderManage))
            {
                return;
            }

            await SyncLite.Instance.Load()
                .ZipManager(new SyncOrderManager(DownloadCondition))
                .DoOnError(
                    error => { }).LoadAsync();
        }

        /// <summary>
        /// Loading stays true during the sync so that QueryInner skips the count, and the count is
        /// fetched once the sync ends.
        /// </summary>
        private async Task LoadActivityRemoteDataAsync()
        {
            if (!FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Goods.List.Info.Function.FillActive) || _cpPromotionActivity is null)
            {
                return;
            }

            _cpPromotionActivity.Loading = true;

            await SyncLite.Instance.Load()
                          .ZipManager(new SyncDownActivitiesDataManager(DownloadCondition))
                          .DoOnError(
                              error => { })
                          .PostProcessor(new SendSyncCompletedPostProcessor(SyncType.Activity))
                          .LoadAsync();

            _cpPromotionActivity.Loading = false;

            if (_cpPromotionActivity != null)
            {
                //获取当前客户进行中活动数
                RequestUnderwayActivityCount();
            }
        }

        /// <summary>
        /// Same pattern as the activity sync: Loading is set during the sync and cleared on success
        /// or exception, and the info-collection count is refreshed only on success.
        /// </summary>
        private async Task LoadSaleStandardRemoteDataAsync()
        {
            if (!FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Goods.List.Info.Function.InfoCollection) || _cpInfoCollect is null)
            {
                return;
            }

            _cpInfoCollect.Loading = true;

            try
            {
                await SyncLite.Instance.Load()
                              .ZipManager(new SyncDownSaleStandardManager(DownloadCondition))
                              .DoOnError(
                                  error =>
                                  {
                                      error.Track();
                                  })
                              .LoadAsync();

                _cpInfoCollect.Loading = false;

                if (_cpInfoCollect != null)
                {
                    RequestInfoCollectionCount(result =>
                    {
                        _cpInfoCollect.UnreadCount = result;
                    });
                }
            }
            catch (Exception exception)
            {
                exception.Track();
                _cpInfoCollect.Loading = false;
            }
        }

        /// <summary>
        /// Asks CustomerService for the terminal ids linked to this customer and syncs their
        /// details in one transaction.
        /// </summary>
        private async Task LoadRelatedTerminalCustomersAsync()
        {
            var customerIds = await CustomerService.GetTerminalIdsAsync(CustomerId);
            var syncTransaction = SyncLite.Instance.Load()
                                          .ZipManager(
                                              new MultiSyncManager.Builder()
                                                  .AddSyncManager(new SyncDownCpCustomerDetailManager(new DataTransferQueryDto()
                                                  {
                                                      CustomerIds = customerIds
                                                  }))
                                                  .Build());
            await syncTransaction.LoadAsync();
        }

        /// <summary>
        /// Ids above 2000000000 are queried as standard customers and all others as customers. A
        /// null result leaves the previous count in place.
        /// </summary>
        private async void RequestUnderwayActivityCount()
        {
            var custType = _customerId > 2000000000L
                ? CustOrStdCustEnum.StandardCust
                : CustOrStdCustEnum.Customer;

            var result = await SfaService.GetCustActivityAsync(_customerId, custType, ActivityStatusEnum.Underway).IgnoreExceptionAsync();

            if (result is null)
            {
                return;
            }

            _cpPromotionActivity.UnreadCount = result.Count;
        }

        /// <summary>
        /// Ids above 2000000000 use their own value; others use the linked standard customer id
        /// from the loaded detail. Returns 0 without a call when there is no such id or no
        /// info-collection entry.
        /// </summary>
        protected override async Task<int> RequestSaleStandardCount()
        {
            var id = _customerId > 2000000000L
                ? _customerId.Id
                : CustomerDetail?.StandardCustomerId ?? 0;

            if (id == 0 || _cpInfoCollect == null)
            {
                return 0;
            }

            return await SaleStandardService.GetSaleStandardCountAsync(id).IgnoreExceptionAsync();
        }


        /// <summary>
        /// The sign-out flow shows its prompt when this returns true. Any exception counts as
        /// false, so a failed check never blocks signing out.
        /// </summary>
        private async Task<bool> RequestSaleStandardIsFilled()
        {
            // Below the 2000000000 threshold this reads the linked standard customer id from
            // CustomerDetail, or 0 when that detail is not loaded.
            var id = _customerId > 2000000000L
                ? _customerId.Id
                : CustomerDetail?.StandardCustomerId ?? 0;

            try
            {
                // Passes an empty key when there is no sign-in record for today.
                return await SaleStandardService.AuthSaleStandardSubmitAsync(id, CustomerSignInfo?.SignInKey ?? "");
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Async void, so callers go on before the detail arrives; dependent work must run in
        /// completedAction, which is called only on success. An authentication error calls neither
        /// callback.
        /// </summary>
        private async void RequestCustomerDetailData(Action completedAction, Action<Exception> failureAction = null)
        {
            try
            {
                if (BusinessCustomerType == BusinessCustomerType.CpBshopCustomer)
                {
                    var detail = await CustomerService.GetStandardCustomerAsync(_customerId);

                    StandardCustomerDetail = detail;

                    // The order entries target the first linked terminal, or nothing when the
                    // standard customer has no linked terminals. CustIds was refreshed by the
                    // StandardCustomerDetail setter just above.
                    _cpFastPlaceOrder._customerId = detail.CustomerList.Count > 0
                        ? CustIds[0]
                        : (long?)null;
                    _cpSaleOrder._customerId = detail.CustomerList.Count > 0
                        ? CustIds[0]
                        : (long?)null;
                    _orderManage.subCustIds = CustIds.ToList();

                    // For example, two linked terminals give the standard type, while none falls
                    // back to the terminal type.
                    _orderManage._customerType =
                        _orderManage.subCustIds.Count > 0
                            ? BusinessCustomerType.CpBshopCustomer
                            : BusinessCustomerType.CpCustomer;
                }
                else
                {
                    // 转最新id
                    _customerId = await _customerId.GetLatestIdAsync(OfflineModule.Customer);

                    var detail = await CustomerService.GetCpCustomerAsync(_customerId);

                    // The setter does the work: display fields, address, distance, photos, the
                    // activation entry and the approval-state event.
                    CustomerDetail = detail;
                }

                completedAction?.Invoke();
            }
            catch (AuthenticationException)
            {
            }
            catch (Exception exception)
            {
                failureAction?.Invoke(exception);
            }
        }

        /// <summary>
        /// Checks run in order: permission, loaded detail, open visits at other customers, then an
        /// open visit here. Only when all pass is the sign-in page pushed.
        /// </summary>
        private async void GotoSignInPage()
        {
            if (!CanVisit())
            {
                DialogService.Toast(Resource.NoAuthTodo);

                return;
            }

            if (CustomerDetail == null && IsTerminalCustomer)
            {
                return;
            }

            if (StandardCustomerDetail == null && IsStandardCustomer)
            {
                return;
            }

            // 全局检查是否有未签退记录
            var allowMultipleCustSignIn = await CheckMultipleCustSignInAsync();

            SignInQueryRetDto hasNotSignInInfo = null;

            // When several simultaneous visits are allowed, only customers whose channel code
            // equals "17678" are checked, and only against open visits of that channel. When they
            // are not allowed, open visits in every channel block sign-in.
            if (allowMultipleCustSignIn)
            {
                var channelCode = CustomerDetail?.CustChannelTypeCode ?? StandardCustomerDetail?.StandardCustomerChannelCode;

                if (channelCode == "17678")
                {
                    var (globalState, notSignOutItems) = await CheckAllowSignInForGlobal("17678");

                    if (!globalState)
                    {
                        // The list is non-null whenever the state is false, and the first open
                        // visit is the one reported.
                        hasNotSignInInfo = notSignOutItems.First();
                    }
                }
            }
            else
            {
                var (globalState, notSignOutItems) = await CheckAllowSignInForGlobal();

                if (!globalState)
                {
                    hasNotSignInInfo = notSignOutItems.First();
                }
            }

            if (hasNotSignInInfo != null)
            {
                // 是否去签退
                var confirm = await DialogService.ConfirmAsync($"客户\"{hasNotSignInInfo.CustName}\"还未签退，现在去签退？", "无法签到", "是", "否");

                if (confirm)
                {
                    // A failed lookup simply ends the flow. Otherwise that customer's detail page
                    // opens, typed as a standard customer when its channel is Bshop.
                    var customerItemDto = await CustomerService.QueryCpCustomerItemByIdAsync(hasNotSignInInfo.CustId).IgnoreExceptionAsync();

                    if (customerItemDto is null)
                    {
                        return;
                    }

                    await NavigationHelper.PushPageAsync(new Views.Customer.Cp.ConsumerGoodsCustomerDetailPage(customerItemDto.Id,
                        customerItemDto.IsDetailDownloaded, null,
                        customerItemDto.CustChannelTypeId == CpChannelType.Bshop
                            ? BusinessCustomerType.CpBshopCustomer
                            : BusinessCustomerType.CpCustomer, true, false));
                }

                return;
            }

            // Blocks a second sign-in for this customer on the same day while no sign-out has been
            // recorded.
            if (CustomerSignInfo != null && CheckIsCustomerSignIn() && !CheckIsCustomerSignOut())
            {
                DialogService.Toast(Resource.Already_SignIn);

                return;
            }

            await NavigationHelper.PushPageAsync(() =>
                new SignInPage(IsTerminalCustomer ? CustomerDetail : (IBusinessCustomerDto)StandardCustomerDetail, BusinessCustomerType));
        }

        /// <summary>
        /// Needs a loaded detail and an open visit today, meaning signed in and not yet out. For
        /// channel "17678", a true result from RequestSaleStandardIsFilled inserts a prompt that
        /// can either continue to sign-out or open information collection.
        /// </summary>
        private async void GotoSignOutPage()
        {
            if (CustomerDetail == null && IsTerminalCustomer)
            {
                return;
            }

            if (StandardCustomerDetail == null && IsStandardCustomer)
            {
                return;
            }

            if (CheckIsCustomerSignIn() && !CheckIsCustomerSignOut())
            {
                var channelCode = CustomerDetail?.CustChannelTypeCode ??
                                  StandardCustomerDetail?.StandardCustomerChannelCode;

                if (channelCode == "17678" && await RequestSaleStandardIsFilled())
                {
                    var alertView = new AlertMessagePage("提示", "未提交销售标准填写，是否继续签退？", false);
                    alertView.SetCancelButtonTitle("去填写", "1b766c");
                    alertView.SetCommitButtonTitle("是");

                    // The prompt is hidden before the sign-out page is pushed, so it does not stay
                    // above the new page.
                    alertView.CommitCallback = async () =>
                    {
                        await alertView.HideAsync();
                        await JumpToSignOutPage();
                    };

                    alertView.CancelCallback = async () =>
                    {
                        await GotoInformationCollectionPageAsync();
                    };

                    await alertView.ShowAsync();

                    return;
                }

                await JumpToSignOutPage();
            }
            else
            {
                DialogService.Toast(Resource.Please_SignInFirst);
            }
        }

        /// <summary>
        /// Reached only after CheckIsCustomerSignIn has passed, which guarantees CustomerSignInfo
        /// is set. A missing sign-in time falls back to now, and the last argument is the reverse
        /// of PopSelf.
        /// </summary>
        private async Task JumpToSignOutPage()
        {
            await NavigationHelper.PushPageAsync(() => new SignOutPage(IsTerminalCustomer ? CustomerDetail : (IBusinessCustomerDto)StandardCustomerDetail, CustomerSignInfo.SignInTime ?? DateTime.Now,
                CustomerSignInfo.Id, BusinessCustomerType, SignOutCallback, !PopSelf));
        }

        /// <summary>
        /// With PopSelf the detail page closes first. Both markers are then shown and the server
        /// state is fetched again, which resets the markers through the CustomerSignInfo setter.
        /// </summary>
        private async void SignOutCallback()
        {
            if (PopSelf)
            {
                await NavigationHelper.PopPageAsync();
            }

            // 退出记录
            CustomerSignService.Instance.SetLastSignInCustomer();
            if (CustomerSignInfo != null)
            {
                CustomerSignInfo.SignOutTime = DateTime.Now;
            }

            SelectionList.ItemAt(SignInSelectionIndex, item => item.IsPostVisible = true);
            SelectionList.ItemAt(SignOutSelectionIndex, item => item.IsPostVisible = true);

            RequestCustomerSignInfo();
        }

        private void SendCustomerChanged()
        {
            EventBus.Current.SendCustomerChanged(CustomerId, BusinessCustomerType);
        }

        /// <summary>
        /// 全局结算客户的签到客户查询
        /// 说明：直接用customerId匹配，不涉及到签到客户和结算客户转换逻辑
        /// </summary>
        private async void RequestGlobalCustomerSignInfo(bool showDialog = true)
        {
            // Looks up the employee's last visit for any customer and keeps it in
            // GlobalLastSignInfo. The next-visit notice appears only when that visit belongs to
            // this customer, was signed out today, has notice text and showDialog is true.
            try
            {
                var responseInfo = await VisitService.GetLastVisitInfoAsync(PreferenceService.EmployeeId, null, null, BusinessLineEnum.Cp);

                GlobalLastSignInfo = responseInfo;

                if (responseInfo == null || responseInfo.CustId != _customerId)
                {
                    return;
                }

                var needShowDialog = CheckCustomerSignOut(responseInfo) && !string.IsNullOrEmpty(responseInfo.NextVisitInform) && showDialog;

                if (needShowDialog)
                {
                    // The popup is pushed on the main thread because this code runs after an
                    // await.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        var messageDialog = new AlertMessagePage(Resource.LastVisitTimeTip, responseInfo.NextVisitInform);
                        messageDialog.HideCancelButton();
                        await NavigationHelper.PushPopupAsync(messageDialog);
                    });
                }
            }
            catch (Exception exception)
            {
                exception.Track();
            }
        }

        /// <summary>
        /// Today's last visit for this employee and customer. A null result also resets both
        /// markers through the setter, and the id is refreshed both before and after the query.
        /// </summary>
        private async void RequestCustomerSignInfo()
        {
            //转最新id
            _customerId = await _customerId.GetLatestIdAsync(OfflineModule.Customer);

            var result = await VisitService
                                                           .GetLastVisitInfoAsync(_employeeId, _customerId,
                                                                 DateTime.Today, BusinessLineEnum.Cp).IgnoreExceptionAsync();

            CustomerSignInfo = result;

            _customerId = await _customerId.GetLatestIdAsync(OfflineModule.Customer);

            if (CustomerSignInfo == null)
            {
                Logger.Info("没有查询到{CustomerName}的签到信息", Name);
            }
            else
            {
                Logger.Info("查询到客户{CustomerName}的签到信息，签到{SignInTime}-签退{SignOutTime}", Name,
                    CustomerSignInfo.SignInTime,
                    CustomerSignInfo.SignOutTime);
            }
        }

        /// <summary>
        /// Skipped when offline. CustIds covers one terminal or all linked terminals, and the
        /// current tab is reapplied to the new data. Socket and HTTP errors are ignored, and other
        /// errors are tracked.
        /// </summary>
        private async void RequestBusinessItemsAsync()
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                return;
            }

            try
            {
                var collection = await CustomerService.QueryCpBusinessItemListAsync(CustIds);

                BusinessItemCollection = collection;
                SwitchBusinessItems(BusinessItemType);
            }
            catch (SocketException)
            {
            }
            catch (HttpRequestException)
            {
            }
            catch (Exception exception)
            {
                exception.Build()
                         .WithProperty("Summary", "查询交易品项")
                         .Track();
            }
        }

        /// <summary>
        /// Shows at most three items and keeps the full list for LoadMoreBusinessItemsCommand. For
        /// example, 5 items show 3 with more left, 3 items show all with none left, and a missing
        /// collection shows nothing.
        /// </summary>
        private void SwitchBusinessItems(BusinessItemType type)
        {
            if (BusinessItemsSource.Any())
            {
                BusinessItemsSource.Clear();
            }

            var items = type == BusinessItemType.LastTime
                ? BusinessItemCollection?.FirstTradeItemList
                : BusinessItemCollection?.SecondTradeItemList;

            if (items != null)
            {
                BusinessItemsSource.AddRange(items.Count <= 3
                    ? items
                    : items.Take(3));
            }

            RaisePropertyChanged(nameof(IsBusinessItemEmpty));

            HasMoreBusinessItems = items != null && items.Count > 3;
            OriginalBusinessItems = items;
        }

        /// <summary>
        /// True only when the sign-in time falls on today's local date. A sign-in from yesterday
        /// that was never closed does not count.
        /// </summary>
        public bool CheckIsCustomerSignIn()
        {
            if (CustomerSignInfo != null)
            {
                var date = CustomerSignInfo.SignInTime?.Date;

                if (date.HasValue)
                {
                    var today = DateTime.Today;

                    return date.HasValue && date == today;
                }
            }

            return false;
        }

        /// <summary>
        /// Both queries run at once. Their results are merged and reduced to one entry per CustId,
        /// and the current customer is removed. For example, A and B plus B and C give A, B and C;
        /// for customer B this leaves A and C, so the result is false with that list. With nothing
        /// left the result is true with a null list.
        /// </summary>
        private async Task<(bool state, List<SignInQueryRetDto> sources)> CheckAllowSignInForGlobal(params string[] custChannelTypeCodes)
        {
            var notSignOutItems = await Task.WhenAll(CustomerService.GetNotSignOutCustomersAsync((long)BusinessLineEnum.Cp, custChannelTypeCodes),
                VisitService.GetNotSignOutRecordsAsync((long)BusinessLineEnum.Cp, custChannelTypeCodes))
                    .ContinueWith(task => task.Result
                        .SelectMany(t => t)
                        .Distinct(new GenericEqualityComparer<SignInQueryRetDto>((x, y) => x.CustId == y.CustId, dto => dto.CustId.GetHashCode()))
                        .ToList());

            _customerId = await _customerId.GetLatestIdAsync(OfflineModule.Customer);

            notSignOutItems.RemoveAll(t => t.CustId == _customerId);

            return notSignOutItems.Count <= 0 ? (true, null) : (false, notSignOutItems);
        }

        /// <summary>
        /// Group users are always allowed several visits. For others the answer is a system
        /// parameter for the company and distributor, where the distributor comes from the terminal
        /// detail or the first linked terminal, or is 0. A missing value counts as "0", and only
        /// "1" allows.
        /// </summary>
        private async Task<bool> CheckMultipleCustSignInAsync()
        {
            if (PreferenceService.IsGroupUser)
            {
                return true;
            }

            var distributorId = CustomerDetail?.DistributorId ?? StandardCustomerDetail?.CustomerList?.FirstOrDefault()?.CustomerDistributorId;

            var result = await BaseDataService.GetSystemParametersAsync(new SysParamQueryCondition(CurrentUserCompanyId,
                distributorId.GetValueOrDefault(), new string[] { "IsAllowMultipleCustSignIn" }));

            var value = (string)(result?.FirstOrDefault()?.Values.FirstOrDefault() ?? "0");

            return value == "1";
        }

        private bool CheckIsCustomerSignOut()
        {
            return CheckCustomerSignOut(CustomerSignInfo);
        }

        /// <summary>
        /// True only when a sign-out time exists and falls on today's date.
        /// </summary>
        private static bool CheckCustomerSignOut(SignInQueryRetDto signInResult)
        {
            if (signInResult != null)
            {
                var date = signInResult.SignOutTime?.Date;

                if (date.HasValue)
                {
                    var today = DateTime.Today;

                    return date.HasValue && date == today;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns early when statistics are already shown and the device is online. Otherwise the
        /// API is tried first, and only network, socket, HTTP or timeout errors switch to the
        /// VisitService fallback. Any other error reaches the catch blocks below.
        /// </summary>
        private async void RequestCustomerStatisticsInfo()
        {
            if (StatisticsInfo != null && Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                return;
            }

            try
            {
                var result = await Policy<CustomerStatisticsDto>
                                   .Handle<NetworkInformationException>()
                                   .Or<SocketException>()
                                   .Or<HttpRequestException>()
                                   .Or<TimeoutException>()
                                   .FallbackAsync(async _ =>
                                   {
                                       // The fallback chooses its call by customer type in the
                                       // same way as the primary call.
                                       if (BusinessCustomerType == BusinessCustomerType.CpCustomer)
                                       {
                                           return await VisitService.GetCustomerStatisticsInfoAsync(_customerId);
                                       }
                                       else
                                       {
                                           return await VisitService.GetCpStandardCustomerStatisticsInfoAsync(
                                               CustIds, _customerId);
                                       }
                                   })
                                   .ExecuteAsync(async () =>
                                   {
                                       var client = RequestApiManager.Current.GetApiClient<IVisitApi>();

                                       ApiResponse<CustomerStatisticsDto> response;

                                       switch (BusinessCustomerType)
                                       {
                                           case BusinessCustomerType.CpCustomer:
                                               response = await client.GetCustomerStatisticsInfo(_customerId);
                                               break;
                                           case BusinessCustomerType.CpBshopCustomer:
                                               response =
                                                   await client.GetCpStandardCustomerStatisticsInfo(CustIds,
                                                       _customerId);
                                               break;
                                           default:
                                               response = null;
                                               break;
                                       }

                                       return response.HandleResponse();
                                   });

                // A null result leaves the previous statistics in place.
                if (result != null)
                {
                    StatisticsInfo = new LocalCustomerStatisticsInfo
                    {
                        VisitTimes = result.VisitTimes,
                        LastOrderAmount = result.LastOrderAmount,
                        ThisMonthOrderAmount = result.CurrentMonthAmount,
                        ReceivableAmount = result.ReceivableAmount
                    };
                }
            }
            catch (SocketException)
            {
            }
            catch (HttpRequestException)
            {
            }
            catch (Exception exception)
            {
                exception.Build()
                         .WithProperty("Summary", "获取客户统计")
                         .Track();
            }
        }

        /// <summary>
        /// Requires a year of at least 2000, a valid month, a positive id and one loaded detail.
        /// Nothing else happens otherwise, and finalAction is not called. After the checks,
        /// finalAction and the clearing of IsVisitRunning always follow, because all exceptions are
        /// caught.
        /// </summary>
        internal async void RequestVisitInfo(DateTime yearMonth, bool reload = true, Action finalAction = null)
        {
            if (yearMonth.Year < 2000 ||
                yearMonth.Month < 1 ||
                _customerId <= 0 ||
                (StandardCustomerDetail == null && CustomerDetail == null))
            {
                return;
            }

            VisitInfoList.Clear();

            IsVisitRunning = true;

            try
            {
                var timeNode = new DateTime(yearMonth.Year, yearMonth.Month, 1);

                // The window runs from the first day at 00:00:00 to one second before the next
                // month begins, which is the last day at 23:59:59.
                var dateEnd = timeNode.AddMonths(1).AddSeconds(-1);

                // A terminal customer queries by its linked standard id, or 0, and by its own id.
                // A standard customer queries by its own id and all linked terminal ids.
                var stdCustId = BusinessCustomerType == BusinessCustomerType.CpCustomer
                    ? CustomerDetail?.StandardCustomerId ?? 0L
                    : _customerId.Id;

                var custIds = BusinessCustomerType == BusinessCustomerType.CpCustomer
                    ? new[] { (long)_customerId }
                    : CustIds;

                if (reload)
                {
                    var timeLineRetList = new List<TimeLineRetDto>();

                    try
                    {
                        if (Connectivity.NetworkAccess == NetworkAccess.Internet)
                        {
                            var timeLineCondition = new TimeLineCondition
                            {
                                StdCustId = stdCustId,
                                CustIds = custIds?.ToList(),
                                BeginDate = timeNode,
                                EndDate = dateEnd,
                            };

                            // Any failure of the online timeline call is swallowed, and the
                            // VisitService data below still fills the list.
                            var response = await VisitApi.GetCustomerTimelineAsync(timeLineCondition);
                            if (response.IsSuccessStatusCode)
                            {
                                timeLineRetList.AddRange(response.Content);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // 当前获取时间线方法异常，此时选择请求服务接口方法
                    }

                    var customersTimeLine = await VisitService.CustomersTimeLineAsync(stdCustId, custIds, timeNode, dateEnd);
                    foreach (var dto in customersTimeLine)
                    {
                        // Entries are merged by date. If both sources have the same day with items
                        // a, b and b, c, the day keeps a, b and c, with the copy of b kept as the
                        // first one on the five key fields.
                        var localItem = timeLineRetList.FirstOrDefault(x => x.Date == dto.Date);
                        if (localItem != null)
                        {
                            localItem.AddItems(dto.Items);
                            var listNew = localItem.Items.GroupBy(r => new { r.ActionTime, r.BillNumber, r.ActionName, r.EmployeeId, r.CreateUserId }).Select(r => r.FirstOrDefault()).ToList();
                            localItem.Items.Clear();
                            localItem.AddItems(listNew);
                        }
                        else
                        {
                            timeLineRetList.Add(dto);
                        }
                    }

                    _timeLineRetList = timeLineRetList;


                    var list = timeLineRetList.Select(t => t.Date).ToList();
                    // Replaced only when some new date is missing from the current list, so a set
                    // of dates that only shrinks keeps the old list.
                    if (VisitDates == null || !list.All(VisitDates.Contains))
                    {
                        VisitDates = list;
                    }
                }

                // Shows only the items of SelectDate, so a month that does not contain SelectDate
                // gives an empty list. With reload false the cached month is filtered.
                var dtoItems = _timeLineRetList?
                                .FirstOrDefault(x => x.Date == SelectDate)?
                                .Items ?? new List<TimeLineItemDto>();

                var dtos = dtoItems.OrderByDescending(t => t.ActionTime).ToArray();

                VisitInfoList.ReplaceRange(dtos);
            }
            catch (SocketException)
            {
            }
            catch (HttpRequestException)
            {
            }
            catch (Exception exception)
            {
                exception.Track();
            }

            IsVisitRunning = false;

            finalAction?.Invoke();
        }

        private async void RequestMissCustomerInfo()
        {
            try
            {
                var stdCustId = BusinessCustomerType == BusinessCustomerType.CpCustomer
                                       ? CustomerDetail?.StandardCustomerId ?? 0L
                                       : _customerId.Id;

                // Skipped when no standard id is known, for example while a terminal customer has
                // no linked standard customer.
                if (stdCustId > 0)
                {
                    //获取缺失户数
                    var result = await GetService<ICustomerService>().QueryMissingControlCustomerInfoAsync(new Data.Request.Customer.Cp.MisControlCustomerInfoQueryCondition
                    {
                        Statuses = new List<long> { 2, 3 },
                        StdCustIds = new List<long> { stdCustId }
                    }, default);

                    // Only the first returned item is shown; an empty result leaves the previous
                    // model unchanged.
                    if (result != null && result.Items.Count > 0)
                    {
                        var items = result.Items.FirstOrDefault();

                        OutControlCustomerModel = new OutControlCustomerDataModel
                        {
                            ShopName = items?.Name,
                            ShopAddress = items?.Address,
                            PhotoPathUrl = items?.AmapCustomerPhotos.FirstOrDefault()?.PhotoUrl,
                            ShopTypeName = items?.Type,
                            IsShow = true,
                        };
                    }
                }
            }
            catch (Exception exception)
            {
                exception.Track();
            }
        }

        /// <summary>
        /// A terminal customer uses its loaded detail id, or 0, and a standard customer uses its
        /// own id.
        /// </summary>
        private async void RequestSkuInfo()
        {
            try
            {
                var custId = BusinessCustomerType == BusinessCustomerType.CpCustomer
                                  ? CustomerDetail?.Id ?? 0L
                                  : _customerId.Id;


                var item = await GetService<ICustomerService>().GetCustomerSKuInfo(custId);

                if (item != null)
                {
                    SKUInfoDataModel = new CustomerSKUInfoDataModel
                    {
                        Id = item.Id,
                        ProdCount = (decimal)item.ProdCount,
                        MarketProdCount = (decimal)item.MarketProdCount,
                        SaleRate = item.SaleRate,
                    };
                }

                // IsShow is set on whichever model is current. With no item, a previously shown
                // model is hidden rather than replaced.
                SKUInfoDataModel.IsShow = item != null;
            }
            catch (Exception exception)
            {
                exception.Track();
            }
        }

        /// <summary>
        /// Async void and called before any detail is loaded. The distance appears through
        /// whichever of this method and ChangeAddress finishes last, since both call
        /// CalculateDistance.
        /// </summary>
        private async void StartLocation()
        {
            var result = await PermissionHelper.CheckLocationGranted();

            if (!result)
            {
                DistanceInfo = Resource.Location_Permission_Denied;
                _hasLocation = false;
                return;
            }

            DistanceInfo = Resource.LocationFinding;
            // One fix, without address, for the distance to the customer.
            var locationClient = new LanvoBex.Mobile.Core.ALocation.LocationClient
            {
                Option = new LanvoBex.Mobile.Core.ALocation.LocationOption { IsNeedAddress = false, IsLocationOnce = true }
            };
            var location = await locationClient.StartLocationAsync();
            // The client is disposed right after its single fix.
            locationClient.Dispose();
            if (location?.ErrorCode == LocationErrorCode.Success)
            {
                _myLocationInfo = new Latlng(location.Latitude, location.Longitude);
                _hasLocation = true;
                CalculateDistance();
            }
            else
            {
                DistanceInfo = "定位失败";
                _hasLocation = false;
            }
        }

        /// <summary>
        /// Callers pass exactly one of the two details, and the terminal detail takes precedence.
        /// The built AddressInfo is also written back onto that DTO, and coordinates of 0 and 0
        /// mean the customer has no location.
        /// </summary>
        private void ChangeAddress(CustomerCpDto detailInfo = null, StandardCustomerDetailDto standDetailInfo = null)
        {
            AddressInfo = detailInfo == null
                ? standDetailInfo == null
                    ? null
                    : new AddressInfo
                    {
                        Latitude = standDetailInfo.Latitude,
                        Longitude = standDetailInfo.Longitude,
                        Address = standDetailInfo.Address,
                    }
                : new AddressInfo
                {
                    Latitude = detailInfo.Latitude,
                    Longitude = detailInfo.Longitude,
                    Address = detailInfo.Address
                };

            if (detailInfo != null)
            {
                detailInfo.AddressInfo = AddressInfo;
            }

            if (standDetailInfo != null)
            {
                standDetailInfo.AddressInfo = AddressInfo;
            }

            if (AddressInfo.Latitude == 0 && AddressInfo.Longitude == 0)
            {
                ShowNaviIcon = false;
                DistanceInfo = Resource.LocationInfoEmpty;

                return;
            }

            ShowNaviIcon = true;

            CalculateDistance();
        }

        /// <summary>
        /// Needs a location fix and positive customer coordinates. A device position of 0 and 0
        /// gives the unknown-distance text. Values above 1000 are divided by 1000 and shown with
        /// one decimal, for example 2340 becomes "2.3"; values up to 1000 show whole numbers, for
        /// example 640 becomes "640".
        /// </summary>
        private void CalculateDistance()
        {
            // Distance is shown only for positive coordinates, once StartLocation has a fix.
            if (!_hasLocation || AddressInfo == null || AddressInfo.Latitude <= 0 || AddressInfo.Longitude <= 0)
            {
                return;
            }

            if (_myLocationInfo.Latitude == 0 && _myLocationInfo.Longtitude == 0)
            {
                DistanceInfo = Resource.UnknownDistance;
                return;
            }

            var distance = LocationHelper.CalculateDistance(_myLocationInfo,
                new Latlng(AddressInfo.Latitude, AddressInfo.Longitude));

            if (distance > 1000)
            {
                var value = distance / 1000;
                DistanceInfo = string.Format(Resource.DistanceKmFromYou, value.ToString("#0.0"));
            }
            else
            {
                DistanceInfo = string.Format(Resource.DistanceFromYou, distance.ToString("0"));
            }
        }

        /// <summary>
        /// Undoes PageAdded's subscription and releases the map service used by NaviCommand.
        /// </summary>
        public override void CancelActivities()
        {
            base.CancelActivities();

            CustomerSignService.Instance.CustomerAutoSignOutStateChanged -= CustomerAutoSignOutStateChanged;

            MapService.Destroy();
        }

        #region Select

        /// <summary>
        /// Completes with -1 when the token is already cancelled or no navigation app is listed,
        /// and otherwise with the index picked in the popup. TrySetResult lets whichever comes
        /// first, a pick or a later cancellation, decide the result.
        /// </summary>
        public Task<int> SelectNavi(IList<string> naviList, CancellationToken cancellationToken = default)
        {
            var source = new TaskCompletionSource<int>();

            if (cancellationToken.IsCancellationRequested)
            {
                source.SetResult(-1);
            }
            else
            {
                if (naviList == null || naviList.Count <= 0)
                {
                    DialogService.Toast(Resource.MapsAppEmpty);
                    source.SetResult(-1);
                }
                else
                {
                    GotoSelectNaviPage(naviList, index => { source.TrySetResult(index); });
                }

                // TrySetResult, as the task may already have completed, for example after a
                // selection was made.
                cancellationToken.Register(() => { source.TrySetResult(-1); });
            }

            return source.Task;
        }

        private async void GotoSelectNaviPage(IList<string> naviList, Action<int> selectCallback)
        {
            await NavigationHelper.PushPopupAsync(new Views.SelectNaviPage(naviList, selectCallback));
        }

        #endregion

        private bool CanVisit()
        {
            return true;
        }

        /// <summary>
        /// Orders are placed for a terminal customer, local or fetched, as returned by
        /// GetTerminalCustomerAsync. The sale type falls back to SellNow when the credit's sale
        /// type is empty. The employee chosen is the first one by valid flag then default flag, or
        /// 0.
        /// </summary>
        private async Task GotoSaleOrderCreatePageAsync()
        {
            try
            {
                var (cust, isLocal) = await GetTerminalCustomerAsync(CustomerId);

                if (cust == null)
                {
                    return;
                }

                var config = new BillConfig
                {
                    OrderType = OrderTypeEnum.Order,
                    CustomerId = cust.Id,
                    Address = cust.DeliveryAddress,
                    Contact = cust.DeliveryContactor,
                    DistributorId = cust.DistributorId,
                    Name = cust.Name,
                    BillType = "101",
                    BillTypeName = "正常销售",
                    CompanyId = cust.CompanyId,
                    ContactId = cust.DeliveryAddressId,
                    DeliveryType = "DG",
                    DeliveryTypeName = "送货",
                    PhoneNumber = cust.DeliveryTelephone,
                    ChannelTypeId = cust.CustChannelTypeId,
                    SaleType = Check.Ensure(cust.CustomerCredit?.SaleType, v => !string.IsNullOrEmpty(v), SaleTypeCodeEnum.SellNow),
                    PurchaseDate = DateTime.Today,
                    CompanyBranchId = cust.BranchId,
                    BranchId = cust.BranchId,
                    BranchName = await GetBranchNameAsync(cust.BranchId, cust.BranchName),
                    BussinessLineId = (long)BusinessLineEnum.Cp,
                    IsSubsidiaryCustomer = false,
                    EmpId = cust.CustomerEmployeesRels.OrderByDescending(t => t.IsValid).ThenByDescending(t => t.IsDefault).FirstOrDefault()?.EmpId ?? 0L,
                    BusinessLine = BusinessLineEnum.Cp,
                    SettleCustId = cust.SettleCustId
                };

                // The display name is looked up after the config is built, because it depends on
                // the resolved SaleType.
                config.SaleTypeName = await LovHelper.Instance.GetLovNamAsync(config.SaleType);

                await NavigationHelper.PushPageAsync(() => new Views.Purchase.SubmitConfirmPage(isLocal, config.CustomerId, config, cust.DistributorId));
            }
            catch (Exception exception)
            {
                exception.Track();
                DialogService.Toast(exception.GetPromptMessage());
            }
        }

        /// <summary>
        /// Builds one QR entry per customer, or per linked terminal for a standard customer, and
        /// shows them in a popup. Each failed precondition ends with an alert and no popup.
        /// </summary>
        private async Task GoToQrCodePage()
        {
            try
            {
                var array = new List<QRCodeInfoItemViewModel>();

                if (BusinessCustomerType == BusinessCustomerType.CpBshopCustomer)
                {
                    if (StandardCustomerDetail == null)
                    {
                        return;
                    }

                    // Only linked terminals that have a price set produce an entry, and the inner
                    // break takes the first matching price set.
                    var queryList = StandardCustomerDetail.CustomerList
                                            .Select(t => new CustomerPriceSetCondition { CustomerId = t.CustomerId, CustomerType = t.CustTypeId, DistributorId = t.CustomerDistributorId })
                                            .ToList();

                    var priceDtos = await CustomerService.QueryCustomerPriceSetAsync(queryList);

                    var employDtos = await CustomerService.QueryEmployeesByCustomerIdAsync(_customerId);

                    foreach (var item in StandardCustomerDetail.CustomerList)
                    {
                        foreach (var price in priceDtos)
                        {
                            if (price.CustomerId == item.CustomerId)
                            {
                                var salesMan = new EmployeeDto();

                                if (PreferenceService.IsDistributorEmployee)
                                {
                                    salesMan.Id = PreferenceService.EmployeeId;
                                    salesMan.Name = PreferenceService.EmployeeName;
                                    salesMan.PhoneNumber = PreferenceService.PhoneNumber;
                                }
                                else
                                {
                                    // For a non-distributor employee, the salesman is a default
                                    // employee of this customer who also appears in the terminal's
                                    // EmpInfos. When several match, the last one wins; when none
                                    // does, an empty EmployeeDto is used.
                                    item.EmpInfos.ForEach(emp =>
                                    {
                                        if (employDtos != null)
                                        {
                                            var detail = employDtos.FirstOrDefault(employee => employee.Id == emp.EmpId && employee.IsDefault);
                                            if (detail != null)
                                            {
                                                salesMan = detail;
                                            }
                                        }
                                    });
                                }

                                array.AddRange(new[]
                                {
                                    new QRCodeInfoItemViewModel
                                    {
                                        CustId =  item.CustomerId.ToString(),
                                        SalesManId = salesMan.Id.ToString(),
                                        BranchName = item.CustomerDistributor,
                                        SalesManName = salesMan.Name,
                                        SalesManPhoneNum = salesMan.PhoneNumber
                                    }
                                });

                                break;
                            }
                        }
                    }

                    if (array.Count == 0)
                    {
                        DialogService.Alert("当前门店下的终端客户无二维码信息");
                        return;
                    }
                }
                else
                {
                    if (CustomerDetail == null)
                    {
                        return;
                    }

                    // Ids of 1900000000 and above get the not-uploaded alert and no QR code.
                    if (CustomerDetail.Id >= 1900000000L)
                    {
                        DialogService.Alert("当前客户未上传");
                        return;
                    }

                    if (CustomerDetail.Status == CpApproveStatus.NoApprove)
                    {
                        DialogService.Alert("当前客户未审核,审核通过后才能使用店铺码");
                        return;
                    }

                    if (!CustomerDetail.IsPriceSetRelated())
                    {
                        await NavigationHelper.PushPopupAsync(new AlertMessagePage("提示", "当前客户无价格组信息，请联系管理员补充", true) { ShowCancelButton = false });
                        return;
                    }

                    CustomerEmployeeRelDto sn = new CustomerEmployeeRelDto();

                    if (PreferenceService.IsDistributorEmployee)
                    {
                        sn.EmpId = PreferenceService.EmployeeId;
                        sn.EmpName = PreferenceService.EmployeeName;
                        sn.EmpMobilePhone = PreferenceService.PhoneNumber;
                    }
                    else
                    {
                        if (CustomerDetail.CustomerEmployeesRels != null && CustomerDetail.CustomerEmployeesRels.Count > 0)
                        {
                            // May be null when no relation is the default, so the QR fields below
                            // use null checks and an empty id.
                            sn = CustomerDetail.CustomerEmployeesRels.FirstOrDefault(t => t.IsDefault);
                        }
                    }

                    var item = new QRCodeInfoItemViewModel
                    {
                        CustId = CustomerDetail.Id.ToString(),
                        SalesManId = sn?.EmpId.ToString() ?? "",
                        BranchName = CustomerDetail.BranchName,
                        SalesManName = sn?.EmpName,
                        SalesManPhoneNum = sn?.EmpMobilePhone
                    };

                    array.Add(item);
                }

                if (array.Count > 0)
                {
                    var popView = new ShopQRPopPage(array);

                    await popView.ShowAsync();
                }
            }
            catch (Exception exception)
            {
                exception.Track();
            }
        }

        /// <summary>
        /// Same flow as GotoSaleOrderCreatePageAsync, with the order type passed in. Van-sale types
        /// switch the delivery type and its name. The first catch handles the exception type thrown
        /// by GetTerminalCustomerAsync, in the same way as the general one.
        /// </summary>
        private async Task GotoSedoOrderCreatePageAsync(OrderTypeEnum orderType = OrderTypeEnum.ThirdPartyFastOrder)
        {
            try
            {
                var (cust, isLocal) = await GetTerminalCustomerAsync(CustomerId);

                if (cust == null)
                {
                    return;
                }

                var config = new BillConfig
                {
                    OrderType = orderType,
                    CustomerId = cust.Id,
                    Address = cust.DeliveryAddress,
                    Contact = cust.DeliveryContactor,
                    DistributorId = cust.DistributorId,
                    ChannelTypeId = cust.CustChannelTypeId,
                    Name = cust.Name,
                    BillType = "101",
                    BillTypeName = "正常销售",
                    CompanyId = cust.CompanyId,
                    ContactId = cust.DeliveryAddressId,
                    DeliveryType = orderType.IsVanSaleOrder() ? "CAR" : "DG",
                    DeliveryTypeName = orderType.IsVanSaleOrder() ? "车销" : "送货",
                    PhoneNumber = cust.DeliveryTelephone,
                    SaleType = Check.Ensure(cust.CustomerCredit?.SaleType, v => !string.IsNullOrEmpty(v), SaleTypeCodeEnum.SellNow),
                    PurchaseDate = DateTime.Today,
                    CompanyBranchId = cust.BranchId,
                    BranchId = cust.BranchId,
                    BranchName = await GetBranchNameAsync(cust.BranchId, cust.BranchName),
                    IsSubsidiaryCustomer = false,
                    EmpId = cust.CustomerEmployeesRels.OrderByDescending(t => t.IsValid).ThenByDescending(t => t.IsDefault).FirstOrDefault()?.EmpId ?? 0L,
                    BusinessLine = BusinessLineEnum.Cp,
                    BussinessLineId = (long)BusinessLineEnum.Cp,
                    SettleCustId = cust.SettleCustId,
                    BillTypeSubName = "正常销售"
                };

                config.SaleTypeName = await LovHelper.Instance.GetLovNamAsync(config.SaleType);

                await NavigationHelper.PushPageAsync(() => LanvoBex.Mobile.Core.Views.Sales.SubmitConfirmPage.WithConfig(isLocal, config));
            }
            catch (LanvoBex.Mobile.CaltaRo1Exception kex)
            {
                kex.Track();
                DialogService.Toast(kex.GetPromptMessage());
            }
            catch (Exception exception)
            {
                exception.Track();
                DialogService.Toast(exception.GetPromptMessage());
            }
        }

        /// <summary>
        /// Terminal and local ids return the loaded CustomerDetail with isLocal true. Any other id
        /// needs internet and at least one linked terminal, whose detail is then fetched from the
        /// API with isLocal false; otherwise an exception carries the message to show.
        /// </summary>
        private async Task<Tuple<CustomerCpDto, bool>> GetTerminalCustomerAsync(long customerId)
        {
            if (CustomerConstants.IsTerminalCustomerId(customerId) || CustomerConstants.IsLocalCustomerId(customerId))
            {
                return Tuple.Create(CustomerDetail, true);
            }

            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                throw new CaltaRo1Exception("网络连接异常，请检查您的网络配置是否正常。如果问题依然存在，请联系您的网络运营商。");
            }

            if (CustIds.Length == 0)
            {
                throw new CaltaRo1Exception("此客户没有关联的终端客户");
            }

            return Tuple.Create((await CustomerApi.GetCpCustomerAsync(CustIds[0])).HandleResponse(), false);
        }

        /// <summary>
        /// Returns the branch name matching the id, or defaultValue when there is no match or the
        /// lookup fails.
        /// </summary>
        private async Task<string> GetBranchNameAsync(long id, string defaultValue = "")
        {
            try
            {
                var branches = await CustomerService.GetCompBranchListAsync();
                return branches?.FirstOrDefault(t => t.Id == id)?.Name ?? defaultValue;
            }
            catch (Exception exception)
            {
                exception.Track();
                return defaultValue;
            }
        }

        private bool IsSelectDate(TimeLineRetDto x)
        {
            return x.Date == SelectDate;
        }

        /// <summary>
        /// Ids above 2000000000 read StandardCustomerDetail, and other ids read CustomerDetail, so
        /// the matching detail must already be loaded. The terminal id is 0 for a standard
        /// customer, and the code falls back to the customer's own code when the standard code is
        /// empty.
        /// </summary>
        private async Task GotoInformationCollectionPageAsync()
        {
            long id;
            bool isGoldShop;
            string custCode, custName, channelCode;

            if (_customerId > 2000000000L)
            {
                id = _customerId;
                isGoldShop = StandardCustomerDetail.IsGold;
                custCode = StandardCustomerDetail.Code;
                custName = StandardCustomerDetail.Name;
                channelCode = StandardCustomerDetail.StandardCustomerChannelCode;
            }
            else
            {
                id = CustomerDetail.StandardCustomerId;
                isGoldShop = CustomerDetail.IsGold;
                custCode = Check.Ensure(CustomerDetail.StandardCustomerCode, v => !string.IsNullOrEmpty(v), CustomerDetail.Code);
                custName = CustomerDetail.Name;
                channelCode = CustomerDetail.CustChannelTypeCode;
            }

            var args = new InformationCollectionTransportArgs
            {
                TerminalCustomerId = CustomerDetail?.Id ?? 0,
                StandardCustomerId = id,
                IsGoldShop = isGoldShop,
                SigninKey = CustomerSignInfo?.SignInKey,
                CustomerCode = custCode,
                CustomerName = custName,
                ChannelTypeCode = channelCode,
                Address = AddressInfo
            };

            await NavigationHelper.PushPageAsync(() => new CustScopeListPage(args));
        }
    }
}
