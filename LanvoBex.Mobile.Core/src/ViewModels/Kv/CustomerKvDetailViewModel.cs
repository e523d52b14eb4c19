/*
 * Drives a customer detail screen: it loads one customer record through IKaService, copies its
 * fields into bindable properties, and shows one of two prebuilt sets of selection tiles depending
 * on whether the customer is cooperating. When the page appears, PageAddedCommand sets the
 * calendar date, which loads that day's visit list. It also starts a one-shot location fix,
 * requests the customer detail and tells the tiles to start their work. The device fix and the
 * customer address both feed CalculatDistance, which writes the distance text. Navigation goes
 * through the map service, which calls back into SelectNavi so the user can pick a navigation app.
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
using LanvoBex.Mobile.Core.ALocation;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.Kv;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.KeyAccount.KaCondiment;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Kv
{
    /// <summary>
    /// Passed as `this` to the map service as the navigation selector, and to KvVisitFillInItem and
    /// KvClientActiveItem as their feedback target.
    /// </summary>
    public class CustomerKvDetailViewModel : ViewModelBase, INaviSelector, ISelectionItemFeedback
    {
        /// <summary>
        /// Becomes true only after a successful location fix; while false, CalculatDistance returns
        /// without touching DistanceInfo.
        /// </summary>
        private bool _hasLocation;
        private string _distanceInfo;
        /// <summary>
        /// Device position from the last successful fix, measured against AddressInfo to get the
        /// distance.
        /// </summary>
        private Latlng _myLocationInfo;
        private AddressInfo _addressInfo;
        /// <summary>
        /// Photo URLs of the current customer, rebuilt on every CustomerKvDto assignment;
        /// ShowPhotoCommand hands this same collection to the carousel.
        /// </summary>
        public ObservableRangeCollection<string> Photos { get; set; } = new ObservableRangeCollection<string>();
        /// <summary>
        /// Tiles currently shown; InitSelectionItems replaces the whole contents with one of the
        /// two prebuilt lists.
        /// </summary>
        public ObservableRangeCollection<AbstractKvSelectionItem> SelectionList { get; set; } = new ObservableRangeCollection<AbstractKvSelectionItem>();
        private bool _isLoadingData;
        private bool _isVisitRunning;
        private bool _showNavi;
        /// <summary>
        /// Fixed at construction; every service request and every tile uses this id.
        /// </summary>
        private long _custId;
        private bool _isCooperated;
        private int _totalVisitCount;
        private int _totalActiveCount;
        private CustomerKvDto _customerKvDto;
        private readonly IKaService _kvService;
        /// <summary>
        /// Starts at default(DateTime), so the first assignment of today counts as a date change
        /// and triggers a visit list load.
        /// </summary>
        private DateTime _selectCalendarDate;
        private List<VisitOrActionResult> _currentVisitList;

        private string _name;
        private string _shortName;
        private int _visitCount;
        private int _activityCount;
        private string _contactTel;
        /// <summary>
        /// Both lists are built once, so tile objects and their state survive switching
        /// IsCooperated back and forth.
        /// </summary>
        private List<AbstractKvSelectionItem> _cooperatedItems;
        private List<AbstractKvSelectionItem> _unCooperatedItems;
        private double _shipmentYestoday;
        private double _receivingOrderYestoday;
        private double _orderConsumingEndYestoday;
        private double _shipmentMonthly;
        private double _shipmentLastMonth;
        private double _shipmentMonthOnMonth;
        private double _shipmentMonthlyRatioLastYear;
        private double _shipmentMonthYearOnYear;
        private double _receivingOrderMonthly;
        private double _saleThisMonthLastYear;
        private double _shipmentYear;
        private double _shipmentRatioLastYear;
        private double _shipmentYearOnYear;
        /// <summary>
        /// Builds both tile lists before setting IsCooperated, because that setter immediately
        /// copies one of them into SelectionList.
        /// </summary>
        public CustomerKvDetailViewModel(long custId, bool isCooperated, bool hasUnreadReply, string customerName)
        {
            _custId = custId;
            _kvService = GetService<IKaService>();
            _mapService = DependencyService.Get<IAMapService>();
            // One fix per client without address lookup; the subscription in StartLocation
            // disposes the client after the first result.
            _locationClient = new LocationClient
            {
                Option = new LocationOption
                {
                    IsNeedAddress = false,
                    IsLocationOnce = true,
                }
            };

            // The cooperating set has five tiles, including KvClientActiveItem and KvSalesFillIn.
            // The other set has four and adds KvVisitTimesItem instead. Shared tile kinds are
            // separate instances in each list.
            _cooperatedItems = new List<AbstractKvSelectionItem>
            {
                new TerminalAnalysisItem(_custId),
                new KvVisitFillInItem(_custId, this)
                {
                    IsCooperated = isCooperated,
                },
                new KvClientActiveItem(_custId, customerName, this),
                new KvVisitCheck(_custId, hasUnreadReply)
                {
                    CustomerReplyReaded = ReplyReaded,
                },
                new KvSalesFillIn(_custId, customerName),
            };
            _unCooperatedItems = new List<AbstractKvSelectionItem>
            {
                new TerminalAnalysisItem(_custId),
                new KvVisitFillInItem(_custId, this)
                {
                    IsCooperated = isCooperated,
                },
                new KvVisitCheck(_custId, hasUnreadReply)
                {
                    CustomerReplyReaded = ReplyReaded,
                },
                new KvVisitTimesItem(_custId),
            };
            IsCooperated = isCooperated;
        }

        /// <summary>
        /// Set by whoever creates the view model; it receives the customer id when a KvVisitCheck
        /// tile reports a reply as read. A null value is skipped.
        /// </summary>
        public Action<long> CustomerReplyReadedCallback { get; set; }

        public string DistanceInfo
        {
            get
            {
                return _distanceInfo;
            }
            set
            {
                SetProperty(ref _distanceInfo, value);
            }
        }

        public AddressInfo AddressInfo
        {
            get { return _addressInfo; }
            set { SetProperty(ref _addressInfo, value); }
        }
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                SetProperty(ref _name, value);
            }
        }
        public string ShortName
        {
            get
            {
                return _shortName;
            }
            set
            {
                SetProperty(ref _shortName, value);
            }
        }
        public int VisitCount
        {
            get
            {
                return _visitCount;
            }
            set
            {
                SetProperty(ref _visitCount, value);
            }
        }
        public int ActivityCount
        {
            get
            {
                return _activityCount;
            }
            set
            {
                SetProperty(ref _activityCount, value);
            }
        }

        public double ShipmentYestoday
        {
            get => _shipmentYestoday;
            set => SetProperty(ref _shipmentYestoday, value);
        }

        public double ReceivingOrderYestoday
        {
            get => _receivingOrderYestoday;
            set => SetProperty(ref _receivingOrderYestoday, value);
        }

        public double OrderConsumingEndYestoday
        {
            get => _orderConsumingEndYestoday;
            set => SetProperty(ref _orderConsumingEndYestoday, value);
        }

        public double ShipmentMonthly
        {
            get => _shipmentMonthly;
            set => SetProperty(ref _shipmentMonthly, value);

        }

        public double ShipmentLastMonth
        {
            get => _shipmentLastMonth;
            set => SetProperty(ref _shipmentLastMonth, value);
        }

        public double ShipmentMonthOnMonth
        {
            get => _shipmentMonthOnMonth;
            set => SetProperty(ref _shipmentMonthOnMonth, value);
        }

        public double ShipmentMonthlyRatioLastYear
        {
            get => _shipmentMonthlyRatioLastYear;
            set => SetProperty(ref _shipmentMonthlyRatioLastYear, value);
        }

        public double ShipmentMonthYearOnYear
        {
            get => _shipmentMonthYearOnYear;
            set => SetProperty(ref _shipmentMonthYearOnYear, value);
        }

        public double ReceivingOrderMonthly
        {
            get => _receivingOrderMonthly;
            set => SetProperty(ref _receivingOrderMonthly, value);
        }

        public double SaleThisMonthLastYear
        {
            get => _saleThisMonthLastYear;
            set => SetProperty(ref _saleThisMonthLastYear, value);
        }

        public double ShipmentYear
        {
            get => _shipmentYear;
            set => SetProperty(ref _shipmentYear, value);
        }

        public double ShipmentRatioLastYear
        {
            get => _shipmentRatioLastYear;
            set => SetProperty(ref _shipmentRatioLastYear, value);
        }

        public double ShipmentYearOnYear
        {
            get => _shipmentYearOnYear;
            set => SetProperty(ref _shipmentYearOnYear, value);
        }

        public CustomerKvDto CustomerKvDto
        {
            get => _customerKvDto;
            // Stores the record without change notification for this property, then fans its
            // fields out to the bindable properties. The value must be non-null, because every
            // line dereferences it. IsCooperated is set before the BackFillData loop, so the tiles
            // that get filled are the ones now in SelectionList.
            set
            {
                _customerKvDto = value;
                ContactTel = value.PurchasePhone;
                TotalActiveCount = value.ActivityCount;
                TotalVisitCount = value.VisitCount;
                // Rebuilds SelectionList even when the flag is unchanged, because the IsCooperated
                // setter always calls InitSelectionItems.
                IsCooperated = value.IsConsociation;
                Name = value.Name;
                ShortName = value.ShortName;
                VisitCount = value.VisitCount;
                ActivityCount = value.ActivityCount;
                Photos.Clear();
                // A record without a photo list yields an empty sequence, so Photos ends up empty
                // rather than keeping the previous customer's photos.
                Photos.AddRange(value.KACustomerPhotoDtos?.Select(photo => photo.PhotoPathUrl) ?? Enumerable.Empty<string>(), NotifyCollectionChangedAction.Add);
                foreach (var item in SelectionList)
                {
                    item.BackFillData(value);
                }
                // Tiles also get this call from PageAddedCommand, so each tile's StartTaskAsync
                // runs once when the page appears and again when the detail arrives.
                NotifySelectionItemsStartAsyncTask();
            }
        }

        public string ContactTel
        {
            get => _contactTel;
            set => SetProperty(ref _contactTel, value);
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
        public bool IsCooperated
        {
            get => _isCooperated;
            // Calls InitSelectionItems on every assignment, not only when the value changes.
            set
            {
                SetProperty(ref _isCooperated, value);
                InitSelectionItems(value);
            }
        }

        public DateTime SelectCalendarDate
        {
            get => _selectCalendarDate;
            // Reloads only when the calendar day changes. Moving from 09:00 to 15:00 on the same
            // day does nothing, while switching to another day clears the list and requests it
            // again. The comparison is taken before SetProperty overwrites the field.
            set
            {
                bool isSameDate = value.Date == _selectCalendarDate.Date;
                SetProperty(ref _selectCalendarDate, value);
                if (!isSameDate)
                {
                    RequestKvVistitListAsync(value);
                }
            }
        }

        public List<VisitOrActionResult> CurrentVisitList
        {
            get => _currentVisitList;
            set => SetProperty(ref _currentVisitList, value);
        }

        /// <summary>
        /// Forwards a tile's read notice to the owner's callback.
        /// </summary>
        private void ReplyReaded(long customerId)
        {
            CustomerReplyReadedCallback?.Invoke(customerId);
        }

        /// <summary>
        /// Clears and refills SelectionList from the cached lists, so the bound view sees a reset
        /// followed by an add of all tiles.
        /// </summary>
        private void InitSelectionItems(bool isCooperated)
        {
            SelectionList.Clear();
            if (isCooperated)
            {
                SelectionList.AddRange(_cooperatedItems, NotifyCollectionChangedAction.Add);
            }
            else
            {
                SelectionList.AddRange(_unCooperatedItems, NotifyCollectionChangedAction.Add);
            }

        }

        /// <summary>
        /// Fire-and-forget: StartTaskAsync returns void, so the loop does not wait for any tile.
        /// </summary>
        private void NotifySelectionItemsStartAsyncTask()
        {
            foreach (var item in SelectionList)
            {
                item.StartTaskAsync();
            }
        }

        /// <summary>
        /// Checks permission first; when permission is denied, it shows the message and leaves
        /// _hasLocation false, so no distance is computed. Otherwise it subscribes to a single fix.
        /// The fix and the customer detail arrive independently, and both paths call
        /// CalculatDistance. Whichever arrives second produces the text, because the first call
        /// returns early while the other input is missing.
        /// </summary>
        private async void StartLocation()
        {
            var hasPermission = await PermissionHelper.CheckLocationGranted();
            if (!hasPermission)
            {
                DistanceInfo = Resource.Location_Permission_Denied;
                _hasLocation = false;
                return;
            }
            DistanceInfo = Resource.LocationFinding;
            _locationClient.ToObservable().ObserveOn(Scheduler.CurrentThread)
                .Subscribe(location =>
                {
                    _locationClient.Dispose();
                    if (location.ErrorCode == LocationErrorCode.Success)
                    {
                        _myLocationInfo = new Latlng(location.Latitude, location.Longitude);
                        _hasLocation = true;
                        CalculatDistance();
                    }
                    else
                    {
                        DistanceInfo = "定位失败";
                        _hasLocation = false;
                    }
                });
        }

        /// <summary>
        /// Treats a null address or coordinates of exactly (0, 0) as no location, hiding the
        /// navigation icon. The extension helpers turn null coordinates into 0, so a customer with
        /// no stored position lands in the first branch.
        /// </summary>
        private void ChangeAddress(AddressInfo addressInfo)
        {
            AddressInfo = addressInfo;
            if (addressInfo == null || (addressInfo.Latitude == 0 && addressInfo.Longitude == 0))
            {
                ShowNaviIcon = false;
                DistanceInfo = Resource.LocationInfoEmpty;
            }
            else
            {
                ShowNaviIcon = true;
                CalculatDistance();
            }
        }

        /// <summary>
        /// Returns silently unless a fix exists and both address coordinates are positive.
        /// Distances above 1000 are divided by 1000 and shown with the km text: 2345.6 becomes
        /// 2.3456 and is formatted "2.35". Exactly 1000 or less uses the other text with the raw
        /// value.
        /// </summary>
        private async void CalculatDistance()
        {
            if (!_hasLocation || AddressInfo == null ||
                (AddressInfo.Latitude <= 0 || AddressInfo.Longitude <= 0))
            {
                return;
            }
            if (_myLocationInfo.Latitude == 0 && _myLocationInfo.Longtitude == 0)
            {
                DistanceInfo = Resource.UnknownDistance;
                return;
            }
            var distance = LocationHelper.CalculateDistance(_myLocationInfo, new Latlng(AddressInfo.Latitude, AddressInfo.Longitude));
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

        /// <summary>
        /// Returns a task that resolves to the chosen index, or -1 when the token is already
        /// cancelled, when there is no app to offer, or when cancellation comes first. TrySetResult
        /// is used because the popup callback and the cancellation registration may both fire; only
        /// the first result counts, and later ones are ignored rather than throwing.
        /// </summary>
        public Task<int> SelectNavi(IList<string> naviList, CancellationToken cancellationToken = default)
        {
            var taskCompletionSource = new TaskCompletionSource<int>();
            if (cancellationToken.IsCancellationRequested)
            {
                taskCompletionSource.SetResult(-1);
            }
            else
            {
                if (naviList == null || naviList.Count <= 0)
                {
                    DialogService.Toast(Resource.MapsAppEmpty);
                    taskCompletionSource.SetResult(-1);
                }
                else
                {
                    GotoSelectNaviPage(naviList, index =>
                    {
                        taskCompletionSource.TrySetResult(index);
                    });
                }
                cancellationToken.Register(() =>
                {
                    taskCompletionSource.TrySetResult(-1);
                });
            }
            return taskCompletionSource.Task;
        }

        /// <summary>
        /// The popup calls selectCallback with the index the user picks from naviList.
        /// </summary>
        async void GotoSelectNaviPage(IList<string> naviList, Action<int> selectCallback)
        {
            var selectPage = new SelectNaviPage(naviList, selectCallback);
            await NavigationHelper.PushPopupAsync(selectPage);
        }

        /// <summary>
        /// Runs on page appearance and after a successful edit. The assignment to CustomerKvDto
        /// triggers the full fan-out and tile refresh, and the address and distance are updated
        /// after it. Any exception becomes a toast, and IsLoadingData is reset on both paths.
        /// </summary>
        private async void RequestKvCustomerDetailAsync()
        {
            IsLoadingData = true;
            try
            {
                var customerDto = await _kvService.GetKvCustomerAsync(_custId);
                CustomerKvDto = customerDto;
                AddressInfo = _customerKvDto.GetKaCustomerDtoAddress();
                ChangeAddress(AddressInfo);
            }
            catch (Exception ex)
            {

                DialogService.Toast(GetMessageForHttpException(ex));
            }

            IsLoadingData = false;
        }
        /// <summary>
        /// Clearing first keeps a previous day's visits from showing while the new day loads;
        /// RefreshVisitAndActivities passes false to keep the current list visible. Only the first
        /// page of 30 entries is requested. On failure a toast is shown and CurrentVisitList keeps
        /// whatever it held before.
        /// </summary>
        private async void RequestKvVistitListAsync(DateTime selectDate, bool clearVisitList = true)
        {
            if (clearVisitList)
            {
                CurrentVisitList = null;
            }
            IsVisitRunning = true;
            try
            {
                var visitorLists = await _kvService.GetKvVisitListDtoAsync(EmployeeId, _custId, selectDate, new QueryPageParams { PageNum = 1, PageSize = 30 });
                CurrentVisitList = visitorLists.Items;
            }
            catch (Exception ex)
            {

                DialogService.Toast(GetMessageForHttpException(ex));
            }

            IsVisitRunning = false;
        }

        /// <summary>
        /// Compares the full DateTime with DateTime.Today, which is midnight; it matches the value
        /// that PageAddedCommand assigns.
        /// </summary>
        public void RefreshVisitAndActivities()
        {
            if (SelectCalendarDate == DateTime.Today)
            {
                RequestKvVistitListAsync(SelectCalendarDate, false);
            }
        }
        /// <summary>
        /// Disposes the location client before running the base cancellation; the subscription in
        /// StartLocation also disposes it after the first fix.
        /// </summary>
        public override void CancelActivities()
        {
            _locationClient.Dispose();
            base.CancelActivities();
        }

        /// <summary>
        /// Expects a photo URL string and opens the carousel at that URL's position in Photos.
        /// </summary>
        public ICommand ShowPhotoCommand => new Command(async param =>
        {
            if (param is string photoPath)
            {
                var index = Photos.IndexOf(photoPath);
                {
                    var previewPage = new CarouselImagePage(Photos, index);
                    await NavigationHelper.PushPageAsync(previewPage);
                }
            }
        });

        /// <summary>
        /// Opens the edit page with the current record. After a successful submit, the callback
        /// fetches the record again from the service instead of using the object it receives.
        /// </summary>
        public ICommand EditCustomerCommand => new Command(async () =>
        {
            var viewModel = new AddKvCustomerViewModel();
            viewModel.SubmitSuccessCallback = updateCustomer =>
            {
                RequestKvCustomerDetailAsync();
            };
            var page = new AddKvCustomerPage(viewModel, CustomerKvDto)
            {
                Title = "KA客户详情"
            };
            await NavigationHelper.PushPageAsync(page);
        });

        IAMapService _mapService;
        LocationClient _locationClient;

        /// <summary>
        /// Blocked while ChangeAddress has found no usable address. Otherwise the map service
        /// receives the address and this view model, and then calls back into SelectNavi.
        /// </summary>
        public ICommand NaviCommand => new Command(() =>
            {
                if (!ShowNaviIcon)
                {
                    DialogService.Toast(Resource.LocationInfoEmpty);
                    return;
                }
                _mapService.SelectNavi(AddressInfo, this);
            });

        /// <summary>
        /// Assigning today first loads today's visits, unless the stored date is already today, as
        /// on a second appearance the same day. Location, detail and tile tasks then start without
        /// waiting for each other.
        /// </summary>
        public ICommand PageAddedCommand => new Command(() =>
        {
            SelectCalendarDate = DateTime.Today;
            StartLocation();
            RequestKvCustomerDetailAsync();
            NotifySelectionItemsStartAsyncTask();
        });

        public ICommand PageRemovedCommand => new Command(() =>
        {
            CancelActivities();
        });

        /// <summary>
        /// Ignores parameters that are not tiles; each tile handles its own click.
        /// </summary>
        public ICommand SelectItemClickCommand => new Command(param =>
        {
            if (param is AbstractKvSelectionItem item)
            {
                item.OnClick();
            }
        });

        /// <summary>
        /// Does nothing when ContactTel is null or empty; the number comes from the record's
        /// PurchasePhone.
        /// </summary>
        public ICommand CallTelephoneCommand => new Command(() =>
        {
            if (!string.IsNullOrEmpty(ContactTel))
            {
                PhoneDialer.Open(ContactTel);
            }
        });
    }


    /// <summary>
    /// Backs a map popup for one list entry. Item must be assigned before CurrentLocation, because
    /// the distance calculation reads _item.
    /// </summary>
    public class CustomerKvMapDetailViewModel : ViewModelBase
    {
        public CustomerKvMapDetailViewModel()
        {

        }

        public Action CancelCallback { get; set; }

        CustomerKvListItemDto _item;
        double? _distance;
        AddressInfo _addressInfo;
        public CustomerKvListItemDto Item
        {
            get { return _item; }
            set
            {
                SetProperty(ref _item, value);
                // Requires a non-null item, since the address is derived from it right away.
                _addressInfo = value.GetKaCustomerListItemAddress();
            }
        }

        /// <summary>
        /// Write-only input; a null location is ignored and leaves Distance unchanged.
        /// </summary>
        public AMapLocationInfo CurrentLocation
        {
            set
            {
                if (value != null)
                {
                    CalculatDistance(value);
                }
            }
        }

        /// <summary>
        /// Runs only when both item coordinates are present and nonzero; otherwise Distance keeps
        /// its earlier value, which is initially null. The Kilometers result is multiplied by 1000,
        /// so 1.5 km is stored as 1500. The calculation runs on a pool thread via Task.Run.
        /// </summary>
        private async void CalculatDistance(AMapLocationInfo currentLocation)
        {
            if (currentLocation != null && _item.Latitude != null && _item.Longitude != null && _item.Latitude != 0 && _item.Longitude != 0)
            {
                var distance = await Task.Run(() =>
                {
                    var start = new Location { Latitude = currentLocation.Latitude, Longitude = currentLocation.Longitude };
                    var end = new Location { Latitude = _item.Latitude.Value, Longitude = _item.Longitude.Value };
                    return start.CalculateDistance(end, DistanceUnits.Kilometers) * 1000;

                });
                Distance = distance;

            }
        }

        public double? Distance
        {
            get => _distance;
            set => SetProperty(ref _distance, value);
        }
        /// <summary>
        /// Invokes CancelCallback before popping the popup.
        /// </summary>
        public ICommand CloseCommand => new Command(async () =>
        {
            CancelCallback?.Invoke();
            await NavigationHelper.PopPopupAsync();
        });

        /// <summary>
        /// Item1 of each tuple is a label and Item2 is the number. A single contact is dialled
        /// directly. Several contacts are listed in a bottom sheet as "label:number", and the
        /// picked index selects the number to dial. A null or empty list does nothing.
        /// </summary>
        public ICommand CallTelephoneCommand => new Command<List<Tuple<string, string>>>(async (contacts) =>
        {
            if (contacts == null || contacts.Count == 0)
            {
                return;
            }
            if (contacts.Count > 1)
            {
                var options = contacts.Select(contact => contact.Item1 + ":" + contact.Item2).ToList();
                var modalPage = new CommonBottomSheetPage("拨打电话", options, index =>
                 {
                     PhoneDialer.Open(contacts[index].Item2);
                 });
                await NavigationHelper.PushPopupAsync(modalPage);
            }
            else
            {
                PhoneDialer.Open(contacts[0].Item2);
            }

        });
    }

    /// <summary>
    /// Maps each record's address and nullable coordinates into AddressInfo, turning a missing
    /// coordinate into 0, which ChangeAddress treats as no location.
    /// </summary>
    public static class KaCustomerExtensions
    {
        public static AddressInfo GetKaCustomerListItemAddress(this CustomerKvListItemDto self)
        {
            return new AddressInfo()
            {
                Address = self.CustAddress,
                Latitude = self.Latitude ?? 0,
                Longitude = self.Longitude ?? 0,
            };
        }

        public static AddressInfo GetKaCustomerDtoAddress(this CustomerKvDto self)
        {
            return new AddressInfo()
            {
                Address = self.CustAddress,
                Latitude = self.Latitude ?? 0,
                Longitude = self.Longitude ?? 0,
            };
        }
        public static AddressInfo GetCommerceAddressInfo(this LanvoBex.Mobile.Data.Models.KeyAccount.Commerce.CommerceCustomerDto customer)
        {
            return new AddressInfo()
            {
                Address = customer.CustAddress,
                Latitude = customer.Latitude ?? 0,
                Longitude = customer.Longitude ?? 0,
            };
        }

        public static AddressInfo GetKaCustomerDtoAddress(this KaCondimentDto self)
        {
            return new AddressInfo()
            {
                Address = self.CustAddress,
                Latitude = self.Latitude ?? 0,
                Longitude = self.Longitude ?? 0,
            };
        }
        static Latlng RandomGenerateAddressInChina()
        {
            var random = new Random();
            var lat = random.Next(31, 33) + random.NextDouble();
            var lng = random.Next(100, 110) + random.NextDouble();
            return new Latlng(lat, lng);
        }
    }

    /// <summary>
    /// Base for the tiles in CustomerKvDetailViewModel. When a customer record arrives, that view
    /// model calls BackFillData on each shown tile and then StartTaskAsync, and it forwards taps to
    /// OnClick. The default hooks do nothing, so subclasses override only what they need.
    /// </summary>
    public abstract class AbstractKvSelectionItem : ViewModelBase
    {
        protected long _customerId;
        private string _selectionText;
        private bool _showCheckMark;
        public AbstractKvSelectionItem(long kaCustomerId, string text, string iconSource)
        {
            // The label is fixed at construction; the icon string becomes an ImageSource through
            // the Xamarin.Forms implicit conversion.
            Text = text;
            IconSource = iconSource;
            _customerId = kaCustomerId;
        }

        public string Text { get; }

        public string SelectionText
        {
            get => _selectionText;
            set => SetProperty(ref _selectionText, value);
        }

        public bool ShowCheckMark
        {
            get => _showCheckMark;
            set => SetProperty(ref _showCheckMark, value);
        }
        public virtual ImageSource IconSource { get; set; }
        /// <summary>
        /// Getter-only, so it stays null unless a subclass overrides it.
        /// </summary>
        public virtual ImageSource CheckIconSource { get; }

        public abstract void OnClick();

        public virtual void StartTaskAsync()
        {

        }

        public virtual void BackFillData(CustomerKvDto kvCustomer)
        {

        }
    }
}
