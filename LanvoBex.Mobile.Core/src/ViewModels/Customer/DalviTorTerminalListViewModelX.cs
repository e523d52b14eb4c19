/*
 * Loads pages of terminal customers from the customer service and sets each one's distance in
 * metres from a reference point before the paging base class shows them. The list presenter pushes
 * filter changes, which are stored in _filterParam and start a fresh refresh; that refresh also
 * asks the parent to redraw its map markers. Every page request rebuilds its query from the stored
 * filter. The reference location comes from the grandparent's current location or from the
 * filter's location, and the query and the distance step try these two in opposite order. A logout
 * event empties the list and stops paging, and no refresh runs while logged out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Component;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    /// <summary>
    /// Paged list of N1/N2 channel terminals for the parent DalviTorTerminalListViewModel, filtered by
    /// the presenter's filter args and annotated with distance from the current location.
    /// </summary>
    public class DalviTorTerminalListViewModelX : BaseListPagingViewModel<CustomerQueryRetDto>
    {
        /// <summary>
        /// Source of filter-change and location events; it is also passed to detail navigation as
        /// the landscape control when it implements ILandscapeControl.
        /// </summary>
        private ICustomerListPresenter _customerListPresenter;


        /// <summary>
        /// Latest filter from the presenter. It is null until the first change event, and until
        /// then queries carry only the fixed terminal conditions.
        /// </summary>
        private CustomerClientQueryArgs _filterParam;

        private ICustomerService _customerService;

        /// <summary>
        /// Owner view model. Its ParentViewModel supplies the current location, and it redraws the
        /// map markers on each refresh.
        /// </summary>
        private DalviTorTerminalListViewModel _parentViewModel;

        /// <summary>
        /// A new command is created on each read of this property. A row opens only when the role
        /// holds the edit-detail function right; otherwise a toast is shown and nothing navigates.
        /// </summary>
        public ICommand GotoCustomerEditCommand => new Command<ItemTappedEventArgs>(async args =>
        {
            if (!FunctionalAuthHelper.Instance.FindAuth(LanvoBex.Mobile.Component.Enums.MoudleDefine.Customer.Rest.DalviTorTerminal.Info.EditDetail))
            {
                DialogService.Toast("当前角色没有权限查看");
                return;
            }

            var param = args.Item;
            if (param is CustomerQueryRetDto customerQueryRet)
            {
                // IsItemRunning stays true while the detail page push is awaited, so the
                // can-execute check turns down a second tap meanwhile.
                IsItemRunning = true;
                // The unread-reply flag is passed as 1 or 0, and OnDetailItemBack is handed over
                // as the back callback.
                await NavigationHelper.PushPageAsync(
                    new CustomerDetailPage(customerQueryRet.Id, false,  customerQueryRet.IsShowReply ? 1 :0, OnDetailItemBack, customerType: Data.Models.Customer.BusinessCustomerType.DalviTor)
                    {
                        ClearUnreadCallback = () =>
                        {
                            // The detail page calls this to clear the row's unread marker; the
                            // explicit change notification makes the bound row redraw.
                            customerQueryRet.IsShowReply = false;
                            customerQueryRet.RaisePropertyChanged(nameof(customerQueryRet.IsShowReply));
                        }
                    }, forceMain: true, landscapeControl: _customerListPresenter as ILandscapeControl);
                IsItemRunning = false;
            }
        }, arg => !IsItemRunning);

        private bool IsItemRunning { get; set; }

        public bool IsLogin => !AuthorizationServices.Unauthenticated;

        /// <summary>
        /// A null or empty number is ignored instead of opening the dialer.
        /// </summary>
        public ICommand CallTelephoneCommand => new Command<string>(phoneNumber =>
        {
            if (!string.IsNullOrEmpty(phoneNumber))
            {
                PhoneDialer.Open(phoneNumber);
            }
        });

        public DalviTorTerminalListViewModelX(DalviTorTerminalListViewModel parent, ICustomerListPresenter presenter)
        {
            _parentViewModel = parent;
            _customerListPresenter = presenter;
            // Subscribes to filter changes, so each later filter update from the presenter
            // triggers a reload.
            UpdateQueryHandlerBinding();
            presenter.LocationChanged += OnLocationChanged;
            _customerService = GetService<ICustomerService>();
            // This subscription is what empties the list on sign-out, through OnUserLogOut.
            EventBus.Current.LogStatusOut += OnUserLogOut;
        }

        /// <summary>
        /// Returns false when logged out, first ending any refresh still running so the list does
        /// not stay busy.
        /// </summary>
        private bool CheckLogin()
        {
            if (!IsLogin)
            {
                if (IsBusy) EndRefreshing();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Paging entry point for the base class. It uses the base PageSize and no explicit point,
        /// so the query location comes from GenerateQueryCondition.
        /// </summary>
        protected override Task<List<CustomerQueryRetDto>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = default)
        {
            return LoadDataAsync(pageNumber, PageSize, null, cancellationToken);
        }

        /// <summary>
        /// Builds the query for the page, lets latlng override its point, and passes the result
        /// page through the distance step. A null result or null Items yields null rather than an
        /// empty list. If the service task faults, reading Result in the continuation rethrows, so
        /// the returned task faults too.
        /// </summary>
        public Task<List<CustomerQueryRetDto>> LoadDataAsync(int pageNumber, int size, Latlng latlng = null, CancellationToken cancellationToken = default)
        {
            CustomerQueryCondition generateQueryCondition = GenerateQueryCondition(pageNumber);
            if (latlng != null)
            {
                generateQueryCondition.Latitude = latlng.Latitude;
                generateQueryCondition.Longitude = latlng.Longtitude;
            }

            return _customerService.QueryDalviTorTerminalListAsync(generateQueryCondition,
                new QueryPageParams()
                {
                    PageNum = pageNumber,
                    PageSize = size
                }).ContinueWith(task =>
            {
                // ToList forces the lazy Select in CalculatDistanceList, so the distances are set
                // here on the continuation.
                return CalculatDistanceList(task.Result?.Items)?.ToList();
            });
        }


        /// <summary>
        /// 计算客户与当前位置的距离（米）
        /// </summary>
        /// <param name="customers"></param>
        /// <returns></returns>
        private IEnumerable<CustomerQueryRetDto> CalculatDistanceList(IEnumerable<CustomerQueryRetDto> customers)
        {
            // Here the device's current location wins over the filter location;
            // GenerateQueryCondition tries them in the opposite order.
            double? locationLatitude = _parentViewModel.ParentViewModel.CurrentLocationInfo?.Latitude
                                       ?? _filterParam?.Location?.Latitude;
            double? locationLongitude = _parentViewModel.ParentViewModel.CurrentLocationInfo?.Longitude
                                        ?? _filterParam?.Location?.Longtitude;

            // With no reference point at all, customers are returned untouched and keep whatever
            // Distance they already carry.
            if (locationLatitude.HasValue && locationLongitude.HasValue)
            {
                var start = new Xamarin.Essentials.Location
                {
                    Latitude = locationLatitude.Value,
                    Longitude = locationLongitude.Value,
                };

                return customers?.Select(customer =>
                {
                    // A zero latitude or longitude is treated as having no position, so that
                    // customer keeps its existing Distance. Example: a result of 1.25 km is stored
                    // as 1250 metres.
                    if (customer.Latitude != 0 && customer.Longitude != 0)
                    {
                        customer.Distance = Xamarin.Essentials.Location.CalculateDistance(start,
                                                    new Xamarin.Essentials.Location
                                                    {
                                                        Latitude = customer.Latitude,
                                                        Longitude = customer.Longitude
                                                    }, DistanceUnits.Kilometers) *
                                            1000;
                    }

                    return customer;
                });
            }

            return customers;
        }

        /// <summary>
        /// The fixed conditions select valid N1/N2 terminals, and IsResetSelect is true only for
        /// page 1. The query point is the filter location, else the current location, else 0.
        /// </summary>
        public CustomerQueryCondition GenerateQueryCondition(int pageNumber)
        {
            var condition =
                new CustomerQueryCondition
                {
                    IsValid = true,
                    IsDalviTorCust = false,
                    DalviTorClass = DalviTor.N1N2,
                    IsResetSelect = pageNumber == 1,
                    Latitude = _filterParam?.Location?.Latitude ?? _parentViewModel.ParentViewModel.CurrentLocationInfo?.Latitude ?? 0,
                    Longitude = _filterParam?.Location?.Longtitude ?? _parentViewModel.ParentViewModel.CurrentLocationInfo?.Longitude ?? 0,
                };

            if (_filterParam != null)
            {
                //关键字查询
                if (!string.IsNullOrEmpty(_filterParam.SearchKeyword))
                {
                    // A null search type counts as empty. It and any unlisted type fall back to a
                    // code-or-name search, so a keyword is never dropped.
                    switch (_filterParam.SearchType ?? "")
                    {
                        case "CodeOrName":
                            condition.CodeOrName = _filterParam.SearchKeyword;
                            break;
                        case "PinCode":
                            condition.PinCode = _filterParam.SearchKeyword;
                            break;
                        case "DetalAddr":
                            condition.DetalAddr = _filterParam.SearchKeyword;
                            break;
                        default:
                            condition.CodeOrName = _filterParam.SearchKeyword;
                            break;
                    }
                }

                //高级搜索
                if (_filterParam.FilterParameter != null)
                {
                    // A channel id of zero or less leaves CustChannelTypeIds unset; a positive id
                    // becomes a one-element list.
                    if (_filterParam.FilterParameter.ChannelId > 0)
                    {
                        condition.CustChannelTypeIds = new List<long>{_filterParam.FilterParameter.ChannelId};
                    }

                    //状态
                    condition.CustomerLables = _filterParam.FilterParameter.CustomerStatus;

                    //类型
                    condition.CustTypeIds = _filterParam.FilterParameter.Types;

                    //拜访类型
                    condition.NextVisitTypes = _filterParam.FilterParameter.NextVisitTypes;

                    condition.IsImageStore = _filterParam.FilterParameter.IsImageStore;
                }
            }

            return condition;
        }


        private void UpdateQueryHandlerBinding()
        {
            _customerListPresenter.DalviTorTerminalFilterParamChanged += OnDalviTorTerminalFilterParamChanged;
        }

        /// <summary>
        /// Stores the new filter before refreshing so the reload reads it. Each event replaces the
        /// previous filter entirely.
        /// </summary>
        void OnDalviTorTerminalFilterParamChanged(object sender, CustomerClientQueryArgs e)
        {
            _filterParam = e;
            RefreshAsync();
        }

        /// <summary>
        /// Does nothing while logged out. The marker redraw is posted to the main thread and not
        /// awaited, so it runs alongside the list reload.
        /// </summary>
        public override void RefreshAsync()
        {
            if (!CheckLogin()) return;
            Device.BeginInvokeOnMainThread(_parentViewModel.FillMarkersNotWaitAsync);
            base.RefreshAsync();
        }

        private void OnParentRemoved(object sender, EventArgs e)
        {
            EventBus.Current.LogStatusOut -= OnUserLogOut;
            OnDestroy();
        }

        /// <summary>
        /// Clears the loaded rows and disables paging, then notifies IsLogin so bindings switch to
        /// the logged-out state.
        /// </summary>
        private void OnUserLogOut(object sender, EventArgs e)
        {
            this.ItemsSource.Clear();
            LoadMoreEnable = false;
            RaisePropertyChanged(nameof(IsLogin));
        }

        void OnLocationChanged(object sender, Core.Services.AMapLocationInfo e)
        {
        }
    }
}
