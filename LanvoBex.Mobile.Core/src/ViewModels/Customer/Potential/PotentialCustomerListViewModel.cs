/*
 * Drives a paged list of potential customers for one customer-list tab. It queries IKaService ten
 * rows at a time, fills ItemsSource, and exposes refresh, load-more and item-tap commands. A
 * refresh resets to page 1, replaces the list and increments _refreshVersion. Load-more pages
 * start when LoadMoreStatus is set, and they append rows only if no refresh happened during the
 * request. Query-parameter events from the presenter rebuild the shared _queryCondition and
 * refresh, and so does finishing a create or update page. The map marker members do nothing.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Customer.Fb;
using System;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Service;
using LanvoBex.Mobile.Data.Request.Kv;
using System.Linq;
using LanvoBex.Mobile.Data.Models.Kv;
using Xamarin.Forms;
using LanvoBex.Mobile.Data.Models;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Views.Potential;
using LanvoBex.Mobile.Core.Helpers;
using Acr.UserDialogs;
using Microsoft.AspNetCore.WebUtilities;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Controls.Land;
using LanvoBex.Mobile.Core.Models.Map;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Potential
{
    public class PotentialCustomerListViewModel : TabViewModel
    {
        /// <summary>
        /// Cleared and refilled by a refresh, and appended to by each load-more page.
        /// </summary>
        public ObservableRangeCollection<CustomerKvListItemDto> ItemsSource { get; } =
            new ObservableRangeCollection<CustomerKvListItemDto>();


        /// <summary>
        /// Rows per request. A page with fewer rows than this ends paging.
        /// </summary>
        private const int PAGE_SIZE = 10;

        public PotentialCustomerListViewModel(ICustomerListPresenter presenter, string title) : base(presenter, title)
        {
            _kaService = this.GetService<IKaService>();
            _presenter = presenter;
            // The initial condition has no keyword and no type filter, only valid potential
            // customers.
            _queryCondition = GenrateQueryCondition(null);
            _presenter.QueryCustomerPotentialParamChanged += OnQueryCustomerPotentialParamChanged;
        }

        public override string HintPlaceHolder => "搜索客户名称/代码";
        private bool _isRefreshing;

        public bool IsRefreshing
        {
            get { return _isRefreshing; }
            set
            {
                this.SetProperty(ref _isRefreshing, value);
            }
        }

        private bool _loadMoreEnable;

        public bool LoadMoreEnable
        {
            get { return _loadMoreEnable; }
            set
            {
                this.SetProperty(ref _loadMoreEnable, value);
            }
        }

        private LoadMoreStatus _loadMoreStatus;
        /// <summary>
        /// SetProperty runs first, so bound views see the new status before the fetch starts.
        /// LOADING fetches the next page. RELOADING fetches the current _pageIndex again without
        /// advancing it. Both fetches are fire-and-forget.
        /// </summary>
        public LoadMoreStatus LoadMoreStatus
        {
            get
            {
                return _loadMoreStatus;
            }
            set
            {
                this.SetProperty(ref _loadMoreStatus, value);
                if (value == LoadMoreStatus.LOADING)
                {
                    LoadMoreAsync(true);
                }
                else if (value == LoadMoreStatus.RELOADING)
                {
                    LoadMoreAsync(false);
                }
            }
        }

        /// <summary>
        /// Read by the CanExecute check of ItemClickCommand, and set around the handling of a tap.
        /// </summary>
        private bool IsItemRunning { get; set; } = false;
        public bool ShowCreateButton => PermissionServices.CanCreateKaCustomer;

        public ICommand RefreshCommand => new Command(() => RefreshAsync());
        /// <summary>
        /// Cancels any pending single-request token and drops it when the page is removed.
        /// </summary>
        public ICommand OnPageRemoveCommand => new Command(() =>
        {
            if (_singleRequestTokenSource != null && !_singleRequestTokenSource.IsCancellationRequested)
            {
                _singleRequestTokenSource.Cancel();
                _singleRequestTokenSource = null;
            }
        });
        /// <summary>
        /// Only taps on CustomerKvListItemDto rows open the edit page. Users who may update KA
        /// customers and are not business distributors get the page, with callbacks that refresh
        /// the list and clear the detail pane; everyone else gets a toast.
        /// </summary>
        public ICommand ItemClickCommand => new Command<object>(async param =>
               {
                   if (param is ItemTappedEventArgs args)
                   {

                       IsItemRunning = true;
                       if (args.Item is CustomerKvListItemDto item)
                       {
                           if (PermissionServices.CanUpdateKaCustomer && !PreferenceService.IsBussinessDistributor)
                           {
                               await NavigationHelper.PushPageAsync(new CreateOrUpdatePotentialCustomerPage(item.Id, CreateOrUpdateCustomerCompleted, OnDetailItemBack));
                           }
                           else
                           {
                               DialogService.Toast("您没有权限编辑该客户");
                           }
                       }
                       IsItemRunning = false;
                   }
               }, arg => !IsItemRunning);


        public override CustomerListTab Tab => CustomerListTab.CustomerPotinal;
        private IKaService _kaService;
        int _pageIndex;
        /// <summary>
        /// Incremented by every refresh. LoadMoreAsync compares its captured copy against this
        /// value to discard pages that belong to an older list.
        /// </summary>
        int _refreshVersion;
        string _searchKeyword;
        private CancellationTokenSource _singleRequestTokenSource;

        private KvCustomerListQueryCondition _queryCondition = null;
        private ICustomerListPresenter _presenter = null;

        /// <summary>
        /// Besides the base handling, clears the landscape detail pane when the presenter supports
        /// the landscape layout.
        /// </summary>
        protected override void OnDetailItemBack()
        {
            base.OnDetailItemBack();
            if (_presenter is ILandscapeControl landscapeControl)
            {
                landscapeControl.LandScapePageDetail = LandscapeLayoutPage.EmptyPage;
            }
        }

        /// <summary>
        /// 参数更改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnQueryCustomerPotentialParamChanged(object sender, CustomerPotentinalQueryArgs e)
        {
            // The new condition replaces the old one, so an earlier keyword or filter is dropped
            // unless the event carries it again.
            _queryCondition = GenrateQueryCondition(e);
            RefreshAsync();
        }

        private void BeginRefresh()
        {
            // The flag is bound to the UI, so it is set on the main thread. The check skips the
            // post when the flag already has the target value.
            if (!IsRefreshing)
            {
                Device.BeginInvokeOnMainThread(() => IsRefreshing = true);
            }
        }
        private void EndRefresh()
        {
            if (IsRefreshing)
            {
                Device.BeginInvokeOnMainThread(() => IsRefreshing = false);
            }
        }

        private async void RefreshAsync()
        {
            BeginRefresh();
            try
            {
                // An active single-request token is cancelled and replaced with a fresh source.
                if (_singleRequestTokenSource != null && !_singleRequestTokenSource.IsCancellationRequested)
                {
                    _singleRequestTokenSource.Cancel();
                    _singleRequestTokenSource = new CancellationTokenSource();
                }

                _pageIndex = 1;
                // Incrementing the version makes any load-more still in flight discard its result
                // instead of appending it to the new list.
                _refreshVersion++;
                // Load-more stays off unless the first page turns out to be full.
                LoadMoreEnable = false;
                // IsResetSelect is true only for the first page; LoadMoreAsync sets it to false
                // for later pages.
                _queryCondition.IsResetSelect = true;
                var result = await _kaService.QueryKvCustomerListAsync(_queryCondition, pageParams: new Data.Request.Query.QueryPageParams()
                {
                    PageNum = _pageIndex,
                    PageSize = PAGE_SIZE
                }, default);
                // The list is cleared only after the response arrives, so the old rows stay
                // visible while the request runs.
                ItemsSource.Clear();
                ItemsSource.AddRange(result.Items, NotifyCollectionChangedAction.Add);

                if (HasMoreData(result.Items))
                {
                    LoadMoreEnable = true;
                    LoadMoreStatus = LoadMoreStatus.IDLE;
                }
            }
            catch (Exception exp)
            {
                // A cancellation, found on the exception FindException returns, ends the refresh
                // quietly. Any other failure shows a bottom toast with the text from
                // GetMessageForHttpException, then the refresh ends.
                var e = FindException(exp);
                if (e is TaskCanceledException)
                {
                    // A cancelled refresh shows no message, but still ends the refreshing state.
                    EndRefresh();
                    return;
                }
                DialogService.Toast(GetMessageForHttpException(exp), ToastPosition.Bottom);
            }
            EndRefresh();
        }

        private async void LoadMoreAsync(bool increaePage)
        {
            // Captured before the request so that a refresh during the await marks this page as
            // stale.
            var version = _refreshVersion;
            try
            {
                if (increaePage)
                {
                    // Example: after a refresh _pageIndex is 1, so LOADING asks for page 2. If
                    // page 2 fails, the index stays 2, and RELOADING asks for page 2 again.
                    _pageIndex++;
                }
                _queryCondition.IsResetSelect = false;
                var result = await _kaService.QueryKvCustomerListAsync(_queryCondition, pageParams: new Data.Request.Query.QueryPageParams()
                {
                    PageNum = _pageIndex,
                    PageSize = PAGE_SIZE
                }, default);
                if (version != _refreshVersion)
                {
                    return;
                }
                ItemsSource.AddRange(result.Items, NotifyCollectionChangedAction.Add);
                // Example: 10 rows leave the status IDLE, which is ready for the next load; 7 rows
                // set it to FINISH.
                LoadMoreStatus = HasMoreData(result.Items) ? Controls.LoadMoreStatus.IDLE : Controls.LoadMoreStatus.FINISH;
            }
            catch (Exception)
            {
                // A failure from a stale request is ignored, so it cannot mark the refreshed list
                // as FAIL.
                if (version != _refreshVersion)
                {
                    return;
                }
                LoadMoreStatus = LoadMoreStatus.FAIL;
            }
        }

        private bool HasMoreData(IEnumerable<object> result)
        {
            // A null result counts as no more data. Exactly PAGE_SIZE rows counts as more, so a
            // final page of exactly ten rows takes one more empty fetch to reach FINISH.
            return result != null && !(result.Count() < PAGE_SIZE);
        }

        private KvCustomerListQueryCondition GenrateQueryCondition(CustomerPotentinalQueryArgs queryArg)
        {
            var creatorId = PreferenceService.EmployeeId;
            var queryCondition = new KvCustomerListQueryCondition()
            {
                IsValid = true
            };
            queryCondition.CodeName = queryArg?.SearchKeyword;
            queryCondition.IsPotential = true;// 获取潜在客户
            // Keeps only nonzero filter values and sends each one as the string of its
            // GetHashCode(). A null argument, filter or type list leaves CustTypes null, which
            // means no type filter.
            queryCondition.CustTypes = queryArg?.FilterParameter?.CustomerTypes?.Where((type) => type.Value != 0)?.Select((type) => type.Value.GetHashCode().ToString())?.ToList();
            return queryCondition;
        }

        private void CreateOrUpdateCustomerCompleted()
        {
            RefreshAsync();
        }

        /// <summary>
        /// This tab shows no map markers and always returns an empty list.
        /// </summary>
        public override Task<List<MarkerInfo>> FetchMarkersAsync(int size, Latlng coord, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(new List<MarkerInfo>());
        }

        /// <summary>
        /// Marker taps have no effect on this tab.
        /// </summary>
        public async override Task MarkerClickAsync(string markerTitle)
        {
            await Task.CompletedTask;
        }
    }
}
