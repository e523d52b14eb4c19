/*
 * Backs the detail page of one subsidiary customer. It loads the customer's profile, statistics
 * and sign-in state, the days with visits in the calendar month on screen, and the visit records
 * of the selected day. It also shows the distance from a single device location fix to the
 * customer's address. The constructor builds the action buttons, handing each this view model, and
 * then calls Init. Init starts several async void loads that are never awaited, so they may finish
 * in any order, and each one writes its result into a bindable property. The distance needs both
 * the location fix and the customer's address, so whichever of the two arrives second computes it.
 * As an INaviSelector, the view model turns the user's pick of a map app into a Task<int>.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Component;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.Customer.Subsidiary;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Subsidiary;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.Visit;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Core.ALocation;
using Refit;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Subsidiary
{
    public class SubsidiaryCustomerDetailViewModel : ViewModelBase, INaviSelector
    {
        private SubsidiaryCustomerDto? _subsidiaryCustomer;

        private string? _name;
        private string? _shortName;
        private string? _phoneNumber;
        private AddressInfo? _addressInfo;
        private string? _distanceInfo;

        /// <summary>
        /// Today's last sign-in of the current employee at this customer. It is set only through
        /// CustomerLastSignInInfo so that listeners are told of each change.
        /// </summary>
        private SignInQueryRetDto? _customerLastSignInInfo;

        private readonly IVisitService _visitService;
        private DateTime _selectDate;

        private bool _showNavi;
        
        private int _year;
        private int _month;
        private int _week;
        /// <summary>
        /// Days of the displayed month that have visits, replaced as a whole list after each
        /// RequestVisitDatesAsync so the calendar can mark them.
        /// </summary>
        private List<DateTime>? _visitDates;
        
        private IAMapService _mapService;
        private readonly ICustomerService _customerService;
        private LocalCustomerStatisticsInfo? _statisticsInfo;
        private bool _isLoadingData;
        private bool _isVisitRunning;
        private bool _showEditButton;
        private bool _isCondimentsKeyCustomer;
        private LocationClient _locationClient;
        /// <summary>
        /// Counter raised by every RequestVisitRecordsAsync call. A finished query adds its records
        /// only if no newer call has started since it began.
        /// </summary>
        private int _visitRecordsVersion;

        public SubsidiaryCustomerDetailViewModel(long custId,int unreadCount, Action? clearUnreadCallback = null)
        {
            // One-shot fix without reverse geocoding. The result arrives in OnLocationUpdated,
            // which disposes the client after the first callback.
            _locationClient = new LocationClient
            {
                Option = new LocationOption
                {
                    IsNeedAddress = false,
                    IsLocationOnce = true
                }
            };
            // The edit button is shown only when PreferenceService reports a group user.
            ShowEditButton = PreferenceService.IsGroupUser;
            _visitService = GetService<IVisitService>();
            _customerService = GetService<ICustomerService>();
            _mapService = Xamarin.Forms.DependencyService.Get<IAMapService>();
            // Each button model is given this view model, so it can read customer and sign-in
            // state. The visit detail button also receives the unread count and the clear callback
            // from the constructor.
            var detailButtonSource = new ObservableRangeCollection<CustomerDetailButtonModel>();
            detailButtonSource.Add(new FastCreateSedoModel(this));
            detailButtonSource.Add(new FastCreateOrderModel(this));
            detailButtonSource.Add(new SignInModel(this));
            detailButtonSource.Add(new FillInVisitModel(this));
            detailButtonSource.Add(new SignOutModel(this));
            detailButtonSource.Add(new OrderManageModel(this));
            detailButtonSource.Add(new FillinCompetiveModel(this));
            detailButtonSource.Add(new FillinActiveModel(this));
            detailButtonSource.Add(new VisitDetailModel(this, unreadCount, clearUnreadCallback));
            detailButtonSource.Add(new DispatchDistributorModel(this));
            detailButtonSource.Add(new SampleFillModel(this));
            DetailButtonsSource = detailButtonSource;
           


            // Init runs after the services and buttons are assigned, because the loads it starts
            // use _visitService and _customerService.
            Init(custId);
        }

        public Action? ClearUreadCallback { get; set; }

        public ICustomerService CustomerService => _customerService;

        public bool IsVisitRunning
        {
            get => _isVisitRunning;
            set => SetProperty(ref _isVisitRunning, value);
        }
        
        public bool ShowEditButton
        {
            get => _showEditButton;
            set => SetProperty(ref _showEditButton, value);
        }

        public string? DistanceInfo
        {
            get => _distanceInfo;
            set => SetProperty(ref _distanceInfo, value);
        }

        public ObservableRangeCollection<VisitRecord> VisitRecords { get; } =
            new ObservableRangeCollection<VisitRecord>();

        public ObservableRangeCollection<string> CustomerPhotosSource { get; } =
            new ObservableRangeCollection<string>();

        /// <summary>
        /// 日历组件 左右滚动 年份
        /// </summary>
        public int Year
        {
            get => _year;
            set
            {
                // The first assignment from Init runs while the field is still 0, so it only
                // stores the value; later changes to a different year reload the month's visit
                // dates. The request reads Year and Month, so the field is assigned before the
                // call starts and the request built here uses the new year.
                if (_year > 0 && _year != value)
                {
                    _year = value;
                    RequestVisitDatesAsync();
                }

                _year = value;
            }
        }

        /// <summary>
        /// 日历组件 左右滚动 月份
        /// </summary>
        public int Month
        {
            get => _month;
            set
            {
                // As with Year, the first assignment only stores the value. A later change stores
                // the new month and then starts a reload, so that request is built from the new
                // month.
                if (_month > 0 && _month != value)
                {
                    _month = value;
                    RequestVisitDatesAsync();
                }

                _month = value;
            }
        }
        
        public List<DateTime>? VisitDates
        {
            get => _visitDates;
            set => SetProperty(ref _visitDates, value);
        }

        public int Week { get; set; }

        public int UnReadCount { get; private set; }

        public long CustomerId { get; private set; }

        public string? Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        public string? ShortName
        {
            get => _shortName;
            set => SetProperty(ref _shortName, value);
        }

        /// <summary>
        /// Assignments go through SetSubsidiaryCustomer, which copies the DTO into the separate
        /// display properties.
        /// </summary>
        public SubsidiaryCustomerDto? SubsidiaryCustomer
        {
            get => _subsidiaryCustomer;
            set => SetSubsidiaryCustomer(value);
        }

        public ObservableRangeCollection<CustomerDetailButtonModel> DetailButtonsSource { get; }

        public SignInQueryRetDto? GlobalLastSignInInfo { get; set; }

        /// <summary>
        /// A record reload starts on every assignment, whether or not the value changed, and a
        /// newer reload makes any earlier one drop its results.
        /// </summary>
        public DateTime SelectDate
        {
            get => _selectDate;
            set
            {
                SetProperty(ref _selectDate, value);
                RequestVisitRecordsAsync(value);
            }
        }

        public bool ShowNaviIcon
        {
            get => _showNavi;
            set => SetProperty(ref _showNavi, value);
        }

        /// <summary>
        /// No SetProperty here. Every assignment, null included, raises CustomerLastSignInChanged,
        /// and RequestCustomerLastSignInInfoAsync assigns twice: null, then the query result.
        /// </summary>
        public SignInQueryRetDto? CustomerLastSignInInfo
        {
            get => _customerLastSignInInfo;
            set
            {
                _customerLastSignInInfo = value;
                CustomerLastSignInChanged?.Invoke(this, value);
            }
        }

        public LocalCustomerStatisticsInfo? StatisticsInfo
        {
            get => _statisticsInfo;
            set => SetProperty(ref _statisticsInfo, value);
        }

        /// <summary>
        /// Stays null until a successful fix arrives. CalculateDistance checks for that and returns
        /// early.
        /// </summary>
        private AMapLocationInfo LocationInfo { get; set; } = null!;
        
        public string? PhoneNumber
        {
            get => _phoneNumber;
            set => SetProperty(ref _phoneNumber, value);
        }

        public AddressInfo? AddressInfo
        {
            get => _addressInfo;
            set
            {
                SetProperty(ref _addressInfo, value);
                // Coordinates of exactly (0, 0) count as no location, so the navi icon is hidden
                // for both null and zeroed addresses. The distance is then recomputed from the new
                // address.
                ShowNaviIcon = value != null && !(value.Latitude == 0 && value.Longitude == 0);
                CalculateDistance();
            }
        }

        public bool IsLoadingData
        {
            get => _isLoadingData;
            set => SetProperty(ref _isLoadingData, value);
        }
        
        public bool IsCondimentsKeyCustomer
        {
            get => _isCondimentsKeyCustomer;
            set => SetProperty(ref _isCondimentsKeyCustomer, value);
        }


        /// <summary>
        /// Each read of these command properties builds a new Command instance.
        /// </summary>
        public ICommand PreviewPhotoCommand => new Command<string>(async photoPath =>
        {
            // The index of the tapped path becomes the carousel's starting image; IndexOf returns
            // -1 if the path is not in the list.
            var initImageIndex = CustomerPhotosSource.IndexOf(photoPath);
            await NavigationHelper.PushPageAsync(new CarouselImagePage(CustomerPhotosSource, initImageIndex), false);
        });

        public ICommand EditCustomerCommand => new Command(async () =>
        {
            // When the edit page calls back, the customer is fetched again, so the display
            // properties and SubsidiaryCustomerChanged reflect the saved data.
            await NavigationHelper.PushPageAsync(new CreateOrUpdateSubsidiaryCustomerPage(SubsidiaryCustomer, () =>
            {
                GetSubsidiaryCustomerAsync();
            }), true);
        });

        public ICommand NaviCommand => new Command(() =>
        {
            // ShowNaviIcon is true only when AddressInfo is non-null with non-zero coordinates,
            // which is why AddressInfo can be used with ! below.
            if (!ShowNaviIcon)
            {
                DialogService.Toast(Resource.LocationInfoEmpty);
                return;
            }

            // This view model is passed as the INaviSelector, so the map service gets the chosen
            // app's index through SelectNavi.
            _mapService.SelectNavi(AddressInfo!, this);
        });

        public ICommand CallTelephoneCommand => new Command(() =>
        {
            if (!string.IsNullOrEmpty(PhoneNumber))
            {
                PhoneDialer.Open(PhoneNumber);
            }
        });

        public ICommand CalendarSwipedCommand => new Command<Tuple<int, int, int>>((args) =>
        {
            // The swipe arguments are not used; the request reads the current Year and Month
            // properties.
            RequestVisitDatesAsync();
        });

        public void Init(long subsidiaryCustomerId)
        {
            CustomerId = subsidiaryCustomerId;
            var now = DateTime.Now;
            // Both fields are still 0 at this point, so these setters only store the values and
            // start no reload. The explicit RequestVisitDatesAsync below loads the first month.
            Month = now.Month;
            Year = now.Year;
            Week = 1;
            var today = DateTime.Today;
            // Midnight of today with DateTimeKind.Unspecified. Assigning SelectDate starts the
            // first visit-record load.
            SelectDate = new DateTime(today.Year, today.Month, today.Day, today.Hour, today.Minute, today.Second, DateTimeKind.Unspecified);
            
            StartLocation();
            GetSubsidiaryCustomerAsync();
            GetStatisticsAsync();
            RequestAllCustomerLastSignInInfoAsync();
            RequestCustomerLastSignInInfoAsync();
            RequestVisitDatesAsync();
            CheckNextVisitTimeAsync();
        }

        public async void GetSubsidiaryCustomerAsync()
        {
            try
            {
                // The loading flag covers the fetch. If the fetch fails, the page shows a toast
                // and is popped before the flag is cleared.
                IsLoadingData = true;
                var dto = await _customerService.GetSubsidiaryCustomerAsync(CustomerId);
                SubsidiaryCustomer = dto;
            }
            catch (Exception ex)
            {
                DialogService.Toast(GetMessageForHttpException(ex));
                await NavigationHelper.PopPageAsync();
            }

            IsLoadingData = false;
        }

        public async void GetStatisticsAsync()
        {
            try
            {
                // Errors are swallowed, so StatisticsInfo keeps its previous value (null on first
                // load). The service's CurrentMonthAmount is shown as ThisMonthOrderAmount.
                var dto = await _customerService.GetSubsidiaryCustomerStatisticsAsync(CustomerId);
                StatisticsInfo = new LocalCustomerStatisticsInfo
                {
                    LastOrderAmount = dto.LastOrderAmount,
                    ReceivableAmount = dto.ReceivableAmount,
                    VisitTimes = dto.VisitTimes,
                    ThisMonthOrderAmount = dto.CurrentMonthAmount
                };
            }
            catch (Exception)
            {
            }
        }

        private void StartLocation()
        {
            // Status text shown until the fix arrives; OnLocationUpdated or CalculateDistance
            // replaces it.
            DistanceInfo = "正在定位";
            _locationClient.ToObservable().ObserveOn(Scheduler.CurrentThread).Subscribe(OnLocationUpdated);
        }

        private void OnLocationUpdated(AMapLocationInfo locationInfo)
        {
            _locationClient.Dispose();
            if (locationInfo.ErrorCode == LocationErrorCode.Success)
            {
                LocationInfo = locationInfo;
                // If the customer has not loaded yet, the distance is computed later, when
                // SetSubsidiaryCustomer assigns AddressInfo.
                if (SubsidiaryCustomer != null)
                {
                    CalculateDistance();
                }
            }
            else
            {
                DistanceInfo = "定位失败";
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The client is also disposed here, in case the page closes before any location
            // callback.
            _locationClient.Dispose();
            base.Dispose(disposing);
        }

        private async void CalculateDistance()
        {
            if (AddressInfo != null)
            {
                // Without a fix, the method returns and DistanceInfo keeps its current text, such
                // as the locating message.
                if (LocationInfo == null)
                {
                    return;
                }

                double distance = LocationHelper.CalculateDistance(
                    new Latlng(LocationInfo.Latitude, LocationInfo.Longitude),
                    new Latlng(AddressInfo.Latitude, AddressInfo.Longitude));

                // The distance is treated as metres. For example, 2345 is shown as 2.3 with the km
                // resource, while 850, or exactly 1000, is shown as whole metres.
                if (distance > 1000)
                {
                    var showdistance = distance / 1000;
                    DistanceInfo = string.Format(Resource.DistanceKmFromYou, showdistance.ToString("#0.0"));
                }
                else
                {
                    DistanceInfo = string.Format(Resource.DistanceFromYou, distance.ToString("0"));
                }
            }
            else
            {
                // Status text for a customer without an address.
                DistanceInfo = "没有位置信息";
            }
        }

        public async void RequestVisitDatesAsync()
        {
            // The month runs from the 1st to its last day. For example, Month 2 of a leap year
            // gives the 1st through the 29th, both at midnight.
            var fromDate = new DateTime(Year, Month, 1);
            var toDate = fromDate.AddMonths(1).AddDays(-1);
            try
            {
                var dates = await _visitService.GetSubsidiaryCustomerVisitDateAsync(new[] { CustomerId },
                    new long[1],
                    fromDate, toDate);
                // Errors are swallowed below, so on failure the calendar keeps the previous
                // month's marks.
                VisitDates = dates;
            }
            catch (Exception)
            {
            }
        }

        public async void RequestVisitRecordsAsync(DateTime selectDate)
        {
            // The list is cleared at once so the previous day's records vanish while the query
            // runs, and the version is taken after the clear.
            VisitRecords.Clear();
            var version = ++_visitRecordsVersion;
            IsVisitRunning = true;
            try
            {
                // Only the first page, at most 20 records, is requested. Each result is mapped to
                // a VisitRecord carrying the employee id, name and sign-in/out times.
                var records = await _visitService
                    .QuerySubsidiaryCustomerSignInRecordAsync(GenerateQueryVisitRecordsParam(selectDate), new QueryPageParams
                    {
                        PageNum = 1,
                        PageSize = 20
                    })
                    .ContinueWith(task
                        => task.Result.Select(item =>
                        {
                            VisitRecord record = new VisitRecord
                            {
                                EmpId = item.EmpId
                            };
                            record.SetSignTime(item.SignInTime, item.SignOutTime);
                            record.EmpName = item.EmpName;
                            return record;
                        }).ToList());

                // Example: the user selects day A (version 1) and then day B (version 2). If A's
                // query returns after B's, A's records are discarded because the current version
                // is 2.
                if (version == _visitRecordsVersion)
                {
                    VisitRecords.AddRange(records);
                }
            }
            catch (Exception)
            {
            }

            IsVisitRunning = false;
        }

        private SignInRecordsQueryCondition GenerateQueryVisitRecordsParam(DateTime selectDate)
        {
            // The range covers the whole selected day, from midnight to one second before the next
            // midnight, whatever time selectDate carries.
            var begin = selectDate.Date;
            var end = begin.AddDays(1).AddSeconds(-1);
            return new SignInRecordsQueryCondition
            {
                CustIds = new List<long> {CustomerId},
                SignInTimeBegin = begin,
                SignInTimeTo = end
            };
        }

        /// <summary>
        /// The task resolves to -1 when cancellation was already requested, when no map apps are
        /// available, or on later cancellation. Otherwise it resolves to the index the popup
        /// reports.
        /// </summary>
        public Task<int> SelectNavi(IList<string> naviList, CancellationToken cancellationToken = default)
        {
            var tcs = new TaskCompletionSource<int>();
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
                    GotoSelectNaviPage(naviList, index => { tcs.TrySetResult(index); });
                }

                // TrySetResult, as the task may already hold the user's choice or the empty-list
                // result.
                cancellationToken.Register(() => { tcs.TrySetResult(-1); });
            }

            return tcs.Task;
        }

        /// <summary>
        /// async void, so SelectNavi returns its task without waiting for the popup push; the
        /// result comes only through selectCallback.
        /// </summary>
        private async void GotoSelectNaviPage(IList<string> naviList, Action<int> selectCallback)
        {
            await NavigationHelper.PushPopupAsync(new SelectNaviPage(naviList, selectCallback));
        }

        public void SetSubsidiaryCustomer(SubsidiaryCustomerDto? customer)
        {
            // A null customer only clears the backing field. The display properties and photos
            // keep their old values, and no event is raised.
            _subsidiaryCustomer = customer;
            if (customer != null)
            {
                Name = customer.Name;
                ShortName = customer.GetCustomerShortName();
                // Assigning AddressInfo also updates the navi icon and the distance text through
                // its setter.
                AddressInfo = customer.AddressInfo;
                PhoneNumber = customer.GetMainCustContact()?.ContactTel;
                IsCondimentsKeyCustomer = customer.CustomerExt?.IsCondimentsKeyCustomer ?? false;
                
                IEnumerable<string?>? photos = customer.CustomerPhotos?.Select(photo => photo.PhotoPathUrl);
                CustomerPhotosSource.Clear();
                if (photos != null)
                {
                    CustomerPhotosSource.AddRange(photos);
                }

                // Raised after every display property and the photo list have been updated, so
                // handlers see a consistent state.
                SubsidiaryCustomerChanged?.Invoke(this, customer);
            }
        }


        public async void RequestCustomerLastSignInInfoAsync()
        {
            try
            {
                // Today's window, restricted to this customer and the current employee.
                var begin = DateTime.Today;
                var to = begin.AddDays(1).AddSeconds(-1);
                var signInInfoQueryParams = new MobileVisitSignInQueryDto
                {
                    SignInTimeBegin = begin,
                    SignInTimeTo = to,
                    CustIds = new List<long> {CustomerId},
                    EmpIds = new List<long> {EmployeeId}
                };
                // Cleared before the query, so listeners see null while it runs. On failure it
                // stays null and the error is tracked.
                CustomerLastSignInInfo = null;
                var signInInfo = await _visitService.QuerySubsidiaryCustomerLastSignAsync(signInInfoQueryParams);
                CustomerLastSignInInfo = signInInfo;
            }
            catch (Exception e)
            {
                e.Track();
            }
        }

        private async void CheckNextVisitTimeAsync()
        {
            try
            {
                // No time range, so the query returns the employee's last sign-in at this customer
                // on any day.
                var signInInfoQueryParams = new MobileVisitSignInQueryDto
                {
                    CustIds = new List<long> {CustomerId},
                    EmpIds = new List<long> {EmployeeId}
                };
                var signInInfo = await _visitService.QuerySubsidiaryCustomerLastSignAsync(signInInfoQueryParams);
                // The reminder popup appears only when that visit is already signed out and
                // carries next-visit text.
                if (signInInfo.IsSignOutAlready && !string.IsNullOrEmpty(signInInfo.NextVisitInform))
                {
                    // The popup is pushed on the main thread through
                    // Device.BeginInvokeOnMainThread. With the cancel button hidden, the user can
                    // only acknowledge it.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        var dialog = new AlertMessagePage(Resource.LastVisitTimeTip, signInInfo.NextVisitInform, true);
                        dialog.HideCancelButton();
                        await NavigationHelper.PushPopupAsync(dialog);
                    });
                }
            }
            catch (Exception)
            {
            }
        }

        public async void RequestAllCustomerLastSignInInfoAsync()
        {
            try
            {
                var begin = DateTime.Today;
                var to = begin.AddDays(1).AddSeconds(-1);
                // No customer filter: this asks for the employee's last sign-in across all
                // customers, with sign-in and sign-out both inside today.
                var signInInfoQueryParams = new MobileVisitSignInQueryDto
                {
                    SignInTimeBegin = begin,
                    SignInTimeTo = to,
                    SignOutTimeBegin = begin,
                    SignOutTimeTo = to,
                    EmpIds = new List<long> { EmployeeId }
                };
                var signInInfo = await _visitService.QuerySubsidiaryCustomerLastSignAsync(signInInfoQueryParams);
                // Stored without change notification; errors leave the previous value.
                GlobalLastSignInInfo = signInInfo;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Plain public delegate fields rather than events; they are invoked with ?. so a missing
        /// subscriber is skipped.
        /// </summary>
        public EventHandler<SubsidiaryCustomerDto?>? SubsidiaryCustomerChanged;
        public EventHandler<SignInQueryRetDto?>? CustomerLastSignInChanged;
    }
}
