/*
 * Runs a customer detail screen. Initialize builds the action tiles allowed by the user's
 * permissions, sets the initial month and day, then calls RequestDetailData. RequestDetailData
 * either downloads the customer through SyncLite and calls itself again, or reads the stored
 * detail. Once CustomerDetail is set, it starts statistics, visit dates, business items, sign-in
 * state and tile counts. Visit dates per month, and visit and order records per day, merge a
 * remote query made when online with locally stored records. The sign-in and sign-out tiles are
 * found through indexes captured in Initialize and refreshed whenever CustomerSignInfo or the auto
 * sign-out event changes. Address, distance text and map navigation all follow AddressInfo, which
 * the CustomerDetail setter refreshes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reactive;
using System.Reactive.Subjects;
using System.Security.Authentication;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Essentials;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.AppService;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Component.Enums;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Models;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.Seedwork;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.Customer.Subsidiary;
using LanvoBex.Mobile.Core.Views.InformationCollection;
using LanvoBex.Mobile.Core.Views.Purchase;
using LanvoBex.Mobile.Core.Views.ShopQRCode;
using LanvoBex.Mobile.Core.Views.Visit;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Subsidiary;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Data.Models.Sfa;
using LanvoBex.Mobile.Data.Shared.Customer;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Core.ViewModels.InformationCollection;
using LanvoBex.Mobile.Core.ViewModels.ShopQRCode;
using LanvoBex.Mobile.Core.DataSync.Down;
using LanvoBex.Mobile.Core.DataSync.Processor;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Data.Request.Customer.Subsidiary;
using LanvoBex.Mobile.Data.Request.PersonOrder;
using LanvoBex.Mobile.Data.Request.Visit;
using LanvoBex.Mobile.DataSync.Lite;
using Polly;
using Refit;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public class CustomerDetailViewModel : CustomerDetailViewModelBase, INaviSelector
    {
        private bool _isLoadingData = false;
        private bool _isVisitRunning = false;
        private readonly IDataUploadService _upLoadservice;
        /// <summary>
        /// Holds the id passed to Initialize. It is reassigned from GetLatestIdAsync in Initialize
        /// and RequestCustomerDetailData for terminal customers, and twice in
        /// RequestCustomerSignInfo for every customer type. Code that runs after those awaits can
        /// therefore see a different value than the page started with.
        /// </summary>
        private ID _customerId;
        private AddressInfo _addressInfo;
        private LocalCustomerStatisticsInfo _statisticsInfo;
        private Latlng _myLocationInfo;
        private bool _hasLocation;
        private string _distanceInfo;
        /// <summary>
        /// Starts at DateTime.MinValue, so the first assignment of SelectDate in Initialize always
        /// differs from it and passes the equality guard in the setter. That first assignment
        /// therefore starts RequestVisitInfo for today.
        /// </summary>
        private DateTime _selectDate;
        private Tuple<List<LocalVisitInfo>, List<LocalOrderRecordInfo>> _visitInfo;
        private bool _showNavi;
        private string _name;
        private string _abbName;
        private CustomerDetailDto _detail;
        private SignInQueryRetDto _customerSignInInfo;
        private string _contactTel;
        private string _distributorName;
        /// <summary>
        /// Grows month by month as RequestVisitDate merges new dates into it. It is never cleared
        /// in this class, so dates from every month the user has browsed stay in the list.
        /// </summary>
        private List<DateTime> _visitDates;
        private bool _isCKA = false;
        private int _visitCount = 0;
        private BusinessItemType _businessItemType;
        private bool _hasMoreBusinessItems;
        private bool _isCondimentsKeyCustomer;
        /// <summary>
        /// A one-slot gate around RequestVisitDate. Rapid Year and Month changes queue up instead
        /// of running side by side. The cache check inside the gate then keeps a month that was
        /// fetched while a later call waited from being fetched again.
        /// </summary>
        private readonly SemaphoreSlim _visitDateSemaphoreSlim = new SemaphoreSlim(1, 1);

        public ObservableRangeCollection<CustomerDetailSelection> SelectionList { get; set; } = new ObservableRangeCollection<CustomerDetailSelection>();

        public ObservableRangeCollection<string> Photos { get; set; } = new ObservableRangeCollection<string>();

        /// <summary>
        /// Holds the first day of each month whose visit and order dates were merged into
        /// VisitDates. RequestVisitDate returns early for a month listed here. Entries are added
        /// only after both queries finish without throwing.
        /// </summary>
        private readonly HashSet<DateTime> _cacheMonths = new HashSet<DateTime>();

        public int Week { get; set; } = 1;

        private Dictionary<DateTime, Tuple<List<LocalVisitInfo>, List<LocalOrderRecordInfo>>> _cacheVistitInfos = new Dictionary<DateTime, Tuple<List<LocalVisitInfo>, List<LocalOrderRecordInfo>>>();

        /// <summary>
        /// Starts at the current year, and _month at the current month. Initialize assigns the same
        /// values again, so the SetPropertyIfDifferent setters may not raise a change there. The
        /// first month is then loaded by the explicit RequestVisitDate call in RequestDetailData.
        /// </summary>
        private int _year = DateTime.Today.Year;

        private int _month = DateTime.Today.Month;

        public ObservableRangeCollection<CustomerBusinessItemDto> BusinessItemsSource { get; } = new ObservableRangeCollection<CustomerBusinessItemDto>();

        private CustomerDetailSelection _fillCompetionProductSelection;

        private FbInfoCollect _cpInfoCollect;

        private CustomerCouponSelection _couponSelection;

        private ISedoOrderService OrderService => _orderService.Value;

        /// <summary>
        /// The order service is resolved from DependencyService only on first use of OrderService
        /// or _orderService.Value, both of which happen inside the visit-date and visit-info
        /// background tasks.
        /// </summary>
        private readonly Lazy<ISedoOrderService> _orderService = new Lazy<ISedoOrderService>(() => DependencyService.Resolve<ISedoOrderService>());

        private bool _refreshing = false;
        /// <summary>
        /// Counts finished remote download attempts, whether they succeeded or failed after an
        /// earlier download. DetectWhetherDownloadRequired returns false once this is above zero,
        /// so the success path's call back into RequestDetailData reads local data instead of
        /// downloading again.
        /// </summary>
        private int _downloadTimes;

        /// <summary>
        /// Only subscribes the Year and Month watcher and resolves the upload service. The customer
        /// id, type and tiles are set later by Initialize, which has to run before the view model
        /// shows anything.
        /// </summary>
        public CustomerDetailViewModel(long id, bool isDetailDownloaded, int unreadCount = 0, BusinessCustomerType customerType = BusinessCustomerType.Terminal)
        {
			PropertyChanged += HandlePropertyChanged;
            _upLoadservice = this.GetService<IDataUploadService>();
        }

        public Action ClearUreadCallback { get; set; }

        public bool IsDetailDownloaded { get; set; }

        public override long CustomerId => _customerId;

        public override long StandardCustomerId => 0L;

        public string DistributorName
        {
            get => this._distributorName;
            set => this.SetProperty<string>(ref this._distributorName, value, "DistributorName");
        }

        private FunctionalAuthHelper FunctionalAuthHelper => FunctionalAuthHelper.Instance;

        public bool AllowEditCustomer
        {
            get
            {
                // N-type terminals may be edited with their own edit permission. Any customer may
                // be edited with the general terminal edit permission, so the second permission
                // alone is enough for either type.
                return (this.IsDalviTorTerminal && this.FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Rest.DalviTorTerminal.Info.EditDetail)) || this.FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Rest.Terminal.Info.Function.EditDetail);
            }
        }

        public BusinessItemType BusinessItemType
        {
            get => this._businessItemType;
            set
            {
                // An unchanged value returns before SetProperty. SwitchBusinessItems, which clears
                // and refills BusinessItemsSource, therefore runs only on a real switch.
                if (value == this._businessItemType)
                {
                    return;
                }
                this.SetProperty<BusinessItemType>(ref this._businessItemType, value, "BusinessItemType");
                this.SwitchBusinessItems(value);
            }
        }

        public string ContactTel
        {
            get => this._contactTel;
            set => this.SetProperty<string>(ref this._contactTel, value, "ContactTel");
        }

        private SignInQueryRetDto GlobalLastSignInfo { get; set; }

        private int SignInSelectionIndex { get; set; }
        private int SignOutSelectionIndex { get; set; }

        internal SignInQueryRetDto CustomerSignInfo
        {
            get => this._customerSignInInfo;
            set
            {
                // The tile flags are set straight from the new value. Setting null hides the
                // sign-in and sign-out markers, because both checks need a sign-in or sign-out
                // time dated today.
                this._customerSignInInfo = value;
                SelectionList.ItemAt(SignInSelectionIndex, item => item.IsPostVisible = CheckIsCustomerSignIn());
                SelectionList.ItemAt(SignOutSelectionIndex, item => item.IsPostVisible = CheckIsCustomerSignOut());
            }
        }

        public int VisitCount
        {
            get => this._visitCount;
            set => this.SetProperty<int>(ref this._visitCount, value, "VisitCount");
        }

        public List<DateTime> VisitDates
        {
            get => this._visitDates;
            set => this.SetProperty<List<DateTime>>(ref this._visitDates, value, "VisitDates");
        }

        public bool IsLoadingData
        {
            get => _isLoadingData;
            set => SetProperty(ref _isLoadingData, value);
        }

        public bool IsVisitRunning
        {
            get => this._isVisitRunning;
            set => this.SetProperty<bool>(ref this._isVisitRunning, value, "IsVisitRunning");
        }

        /// <summary>
        /// The setter expects a non-null value and dereferences it after the optional checks.
        /// Assigning it also refreshes the contact, name, address and photos. The ActivateZalnotix
        /// tile is added at most once, only for employees with that permission viewing a terminal
        /// customer that did not come from there.
        /// </summary>
        public CustomerDetailDto CustomerDetail
        {
            get => this._detail;
            set
            {
                if (GlobalInfoHelper.Instance.IsZalnotixEmployee)
                {
                    if (IsTerminalCustomer && FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Rest.Terminal.Info.Function.ActivateZalnotix))
                    {
                        if (!value.IsFromZalnotix)
                        {
                            if (!SelectionList.Any(selection => selection is ActivateZalnotix))
                            {
                                SelectionList.Add(new ActivateZalnotix(this));
                            }
                        }
                    }
                }

                this.DistributorName = value?.CompBranchInfo?.Name;

                //set contact tel
                this.ContactTel = value.GetCustomerContact()?.ContactTel;

                this._detail = value;
                this.Name = value.Name;
                this.AbbName = value.GetAbbName();
                this.IsCondimentsKeyCustomer = value.CustomerExt.IsCondimentsKeyCustomer.GetValueOrDefault();

                this.ChangeAddress(value.GetCustomerAddressInfo());

                // Photos is cleared and refilled on every assignment. Terminal customers show
                // local file paths, which HandleImageDownloaded republishes once the matching file
                // arrives. Other customer types show remote URLs.
                this.Photos.Clear();
                if (value.CustomerPhotos != null)
                {
                    this.Photos.AddRange(
                        value.CustomerPhotos.Select(photo =>
                            this.IsTerminalCustomer ? photo.GetLocalPhotoPath() : photo.GetRemotePhotoUrl()
                            ).ToList(),
                        NotifyCollectionChangedAction.Add);
                }

                // Only an explicit false raises ShowCreateSubsidiaryButton here. A null
                // IsDistribution, or true, leaves the button state untouched, and the getter
                // returns false for both.
                if (value.IsDistribution.HasValue)
                {
                    if (!value.IsDistribution.Value)
                    {
                        this.RaisePropertyChanged(() => ShowCreateSubsidiaryButton);
                    }
                }
            }
        }

        public AddressInfo AddressInfo
        {
            get => this._addressInfo;
            set => this.SetProperty<AddressInfo>(ref this._addressInfo, value, "AddressInfo");
        }

        public LocalCustomerStatisticsInfo StatisticsInfo
        {
            get => this._statisticsInfo;
            set => this.SetProperty<LocalCustomerStatisticsInfo>(ref this._statisticsInfo, value, "StatisticsInfo");
        }

        public Tuple<List<LocalVisitInfo>, List<LocalOrderRecordInfo>> VisitInfo
        {
            get => this._visitInfo;
            set => this.SetProperty<Tuple<List<LocalVisitInfo>, List<LocalOrderRecordInfo>>>(ref this._visitInfo, value, "VisitInfo");
        }

        public DateTime SelectDate
        {
            get => this._selectDate;
            set
            {
                if (this._selectDate == value)
                {
                    return;
                }
                this.SetProperty<DateTime>(ref this._selectDate, value, "SelectDate");
                this.RequestVisitInfo();
            }
        }

        public string DistanceInfo
        {
            get => this._distanceInfo;
            set => this.SetProperty<string>(ref this._distanceInfo, value, "DistanceInfo");
        }

        public bool ShowNaviIcon
        {
            get => this._showNavi;
            set => this.SetProperty<bool>(ref this._showNavi, value, "ShowNaviIcon");
        }

        public override string Name
        {
            get => this._name;
            set => this.SetProperty<string>(ref this._name, value, "Name");
        }

        public string AbbName
        {
            get => this._abbName;
            set => this.SetProperty<string>(ref this._abbName, value, "AbbName");
        }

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

        public bool ShowCreateSubsidiaryButton
        {
            get
            {
                // True only when all four conditions hold: terminal customer, subsidiary employee
                // type, loaded detail, and an IsDistribution that is present and false. Any other
                // case, including a missing detail or a null IsDistribution, hides the button.
                if (IsTerminalCustomer)
                {
                    if (PreferenceService.IsSubsidiaryEmployeeType)
                    {
                        if (CustomerDetail != null)
                        {
                            if (CustomerDetail.IsDistribution.HasValue)
                            {
                                return !CustomerDetail.IsDistribution.Value;
                            }
                        }
                    }
                }

                return false;
            }
        }

        public bool HideMenus
        {
            get
            {
                return PreferenceService.IsSubsidiaryEmployeeType && !PreferenceService.IsBussinessDistributor;
            }
        }

        public ICommand CreateToSubsidiaryCustomerCommand
        {
            get
            {
                // IsSubsisdiaryCreating blocks a second tap while the confirm popup or the create
                // call is in progress. It is cleared on success, on failure and on cancel, so the
                // command is usable again after any outcome. HideLoading runs after either branch
                // of the try.
                return new Command(async obj =>
                {
                    if (IsSubsisdiaryCreating)
                    {
                        return;
                    }

                    IsSubsisdiaryCreating = true;

                    await NavigationHelper.PushPopupAsync(new AlertMessagePage("快捷创建", "是否创建为营业所客户？", true)
                    {
                        CommitCallback = async () =>
                        {
                            DialogService.ShowLoading();

                            try
                            {
                                var id = await CustomerService.QuickSubsidiaryCustomerFromCustomerAsync(new QuickCreateSubsidiaryCustomerParam
                                {
                                    Id = _customerId
                                });

                                DialogService.Toast("创建成功！");

                                // Setting IsDistribution to true on the local detail makes
                                // ShowCreateSubsidiaryButton return false, hiding the button
                                // without reloading the customer. The new subsidiary page is then
                                // opened with the id the service returned.
                                CustomerDetail.IsDistribution = true;
                                this.RaisePropertyChanged(() => this.ShowCreateSubsidiaryButton);

                                await NavigationHelper.PushPageAsync(new SubsidiaryCustomerDetailPage(id, 0, null));
                                IsSubsisdiaryCreating = false;

                            }
                            catch (Exception exception)
                            {
                                DialogService.Toast(this.GetMessageForHttpException(exception));
                                IsSubsisdiaryCreating = false;
                            }

                            DialogService.HideLoading();

                        },
                        CancelCallback = () =>
                        {
                            IsSubsisdiaryCreating = false;
                        }
                    });

                });
            }
        }

        private CustomerBusinessItemCollectionDto BusinessItemCollection { get; set; }

        private List<CustomerBusinessItemDto> OriginalBusinessItems { get; set; }

        public bool HasMoreBusinessItems
        {
            get => _hasMoreBusinessItems;
            set => SetProperty(ref _hasMoreBusinessItems, value);
        }

        public ICommand SwitchBusinessItemCommand
        {
            get => new Command<BusinessItemType>(type =>
            {
                this.BusinessItemType = type;
            });
        }

        public ICommand LoadMoreBusinessItemsCommand
        {
            get => new Command(() =>
            {
                // Reveals three more items per tap from the full list that SwitchBusinessItems
                // stored. With 8 items and 3 shown, the first tap adds items 4 to 6 and
                // HasMoreBusinessItems stays true. The next tap adds items 7 and 8, and the flag
                // becomes false.
                if (OriginalBusinessItems.Count > BusinessItemsSource.Count)
                {
                    var more = OriginalBusinessItems.Skip(BusinessItemsSource.Count);
                    more = more.Count() > 3 ? more.Take(3) : more;
                    BusinessItemsSource.AddRange(more, NotifyCollectionChangedAction.Add);
                }
                HasMoreBusinessItems = OriginalBusinessItems.Count > BusinessItemsSource.Count;
            });
        }

        public bool IsCondimentsKeyCustomer
        {
            get => _isCondimentsKeyCustomer;
            set => SetProperty(ref _isCondimentsKeyCustomer, value);
        }

        private bool IsSubsisdiaryCreating { get; set; }

        public bool IsDalviTorTerminal => BusinessCustomerType == BusinessCustomerType.NTerminal;

        public bool IsTerminalCustomer => BusinessCustomerType == BusinessCustomerType.Terminal;

        /// <summary>
        /// True only when the user may see business items and none are shown. A customer without
        /// that permission never shows the empty state.
        /// </summary>
        public bool IsBusinessItemEmpty => IsBusinessItemGranted && !BusinessItemsSource.Any();

        public bool IsStisticsGranted => IsTerminalCustomer && FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Rest.Terminal.Info.Function.Statistic);

        public bool IsBusinessItemGranted => IsTerminalCustomer && FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Rest.Terminal.Info.Function.BusinessItem);

        public bool IsVisitRecordGranted => FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Rest.Terminal.Info.Function.VisitRecord);

        public ICommand NaviCommand
        {
            get => new Command(() =>
            {
                // ShowNaviIcon is false when the address is missing or sits at (0, 0), so the
                // toast stands in for navigation. Otherwise MapService gets this view model as its
                // selector and calls back into SelectNavi to let the user pick a maps app.
                if (!this.ShowNaviIcon)
                {
                    DialogService.Toast(Resource.LocationInfoEmpty);
                    return;
                }
				this.MapService.SelectNavi(this.AddressInfo, this);
			});
        }

        public ICommand CallTelephoneCommand
        {
            get => new Command(() =>
			{
				if (!string.IsNullOrEmpty(ContactTel))
				{
					PhoneDialer.Open(ContactTel);
				}
            });
        }

        public ICommand EditCustomerCommand => new Xamarin.CommunityToolkit.ObjectModel.AsyncCommand(async () =>
        {
            if (AllowEditCustomer && CustomerDetail != null)
            {
                // Before the edit page opens, a delivery contact without a full region name gets
                // one from the base-data API. Any failure of that lookup is swallowed, and the
                // page still opens with the name left empty.
                var deliveryContact = CustomerDetail.CustContact?.FirstOrDefault(t => t.AddrTypeId == CustContactType.Delivery);
                if (deliveryContact != null && string.IsNullOrEmpty(deliveryContact.FullRegionName))
                {
                    try
                    {
                        var regionResponse = await RequestApiManager.Current.GetApiClient<IBaseDataApi>().GetRegionAsync(deliveryContact.RegionId);
                        var region = ApiResponseHelper.HandleResponse(regionResponse);

                        deliveryContact.FullRegionName = region?.FullName;
                    }
                    catch { }
				}

                var customerEditPage = new AddCustomerPage(this.CustomerDetail, this._customerId, null, customerType: this.BusinessCustomerType)
                {
                    Title = this.IsDalviTorTerminal ? "N型终端" : Resource.AddCutomer_Info_Title
                };

                // A change saved on the edit page reloads only the detail. No completed action is
                // passed, so statistics, visit dates and sign-in state are not requested again.
                customerEditPage.CustomerChanged += (_, __) =>
                {
                    RequestCustomerDetailData();
                };

                await NavigationHelper.PushPageAsync(customerEditPage);
			}
        });

        public ICommand PreviewPhotoCommand => new Command<object>(async param =>
        {
            if (param is string photo)
            {
                // Photos are strings, so IndexOf finds the first equal path or URL. That index
                // becomes the carousel's start position.
                var index = this.Photos.IndexOf(photo);
                await NavigationHelper.PushPageAsync(new CarouselImagePage(this.Photos, index));
            }
        });

        public bool Refreshing
        {
            get => this._refreshing;
            set => this.SetProperty<bool>(ref this._refreshing, value, "Refreshing");
        }

        public ICommand RefreshCommand => new Command(() =>
        {
            this.Refreshing = true;
            // A refresh only starts a remote download, and only when the device has internet
            // access. On success LoadRemoteDataAsync calls RequestDetailData, which then loads
            // from local data because _downloadTimes is now above zero. With no network nothing is
            // reloaded.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {

                this.LoadRemoteDataAsync(null);

            }
            Refreshing = false;

        });

        public override ICommand BackCommand => new Command(async () =>
        {
            // The warning appears when the customer was signed in today and not signed out. The
            // page is popped in either case, so leaving is never blocked.
            if (CheckIsCustomerSignIn() && !CheckIsCustomerSignOut())
            {
                string warningMesssage = $"{Name}还未结束拜访";
                DialogService.Toast(warningMesssage);
            }
            await NavigationHelper.PopPageAsync(true, this);
        });

        /// <summary>
        /// Any change of Year or Month reloads visit dates for the first day of the new year and
        /// month. RequestVisitDate returns early while CustomerDetail is still null, which is the
        /// case during Initialize before the detail arrives.
        /// </summary>
        private void HandlePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            switch (args.PropertyName)
            {
                case nameof(Year):
                case nameof(Month):
                    RequestVisitDate(new DateTime(Year, Month, 1));
                    break;
            }
        }

        private void HandleImageDownloaded(object sender, Tuple<string, string> args)
        {
            // Item2 of the event carries the downloaded file name. A photo path that contains it
            // means a displayed local file now exists. The list is copied on the raising thread,
            // then re-set on the main thread through ReplaceRange so bound image views reload
            // their sources.
            if (Photos.Count == 0)
            {
                return;
            }

            var filename = args.Item2;
            if (!Photos.Any(t => t.Contains(filename)))
            {
                return;
            }

            var items = Photos.ToList();
            Device.BeginInvokeOnMainThread(() => { Photos.ReplaceRange(items); });
        }

        private SubsidiaryCustomerDto GenerateSubsidiaryCustomer()
        {
            return new SubsidiaryCustomerDto
            {
                Name = CustomerDetail.CustomerName,
                AddressInfo = CustomerDetail.AddressInfo,
                CustomerExt = CustomerDetail.CustomerExt,
                CustomerEmployeesRel = CustomerDetail.CustomerEmployeesRel,
                IsWelnoto = CustomerDetail.IsWelnoto,
                Remark = CustomerDetail.Remark,
                CustContact = CustomerDetail.CustContact
            };
        }

        /// <summary>
        /// Raised by CustomerSignService between PageAdded and CancelActivities. Only a successful
        /// auto sign-out of this customer counts. The local sign-in record and the global last
        /// sign-in get a sign-out time of now, which lets the next sign-in pass
        /// CheckAllowSignInForGlobal without a server round trip.
        /// </summary>
        private void CustomerAutoSignOutStateChanged(long customerId, CustomerAutoSignOutState state)
        {
            if (this._customerId == customerId && state == CustomerAutoSignOutState.SUCCESS)
            {
                if (this.CustomerSignInfo != null)
                {
                    this.CustomerSignInfo.SignOutTime = DateTime.Now;

                    this.SelectionList.ItemAt(SignOutSelectionIndex, item => item.IsPostVisible = true);
                }

                if (this.GlobalLastSignInfo != null)
                {
                    this.GlobalLastSignInfo.CustId = customerId;
                    this.GlobalLastSignInfo.SignOutTime = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Pairs with the unsubscription in CancelActivities. Calling this twice without
        /// CancelActivities in between attaches the handler twice.
        /// </summary>
        public void PageAdded()
        {
            CustomerSignService.Instance.CustomerAutoSignOutStateChanged += CustomerAutoSignOutStateChanged;
        }

        private void RequestDetailData()
        {
            // The download branch shows the loading state and, if the user cancels a failed first
            // download, pops the page. The local branch reads the detail first. Every other
            // request runs only after CustomerDetail has been set, because several of them, such
            // as RequestVisitDate, return early without it.
            if (DetectWhetherDownloadRequired())
            {
                this.IsLoadingData = true;
                this.LoadRemoteDataAsync(async () =>
                {
                    await NavigationHelper.PopPageAsync();
                });
            }
            else
            {
                this.StartLocation();
                this.RequestCustomerDetailData(() =>
                {
                    this.RequestCustomerStatisticsInfo();
                    this.RequestVisitDate(new DateTime(Year, Month, 1));
                    this.RequestBusinessItemsAsync();
                    this.RequestGlobalCustomerSignInfo();
                    this.RequestCustomerSignInfo();
                    
                    // The pattern match requires the tile to exist and not be loading. A tile that
                    // is already loading is left alone, which stops overlapping count requests.
                    // The loading flag is cleared inside the callback that receives the count.
                    if (_cpInfoCollect is { Loading: false })
                    {
                        _cpInfoCollect.Loading = true;
                        this.RequestInfoCollectionCount(result =>
                        {
                            _cpInfoCollect.UnreadCount = result;
                            _cpInfoCollect.Loading = false;
                        });
                    }

                    if (_couponSelection is { Loading: false })
                    {
                        _couponSelection.Loading = true;
                        this.GetCouponCountAsync(result =>
                        {
                            _couponSelection.UnreadCount = result;
                            _couponSelection.Loading = false;
                        });
                    }
                });
            }

			// Decides whether this pass downloads first. Non-terminal customers and ids above
			// 1900000000 never download. A terminal customer not yet downloaded always does. An
			// already downloaded one refreshes once per view model, and only when online. For
			// example, a terminal customer with id 12345, IsDetailDownloaded true, _downloadTimes
			// 0 and internet returns true. After the download, _downloadTimes is 1 and the same
			// call returns false.
			bool DetectWhetherDownloadRequired()
			{
				if (!IsTerminalCustomer)
				{
					return false;
				}

				if (_customerId > 1900000000L)
				{
					return false;
				}

				if (!IsDetailDownloaded)
				{
					return true;
				}

                if (_downloadTimes > 0)
                {
                    return false;
                }
                return Connectivity.NetworkAccess == NetworkAccess.Internet;
            }
        }

        private async Task LoadSaleStandardRemoteDataAsync()
        {
            // Runs only when the user has the info-collection permission and Initialize created
            // the info-collection tile, whose Loading and UnreadCount it drives. On both success
            // and failure Loading is reset. After a sync the unread count is requested again.
            if (!FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Rest.Terminal.Info.Function.InfoCollection)) return;
            if (_cpInfoCollect is null) return;

            _cpInfoCollect.Loading = true;
            try
            {
                await SyncLite.Instance.Load()
                    .ZipManager(new DataSync.Down.SyncDownSaleStandardManager(DownloadCondition))
                    .DoOnError(error => error.Track())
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

        private DataTransferQueryDto DownloadCondition => new DataTransferQueryDto { CustomerIds = new List<long> { CustomerId } };

        /// <summary>
        /// Downloads the customer's detail and orders in parallel for this one customer id. The
        /// before-processor receives a check that passes for ids below 1900000000 or at least
        /// 2000000000. On success the detail counts as downloaded, _downloadTimes goes up, and
        /// RequestDetailData runs again, now taking the local path.
        /// </summary>
        private async void LoadRemoteDataAsync(Func<Task> failureAction)
        {
            try
            {
                await SyncLite.Instance.Load()
                    .BeforeProcessor(new VerificationProcessor(() => _customerId < 1900000000L || _customerId >= 2000000000L))
                    .PostProcessor(new SendSyncCompletedPostProcessor(SyncType.FbDetail, CustomerId))
                    .ZipManager(new MultiSyncManager.Builder()
                        .AddSyncManager(new SyncDownFbCustomerDetailManager(DownloadCondition))
                        .AddSyncManager(new SyncOrderManager(DownloadCondition))
                        .ToParallel())
                    .LoadAsync();

				this.IsDetailDownloaded = true;
                _downloadTimes++;
				this.RequestDetailData();
            }
            catch (AuthenticationException)
            {
            }
            catch (Exception exception)
            {
                exception.Track();

				// If the detail was never downloaded, the user may retry, which calls this method
				// again, or cancel, which runs failureAction. If a download had succeeded before,
				// the failure counts as an attempt and the page carries on with the stored data.
				if (!IsDetailDownloaded)
				{
                    if (await DialogService.ConfirmAsync("下载客户详情失败", confirmText: "重试", cancelText: "取消"))
                    {
                        LoadRemoteDataAsync(failureAction);
                    }
                    else
                    {
                        failureAction?.Invoke();
                    }
                }
                else
                {
                    _downloadTimes++;
                    this.RequestDetailData();
                }
            }

            // Reached after success, failure or an AuthenticationException, which is swallowed
            // without a message. The sale-standard sync is started without being awaited, so it
            // runs alongside the detail reads that RequestDetailData started.
            this.IsLoadingData = false;

            //load bussiness stsandard sale data

            LoadSaleStandardRemoteDataAsync();
        }

        /// <summary>
        /// For terminal customers the id is refreshed before the query, because the stored id may
        /// have been replaced by a newer one. If the service returns null, a CaltaRo1Exception is
        /// thrown so the user sees a prompt and completedAction is skipped.
        /// </summary>
        private async void RequestCustomerDetailData(Action completedAction = null)
        {
            // N-type terminals are read through their own query. All others go through
            // RequestCustomerDetail with false as its second argument. Both queries use the base
            // class's request token so they can be cancelled. Any other failure clears the
            // address, which hides the navigation icon and shows the empty-location text.
            if (IsTerminalCustomer)
            {
                _customerId = await _customerId.GetLatestIdAsync(OfflineModule.FieldBusiness);
            }

            try
            {
                CustomerDetailDto response;
                if (this.IsDalviTorTerminal)
                {
                    response = await this.CustomerService.QueryDalviTorTerminalDetailAsync(this._customerId, this.RequestCancellationTokenSource.Token);
                }
                else
                {
                    response = await this.CustomerService.RequestCustomerDetail(this._customerId, false, this.RequestCancellationTokenSource.Token);
                }
                this.CustomerDetail = response ?? throw new CaltaRo1Exception("客户详情获取失败");

                completedAction?.Invoke();

			}
			catch (CaltaRo1Exception exception)
			{
				DialogService.Toast(exception.GetPromptMessage());
			}
			catch (Exception exception)
            {
                this.ChangeAddress(null);
                DialogService.Toast(this.GetMessageForHttpException(exception));
            }
        }

        #region visit datetime


        private async void RequestVisitDate(DateTime yearMonth)
        {
            // Returns for the default year 1, for an id that is not positive, or before the detail
            // has loaded. The day is then cut off, so any date in a month maps to its first day.
            // For a date in March, minTime is the 1st at midnight and maxTime is 23:59:59 on the
            // last day of March.
            if (yearMonth.Year == 1 || this._customerId <= 0 || CustomerDetail == null)
            {
                return;
            }

            try
            {
                var yearAndMonth = new DateTime(yearMonth.Year, yearMonth.Month, 1);
                // The cache check comes after the wait. A month finished by the call ahead in the
                // queue then returns at once, and the finally block still releases the gate.
                await _visitDateSemaphoreSlim.WaitAsync();

                if (_cacheMonths.Contains(yearAndMonth))
                {
                    return;
                }

                // Both branches run on pool threads and add to this bag at the same time, which is
                // why a concurrent bag is used. Remote and local sources can return the same day,
                // and those duplicates are removed by Distinct when merging.
                var sortedResult = new ConcurrentBag<DateTime>();
                var minTime = yearAndMonth;
                var maxTime = yearAndMonth.AddMonths(1).AddSeconds(-1);

                await Task.WhenAll(new List<Task>
                        {
                            Task.Run(async () =>
                            {
                                if (IsDalviTorTerminal)
                                {
                                    // N-type terminals read visit dates only from VisitService.
                                    // Other customers also ask the visit API for this employee and
                                    // month when online. A failed or unsuccessful response is
                                    // ignored, and local dates are added in every case.
                                    var nvisitDates = await VisitService.GetDalviTorTerminalVisitDateAsync(CustomerId, 0,
                                        minTime, maxTime);
                                    sortedResult.AddRange(nvisitDates);
                                }
                                else
                                {
                                    if (Connectivity.NetworkAccess == NetworkAccess.Internet)
                                    {
                                        try
                                        {
                                            var condition = new MobileVisitSignInQueryDto
                                            {
                                                CustIds = new List<long> { _customerId },
                                                EmpIds = new List<long> { PreferenceService.EmployeeId },
                                                SignInTimeBegin = minTime,
                                                SignInTimeTo = maxTime
                                            };

                                            var responseData = await RequestApiManager.Current
                                                .GetApiClient<IVisitApi>().GetVisitDateAsync(condition);
                                            if (responseData.IsSuccessStatusCode)
                                            {
                                                sortedResult.AddRange(responseData.Content);
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    var visitDates = await VisitService.GetVisitDateAsync(CustomerId, 0,
                                        minTime, maxTime);
                                    sortedResult.AddRange(visitDates);
                                }
                            }),
                            Task.Run(async () =>
                            {
                                if (!IsTerminalCustomer)
                                {
                                    await Task.CompletedTask;
                                    return;
                                }

                                // Order dates are queried by day, with bounds formatted as
                                // yyyy-MM-dd, so the time in maxTime is dropped. Only terminal
                                // customers get order dates. Local dates from OrderService are
                                // always added after the optional remote query.
                                var condition = new OrderRecordsDateQueryCondition
                                {
                                    CustID = CustomerId,
                                    DoBillDateFrom = minTime.ToString("yyyy-MM-dd"),
                                    DoBillDateTo = maxTime.ToString("yyyy-MM-dd")
                                };
                                if (Connectivity.NetworkAccess == NetworkAccess.Internet)
                                {
                                    try
                                    {
                                        var responseData = await RequestApiManager.Current.GetApiClient<ISedoOrderApi>().GetOrderRecorderDateAsync(condition);
                                        if (responseData.IsSuccessStatusCode)
                                        {
                                            sortedResult.AddRange(responseData.Content);
                                        }
                                    }
                                    catch { }
                                }

                                var orgerDate = await OrderService.GetOrderRecorderDateAsync(condition);
                                sortedResult.AddRange(orgerDate);
                            })
                        });

                // The list is extended and then copied into a new instance. The new reference
                // makes SetProperty see a change and notify bound calendars. Adding to the old
                // list alone would not raise VisitDates.
                if (VisitDates != null)
                {
                    VisitDates.AddRange(sortedResult.Distinct());
                    VisitDates = new List<DateTime>(VisitDates);
                }
                else
                {
                    VisitDates = sortedResult.Distinct().ToList();
                }

                _cacheMonths.Add(yearAndMonth);

            }
            catch (SocketException exception)
            {
                exception.Track();
            }
            catch (HttpRequestException exception)
            {
                exception.Track();
            }
            catch (RequestFailedException exception)
            {
                exception.Track();
            }
            catch (CaltaRo1Exception exception)
            {
                exception.Track();
                DialogService.Toast(exception.GetPromptMessage());
            }
            catch (NullReferenceException exception)
            {
                exception.Track();
            }
            catch (Exception exception)
            {
                exception.Track();
            }
            finally
            {
                _visitDateSemaphoreSlim.Release();
            }
        }
        #endregion

        #region sign info

        private async void RequestGlobalCustomerSignInfo(bool showDialog = true)
        {
            // Fetches the employee's latest sign-in across all customers and keeps it in
            // GlobalLastSignInfo for CheckAllowSignInForGlobal, even when it belongs to another
            // customer. The next-visit note appears only when that latest record is this customer,
            // was signed out today and has a note.
            await Proxy.GuardAsync(async () =>
            {
                SignInQueryRetDto lastSignInfo;
                if (IsDalviTorTerminal)
                {
                    lastSignInfo = await RequestCustomerSignInfoNTerminalAsync();
                }
                else
                {
                    lastSignInfo = await VisitService.GetLastVisitInfoAsync(PreferenceService.EmployeeId, null, null, BusinessLineEnum.SaleOperation);
                }

                GlobalLastSignInfo = lastSignInfo;
                if (lastSignInfo == null)
                {
                    return;
                }

                if (lastSignInfo.CustId != _customerId)
                {
                    return;
                }

                // The popup is pushed on the main thread because this callback may run elsewhere
                // after the awaits. The cancel button is hidden, so the note can only be
                // acknowledged.
                if (CheckCustomerSignOut(lastSignInfo) && !string.IsNullOrEmpty(lastSignInfo.NextVisitInform) && showDialog)
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        var alertPage = new AlertMessagePage(Resource.LastVisitTimeTip, lastSignInfo.NextVisitInform, true);
                        alertPage.HideCancelButton();
                        await NavigationHelper.PushPopupAsync(alertPage);
                    });
                }
            });
        }

        private async void RequestCustomerSignInfo()
        {
            // The id is refreshed before the query and again after it. The second refresh picks up
            // an id that was replaced while the sign-in query was running.
            _customerId = await _customerId.GetLatestIdAsync(OfflineModule.FieldBusiness);

            SignInQueryRetDto signInfo;
            if (IsDalviTorTerminal)
            {
                // Queries today's last sign-in of this customer. N-type terminals are asked for
                // their own employee and customer, the others for EmployeeId on the sale-operation
                // line. Assigning CustomerSignInfo then updates the sign-in and sign-out tile
                // markers.
                signInfo = await RequestCustomerSignInfoNTerminalAsync(CustomerId, DateTime.Today).IgnoreExceptionAsync();
            }
            else
            {
                signInfo = await VisitService.GetLastVisitInfoAsync(EmployeeId, CustomerId, DateTime.Today, BusinessLineEnum.SaleOperation).IgnoreExceptionAsync();
            }

            CustomerSignInfo = signInfo;

            _customerId = await _customerId.GetLatestIdAsync(OfflineModule.FieldBusiness);
        }

        private async Task<SignInQueryRetDto> RequestCustomerSignInfoNTerminalAsync(long? custId = null, DateTime? selectDate = null)
        {
            return await VisitService.GetDalviTorTerminalLastVisitInfoAsync(PreferenceService.EmployeeId, custId, selectDate);
        }

        #endregion

        #region visitFunction

        private async void GotoSignInPage()
        {
            // Employees with an id of zero or less may not visit. A missing detail returns
            // silently, because SignInPage needs it.
            if (!CanVisit())
            {
                DialogService.Toast(Resource.NoAuthTodo);
                return;
            }

            if (CustomerDetail == null)
            {
                return;
            }

            if (BusinessCustomerType == BusinessCustomerType.Terminal)
            {
                // Terminal customers check the server for any other customer, of this employee's
                // line, that is still not signed out. If one exists the user is offered that
                // customer's detail page, where they can sign out. Sign-in here always stops at
                // that point.
                var (allowSignIn, customers) = await CheckAllowSignInForGlobalAsync();

                if (!allowSignIn)
                {
                    var lastSignInCustomer = customers?.First();
                    if (lastSignInCustomer == null)
                    {
                        return;
                    }

                    if (await DialogService.ConfirmAsync(
                        $"客户\"{lastSignInCustomer.CustName}\"还未签退，现在去签退？",
                        "无法签到"))
                    {
                        var basicCustomer = await CustomerService
                            .QueryFbCustomerItemByIdAsync(lastSignInCustomer.CustId)
                            .IgnoreExceptionAsync();

                        if (basicCustomer == null)
                        {
                            return;
                        }

                        await NavigationHelper.PushPageAsync(new CustomerDetailPage(basicCustomer.Id,
                            basicCustomer.IsDetailDownloaded));
                    }

                    return;
                }
            }
            else
            {
                // Non-terminal customers rely on the cached GlobalLastSignInfo instead of a server
                // query. The alert names the customer that is still signed in.
                if (!this.CheckAllowSignInForGlobal())
                {
                    await this.DialogService.AlertAsync(string.Format(Resource.Aleary_SingIn_At, this.GlobalLastSignInfo.CustName),
                        "提示");
                    return;
                }
            }

            //check if can sign in
            if (CustomerSignInfo != null && this.CheckIsCustomerSignIn() && !this.CheckIsCustomerSignOut())
            {
                this.DialogService.Toast(Resource.Already_SignIn);
                return;
            }


            // The callback runs after a successful sign-in. It records this customer as the last
            // sign-in for terminals and sets the markers: sign-in on, sign-out off. It then stamps
            // a provisional sign-in time so the checks pass at once, and reloads the real record.
            // Visit info is reloaded only when today is selected.
            await NavigationHelper.PushPageAsync(new SignInPage(this.CustomerDetail, this.BusinessCustomerType, () =>
            {
                if (this.IsTerminalCustomer)
                {
                    CustomerSignService.Instance.SetLastSignInCustomer(this._customerId);
                }

                this.SelectionList.ItemAt(SignInSelectionIndex, item => item.IsPostVisible = true);
                this.SelectionList.ItemAt(SignOutSelectionIndex, item => item.IsPostVisible = false);

                this.CustomerSignInfo ??= new SignInQueryRetDto();
                this.CustomerSignInfo.SignInTime = DateTime.Now;
                this.CustomerSignInfo.SignOutTime = null;

                this.RequestCustomerSignInfo();

                if (this.SelectDate.Date == DateTime.Today)
                {
                    this.RequestVisitInfo();
                }
            }));
        }

        private async void GotoSignOutPage()
        {
            // Sign-out is offered only when the customer was signed in today and not yet signed
            // out. The sign-in time falls back to now when it is missing, and the id of the
            // sign-in record is passed to the sign-out page.
            if (!CanVisit())
            {
                DialogService.Toast(Resource.NoAuthTodo);
                return;
            }

            if (this.CustomerDetail == null)
            {
                return;
            }

            if (this.CheckIsCustomerSignIn() && !this.CheckIsCustomerSignOut())
            {
                await NavigationHelper.PushPageAsync(new SignOutPage(this.CustomerDetail,
                    this.CustomerSignInfo.SignInTime ?? DateTime.Now, this.CustomerSignInfo.Id,
                    BusinessCustomerType, () =>
                    {
                        // Clearing the last sign-in customer with 0 lets any customer be signed in
                        // next. Both markers are turned on to show a finished visit, and the
                        // record is then reloaded from the service.
                        CustomerSignService.Instance.SetLastSignInCustomer(0);

                        if (this.CustomerSignInfo != null)
                        {
                            this.CustomerSignInfo.SignOutTime = DateTime.Now;
                        }

                        this.SelectionList.ItemAt(SignInSelectionIndex, item => item.IsPostVisible = true);
                        this.SelectionList.ItemAt(SignOutSelectionIndex, item => item.IsPostVisible = true);

                        this.RequestCustomerSignInfo();

                        if (this.SelectDate.Date == DateTime.Today)
                        {
                            this.RequestVisitInfo();
                        }
                    }));
            }
            else
            {
                DialogService.Toast(Resource.Please_SignInFirst);
            }
        }

        public bool CheckIsCustomerSignIn()
        {
            // Only the date part is compared, so a sign-in from yesterday that was never closed
            // counts as not signed in today.
            if (CustomerSignInfo != null && CustomerSignInfo.SignInTime?.Date == DateTime.Today)
            {
				return true;
            }

            return false;
        }

        public async Task<bool> CheckIsCustomerSignInUploadedAsync()
        {
            // Without a sign-in record there is nothing to upload, so the result is false.
            // Otherwise VisitService answers for the record's id.
            if (this.CustomerSignInfo == null)
            {
                return false;
            }

            return await this.VisitService.IsSignInUploadedAsync(this.CustomerSignInfo.Id);
        }

        public string SigninKey => this.CustomerSignInfo?.SignInKey;

        /// <summary>
        /// The open records from CustomerService and VisitService are merged and de-duplicated by
        /// CustId. The current customer is then removed, since an open visit here is handled by the
        /// later sign-in check. Allowed comes back with a null list, and a refusal comes with the
        /// remaining customers.
        /// </summary>
        private async Task<(bool, List<SignInQueryRetDto> notSignOutCustomers)> CheckAllowSignInForGlobalAsync(
            params string[] custChannelTypeCodes)
        {
            /*check customer sign out in server*/
            var notSignOutCustomers = await Task.WhenAll(new[]
            {
                    CustomerService.GetNotSignOutCustomersAsync((long)BusinessLineEnum.Fb, custChannelTypeCodes),
                    VisitService.GetNotSignOutRecordsAsync((long)BusinessLineEnum.Fb, custChannelTypeCodes)
                })
                .ContinueWith(task => task.Result.SelectMany(t => t).Distinct(new GenericEqualityComparer<SignInQueryRetDto>((x, y) => x.CustId == y.CustId, dto => dto.CustId.GetHashCode())).ToList());
            notSignOutCustomers.RemoveAll(t => t.CustId == _customerId);

            return notSignOutCustomers.Count > 0 ? (false, notSignOutCustomers) : (true, null);
        }

        /// <summary>
        /// For example, a latest sign-in today at another customer with a null SignOutTime makes
        /// the final comparison false, because a null compared with MinValue is false.
        /// GotoSignInPage then shows its alert. Any sign-out time after MinValue allows the
        /// sign-in.
        /// </summary>
        private bool CheckAllowSignInForGlobal()
        {
            // 为空或已经关闭
            if (this.GlobalLastSignInfo == null)
            {
                return true;
            }

            // 是同一个客户或es不是当天数据
            if (this.GlobalLastSignInfo.CustId == this._customerId
                || this.GlobalLastSignInfo.SignInTime?.Date != DateTime.Today)
            {
                return true;
            }

            // 当天的数据
            return this.GlobalLastSignInfo.SignOutTime > DateTime.MinValue ? true : false;
        }

        private async Task<bool> CheckMultipleCustSignInAsync()
        {
            return await Task.FromResult(false);
        }

        public bool CheckIsCustomerSignOut()
        {
            return CheckCustomerSignOut(this.CustomerSignInfo);
        }

        //处理终端客户拜访的时候,退出程序后签退,关闭程序后系统自动签退完成,客户再次拜访时不能签到,
        //故查询客户详情取出处于 未签退状态的 this.CustomerSignInfo.SignOutTime
        private static bool CheckCustomerSignOut(SignInQueryRetDto signInResult)
        {
            // Only a sign-out dated today counts. A null record, or a null or earlier sign-out
            // time, gives false.
            if (signInResult?.SignOutTime?.Date == DateTime.Today)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region statistics data

        private async void RequestCustomerStatisticsInfo()
        {
            // Statistics exist only for terminal customers. Other types keep StatisticsInfo at its
            // current value.
            if (!IsTerminalCustomer)
            {
                return;
            }

            try
            {
                // The remote statistics call runs first. Network, socket, HTTP and timeout
                // failures fall back to locally computed statistics from VisitService. Any other
                // exception, including one from the fallback, is caught below and leaves
                // StatisticsInfo unchanged, as does a null result.
                var statisticsInfo = await Policy<CustomerStatisticsDto>.Handle<NetworkInformationException>()
                                .Or<SocketException>()
                                .Or<HttpRequestException>()
                                .Or<TimeoutException>()
                                .FallbackAsync(async _ =>
                                {
                                    return await VisitService.GetCustomerStatisticsInfoAsync(_customerId);
                                })
                            .ExecuteAsync(async () =>
                            {

                                var response = await RequestApiManager.Current
                                    .GetApiClient<IVisitApi>().GetCustomerStatisticsInfo(_customerId);
                                return ApiResponseHelper.HandleResponse(response);
                            });

                if (statisticsInfo != null)
                {
                    // Copied into the local display model. CurrentMonthAmount feeds
                    // ThisMonthOrderAmount, and the other fields map by name.
                    this.StatisticsInfo = new LocalCustomerStatisticsInfo
                    {
                        VisitTimes = statisticsInfo.VisitTimes,
                        LastOrderAmount = statisticsInfo.LastOrderAmount,
                        ThisMonthOrderAmount = statisticsInfo.CurrentMonthAmount,
                        ReceivableAmount = statisticsInfo.ReceivableAmount
                    };
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        #endregion

        #region visit information

        private async void RequestVisitInfo()
        {
            //clear 
            this.VisitInfo = null;
            // VisitInfo is cleared first so the previous day's records vanish while the new day
            // loads. IsVisitRunning is cleared after the try, so it drops back whether loading
            // succeeded or failed.
            this.IsVisitRunning = true;

            try
            {
                List<LocalVisitInfo> localVisitRecords = null;
                List<LocalOrderRecordInfo> localOrderRecords = null;
                await Task.WhenAll(new[]
                {
                        Task.Run(async () =>
                        {
                            // search visit
                            var visitRecords = new List<SignInQueryRetDto>();
                            // N-type terminals use only their local sign-in search. Others first
                            // query the server for the selected day, when online, and then add
                            // local sign-ins whose Id is not already present. That way unsynced
                            // local records appear without showing uploaded ones twice.
                            if (IsDalviTorTerminal)
                            {
                                var nvisitInfo  = await VisitService.SearchDalviTorTerminalSignInsAsync(0, CustomerId, SelectDate);

                                visitRecords.AddRange(nvisitInfo);
                            }
                            else
                            {
                                var minTime = this.SelectDate.Date;
                                var maxTime = minTime.AddDays(1).AddSeconds(-1);
                                var condition = new SignInRecordsQueryCondition
                                {
                                    CustIds = new List<long>
                                    {
                                        this._customerId
                                    },
                                    SignInTimeBegin = minTime,
                                    SignInTimeTo = maxTime
                                };
                                if (Connectivity.NetworkAccess == NetworkAccess.Internet)
                                {
                                    try
                                    {
                                        var responseData = await RequestApiManager.Current
                                            .GetApiClient<IVisitApi>().SearchSignInsAsync(condition);
                                        if (responseData.IsSuccessStatusCode)
                                        {
                                            visitRecords.AddRange(responseData.Content);
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }

                                var localVisitInfo = await VisitService.SearchSignInAsync(0, CustomerId, SelectDate);

                                foreach (var sigin in localVisitInfo)
                                {
                                    if (!visitRecords.Any(t=>t.Id==sigin.Id))
                                        visitRecords.Add(sigin);
                                }                               
                            }

                            // Runs on a pool thread and writes the captured local variable. The
                            // Tuple built after Task.WhenAll reads it only once both branches have
                            // finished.
                            localVisitRecords = visitRecords.Select(visitInfo => new LocalVisitInfo
                            {
                                VisitAddress = visitInfo.CustAddr,
                                CreateTime = visitInfo.CreateTime,
                                SiginTime = visitInfo.SignInTime,
                                SignOutTime = visitInfo.SignOutTime,
                                VisitName = visitInfo.EmpName
                            }).ToList();

                        }),

                        Task.Run(async () =>
                        {
                            // Orders are listed only for terminal customers. For other types
                            // localOrderRecords stays null, and VisitInfo carries null as its
                            // second list.
                            if (!IsTerminalCustomer)
                            {
                                await Task.CompletedTask;
                                return;
                            }

                            // search order records
                            var minTime = this.SelectDate.Date;
                            var maxTime = minTime.AddDays(1).AddSeconds(-1);
                            var condition = new SalesInfoQueryCondition
                            {
                                CustId = CustomerId,
                                DateFrom = minTime,
                                DateTo = maxTime
                            };

                            var orderRecords = new List<SalesInfoDto>();
                            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
                            {
                                try
                                {
                                    var responseData = await RequestApiManager.Current.GetApiClient<ISedoOrderApi>().GetSalesInfoAsync(condition);
                                    if (responseData.IsSuccessStatusCode)
                                    {
                                        orderRecords.AddRange(responseData.Content);
                                    }
                                }
                                catch { }
                            }

                            var localOrderInfo = await _orderService.Value.GetSalesInfoAsync(CustomerId, SelectDate);
                            // Local sales whose BillNo is already present from the server are
                            // skipped. A bill that exists on both sides therefore appears once, in
                            // its server form.
                            foreach (var item in localOrderInfo)
                            {
                                if (!orderRecords.Any(t => t.BillNo == item.BillNo))
                                {
                                    orderRecords.Add(item);
                                }
                            }

                            localOrderRecords = orderRecords.Select(orderInfo => new LocalOrderRecordInfo
                            {
                                OrderAmount = orderInfo.TotalAmount,
                                OrderNumber = orderInfo.BillNo,
                                OrderUserName = orderInfo.EmpName
                            }).ToList();
                        })
                    }
                    );

                this.VisitInfo = new Tuple<List<LocalVisitInfo>, List<LocalOrderRecordInfo>>(
                    localVisitRecords,
                    localOrderRecords);
            }
            catch (Exception exception)
            {
                // The toast text is built from the first inner exception when an
                // AggregateException reaches here. Otherwise it is built from the exception
                // itself.
                if (exception is AggregateException aggregateException && aggregateException.InnerExceptions.Count > 0)
                {
                    DialogService.Toast(this.GetMessageForHttpException(aggregateException.InnerExceptions[0]));
                }
                else
                {
                    DialogService.Toast(this.GetMessageForHttpException(exception));
                }
            }
            this.IsVisitRunning = false;
        }

        #endregion

        #region business items

        private async void RequestBusinessItemsAsync()
        {
            if (!IsTerminalCustomer)
            {
                return;
            }

            try
            {
                // A socket failure is ignored silently. Other failures are tracked with a summary,
                // and the previous collection is kept in both cases.
                var collection =
                    await CustomerService.QueryBusinessItemListAsync(_customerId);
				this.BusinessItemCollection = collection;
				this.SwitchBusinessItems(this.BusinessItemType);

			}
			catch (SocketException)
			{

			}
			catch (Exception exception)
            {
                exception.Build()
                    .WithProperty("Summary", "查询最近交易品项")
                    .Track();
            }
        }

        private void SwitchBusinessItems(BusinessItemType type)
        {
            if (BusinessItemsSource.Any())
            {
                BusinessItemsSource.Clear();
            }

            // LastTime selects the first trade list, and any other type the second. A missing
            // collection or list leaves the source empty, shows the empty state when the
            // permission is granted, and sets OriginalBusinessItems to null.
            var items = type == BusinessItemType.LastTime
                ? this.BusinessItemCollection?.FirstTradeItemList
                : this.BusinessItemCollection?.SecondTradeItemList;
            if (items != null)
            {
                // Only the first three items are shown at first. HasMoreBusinessItems and
                // OriginalBusinessItems feed LoadMoreBusinessItemsCommand, which pages through the
                // rest three at a time.
                this.BusinessItemsSource.AddRange(items.Count <= 3 ? items : items.Take(3), NotifyCollectionChangedAction.Add);
            }

            RaisePropertyChanged(() => IsBusinessItemEmpty);
            HasMoreBusinessItems = items != null && items.Count > 3;
            OriginalBusinessItems = items;
        }

        #endregion

        #region abstract method implement

        /// <summary>
        /// Completes with zero without any query.
        /// </summary>
        protected override async Task<int> RequestSaleStandardCount()
        {
            return await Task.FromResult(0);
        }
        #endregion

        #region location

        private async void StartLocation()
        {
            // Without location permission, DistanceInfo shows the permission text and _hasLocation
            // stays false, so CalculateDistance does nothing until a later fix.
            if (!await PermissionHelper.CheckLocationGranted())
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
            locationClient.Dispose();
            // A failed or missing fix shows a failure message. On success the distance is computed
            // at once. If the detail has not set AddressInfo yet, ChangeAddress computes it later,
            // since both paths call CalculateDistance.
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

        private void ChangeAddress(AddressInfo addressInfo)
        {
            this.AddressInfo = addressInfo;

            // An address at exactly (0, 0) counts as missing. The icon is hidden, which makes
            // NaviCommand show a toast instead of opening navigation.
            if (addressInfo == null || (addressInfo.Latitude == 0 && addressInfo.Longitude == 0))
            {
                this.ShowNaviIcon = false;
                this.DistanceInfo = Resource.LocationInfoEmpty;
            }
            else
            {
                this.ShowNaviIcon = true;

                this.CalculateDistance();
            }
        }

        private void CalculateDistance()
        {
            // Nothing is written while there is no fix, no address, or an address with a latitude
            // or longitude of zero or below. DistanceInfo then keeps whatever StartLocation or
            // ChangeAddress last set.
            if (!this._hasLocation || this.AddressInfo == null
                || this.AddressInfo.Latitude <= 0 || this.AddressInfo.Longitude <= 0)
            {
                return;
            }

            // A fix at (0, 0) shows an unknown-distance text instead of a number.
            if (this._myLocationInfo.Latitude == 0 && this._myLocationInfo.Longtitude == 0)
            {
                DistanceInfo = Resource.UnknownDistance;
                return;
            }

            var meter = LocationHelper.CalculateDistance(this._myLocationInfo,
                new Latlng(this.AddressInfo.Latitude, this.AddressInfo.Longitude));
            // The cutoff is strictly above 1000 m, so exactly 1000 m shows as "1000" metres. For
            // example, 2360 m gives 2.36 km, formatted with "#0.0" as "2.4". A distance of 850.4 m
            // is formatted with "0" as "850".
            if (meter > 1000)
            {
                var kiloMeter = meter / 1000;
                this.DistanceInfo = string.Format(Resource.DistanceKmFromYou, kiloMeter.ToString("#0.0"));
            }
            else
            {
                this.DistanceInfo = string.Format(Resource.DistanceFromYou, meter.ToString("0"));
            }
        }

        #endregion

        #region dispose

        public override void CancelActivities()
        {
            // Runs the base cancellation first, then detaches the auto sign-out handler added in
            // PageAdded and tears down the map service.
            base.CancelActivities();

            CustomerSignService.Instance.CustomerAutoSignOutStateChanged -= CustomerAutoSignOutStateChanged;
            MapService.Destroy();
        }


        /// <summary>
        /// Called back by MapService with the names of installed maps apps. The task completes with
        /// the chosen index, or with -1 on cancellation or an empty list. TrySetResult lets
        /// whichever comes first, the selection or the cancellation, decide the result and ignores
        /// the other.
        /// </summary>
        public Task<int> SelectNavi(IList<string> naviList, CancellationToken cancellationToken = default)
        {
            var tcs = new TaskCompletionSource<int>();

            if (cancellationToken.IsCancellationRequested)
            {
                tcs.SetResult(-1);
                return tcs.Task;
            }
            if (naviList == null || naviList.Count <= 0)
            {
                DialogService.Toast(Resource.MapsAppEmpty);
                tcs.SetResult(-1);
            }
            else
            {
                this.GotoSelectNaviPage(naviList, index =>
                {
                    tcs.TrySetResult(index);
                });
            }

            // Registering after an empty list has already set -1 is harmless, because TrySetResult
            // on a completed source does nothing.
            cancellationToken.Register(() =>
            {
                tcs.TrySetResult(-1);
            });
            return tcs.Task;

        }

        private async void GotoSelectNaviPage(IList<string> naviList, Action<int> selectCallback)
        {
            await NavigationHelper.PushPopupAsync(new SelectNaviPage(naviList, selectCallback));
        }

        #endregion

        private bool CanVisit()
        {
            // A positive employee id is the only requirement for starting or ending a visit from
            // this page.
            return EmployeeId > 0;
        }

        internal async void Initialize(long id,bool isDetailDownloaded, int unreadCount,
            BusinessCustomerType customerType)
        {
            // Ids at or above 1900000000 are treated as already downloaded whatever the caller
            // passed, so DetectWhetherDownloadRequired does not force a first download for them.
            this.IsDetailDownloaded = id >= 1900000000L || isDetailDownloaded;
            this.BusinessCustomerType = customerType;

            _customerId = id;
			if (IsTerminalCustomer)
			{
				// Only terminal customers have their id replaced before the local entity lookup.
				// The updated id is stored in _customerId and used by the id-based tiles built
				// below.
				id = await _customerId.GetLatestIdAsync(OfflineModule.FieldBusiness);
            }

            _customerId = id;

			var customerEntity = await LocalDataService.GetAsync<CustomerEntity>(CustomerId);
			_fillCompetionProductSelection = new FillInCompetionProduct { Parent = this };
            var beginVisitSelection = new BeginVisit { Parent = this, GotoBeginVisit = this.GotoSignInPage };
            var endVisitSelection = new EndVisit { Parent = this, GotoEndVisit = this.GotoSignOutPage };

			// Tiles are added in a fixed order, each one only with its permission. Order tiles
			// exist only for terminal customers. Sample fill and info collection are left out for
			// N-type terminals. Coupons appear only for a shop and the QR code only for a
			// non-shop, according to the stored CustomerEntity.
			if (IsTerminalCustomer && FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Rest.Terminal.Info.Function.FastBill))
			{
				SelectionList.Add(new FastPlaceOrder(_customerId) { Parent = this, Action = GotoSedoOrderCreatePageAsync });
			}
			if (IsTerminalCustomer && FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Rest.Terminal.Info.Function.OrderManage))
			{
				SelectionList.Add(new OrderManage(CustomerId) { Parent = this });
			}
			if (IsTerminalCustomer	&& FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Rest.Terminal.Info.Function.CreateOrder))
			{
				SelectionList.Add(new SaleOrder(CustomerId) { Parent = this, Action = GotoSaleOrderCreatePageAsync });
			}

			if (this.FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Rest.Terminal.Info.Function.SignIn))
			{
                SelectionList.Add(beginVisitSelection);
            }
            if (this.FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Rest.Terminal.Info.Function.FillVisit))
			{
				SelectionList.Add(new FillinVisit(id) { Parent = this });
			}
            if (this.FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Rest.Terminal.Info.Function.SignOut))
			{
                SelectionList.Add(endVisitSelection);
            }
			if (this.FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Rest.Terminal.Info.Function.FillinCompetion))
			{
                SelectionList.Add(this._fillCompetionProductSelection);
            }
			if (this.FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Rest.Terminal.Info.Function.FillActive))
			{
				SelectionList.Add(new FillinActive(id) { Parent = this });
			}
			if (this.FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Rest.Terminal.Info.Function.VisitCheck))
			{
				SelectionList.Add(new VisitCheck(id)
				{
					Parent = this,
					UnreadCount = unreadCount,
					ClearUnreadCallback = () => { this.ClearUreadCallback?.Invoke(); }
				});
			}

            if (this.FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Rest.Terminal.Info.Function.APPSampleFill) && !this.IsDalviTorTerminal)
			{
				SelectionList.Add(new SampleFill { Parent = this });
			}

            if (this.FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Rest.Terminal.Info.Function.InfoCollection) && !this.IsDalviTorTerminal)
			{
				this._cpInfoCollect = new FbInfoCollect(this) { Action = GotoInformationCollectionPageAsync };
				SelectionList.Add(this._cpInfoCollect);
			}

			if (this.FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Rest.Terminal.Info.Function.IssueCoupon) && customerEntity?.IsShop == true)
			{
				this._couponSelection = new CustomerCouponSelection(this);
				SelectionList.Add(this._couponSelection);
			}

			if (this.FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Rest.Terminal.Info.Function.ShopQRCode) && customerEntity?.IsShop != true)
			{
				var shopCode = new ShopQRCode { Action = this.GoToQrCodePage };
				SelectionList.Add(shopCode);
			}

            // Every tile gets IsCKA set to true, whatever the customer type.
            foreach (var item in SelectionList)
            {
                item.IsCKA = true;
            }
            // These indexes are captured only after all tiles are added, so later inserts would
            // shift them. ActivateZalnotix is appended at the end by the CustomerDetail setter,
            // which leaves these indexes valid.
            this.SignInSelectionIndex = this.SelectionList.IndexOf(beginVisitSelection);
            this.SignOutSelectionIndex = this.SelectionList.IndexOf(endVisitSelection);

            // Year and Month are set before SelectDate. RequestVisitDate, reached through the Year
            // and Month watcher, returns early because CustomerDetail is still null at this point.
            var now = DateTime.Now;
            this.Month = now.Month;
            this.Year = now.Year;
            this.Week = 1;
            var today = DateTime.Today;
            // DateTime.Today has a zero time, so this is midnight today. Assigning it starts
            // RequestVisitInfo through the setter, before the detail has loaded.
            this.SelectDate = new DateTime(today.Year, today.Month, today.Day, today.Hour, today.Minute, today.Second);
            this.BusinessItemType = BusinessItemType.LastTime;
            // Runs last so the tiles, sign-in indexes and dates all exist before the loaders that
            // update them.
            this.RequestDetailData();
        }

        internal void SubscribeEvent()
        {
            // Photo refreshes depend on this subscription. It must be paired with UnsubscribeEvent
            // on the singleton queue, or the handler stays attached.
            ImageDownloadQueue.Instance.Dequeued += HandleImageDownloaded;
        }

        internal void UnsubscribeEvent()
        {
            ImageDownloadQueue.Instance.Dequeued -= HandleImageDownloaded;
        }
        private async Task GoToQrCodePage()
        {
            // Ids at or above 1900000000 get an alert and no QR code. A customer without a related
            // price set gets a popup with no cancel button and no QR code either.
            if (CustomerDetail.Id >= 1900000000L)
            {
                DialogService.Alert("当前客户未上传");
                return;
            }
            
            if (!CustomerDetail.IsPriceSetRelated())
            {
                 await NavigationHelper.PushPopupAsync(new AlertMessagePage("提示", "当前客户无价格组信息，请联系管理员补充", true)
                { ShowCancelButton = false});
                return;
            }
            var CustomerEmployeesRel = new CustomerEmployeeRelDto() ;
            // A distributor employee appears as the salesman themselves. Anyone else gets the
            // customer's first valid employee relation, or an empty relation, so the salesman id
            // falls back to the default id converted to text.
            if (PreferenceService.IsDistributorEmployee)
            {
                CustomerEmployeesRel.EmpId = PreferenceService.EmployeeId;
                CustomerEmployeesRel.EmpName = PreferenceService.EmployeeName;
                CustomerEmployeesRel.EmpMobilePhone = PreferenceService.PhoneNumber;
            }
            else
            {
                CustomerEmployeesRel= CustomerDetail.CustomerEmployeesRel?.FirstOrDefault(t => t.IsValid) ?? new CustomerEmployeeRelDto();
            }
            var qrCodeCustomers = new List<QRCodeInfoItemViewModel>();
            var infoItemViewModel = new QRCodeInfoItemViewModel
            {
                CustId = CustomerDetail.Id.ToString(),
                SalesManId = CustomerEmployeesRel.EmpId.ToString(),
                BranchName = DistributorName,
                SalesManName = CustomerEmployeesRel.EmpName??"",
                SalesManPhoneNum = CustomerEmployeesRel.EmpMobilePhone
            };
            qrCodeCustomers.Add(infoItemViewModel);
            var qrPopPage = new ShopQRPopPage(qrCodeCustomers);
            await qrPopPage.ShowAsync(true);
        }
        private async Task GotoSaleOrderCreatePageAsync()
        {
			if (_detail == null)
			{
				return;
			}
            // go to sale order submit page
            try
            {
                // The bill type, delivery type and their names are fixed values. EmpId puts valid
                // relations first, defaults next among them, and then takes the first valid one.
                // With A invalid and default, B valid, and C valid and default, C is chosen.
                // Without a valid relation EmpId is 0.
                var config = new BillConfig
                {
                    OrderType = OrderTypeEnum.SalesOrder,
                    CustomerId = CustomerId,
                    DistributorId = this._detail.DistributorId,
                    ChannelTypeId = this._detail.CustChannelTypeId,
                    Name = Name,
                    BillType = "101",
                    BillTypeName = "正常销售",
                    BillTypeSubName = "正常销售",
                    CompanyId = this._detail.CompanyId,
                    DeliveryType = "DG",
                    DeliveryTypeName = "送货",
                    SaleType = this._detail.CustomerCredit?.SaleType.Ensure(v => !string.IsNullOrEmpty(v), SaleTypeCodeEnum.SellNow),
                    PurchaseDate = DateTime.Today,
                    CompanyBranchId = this._detail.CompBranchId,
                    BranchId = this._detail.CompBranchId,
                    BranchName = this._detail.CompBranchInfo?.Name,
					CustContact = this._detail.CustContact,
					IsSubsidiaryCustomer = false,
					EmpId = this._detail.CustomerEmployeesRel.OrderByDescending(t => t.IsValid)
						.ThenByDescending(t => t.IsDefault)
						?.FirstOrDefault(t => t.IsValid)?.EmpId ?? 0,
					BusinessLine = BusinessLineEnum.SaleOperation,
                    BussinessLineId = (long)BusinessLineEnum.Fb
                };
				// The sale type's display name is looked up after the config is built. The contact
				// is the first non-express contact, or, when there is none, only the customer's
				// address.
				config.SaleTypeName = await LovHelper.Instance.GetLovNamAsync(config.SaleType);
				var contactResult = _detail.CustContact?.FirstOrDefault(t => t.AddrTypeId != CustContactType.Express);
                if (contactResult != null)
                {
                    config.ContactId = contactResult.Id;
                    config.Contact = contactResult.CustContactor;
                    config.PhoneNumber = contactResult.ContactTel;
                    config.Address = contactResult.Address;
                }
                else
                {
                    config.Address = this._detail.AddressInfo?.Address;
                }

                await NavigationHelper.PushPageAsync(new SubmitConfirmPage(true, config.CustomerId, billConfig: config, distributorId: this._detail.DistributorId));
            }
            catch (Exception exception)
            {
                exception.Track();
            }
        }

        private async Task GotoSedoOrderCreatePageAsync()
        {
            // Builds the same config as GotoSaleOrderCreatePageAsync, with OrderType SalesOrderV2,
            // and opens the sales submit page. A failure here is also shown to the user as a
            // toast, not only tracked.
            if (this._detail == null)
            {
                return;
            }
            try
            {
                var config = new BillConfig
                {
                    OrderType = OrderTypeEnum.SalesOrderV2,
                    CustomerId = (long)this._customerId,

                    ChannelTypeId = this._detail.CustChannelTypeId,
                    Name = Name,
                    BillType = "101",
                    BillTypeName = "正常销售",
                    BillTypeSubName = "正常销售",
                    DistributorId = this._detail.DistributorId,
                    CompanyId = this._detail.CompanyId,
                    DeliveryType = "DG",
                    DeliveryTypeName = "送货",
                    SaleType = this._detail.CustomerCredit?.SaleType.Ensure(v => !string.IsNullOrEmpty(v), SaleTypeCodeEnum.SellNow),
                    PurchaseDate = DateTime.Today,
                    CompanyBranchId = this._detail.CompBranchId,
                    BranchId = this._detail.CompBranchId,
                    BranchName = this._detail.CompBranchInfo?.Name,
                    CustContact = this._detail.CustContact,
                    IsSubsidiaryCustomer = false,
                    EmpId = this._detail.CustomerEmployeesRel.OrderByDescending(t => t.IsValid)
                        .ThenByDescending(t => t.IsDefault)
                        ?.FirstOrDefault(t => t.IsValid)?.EmpId ?? 0,
                    BusinessLine = BusinessLineEnum.SaleOperation,
                    BussinessLineId = (long)BusinessLineEnum.Fb
                };
                config.SaleTypeName = await LovHelper.Instance.GetLovNamAsync(config.SaleType);
                var contactResult = _detail.CustContact?.FirstOrDefault(t => t.AddrTypeId != CustContactType.Express);
                if (contactResult != null)
                {
                    config.ContactId = contactResult.Id;
                    config.Contact = contactResult.CustContactor;
                    config.PhoneNumber = contactResult.ContactTel;
                    config.Address = contactResult.Address;
                }
                else
                {
                    config.Address = this._detail.AddressInfo?.Address;
                }

                await NavigationHelper.PushPageAsync(Views.Sales.SubmitConfirmPage.WithConfig(true, billConfig: config));
            }
            catch (Exception exception)
            {
                exception.Track();
                DialogService.Toast(exception.GetPromptMessage());
            }
        }

        private async Task GotoInformationCollectionPageAsync()
        {
            // The channel type entity supplies the channel code and may be missing, in which case
            // the code is null. The sign-in key is null when there is no sign-in today, and the
            // current AddressInfo is passed on as it stands.
            var entity = await this.LocalDataService.GetAsync<CustomerChannelTypeEntity>(this.CustomerDetail.CustChannelTypeId);
            var args = new InformationCollectionTransportArgs
            {
                TerminalCustomerId = this._customerId,
                IsGoldShop = false,
                SigninKey = this.CustomerSignInfo?.SignInKey,
                CustomerCode = this.CustomerDetail.Code,
                CustomerName = this.CustomerDetail.Name,
                ChannelTypeCode = entity?.Code,
                Address = AddressInfo
            };

            await NavigationHelper.PushPageAsync(() => new CustScopeListPage(args));
        }
    }
}
