/*
 * Backs a customer detail screen. Init takes a customer id and starts several independent
 * fire-and-forget requests: a one-time location fix, the customer detail, statistics, the
 * employee's last sign-in and a last-visit remark. Setting HighSeasCustomer copies its fields into
 * bindable properties. The distance text is computed by whichever of the location fix and the
 * detail load finishes second. Commands open phone dialling and navigation, and SelectNavi turns a
 * popup choice into an awaitable index for the map service.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Component.Enums;
using LanvoBex.Mobile.Core.ALocation;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Models;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Visit;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    /// <summary>
    /// Implements INaviSelector so that SelectNaviCommand can pass this instance to the map
    /// service, which can then ask it to pick an entry from a list.
    /// </summary>
    public class HighSeasCustomerDetailViewModel : ViewModelBase, INaviSelector
    {
        private HighSeasCustomerDto _highSeasCustomer;
        private SignInQueryRetDto _customerLastSignInInfo;
        private HighSeasDetailStatisticsDto _highSeasDetailStatis;
        private IVisitService _visitService;
        private List<DateTime> _visitDates;
        private bool _isVisitRunning;
        private List<LocalVisitInfo> _visitInfo;
        private ICustomerService _customerService;
        private string _customerName;
        private bool _isVisit;
        private string _customerTag;
        private bool _isChainStore;
        private double _rating;
        private bool _isDoBusiness;
        private string _avgPriceText;
        private bool _hasAvgPrice;
        private string _address;
        private string _distanceInfo;
        private string _branchTitle;
        private List<RelateRecord> _relateList;
        private IAMapService _aMapService;
        /// <summary>
        /// Configured for a single fix with no address lookup. It is disposed after its first
        /// update and again in Dispose.
        /// </summary>
        private readonly LocationClient _locationClient;

        /// <summary>
        /// Plain delegate fields rather than events. They are raised from the HighSeasCustomer and
        /// CustomerLastSignInInfo setters, including when the value is null.
        /// </summary>
        public Action<HighSeasCustomerDto> CustomerChanged;
        public Action<SignInQueryRetDto> CustomerLastSignInChanged;


        /// <summary>
        /// The setter raises no property notification for itself. Listeners learn of a new customer
        /// through CustomerChanged, and the copied fields each notify on their own.
        /// </summary>
        public HighSeasCustomerDto HighSeasCustomer
        {
            get => _highSeasCustomer;
            set
            {
                _highSeasCustomer = value;
                CustomerChanged?.Invoke(value);
                if (value != null)
                {
                    CustomerName = value.CustomerName;
                    IsVisited = value.IsVisit;
                    IsChainStore = value.IsChainStore;
                    Rating = value.Rating;
                    IsDoBusiness = !value.IsShutdown;
                    CustomerTag = value.CatPathKey;
                    BranchTitle = value.BranchTitle;
                    // The "0.##" format drops trailing zeros: 12 gives "12", 12.5 gives "12.5" and
                    // 12.345 gives "12.35". The text is only assigned when HasAvgPrice is true.
                    if (value.HasAvgPrice)
                    {
                        AvgPriceText = value.AvgPrice?.ToString("0.##");
                    }

                    Address = value.Address;
                    HasAvgPrice = value.HasAvgPrice;
                    // Photos is cleared first so it holds at most the cover image of the current
                    // customer.
                    Photos.Clear();
                    if (!string.IsNullOrEmpty(value.CoverUrl))
                    {
                        Photos.Add(value.CoverUrl);
                    }

                    PhoneList.Clear();
                    // TelephoneList must not be null here, because Any is called on it directly.
                    if (value.TelephoneList.Any())
                    {
                        PhoneList.AddRange(value.TelephoneList);
                    }

                    // Covers the case where the location fix arrived before the detail. If there
                    // is no fix yet, CalculateDistance returns and OnLocationUpdated computes the
                    // distance later.
                    CalculateDistance();
                }
            }
        }

        public List<DateTime> VisitDates
        {
            get => _visitDates;
            set => SetProperty<List<DateTime>>(ref _visitDates, value);
        }

        public ObservableRangeCollection<HighSeasSectionItem> HighSeasSectionItems { get; }

        public ObservableRangeCollection<string> Photos { get; } = new ObservableRangeCollection<string>();

        public ObservableRangeCollection<string> PhoneList { get; } = new ObservableRangeCollection<string>();

        public ObservableRangeCollection<VisitRecord> VisitRecords { get; } = new ObservableRangeCollection<VisitRecord>();

        public ObservableRangeCollection<SaleRecord> SaleRecords { get; } = new ObservableRangeCollection<SaleRecord>();

        public string BranchTitle
        {
            get => _branchTitle;
            set => SetProperty<string>(ref _branchTitle, value);
        }

        public bool HasAvgPrice
        {
            get => _hasAvgPrice;
            set => SetProperty<bool>(ref _hasAvgPrice, value);
        }

        public FunctionalAuthHelper FunctionalAuthHelper => FunctionalAuthHelper.Instance;

        public long CustomerId { get; set; }

        public bool IsVisitRunning
        {
            get => _isVisitRunning;
            set => SetProperty<bool>(ref _isVisitRunning, value);
        }

        public List<LocalVisitInfo> VisitInfo
        {
            get => _visitInfo;
            set => SetProperty<List<LocalVisitInfo>>(ref _visitInfo, value);
        }

        public ObservableRangeCollection<HighSeasSectionItem> SectionsItems { get; }

        public SignInQueryRetDto GlobalLastSignInInfo { get; set; }

        public SignInQueryRetDto CustomerLastSignInInfo
        {
            get => _customerLastSignInInfo;
            set
            {
                _customerLastSignInInfo = value;
                CustomerLastSignInChanged?.Invoke(value);
            }
        }

        /// <summary>
        /// Set only by a successful location update, and stays null after a failed one.
        /// </summary>
        AMapLocationInfo LocationInfo { get; set; }

        public HighSeasCustomerDetailViewModel()
        {
            _locationClient = new LocationClient { Option = new LocationOption { IsNeedAddress = false, IsLocationOnce = true } };
            SectionsItems = new ObservableRangeCollection<HighSeasSectionItem>();
            // Action sections are added only for functions the user is authorised for, always in
            // this order: sign in, fill visit, sign out, convert to cooperation, relate customer.
            if (FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Rest.HighSeas.Info.Function.SignIn))
            {
                SectionsItems.Add(new SignInItem(this));
            }

            if (FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Rest.HighSeas.Info.Function.FillVisit))
            {
                SectionsItems.Add(new FillinVisitItem(this));
            }

            if (FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Rest.HighSeas.Info.Function.SignOut))
            {
                SectionsItems.Add(new SignOutItem(this));
            }

            if (FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Rest.HighSeas.Info.Function.ConvertCooperationEnabled))
            {
                SectionsItems.Add(new ChangeToCooperateItem(this));
            }

            if (FunctionalAuthHelper.FindAuth(MoudleDefine.Customer.Rest.HighSeas.Info.Function.RelateCustomerEnabled))
            {
                SectionsItems.Add(new RelateCustomerItem(this));
            }

            _visitService = GetService<IVisitService>();
            _customerService = GetService<ICustomerService>();
            // NewInstance gives this view model its own map service object instead of a shared
            // one.
            _aMapService = DependencyService.Get<IAMapService>(DependencyFetchTarget.NewInstance);
        }

        /// <summary>
        /// CustomerId must be assigned before the requests start, because every one of them reads
        /// it. None of the requests is awaited, so their results arrive in any order.
        /// </summary>
        public void Init(long customerId)
        {
            CustomerId = customerId;
            InitLasSignInRemarkAsync();
            StartLocation();
            RequestCustomerInfoAsync();
            RequestStatisticsInfoAsync();
            RequestCustomerLastSignInInfoAsync();
        }


        private void StartLocation()
        {
            // Placeholder status text, shown until the location update or CalculateDistance
            // replaces it.
            DistanceInfo = "正在定位";
            _locationClient.ToObservable()
                .ObserveOn(Scheduler.CurrentThread)
                .Subscribe(OnLocationUpdated);
        }

        private void OnLocationUpdated(AMapLocationInfo locationInfo)
        {
            // The client is disposed on the first result, whether it succeeded or failed, so only
            // one fix is ever used.
            _locationClient.Dispose();
            if (locationInfo.ErrorCode == LocationErrorCode.Success)
            {
                LocationInfo = locationInfo;
                // If the customer detail has not loaded yet, the HighSeasCustomer setter will
                // compute the distance once it arrives.
                if (HighSeasCustomer != null)
                {
                    CalculateDistance();
                }
            }
            else
            {
                DistanceInfo = "定位失败";
            }
        }

        private async void CalculateDistance()
        {
            // HasLocation is treated as a guarantee that GeoPointLat and GeoPointLng have values,
            // since .Value is read without a check. This method is only reached when
            // HighSeasCustomer is set.
            if (HighSeasCustomer.HasLocation)
            {
                if (LocationInfo == null)
                {
                    return;
                }

                double distance = LocationHelper.CalculateDistance(
                    new Latlng(LocationInfo.Latitude, LocationInfo.Longitude),
                    new Latlng(HighSeasCustomer.GeoPointLat.Value, HighSeasCustomer.GeoPointLng.Value));
                // The distance is treated as metres. 2345 becomes "2.35" through the kilometre
                // format, while 850 goes unscaled into the plain format.
                if (distance > 1000)
                {
                    DistanceInfo = string.Format(Resource.DistanceKmFromYou, (distance / 1000).ToString("#0.00"));
                }
                else
                {
                    DistanceInfo = string.Format(Resource.DistanceFromYou, distance);
                }
            }
            else
            {
                DistanceInfo = "没有位置信息";
            }
        }

        /// <summary>
        /// A failure is shown as a toast and the previously loaded customer stays in place.
        /// </summary>
        public async void RequestCustomerInfoAsync()
        {
            try
            {
                HighSeasCustomer = await _customerService.GetHighSeasCustomerDetailAsync(CustomerId);
            }
            catch (Exception e)
            {
                DialogService.Toast(GetMessageForHttpException(e));
            }
        }

        /// <summary>
        /// A failure is swallowed silently, so the earlier statistics and record lists remain.
        /// </summary>
        public async void RequestStatisticsInfoAsync()
        {
            try
            {
                HighSeasDetailStatistic = await _customerService.GetHighSeasDetailStatisticsAsync(CustomerId);
            }
            catch
            {
            }
        }

        /// <summary>
        /// After a successful relation, the statistics (which carry RelateList) and the detail are
        /// both reloaded in the background. A failure only shows a toast with the error message.
        /// </summary>
        public async Task RelateCustomerAsync(long terminalCustomerId)
        {
            try
            {
                await _customerService.RelateHighSeasToCustomerAsync(CustomerId, terminalCustomerId, RequestCancellationTokenSource.Token);
                DialogService.Toast("关联客户成功");
                RequestStatisticsInfoAsync();
                RequestCustomerInfoAsync();
            }
            catch (Exception e)
            {
                DialogService.Toast($"关联客户失败：{GetMessageForHttpException(e)}");
            }
        }

        public HighSeasDetailStatisticsDto HighSeasDetailStatistic
        {
            get => _highSeasDetailStatis;
            // RelateList is replaced on every set, becoming null when value is null. The visit and
            // sale records are replaced only when the matching list is not null, otherwise their
            // old contents stay.
            set
            {
                SetProperty<HighSeasDetailStatisticsDto>(ref _highSeasDetailStatis, value);
                RelateList = value?.RelateLists;
                if (value?.VisitLists != null)
                {
                    VisitRecords.Clear();
                    VisitRecords.AddRange(value?.VisitLists, NotifyCollectionChangedAction.Add);
                }

                if (value?.SaleLists != null)
                {
                    SaleRecords.Clear();
                    SaleRecords.AddRange(value?.SaleLists, NotifyCollectionChangedAction.Add);
                }
            }
        }


        public string CustomerName
        {
            get => _customerName;
            set => SetProperty<string>(ref _customerName, value);
        }

        public bool IsVisited
        {
            get => _isVisit;
            set => SetProperty<bool>(ref _isVisit, value);
        }

        public string CustomerTag
        {
            get => _customerTag;
            set => SetProperty<string>(ref _customerTag, value);
        }

        public bool IsChainStore
        {
            get => _isChainStore;
            set => SetProperty<bool>(ref _isChainStore, value);
        }

        public double Rating
        {
            get => _rating;
            set => SetProperty<double>(ref _rating, value);
        }

        public int RatingCount => 5;

        public bool IsDoBusiness
        {
            get => _isDoBusiness;
            set => SetProperty<bool>(ref _isDoBusiness, value);
        }

        public string Address
        {
            get => _address;
            set => SetProperty<string>(ref _address, value);
        }

        public string DistanceInfo
        {
            get => _distanceInfo;
            set => SetProperty<string>(ref _distanceInfo, value);
        }

        public string AvgPriceText
        {
            get => _avgPriceText;
            set => SetProperty<string>(ref _avgPriceText, value);
        }

        public List<RelateRecord> RelateList
        {
            get => _relateList;
            set => SetProperty<List<RelateRecord>>(ref _relateList, value);
        }

        /// <summary>
        /// True unless the employee holds an open sign-in at a different customer. Example: the
        /// last sign-in belongs to customer 7, is signed in and not signed out, and CustomerId is
        /// 9, so the result is false. If CustId is 9, or the sign-in is already signed out, the
        /// result is true.
        /// </summary>
        public bool IsOtherCustomerSignOut =>
            GlobalLastSignInInfo == null ||
            GlobalLastSignInInfo.CustId == CustomerId ||
            !GlobalLastSignInInfo.IsSignInAlready ||
            GlobalLastSignInInfo.IsSignOutAlready;

        /// <summary>
        /// True only while this customer's recorded sign-in is signed in and not yet signed out.
        /// </summary>
        public bool IsCustomerLastSignInComplete =>
            CustomerLastSignInInfo != null && CustomerLastSignInInfo.IsSignInAlready &&
                                      !CustomerLastSignInInfo.IsSignOutAlready;

        /// <summary>
        /// The location client is disposed here too, in case no location update ever arrived.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _locationClient.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Queries the last sign-in for this employee and this customer. A popup is shown only when
        /// that sign-in carries a next-visit note, and it has no cancel button.
        /// </summary>
        private async void InitLasSignInRemarkAsync()
        {
            var request = new MobileVisitSignInQueryDto
            {
                EmpIds = new List<long> { EmployeeId },
                CustIds = new List<long> { CustomerId }
            };
            var lastSignIn = await _visitService.QueryHighSeasLastSignAsync(request).IgnoreExceptionAsync();
            if (lastSignIn != null && !string.IsNullOrEmpty(lastSignIn.NextVisitInform))
            {
                // The popup is pushed on the main thread because the await may resume on another
                // thread.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    var page = new AlertMessagePage(Resource.LastVisitTimeTip, lastSignIn.NextVisitInform);
                    page.HideCancelButton();
                    await NavigationHelper.PushPopupAsync<AlertMessagePage>(page);
                });
            }
        }

        /// <summary>
        /// The query is filtered by employee only and asks for sign-ins that have not been signed
        /// out, so the result can belong to any customer. It is always stored as the global value.
        /// It becomes this customer's value only when its CustId matches, and errors are only
        /// tracked.
        /// </summary>
        public async void RequestCustomerLastSignInInfoAsync()
        {
            try
            {
                var request = new MobileVisitSignInQueryDto
                {
                    EmpIds = new List<long> { EmployeeId },
                    IsQueryNotSignOut = true,
                };
                var lastSignInfo = await _visitService.QueryHighSeasLastSignAsync(request);
                GlobalLastSignInInfo = lastSignInfo;
                if (lastSignInfo.CustId == CustomerId)
                {
                    CustomerLastSignInInfo = lastSignInfo;
                }
            }
            catch (Exception e)
            {
                e.Track();
            }
        }

        /// <summary>
        /// Resolves with the chosen index, or with -1 when the token is already cancelled, when the
        /// list is null or empty, or when cancellation comes before a choice. If the token is
        /// already cancelled, no popup is shown.
        /// </summary>
        public Task<int> SelectNavi(IList<string> naviList, CancellationToken cancellationToken = default)
        {
            TaskCompletionSource<int> tcs = new TaskCompletionSource<int>();
            if (cancellationToken.IsCancellationRequested)
            {
                tcs.SetResult(-1);
            }
            else
            {
                if (naviList == null || naviList.Count <= 0)
                {
                    DialogService.Toast(Resource.MapsAppEmpty);
                    tcs.SetResult(-1);
                }
                else
                {
                    // TrySetResult lets whichever comes first, a choice or a cancellation, decide
                    // the result. Any later signal is ignored.
                    GotoSelectNaviPage(naviList, (index) => { tcs.TrySetResult(index); });
                }

                // Registered even after an empty list has already produced -1. In that case
                // TrySetResult simply has no effect.
                cancellationToken.Register(() => { tcs.TrySetResult(-1); });
            }

            return tcs.Task;
        }

        private async void GotoSelectNaviPage(IList<string> naviList, Action<int> selectCallback)
        {
            // The popup calls selectCallback with the index the user picked, and that index
            // completes the task of SelectNavi.
            await NavigationHelper.PushPopupAsync(new SelectNaviPage(naviList, selectCallback));
        }

        public ICommand SelectNaviCommand
        {
            get
            {
                return new Command(() =>
                {
                    // Does nothing when the customer has no coordinates or when detail has not
                    // loaded yet.
                    if (HighSeasCustomer?.HasLocation == true)
                    {
                        // Passing this as the selector lets the map service call back into
                        // SelectNavi to let the user choose among its options.
                        _aMapService.SelectNavi(new AddressInfo
                        {
                            Latitude = HighSeasCustomer.GeoPointLat.Value,
                            Longitude = HighSeasCustomer.GeoPointLng.Value,
                            Address = HighSeasCustomer.Address
                        }, this);
                    }
                });
            }
        }

        public ICommand CallPhoneCommand
        {
            get
            {
                // A null or empty list does nothing. A single number is dialled straight away,
                // while several numbers open a bottom sheet, and the index picked there selects
                // the number to dial.
                return new Command<ObservableRangeCollection<string>>(async (phoneList) =>
                {
                    if (phoneList == null || phoneList.Count == 0)
                    {
                        return;
                    }

                    if (phoneList.Count > 1)
                    {
                        await NavigationHelper.PushPopupAsync(new CommonBottomSheetPage("拨打电话", phoneList.ToList(),
                            (index) => { PhoneDialer.Open(phoneList[index]); }));
                    }
                    else
                    {
                        PhoneDialer.Open(phoneList.FirstOrDefault());
                    }
                });
            }
        }
    }
}
