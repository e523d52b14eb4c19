/*
 * Backs a detail screen for one commerce customer: InitAsync stores the id, sets today's date,
 * builds the three action buttons, starts a one-shot location fix and loads the customer record.
 * Assigning Customer fans the record out into contacts, counts, photos and the address, then
 * raises CustomerChanged. Distance text comes from CalculateDistance, which both the location
 * callback and ChangeAddress call, so it is filled in by whichever of the two arrives last.
 * Changing the selected calendar day reloads that day's visit and activity list, and SelectNavi
 * lets the map service ask the user, through a popup, which map app to use.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.ALocation;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Core.ViewModels.Kv;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.KeyAccount.ECommerce;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.KeyAccount.Commerce;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount.Commerce
{
    public class CommerceCustomerDetailViewModel : ViewModelBase, INaviSelector
    {
        private IAMapService _mapService;
        private LocationClient _locationClient;
        /// <summary>
        /// Set only by StartLocation; CalculateDistance returns early until it is true.
        /// </summary>
        private bool _hasLocation;
        private string _distanceInfo;
        /// <summary>
        /// Device position from the single location fix, read by CalculateDistance.
        /// </summary>
        private Latlng _myLocationInfo;
        private AddressInfo _addressInfo;
        private bool _isLoadingData;
        private bool _isVisitRunning;
        private bool _showNavi;
        private int _totalVisitCount;
        private int _totalActiveCount;

        private CommerceCustomerDto _customer;
        private readonly IKaService _kaservice;

        public ObservableRangeCollection<string> Photos { get; set; } = new ObservableRangeCollection<string>();
        private DateTime _selectCalendarDate;
        public CommerceCustomerDetailViewModel()
        {
            _mapService = DependencyService.Get<IAMapService>();
            _kaservice = GetService<IKaService>();
            // Set to report once and without an address lookup; StartLocation disposes it after
            // the first result arrives.
            _locationClient = new LocationClient
            {
                Option = new LocationOption
                {
                    IsNeedAddress = false,
                    IsLocationOnce = true
                }
            };
        }

        private List<VisitOrActionResult> _currentVisitList;
        private string _name;
        private string _shortName;
        private int _visitCount;
        private int _activityCount;
        private List<Tuple<string, string>> _contacts;

        public System.Action ClearUnreadCallback { get; set; }

        private List<CustomerDetailButtonModel> _buttonsSource;
        public List<CustomerDetailButtonModel> ButtonsSource
        {
            get => _buttonsSource;
            private set => SetProperty(ref _buttonsSource, value);
        }

        public long Id { get; private set; }

        public int UnreadCount { get; private set; }

        public bool HasCommerceCustomerAuth => PreferenceService.EmployeeCustomerTypes.Contains(EmployeeCustomerType.COMMERCE_CUSTOMER);

        /// <summary>
        /// This property has no setter to raise its change, so the Customer setter raises it, since
        /// it depends on Customer.
        /// </summary>
        public bool ShowEditButton => HasCommerceCustomerAuth && (Customer != null);

        public string DistanceInfo
        {
            get => _distanceInfo;
            set => SetProperty(ref _distanceInfo, value);
        }

        public AddressInfo AddressInfo
        {
            get => _addressInfo;
            set => SetProperty(ref _addressInfo, value);
        }

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        public string ShortName
        {
            get => _shortName;
            set => SetProperty(ref _shortName, value);
        }

        public int VisitCount
        {
            get => _visitCount;
            set => SetProperty(ref _visitCount, value);
        }

        public int ActivityCount
        {
            get => _activityCount;
            set => SetProperty(ref _activityCount, value);
        }

        public CommerceCustomerDto Customer
        {
            get => _customer;
            set
            {
                _customer = value;
                // Rebuilds every customer-derived property in one pass. Contacts are added in a
                // fixed order and any role whose phone is null or empty is left out, so a record
                // with only CityPhone and DistrictPhone gives a two-entry list.
                var list = new List<Tuple<string, string>>();
                if (!string.IsNullOrEmpty(value.PurchasePhone))
                {
                    list.Add(new Tuple<string, string>($"{value.BossName}(大区总)", value.PurchasePhone));
                }

                if (!string.IsNullOrEmpty(value.CityPhone))
                {
                    list.Add(new Tuple<string, string>($"{value.DevName}(城市总)", value.CityPhone));
                }

                if (!string.IsNullOrEmpty(value.CategoryPhone))
                {
                    list.Add(new Tuple<string, string>($"{value.PurchaseName}(品类采购)", value.CategoryPhone));
                }

                if (!string.IsNullOrEmpty(value.DistrictPhone))
                {
                    list.Add(new Tuple<string, string>($"{value.DistrictName}(区长)", value.DistrictPhone));
                }

                Contacts = list;
                // The Total counts and the plain counts are both filled from the same record
                // values.
                TotalActiveCount = value.ActivityCount;
                TotalVisitCount = value.VisitCount;

                Name = value.Name;
                ShortName = value.ShortName;
                VisitCount = value.VisitCount;
                ActivityCount = value.ActivityCount;
                // Photos is cleared and refilled rather than replaced, so bound views keep the
                // same collection instance; a null photo list leaves it empty.
                Photos.Clear();
                Photos.AddRange(value.KACustomerPhotoDtos?.Select(photo => photo.PhotoPathUrl) ?? Enumerable.Empty<string>(), NotifyCollectionChangedAction.Add);
                // ChangeAddress sets navigation visibility and recomputes the distance if a
                // location fix already exists.
                ChangeAddress(value.GetCommerceAddressInfo());
                // Raised after every property above is set, so handlers see the updated view
                // model.
                CustomerChanged?.Invoke(this, value);
                RaisePropertyChanged(nameof(ShowEditButton));
            }
        }

        public List<Tuple<string, string>> Contacts
        {
            get => _contacts;
            set => SetProperty(ref _contacts, value);
        }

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

        public bool ShowNaviIcon
        {
            get => _showNavi;
            set => SetProperty(ref _showNavi, value);
        }

        public int TotalVisitCount
        {
            get => _totalVisitCount;
            set => SetProperty(ref _totalVisitCount, value);
        }

        public int TotalActiveCount
        {
            get => _totalActiveCount;
            set => SetProperty(ref _totalActiveCount, value);
        }

        public DateTime SelectCalendarDate
        {
            get => _selectCalendarDate;
            set
            {
                // Only a change of calendar day triggers a reload, and the check uses the old
                // value before SetProperty overwrites it. For example, moving from 9:00 to 15:00
                // on the same day sends no request, while the first assignment of any later date
                // after the default DateTime does.
                var needRequest = value.Date != _selectCalendarDate.Date;
                SetProperty(ref _selectCalendarDate, value);
                if (needRequest)
                {
                    RequestVisitActiveListAsync(value.Date);
                }
            }
        }

        public List<VisitOrActionResult> CurrentVisitList
        {
            get => _currentVisitList;
            set => SetProperty(ref _currentVisitList, value);
        }

        /// <summary>
        /// Each read builds a new Command. The edit page gets a callback that reloads the detail,
        /// so the Customer setter refreshes everything after an edit.
        /// </summary>
        public ICommand EditCustomerCommand => new Command(async () =>
        {
            await NavigationHelper.PushPageAsync(new CreateOrUpdateECommercePage(Customer, async () =>
            {
                await RequestDetailAsync();
            }));
        });

        public ICommand ShowPhotoCommand => new Command(async (param) =>
        {
            if (param is string url)
            {
                // IndexOf returns the first match, so duplicate URLs open at their first
                // occurrence, and a URL not in Photos gives -1.
                var index = Photos.IndexOf(url);
                await NavigationHelper.PushPageAsync(new CarouselImagePage(Photos, index), false);
            }
        });

        public ICommand CallTelephoneCommand => new Command(async () =>
        {
            if (Contacts == null || !Contacts.Any())
            {
                return;
            }
            // Several contacts are listed in a bottom sheet as label:phone in Contacts order, so
            // the chosen index maps straight back to Contacts; a single contact is dialled
            // directly.
            if (Contacts.Count > 1)
            {
                await NavigationHelper.PushPopupAsync(new CommonBottomSheetPage("拨打电话",
                                                                                 Contacts.Select(contact => $"{contact.Item1}:{contact.Item2}").ToList(),
                                                                                 (index) =>
                                                                                 {
                                                                                     PhoneDialer.Open(Contacts[index].Item2);
                                                                                 }));
            }
            else
            {
                PhoneDialer.Open(Contacts[0].Item2);
            }
        });

        public ICommand NaviCommand => new Command(() =>
        {
            // ShowNaviIcon is false when the address is missing or at (0,0), so it also serves as
            // the check that coordinates exist.
            if (!ShowNaviIcon)
            {
                DialogService.Toast(Resource.LocationInfoEmpty);
                return;
            }

            // The map service calls back into SelectNavi on this instance so the user can pick a
            // map app.
            _mapService.SelectNavi(AddressInfo, this);
        });

        public async void InitAsync(long customerId, int unreadCount)
        {
            // Id must be set before SelectCalendarDate, because that setter immediately requests
            // the visit list for this Id.
            Id = customerId;
            SelectCalendarDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day);
            UnreadCount = unreadCount;
            // Each button gets this instance as its parent, so clicks can read Id, Name and the
            // permission and can trigger refreshes.
            ButtonsSource = new List<CustomerDetailButtonModel>
            {
                new FillinVisitButtonModel(this),
                new FillinActiveButtonModel(this),
                new LookupVisitActiveButtonModel(this)
            };
            // StartLocation is async void and not awaited, so the location fix and the detail
            // request run at the same time.
            StartLocation();
            await RequestDetailAsync();
        }

        /// <summary>
        /// 请求客户详情
        /// </summary>
        /// <returns></returns>
        private async Task RequestDetailAsync()
        {
            try
            {
                // Assigning through the property runs the setter, which refreshes all derived
                // state. On failure the previous Customer stays and only a toast is shown.
                Customer = await _kaservice.GetCommerceCustomerAsync(Id);
            }
            catch (System.Exception e)
            {
                DialogService.Toast(GetMessageForHttpException(e));
            }
        }

        /// <summary>
        /// 选择导航地图
        /// </summary>
        /// <param name="naviList">地图应用列表</param>
        /// <param name="cancellationToken">取消选择</param>
        /// <returns>返回结果，大于等于0：选中的index;-1:取消导航</returns>
        public Task<int> SelectNavi(IList<string> naviList, CancellationToken cancellationToken = default)
        {
            // The returned task completes with the index picked in the popup. It gives -1 when
            // cancellation is already requested, when no map apps are offered, or when the token
            // fires before a choice is made.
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
                    GotoSelectNaviPage(naviList, selectCallback: (int index) => { tcs.TrySetResult(index); });
                }

                // TrySetResult, as the task may already have been completed.
                cancellationToken.Register(() => { tcs.TrySetResult(-1); });
            }

            return tcs.Task;
        }

        private async void StartLocation()
        {
            // Without permission no fix is attempted, and CalculateDistance stays inactive because
            // _hasLocation is false.
            if (!await PermissionHelper.CheckLocationGranted(true))
            {
                DistanceInfo = Resource.Location_Permission_Denied;
                _hasLocation = false;
                return;
            }

            DistanceInfo = Resource.LocationFinding;
            _locationClient.ToObservable()
                           .ObserveOn(Scheduler.CurrentThread)
                           .Subscribe((location) =>
                           {
                               // The client is disposed on the first result, whether or not it
                               // succeeded, so only one fix is processed.
                               _locationClient.Dispose();
                               if (location.ErrorCode == LocationErrorCode.Success)
                               {
                                   _myLocationInfo = new Latlng(location.Latitude, location.Longitude);
                                   _hasLocation = true;
                                   // If the customer's address has already arrived, this fills
                                   // DistanceInfo; otherwise ChangeAddress will do it later.
                                   CalculateDistance();
                               }
                               else
                               {
                                   DistanceInfo = "定位失败";
                                   _hasLocation = false;
                               }
                           });
        }

        private void ChangeAddress(AddressInfo addressInfo)
        {
            AddressInfo = addressInfo;
            // A null address, or coordinates of exactly (0,0), counts as no location.
            if (addressInfo == null || (addressInfo.Latitude == 0 && addressInfo.Longitude == 0))
            {
                ShowNaviIcon = false;
                DistanceInfo = Resource.LocationInfoEmpty;
            }
            else
            {
                ShowNaviIcon = true;
                CalculateDistance();
            }
        }

        private async void CalculateDistance()
        {
            // Runs only when there is both a fix and an address with positive latitude and
            // longitude; otherwise DistanceInfo keeps its current text.
            if (!_hasLocation || AddressInfo == null || AddressInfo.Latitude <= 0 || AddressInfo.Longitude <= 0)
            {
                return;
            }

            // A fix at exactly (0,0) is shown as an unknown distance instead of a computed value.
            if (_myLocationInfo.Latitude == 0 && _myLocationInfo.Longtitude == 0)
            {
                DistanceInfo = Resource.UnknownDistance;
                return;
            }

            var distance = LocationHelper.CalculateDistance(_myLocationInfo,
                                                            new Latlng(AddressInfo.Latitude, AddressInfo.Longitude));
            // Values above 1000 are divided by 1000 and shown with two decimals through
            // DistanceKmFromYou, so 3000 becomes "3.00". A value of exactly 1000 or below is
            // passed as is to DistanceFromYou.
            if (distance > 1000)
            {
                var km = distance / 1000;
                DistanceInfo = string.Format(Resource.DistanceKmFromYou, km.ToString("#0.00"));
            }
            else
            {
                DistanceInfo = string.Format(Resource.DistanceFromYou, distance);
            }
        }

        private async void GotoSelectNaviPage(IList<string> naviList, System.Action<int> selectCallback)
        {
            await NavigationHelper.PushPopupAsync(new SelectNaviPage(naviList, selectCallback));
        }


        /// <summary>
        /// Loads only the first page of up to 30 entries for the day. Passing clearVisitList as
        /// false keeps the current list visible while it refreshes. IsVisitRunning is reset after
        /// the try/catch, so it clears on both success and failure.
        /// </summary>
        private async void RequestVisitActiveListAsync(DateTime selectDate, bool clearVisitList = true)
        {
            if (clearVisitList)
            {
                CurrentVisitList = null;
            }

            IsVisitRunning = true;
            try
            {
                var response = await _kaservice.GetKvVisitListDtoAsync(EmployeeId, Id, selectDate,
                                                                       new QueryPageParams { PageNum = 1, PageSize = 30 });
                CurrentVisitList = response.Items;
            }
            catch (System.Exception e)
            {
                DialogService.Toast(GetMessageForHttpException(e));
            }

            IsVisitRunning = false;
        }

        public async void RefreshTodayVisitActiveListAsync()
        {
            // Compares the whole DateTime with today at midnight. InitAsync sets a date with no
            // time part, so the visit list reloads only while today is selected, but the detail
            // and its counts reload every time.
            if (SelectCalendarDate == DateTime.Today)
            {
                RequestVisitActiveListAsync(SelectCalendarDate, false);
            }
            await RequestDetailAsync();
        }

        /// <summary>
        /// Raised by the Customer setter with the new record.
        /// </summary>
        public System.EventHandler<CommerceCustomerDto> CustomerChanged;


        protected override void Dispose(bool disposing)
        {
            // The client may already have been disposed after the first fix; disposing here covers
            // the case where no fix ever arrived.
            _locationClient.Dispose();         
            base.Dispose(disposing);
        }
    }
}
