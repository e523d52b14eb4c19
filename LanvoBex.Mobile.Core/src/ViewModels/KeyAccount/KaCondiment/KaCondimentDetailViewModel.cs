/*
 * Drives the detail page for one key-account customer. It loads the customer record by type and
 * shows its names, counts, photos and contacts, works out the distance from the device to the
 * customer's address, and lists the visits for a chosen calendar day. PageAddedCommand starts all
 * of this: setting today's date triggers the visit query, while location and detail loading run
 * side by side as async void calls. The loaded DTO passes through the CustomerKvDto setter into
 * the bound properties and the selection items. The cooperation flag decides which of two prebuilt
 * selection-item lists SelectionList shows.
 */
using LanvoBex.Mobile.Core.ALocation;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Kv;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.Kv;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Models.KeyAccount.KaCondiment;
using LanvoBex.Mobile.Data.Models.KeyAccount;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Interfaces;
using MvvmCross.ViewModels;
using Plugin.Permissions.Abstractions;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Acr.UserDialogs;
using Xamarin.CommunityToolkit.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount.KaCondiment{
    /// <summary>
    /// Serves as the navigation-app selector handed to the map service in NaviCommand, and passes
    /// itself into two of the selection items it builds.
    /// </summary>
    public class KaCondimentDetailViewModel : ViewModelBase, INaviSelector, ISelectionItemFeedback
    {
        /// <summary>
        /// Set only by StartLocation; while false, CalculateDistance does nothing.
        /// </summary>
        private bool _hasLocation;
        private string _distanceInfo;
        /// <summary>
        /// Latest device fix from the location client, read by CalculateDistance.
        /// </summary>
        private Latlng _myLocationInfo;

        private AddressInfo _addressInfo;
        private bool _isLoadingData;
        private bool _isVisitRunning;
        private bool _showNavi;

        private long _customerId;
        private bool _isCooperated;
        private int _totalVisitCount;
        private int _totalActiveCount;
        private KaCondimentDto _customerKvDto;
        private readonly IKaService _service;

        #region Calendar

        private DateTime _selectCalendarDate;
        private List<VisitOrActionResult> _currentVisitList;

        public ObservableRangeCollection<string> Photos { get; set; } = new();
        public ObservableRangeCollection<AbstractKvSelectionItem> SelectionList { get; set; } = new();


        #endregion

        #region Map
        private string _name;
        private string _shortName;
        private int _visitCount;
        private int _activityCount;
        private IAMapService _mapService;

        /// <summary>
        /// Both lists are built once in the constructor, so switching IsCooperated swaps which
        /// instances are shown without recreating them, and any state they hold is kept.
        /// </summary>
        private List<AbstractKvSelectionItem> _cooperatedItems;
        private List<AbstractKvSelectionItem> _unCooperatedItems;

        #endregion

        #region 合作

        private List<Tuple<string, string>> _contacts;

        #endregion

        #region 定位
        private LocationClient _locationClient;
        #endregion
        public KaCondimentDetailViewModel(KaCustomerType customerType, long customerId, bool isCooperated,bool hasUnreadReply, string customerName)
        {
            _mapService = DependencyService.Get<IAMapService>();
            // Asks for a single fix with no address lookup, since only coordinates are needed for
            // the distance text.
            _locationClient = new LocationClient
            {
                Option = new LocationOption
                {
                    IsNeedAddress = false,
                    IsLocationOnce = true
                }
            };
            CustomerType = customerType;
            _customerId = customerId;
            _service = GetService<IKaService>();
            // The cooperated list has four items. The uncooperated list has three, with a
            // visit-times item in place of the activity and sales items. Each list has its own
            // KvVisitFillInItem and KvVisitCheck instances.
            _cooperatedItems = new List<AbstractKvSelectionItem>
            {
                new KvVisitFillInItem(_customerId, this)
                {
                    IsCooperated = isCooperated
                },
                new KvClientActiveItem(customerType,_customerId, customerName, this),
                new KvVisitCheck(_customerId, hasUnreadReply)
                {
                    CustomerReplyReaded = ReplyReaded
                },
                new KvSalesFillIn(_customerId, customerType),
            };
            _unCooperatedItems = new List<AbstractKvSelectionItem>
            {
                new KvVisitFillInItem(_customerId, this)
                {
                    IsCooperated = isCooperated
                },
                new KvVisitCheck(_customerId,hasUnreadReply)
                {
                    CustomerReplyReaded = ReplyReaded

                },
                new KvVisitTimesItem(_customerId)
            };
            // Assigned last because the setter calls InitSelectionItems, which reads both item
            // lists built above.
            IsCooperated = isCooperated;
        }

        /// <summary>
        /// Raised with the customer id when a KvVisitCheck item reports its reply as read, through
        /// ReplyReaded.
        /// </summary>
        public Action<long> CustomerReplyReadedCallback { get; set; }
        public KaCustomerType CustomerType { get; }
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

        public KaCondimentDto CustomerKvDto
        {
            get => _customerKvDto;
            // Contacts gets an entry only for phone numbers that are non-empty, so it holds zero,
            // one or two entries. IsCooperated is set before the back-fill loop so the data
            // reaches the item list that matches this customer's cooperation flag. The loop ends
            // by starting every item's async task.
            set
            {
                _customerKvDto = value;
                var contacts = new List<Tuple<string, string>>();
                if (!string.IsNullOrEmpty(value.ContactTel1))
                {
                    contacts.Add(new Tuple<string, string>(value.ContactName1, value.ContactTel1));
                }
                if (!string.IsNullOrEmpty(value.ContactTel2))
                {
                    contacts.Add(new Tuple<string, string>(value.ContactName2, value.ContactTel2));
                }

                Contacts = contacts;
                TotalActiveCount = value.ActivityCount;
                TotalVisitCount = value.VisitCount;
                IsCooperated = value.IsConsociation;
                Name = value.Name;
                ShortName = value.ShortName;
                VisitCount = value.VisitCount;
                ActivityCount = value.ActivityCount;

                Photos.Clear();
                // A null photo list leaves Photos empty instead of failing.
                Photos.AddRange(value.KACustomerPhotoDtos?.Select(photo => photo.PhotoPathUrl) ?? Enumerable.Empty<string>(), NotifyCollectionChangedAction.Add);
                foreach (var kvSelectionList in SelectionList)
                {
                    kvSelectionList.BackFillData(value);
                }

                NotifySelectionItemsStartAsyncTask();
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

        public bool IsCooperated
        {
            get => _isCooperated;
            // SelectionList is rebuilt on every assignment, even when the value has not changed.
            set
            {
                SetProperty(ref _isCooperated, value);
                InitSelectionItems(value);
            }
        }

        public DateTime SelectCalendarDate
        {
            get => _selectCalendarDate;
            // Only the date part is compared. The field starts at the default date 0001-01-01, so
            // the first assignment of today always loads visits, while picking a different time on
            // the same day does not reload.
            set
            {
                var sameDay = value.Date == _selectCalendarDate.Date;
                SetProperty(ref _selectCalendarDate, value);
                if (!sameDay)
                {
                    RequestKvVisitListAsync(value);
                }
            }
        }

        public List<VisitOrActionResult> CurrentVisitList
        {
            get => _currentVisitList;
            set => SetProperty(ref _currentVisitList, value);
        }


        private void ReplyReaded(long customerId)
        {
            CustomerReplyReadedCallback?.Invoke(customerId);
        }

        /// <summary>
        /// Clears the list and refills it from one of the two prebuilt lists, so the view sees a
        /// reset followed by an add.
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

        private void NotifySelectionItemsStartAsyncTask()
        {
            foreach (var abstractKvSelectionItem in SelectionList)
            {
                abstractKvSelectionItem.StartTaskAsync();
            }
        }

        /// <summary>
        /// Without location permission, the distance text shows the denied message and no fix is
        /// requested.
        /// </summary>
        private async void StartLocation()
        {
            var isLocationPermission = await PermissionHelper.CheckLocationGranted(true, false);
            if (!isLocationPermission)
            {
                DistanceInfo = Resource.Location_Permission_Denied;
                _hasLocation = false;
                return;
            }
            DistanceInfo = Resource.LocationFinding;
            // Both a successful fix here and ChangeAddress call CalculateDistance, and it returns
            // early until both the device fix and the address are present, so whichever arrives
            // second produces the distance text.
            _locationClient.ToObservable().ObserveOn(Scheduler.CurrentThread).Subscribe(location =>
            {
                if (location.ErrorCode == LocationErrorCode.Success)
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
            });
        }
        /// <summary>
        /// A null address, or one at exactly (0, 0), is treated as having no location: the
        /// navigation icon is hidden and the empty-location text is shown.
        /// </summary>
        private void ChangeAddress(AddressInfo addressInfo)
        {
            AddressInfo = addressInfo;
            if (addressInfo == null || (addressInfo.Latitude == 0.0 && addressInfo.Longitude == 0.0))
            {
                ShowNaviIcon = false;
                DistanceInfo = Resource.LocationInfoEmpty;
                return;
            }

            ShowNaviIcon = true;
            CalculateDistance();
        }

        private async void CalculateDistance()
        {
            // Returns without changing the text when there is no fix yet or the address has a
            // coordinate at or below zero.
            if (!_hasLocation || AddressInfo == null ||
                (AddressInfo.Latitude <= 0.0 || AddressInfo.Longitude <= 0.0))
            {
                return;
            }

            if (_myLocationInfo.Latitude == 0 && _myLocationInfo.Longtitude == 0)
            {
                DistanceInfo = Resource.UnknownDistance;
                return;
            }

            var distance =
                    LocationHelper.CalculateDistance(_myLocationInfo,
                        new Latlng(AddressInfo.Latitude, AddressInfo.Longitude));
            // Values above 1000 are divided by 1000 and formatted with two decimals, so 1500
            // becomes "1.50". Values up to 1000 go into the other format string unchanged.
            if (distance > 1000)
            {
                var kmDistance = distance / 1000;
                DistanceInfo = string.Format(Resource.DistanceKmFromYou, kmDistance.ToString("#0.00"));
            }
            else
            {
                DistanceInfo = string.Format(Resource.DistanceFromYou, distance);
            }
        }

        /// <summary>
        /// Completes with the chosen list index, or with -1 when cancellation is already requested,
        /// the list is null or empty (a toast is also shown), or the token is cancelled before a
        /// choice is made.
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
                GotoSelectNaviPage(naviList, index =>
                {
                    tcs.TrySetResult(index);
                });
            }

            // TrySetResult lets whichever comes first, the popup callback or cancellation, decide
            // the result. The later one is ignored, and so is registering after an early -1.
            cancellationToken.Register(() => { tcs.TrySetResult(-1); });
            return tcs.Task;
        }

        private async void GotoSelectNaviPage(IList<string> naviList, Action<int> selectCallback)
        {
            await NavigationHelper.PushPopupAsync(new SelectNaviPage(naviList, selectCallback));
        }

        /// <summary>
        /// IsLoadingData stays true for the whole request. A failure becomes a toast and does not
        /// update the page.
        /// </summary>
        private async void RequestKvCustomerDetailAsync()
        {
            IsLoadingData = true;
            try
            {
                // Only Condiment and Hotel customers are fetched. Market and any other type give a
                // null result.
                var result = CustomerType switch
                {
                    KaCustomerType.Condiment => await _service.GetKaCondimentAsync(_customerId),
                    KaCustomerType.Market => null,
                    KaCustomerType.Hotel => await _service.GetKaHotelAsync(_customerId),
                    _ => (KaCondimentDto)null,
                };
                CustomerKvDto = result;
                // The address is taken from the DTO just stored by the setter, and ChangeAddress
                // then updates the navigation icon and the distance.
                AddressInfo = _customerKvDto.GetKaCustomerDtoAddress();
                ChangeAddress(AddressInfo);

            }
            catch (Exception e)
            {
                DialogService.Toast(GetMessageForHttpException(e));
            }

            // Reset after the try/catch, so it clears on success and on failure.
            IsLoadingData = false;
        }

        /// <summary>
        /// Only the first page of up to 30 visits for the given day is fetched. Callers pass
        /// clearVisitList false to keep the current list visible while reloading.
        /// </summary>
        private async void RequestKvVisitListAsync(DateTime selectDate, bool clearVisitList = true)
        {
            if (clearVisitList)
            {
                CurrentVisitList = null;
            }

            IsVisitRunning = true;
            try
            {
                var visitList = await _service.GetKvVisitListDtoAsync(EmployeeId, _customerId, selectDate, new QueryPageParams
                {
                    PageNum = 1,
                    PageSize = 30
                });
                CurrentVisitList = visitList.Items;
            }
            catch (Exception e)
            {
                DialogService.Toast(GetMessageForHttpException(e));
            }

            IsVisitRunning = false;

        }

        /// <summary>
        /// Reloads only while today's date is selected, and keeps the existing list on screen
        /// during the request.
        /// </summary>
        public void RefreshVisitAndActivities()
        {
            var todayDate = DateTime.Today;
            if (SelectCalendarDate == todayDate)
            {
                RequestKvVisitListAsync(SelectCalendarDate, false);
            }
        }
        #region Commond

        /// <summary>
        /// A new Command is created on each get. Non-string parameters are ignored.
        /// </summary>
        public ICommand ShowPhotoCommand
        {
            get => new Command(async (param) =>
            {
                if (param is String selectedPhoto)
                {
                    // IndexOf returns the first match, so if the same URL appears twice the
                    // carousel opens at its first occurrence.
                    var index = Photos.IndexOf(selectedPhoto);
                    await NavigationHelper.PushPageAsync(new CarouselImagePage(Photos, index), animated: false);
                }

            });
        }
        public ICommand EditCustomerCommand
        {
            get => new Command(async () =>
            {
                // Types other than Condiment and Hotel give the page a null title.
                string title = CustomerType switch
                {
                    KaCustomerType.Condiment => "调味品客户详情",
                    KaCustomerType.Hotel => "酒店西餐客户详情",
                    _ => default
                };
                var viewModel = new CreateOrUpdateKaCondimentViewModel(CustomerType);
                // After a successful submit, the detail is reloaded from the service instead of
                // using the returned DTO.
                void OnSuccessCallback(KaCondimentDto updateCustomer)
                {
                    RequestKvCustomerDetailAsync();
                }
                viewModel.SubmitSuccessCallback = OnSuccessCallback;

                var addKvCustomerPage = new AddKvCustomerPage(viewModel, CustomerKvDto)
                {
                    Title = title
                };
                await NavigationHelper.PushPageAsync(addKvCustomerPage);
            });

        }

        public ICommand NaviCommand
        {
            get => new Command(() =>
            {
                // ShowNaviIcon is true only after ChangeAddress has accepted non-zero coordinates,
                // so navigation needs a usable address.
                if (!ShowNaviIcon)
                {
                    DialogService.Toast(Resource.LocationInfoEmpty);
                    return;
                }
                _mapService.SelectNavi(AddressInfo, this);
            });
        }

        public ICommand PageAddedCommand
        {
            get => new Command(() =>
            {
                // Sets the date first, which triggers the visit query through the setter. Location
                // and detail loading then start without being awaited.
                SelectCalendarDate = DateTime.Now.Date;
                StartLocation();
                RequestKvCustomerDetailAsync();

                // Items start their tasks here and again once the detail arrives through the
                // CustomerKvDto setter.
                NotifySelectionItemsStartAsyncTask();
            });
        }

        public ICommand PageRemovedCommand
        {
            get => new Command(() =>
            {
                // Activities are cancelled before the map service is destroyed when the page goes
                // away.
                CancelActivities();
                _mapService.Destroy();

            });
        }

        public ICommand SelectItemClickCommand
        {
            get => new Command((param) =>
            {
                if (param is AbstractKvSelectionItem selectionItem)
                {
                    selectionItem.OnClick();
                }
            });
        }

        public ICommand CallTelephoneCommand
        {
            get => new Command(async () =>
            {
                if (Contacts == null || !Contacts.Any())
                {
                    return;
                }

                // With several contacts, a bottom sheet lists them as "name:tel", and the chosen
                // index maps back to the same position in Contacts. A single contact is dialed
                // directly.
                if (Contacts.Count > 1)
                {
                    await NavigationHelper.PushPopupAsync(new CommonBottomSheetPage($"拨打电话", Contacts.Select(contact => $"{contact.Item1}:{contact.Item2}").ToList(), index =>
                    {
                        PhoneDialer.Open(Contacts[index].Item2);
                    }));
                }
                else
                {
                    PhoneDialer.Open(Contacts[0].Item2);
                }
            });
        }

        #endregion

    }
}
