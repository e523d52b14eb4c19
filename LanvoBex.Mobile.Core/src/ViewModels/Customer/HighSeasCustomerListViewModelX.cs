/*
 * Drives the paged list of high-seas customers shown under a customer-list presenter. The
 * presenter's query-parameter and location events rebuild or patch the shared _queryCondition, and
 * RefreshAsync or LoadMoreAsync hand paging to the base class, which calls LoadDataAsync. Each
 * page comes from ICustomerService.QueryHighSeasListAsync and then has per-item distances filled
 * in from the latest known location. Refreshing also asks the parent view model to redraw map
 * markers on the main thread. A log-out event on the global event bus empties the list and blocks
 * loading until IsLogin is true again.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Component.Enums;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Core.Views.Customer;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Controls.Land;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.Localizations;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public class HighSeasCustomerListViewModelX : BaseListPagingViewModel<HighSeasCustomerItemDto>
    {
        private readonly ICustomerService _customerService = null;

        private readonly CustomerListViewModel _customerListPresenter = null;

        /// <summary>
        /// Filter sent with every page request. GenerateQueryCondition replaces it whole when query
        /// parameters change, while OnLocationChanged and RefreshAsync modify the existing instance
        /// in place; map-based loads in LoadDataAsync work on a clone instead.
        /// </summary>
        private HighSeasCustomerListQueryCondition _queryCondition = null;

        /// <summary>
        /// Last location pushed by the presenter's LocationChanged event; CalculateDistanceList
        /// prefers it over the coordinates held in the query condition.
        /// </summary>
        private AMapLocationInfo _currentLocation = null;

        private readonly HighSeasCustomerListViewModel _parentViewModel = null;

        public ImageSource BadgeImageSource { get; set; } = BadgeHelper.Current.DefaultIcon;

        public HighSeasCustomerListViewModelX(HighSeasCustomerListViewModel parent, CustomerListViewModel presenter)
        {
            _parentViewModel = parent;
            _customerListPresenter = presenter;

            // The condition is built before any handler is attached, so the parameter-change
            // handler and RefreshAsync find a non-null condition from the start.
            _queryCondition = GenerateQueryCondition();

            UpdateQueryHandlerBinding();

            presenter.LocationChanged += OnLocationChanged;

            _customerService = GetService<ICustomerService>();

            EventBus.Current.LogStatusOut += OnUserLogOut;
        }

        public bool IsLogin => !AuthorizationServices.Unauthenticated;

        private bool IsItemRunning { get; set; } = false;

        #region Event

        public event EventHandler LoadCompleted;

        #endregion Event

        #region Command

        public override ICommand RefreshCommand => new AsyncCommand(async () =>
        {
            // Exceptions from forcing a new location fix are swallowed so the refresh below still
            // runs with whatever location is already known.
            await _customerListPresenter.ParentViewModel.ForceLocationAsync().IgnoreExceptionAsync();
            RefreshAsync();
        });

        public ICommand ItemClickCommand => new AsyncCommand<ItemTappedEventArgs>(async arg =>
        {
            if (!FunctionalAuthHelper.Instance.FindAuth(MoudleDefine.Customer.Rest.HighSeas.Info.Page))
            {
                DialogService.Toast("当前角色没有权限查看");
                return;
            }
            if (arg.Item is HighSeasCustomerItemDto item)
            {
                // IsItemRunning is true while the detail page push is awaited, and the can-execute
                // delegate returns false in that window to suppress repeated taps.
                IsItemRunning = true;
                await NavigationHelper.PushPageAsync(new HighSeasCustomerDetailPage(item.Id), sourceMethod: nameof(ItemClickCommand));
                IsItemRunning = false;
            }
        }, (_) => !IsItemRunning);

        public ICommand CallTelephoneCommand => new AsyncCommand<List<string>>(async (phoneList) =>
        {
            // A null or empty list does nothing.
            if (phoneList == null || phoneList.Count == 0)
            {
                return;
            }

            // With several numbers a bottom sheet lists them and the chosen index picks the one to
            // dial, so tapping the second entry dials phoneList[1]; a single number is dialled
            // directly.
            if (phoneList.Count > 1)
            {
                await NavigationHelper.PushPopupAsync(new CommonBottomSheetPage("拨打电话", phoneList, (index) =>
                {
                    PhoneDialer.Open(phoneList[index]);
                }), sourceMethod: nameof(CallTelephoneCommand));
            }
            else
            {
                PhoneDialer.Open(phoneList.FirstOrDefault());
            }
        });
        #endregion Command

        protected override void OnDetailItemBack()
        {
            base.OnDetailItemBack();

            // When the presenter shows a landscape split layout, returning from a detail item
            // resets the detail pane to the empty page.
            if (_customerListPresenter is ILandscapeControl l)
            {
                l.LandScapePageDetail = LandscapeLayoutPage.EmptyPage;
            }
        }

        private void OnLocationChanged(object sender, AMapLocationInfo e)
        {
            _currentLocation = e;

            if (_queryCondition != null)
            {
                // A null location sets both coordinates to 0 rather than keeping the previous
                // values.
                _queryCondition.Latitude = e?.Latitude ?? 0;
                _queryCondition.Longitude = e?.Longitude ?? 0;
            }
        }

        private void OnParentRemoved(object sender, EventArgs e)
        {
            EventBus.Current.LogStatusOut -= OnUserLogOut;
            CancelActivities();
        }

        private void OnQueryHighSeasCustomerParamChanged(object sender, HighSeasCustomerQueryArgs e)
        {
            // The whole condition is replaced, so earlier filters absent from e are dropped;
            // coordinates come from the parent view model's current location.
            _queryCondition = GenerateQueryCondition(e);

            RefreshAsync();
        }

        private void UpdateQueryHandlerBinding()
        {
            _customerListPresenter.QueryHighSeasCustomerParamChanged += OnQueryHighSeasCustomerParamChanged;
        }

        private void OnUserLogOut(object sender, EventArgs e)
        {
            // On log-out the items are cleared, paging stops and IsLogin is re-raised so bindings
            // that depend on it update.
            ItemsSource.Clear();

            LoadMoreEnable = false;

            RaisePropertyChanged(nameof(IsLogin));
        }

        public override void RefreshAsync()
        {
            if (!CheckLogin())
            {
                return;
            }

            _queryCondition.IsResetSelect = true;

            // Marker filling is posted to the main thread and not awaited, so the list refresh
            // below starts without waiting for the map.
            Device.BeginInvokeOnMainThread(_parentViewModel.FillMarkersNotWaitAsync);

            base.RefreshAsync();
        }

        protected override void LoadMoreAsync(bool increasePage)
        {
            if (!CheckLogin())
            {
                return;
            }

            base.LoadMoreAsync(increasePage);
        }

        #region LoadSource

        /// <summary>
        /// 根据情况更新请求查询数据
        /// </summary>
        public HighSeasCustomerListQueryCondition GenerateQueryCondition(HighSeasCustomerQueryArgs e = null)
        {
            // A fresh condition starts from the parent view model's current location, with 0 for
            // each coordinate when that location is null; with no arguments only the coordinates
            // are set.
            var queryCondition = new HighSeasCustomerListQueryCondition
            {
                Latitude = _customerListPresenter.ParentViewModel.CurrentLocationInfo?.Latitude ?? 0,
                Longitude = _customerListPresenter.ParentViewModel.CurrentLocationInfo?.Longitude ?? 0,
            };

            if (e != null)
            {
                //搜索
                if (!string.IsNullOrEmpty(e.SearchKeyword))
                {
                    queryCondition.CustName = e.SearchKeyword;
                }

                if (e.FilterParameter != null)
                {
                    //已关联
                    if (e.FilterParameter.RelationState?.Any() == true)
                    {
                        // Each filter group uses only its first selected value; the matching
                        // boolean is true only when that value is the _0 member and false
                        // otherwise. Null or empty groups leave their field unset.
                        var firstValue = e.FilterParameter.RelationState?.FirstOrDefault();

                        queryCondition.IsRelate = firstValue == HginSeasRelationState._0;
                    }

                    //弹性区间筛选
                    if (e.FilterParameter.PerConsumptionType?.Any() == true)
                    {

                        var firstValue = e.FilterParameter.PerConsumptionType?.FirstOrDefault();

                        double? min = null;
                        double? max = null;
                        // Maps the first consumption type to an average price range: _0 gives at
                        // most 60 with no lower bound, _1 gives 60 to 150, _2 gives at least 150,
                        // and any other value leaves both bounds null.
                        switch (firstValue)
                        {
                            case PerConsumptionType._0:
                                max = 60; break;

                            case PerConsumptionType._1:
                                min = 60;
                                max = 150;
                                break;

                            case PerConsumptionType._2:
                                min = 150;
                                break;

                            default: break;
                        }
                        queryCondition.AvgPriceFrom = min;
                        queryCondition.AvgPriceTo = max;
                    }

                    //是否开业
                    if (e.FilterParameter.IsDoBussineState?.Any() == true)
                    {
                        var firstValue = e.FilterParameter.IsDoBussineState?.FirstOrDefault();

                        queryCondition.IsDoBusiness = firstValue == IsDoBussineState._0;
                    }

                    //拜访状态
                    if (e.FilterParameter.VisitState?.Any() == true)
                    {
                        var firstValue = e.FilterParameter.VisitState?.FirstOrDefault();
                        queryCondition.IsVisit = firstValue == VisitState._0;
                    }

                    //连锁门店
                    if (e.FilterParameter.ChainStoreState?.Any() == true)
                    {
                        var firstValue = e.FilterParameter.ChainStoreState?.FirstOrDefault();

                        queryCondition.IsChainStore = firstValue == ChainStoreState._0;
                    }
                }
            }

            return queryCondition;
        }

        #endregion LoadSource

        /// <summary>
        /// 加载数据
        /// </summary>
        protected override Task<List<HighSeasCustomerItemDto>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = default)
        {
            // Base-class paging uses the configured page size and no map location, so the shared
            // condition is sent unchanged.
            return LoadDataAsync(pageNumber, PageSize, null, cancellationToken);
        }

        public async Task<List<HighSeasCustomerItemDto>> LoadDataAsync(int pageNumber, int size, Latlng location = null, CancellationToken cancellationToken = default)
        {
            // Without a location the shared condition is sent as is. With one, the map point and
            // the reset and map-select flags are written onto the object returned by Clone()
            // rather than directly onto _queryCondition.
            var conditionDto = _queryCondition;

            if (location != null)
            {
                conditionDto = _queryCondition.Clone();

                conditionDto.Latitude = location.Latitude;
                conditionDto.Longitude = location.Longtitude;
                conditionDto.IsResetSelect = true;
                conditionDto.IsMapSelect = true;
            }

            //查询数据
            var customerResult = await _customerService.QueryHighSeasListAsync(conditionDto, new QueryPageParams { PageNum = pageNumber, PageSize = size }, cancellationToken);

            //计算距离（需异步调用）
            await CalculateDistanceList(customerResult.Items, cancellationToken);

            return customerResult.Items;
        }

        /// <summary>
        /// 计算客户与当前位置的距离
        /// </summary>
        private Task<IEnumerable<HighSeasCustomerItemDto>> CalculateDistanceList(IEnumerable<HighSeasCustomerItemDto> customers, CancellationToken cancellationToken = default)
        {
            // Coordinates come from the last pushed location, otherwise from the query condition;
            // distances are computed only when both values are present.
            var lat = _currentLocation?.Latitude ?? _queryCondition?.Latitude;
            var lng = _currentLocation?.Longitude ?? _queryCondition?.Longitude;

            if (lat.HasValue && lng.HasValue)
            {
                return Task.Run(() =>
                {
                    var userLocation = new Location { Latitude = lat.Value, Longitude = lng.Value };

                    foreach (var item in customers)
                    {
                        // Customers without coordinates, or with a latitude or longitude of
                        // exactly 0, keep their existing Distance.
                        if (item.GeoPointLat.HasValue &&
                            item.GeoPointLat != 0.0 &&
                            item.GeoPointLng.HasValue &&
                            item.GeoPointLng != 0.0)
                        {
                            // The distance is computed in kilometres and multiplied by 1000, so
                            // Distance is in metres: a customer 1.25 km away gets 1250.
                            item.Distance = Location.CalculateDistance(userLocation, new Location { Latitude = item.GeoPointLat.Value, Longitude = item.GeoPointLng.Value }, DistanceUnits.Kilometers) * 1000;
                        }
                    }

                    return customers;
                }, cancellationToken);
            }

            // Without a usable location the same sequence is returned unchanged.
            return Task.FromResult(customers);
        }

        private bool CheckLogin()
        {
            if (IsLogin)
            {
                return true;
            }

            // A running pull-to-refresh is ended so its indicator stops when loading is refused
            // for a logged-out user.
            if (IsRefreshing)
            {
                EndRefreshing();
            }

            return false;
        }
    }
}
