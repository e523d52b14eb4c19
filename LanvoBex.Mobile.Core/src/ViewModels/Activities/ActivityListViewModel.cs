/*
 * Shows a paged list of customer activities loaded from SfaService, with text search, a filter
 * panel and pull-to-refresh. Refresh starts at page 1 and replaces DataCollect; later pages are
 * requested by assigning LoadMoreStatus, whose setter calls LoadMore. Each request goes through
 * LoadListAsync, which writes location, search text, org and distributor-contract IDs into
 * FilterViewModel.LastQuery before calling the service. A token source replaced on each refresh
 * lets late results from an older load be dropped, and a logout event empties the list.
 */
using FFImageLoading.Forms;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models.Map;
using LanvoBex.Mobile.Core.ViewModels.Activities.Filters;
using LanvoBex.Mobile.Core.Views.Activities;
using LanvoBex.Mobile.Data.Models.Sfa;
using LanvoBex.Mobile.Data.Request.Activities;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Activities
{
    public class ActivityListViewModel : ViewModelBase
    {
        /// <summary>
        /// Owns the query object that every request sends; its DoQuery and DoCancel callbacks are
        /// wired in the constructor.
        /// </summary>
        public ActivityListFilterViewModel FilterViewModel { get; } = new ActivityListFilterViewModel();

        /// <summary>
        /// Invoked with the new value after each accepted set of IsFilterVisible.
        /// </summary>
        public Action<bool> OnFilterToggled { get; set; }

        /// <summary>
        /// 防止连击
        /// </summary>
        internal bool PendingFilterChange { get; set; }

        internal bool IsFilterPageToggled { get; set; } = false;

        /// <summary>
        /// StartRequest copies SearchText into this object and hands it to Reset, after which it is
        /// the same object as FilterViewModel.LastQuery.
        /// </summary>
        public ActivityListQueryDto LastQuery { get; set; } = new ActivityListQueryDto();

        #region Private Fields


        private bool _isFilterVisible;

        /// <summary>
        /// One-based page of the latest request; Refresh sets it to 1 and LoadMore advances it
        /// before requesting.
        /// </summary>
        private int _pageIndex;

        private bool _isRefreshing;

        private LoadMoreStatus _loadMoreStatus;

        private bool _loadMoreEnable;

        private string _searchText;
        private CancellationTokenSource _uniqueRequestControlTokenSource;

        /// <summary>
        /// Serves both as the request page size and as the threshold in HasLoadMore.
        /// </summary>
        private const int PAGE_SIZE = 20;

        private readonly ISfaService _sfaService;

        public ObservableRangeCollection<CustActivityItemDto> DataCollect { get; } = new ObservableRangeCollection<CustActivityItemDto>();


        private readonly Latlng _locationInfo;

        #endregion Private Fields

        #region Public Constructors

        public ActivityListViewModel(Latlng locationInfo = null,long? orgId=null,List<long> distributorIds=null)
        {
            _locationInfo = locationInfo;
            this.OrgId = orgId;
            this.DistributorIds = distributorIds;

            EventBus.Current.LogStatusOut += UserLogout;
            _sfaService = new SfaService();

            FilterViewModel.DoCancel = () => {
                IsFilterVisible = false;
            };
            // Applying the filter hides the panel and reloads from page 1; cancelling only hides
            // it.
            FilterViewModel.DoQuery = () => {
                IsFilterVisible = false;
                Refresh();
            };

            // OrgId and DistributorIds are set before this call, so the first load, started here
            // when logged in, already uses them.
            Reset(new ActivityListQueryDto());
        }

        #endregion Public Constructors

        #region Public Properties

        public bool IsRefreshing
        {
            get { return _isRefreshing; }
            set { SetProperty(ref _isRefreshing, value); }
        }

        public bool IsFilterVisible
        {
            get { return _isFilterVisible; }
            set
            {
                // Opening is ignored while PendingFilterChange is true, but closing still goes
                // through. Every accepted set marks it true and this class never sets it back to
                // false.
                if (value && PendingFilterChange == true)
                    return;

                this.PendingFilterChange = true;
                //此处弹出筛选列表
                this.SetProperty(ref _isFilterVisible, value);
                OnFilterToggled?.Invoke(value);
            }
        }

        public LoadMoreStatus LoadMoreStatus
        {
            get => _loadMoreStatus;
            set
            {
                this.SetProperty(ref _loadMoreStatus, value);
                // LoadMore runs on every LOADING assignment, even an unchanged one, so each full
                // page triggers the next request at once: with 45 items, pages of 20, 20 and 5
                // load in a row and the last sets END. RELOADING retries the same page index.
                if (LoadMoreStatus.LOADING == value)
                    LoadMore();
                else if(LoadMoreStatus.RELOADING==value)
                    LoadMore(false);
            }
        }

        public bool LoadMoreEnable
        {
            get { return _loadMoreEnable; }
            set { SetProperty(ref _loadMoreEnable, value); }
        }

        /// <summary>
        /// UserLogout raises a change for this so bindings read it again.
        /// </summary>
        public bool IsLogin => !AuthorizationServices.Unauthenticated;

        public string SearchText
        {
            get => _searchText;
            set => SetProperty(ref _searchText, value);
        }

        internal long? OrgId { get; set; }
        internal List<long> DistributorIds { get; set; }

        #endregion Public Properties

        #region Commands

        public ICommand SearchCommand => new Command(StartRequest);

        /// <summary>
        /// Empties SearchText and reloads at once.
        /// </summary>
        public ICommand TextClearCommand => new Command(() => {
            SearchText = "";
            StartRequest();
        });

        public ICommand ViewDetailCommand => new AsyncCommand<CustActivityItemDto>( async model => {
            // The detail page receives the row's activity, bill type, counts, store flag, date
            // range and row Id.
            await NavigationHelper.PushPageAsync(() => new ActivityCheckPage(false, model.ActivityId, model.BillTypeId, model.CheckCount, model.ApplyCount,model.IsToStore, model.BeginDate, model.EndDate,model.Id));
        });


        public ICommand RefreshCommand => new Command(Refresh);

        public ICommand ToggleFilterCommand => new Command((() => { this.IsFilterVisible = !_isFilterVisible; }));

        #endregion Commands

        #region Public Methods
        /// <summary>
        /// Makes query the one LoadListAsync sends and reloads from page 1.
        /// </summary>
        public void Reset(ActivityListQueryDto query)
        {
            this.FilterViewModel.LastQuery = query;
            Refresh();
        }

        public void StartRequest()
        {
            // Nothing is sent while logged out.
            if (!IsLogin) return;
            LastQuery.CustNameOrCode = SearchText;
            Reset(LastQuery);
        }


        #endregion Public Methods

        #region Private Methods

        private async void LoadMore(bool increasePage=true)
        {
            // A RELOADING retry passes false, keeping the index that failed.
            if (increasePage)
                _pageIndex = _pageIndex + 1;
            // Captured before the await; with no token source, CancellationToken.None is used and
            // the result is never dropped.
            var token = _uniqueRequestControlTokenSource?.Token ?? CancellationToken.None;
            try
            {
                var result = await LoadListAsync();
                // A Refresh that ran meanwhile cancelled this source, so the late page is not
                // appended.
                if (token.IsCancellationRequested) return;
                DataCollect.AddRange(result);
                // A full page (20 items) means more may follow; a short page is the end.
                this.LoadMoreStatus = HasLoadMore(result) ? LoadMoreStatus.LOADING : LoadMoreStatus.END;
            }
            catch (Exception)
            {
                // _pageIndex stays at the failed page, so a later RELOADING asks for the same one.
                this.LoadMoreStatus = LoadMoreStatus.FAIL;
            }
        }



        private bool HasLoadMore(IList result)
        {
            // Only a page of at least PAGE_SIZE items may be followed by more; 40 items give pages
            // of 20, 20 and 0, and the empty third ends the list.
            if (result == null) return false;
            return result.Count >= PAGE_SIZE;
        }

        private void StartRefresh()
        {
            // Posted to the main thread; StartRefresh and EndRefreshing queue in the order they
            // are called.
            Device.BeginInvokeOnMainThread(() =>
            {
                IsRefreshing = true;
            });

        }

        private void EndRefreshing()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                IsRefreshing = false;
            });

        }

        private async void Refresh()
        {
            if (!IsLogin) return;

            // Replaces the token source before a new load; the token is not passed to the service
            // call, so a page that comes back after a newer refresh is dropped here.
            CancelPrevRequest();
            var token = _uniqueRequestControlTokenSource.Token;
            StartRefresh();

            // Set before the request so LoadListAsync asks for page 1; load-more stays off until
            // the result is known.
            _pageIndex = 1;
            LoadMoreEnable = false;
            try
            {
                var results = await LoadListAsync();
                // When a newer refresh replaced the token, this one returns without touching the
                // list or calling EndRefreshing; the newer one ends the spinner.
                if (token.IsCancellationRequested) return;
                // Cleared only after the new page arrives, so the old items stay visible while
                // loading.
                DataCollect.Clear();
                DataCollect.AddRange(results);
                // Load-more is enabled only when the first page has items.
                if (!DataCollect.Any())
                {
                    if (this.LoadMoreEnable)
                        this.LoadMoreEnable = false;
                }
                else if (!this.LoadMoreEnable) this.LoadMoreEnable = true;
                // Assigning LOADING here starts page 2 at once through the setter.
                this.LoadMoreStatus = HasLoadMore(results) ? LoadMoreStatus.LOADING : LoadMoreStatus.END;
            }
            catch (Exception e)
            {
                // A failed refresh keeps the previous items and disables load-more; EndRefreshing
                // still runs below.
                DialogService.Toast(GetMessageForHttpException(e));
                LoadMoreEnable = false;
            }

            EndRefreshing();
        }

        private async Task<List<CustActivityItemDto>> LoadListAsync()
        {
            if (_locationInfo != null)
            {
                // Each call rewrites the shared query: location when one was given, then the
                // search text.
                FilterViewModel.LastQuery.Latitude = (decimal)_locationInfo.Latitude;
                FilterViewModel.LastQuery.Longitude = (decimal)_locationInfo.Longtitude;
            }
            FilterViewModel.LastQuery.CustNameOrCode = this.SearchText;
            // A null OrgId compares as false, so OrgIds is overwritten only for a positive OrgId;
            // otherwise the filter's own value stays.
            if (OrgId > 0)//查询接口不做计算，直接传进来
                FilterViewModel.LastQuery.OrgIds=new List<long>() {  OrgId.Value};
            // Always overwritten, with null when no contracts were passed in.
            FilterViewModel.LastQuery.DistributorContractIds = this.DistributorIds;
            var list = await _sfaService.SearchActivityAsync(FilterViewModel.LastQuery, _pageIndex, PAGE_SIZE);
            return list.Items;
        }



        private void UserLogout(object sender, EventArgs e)
        {
            // Empties the list, disables load-more and tells bindings that IsLogin may have
            // changed.
            this.DataCollect.Clear();
            this.LoadMoreEnable = false;
            this.RaisePropertyChanged(nameof(IsLogin));
        }

        private void CancelPrevRequest(bool reGenerateTokenSource = true)
        {
            // Only a source not yet cancelled is cancelled; a new one is then created unless
            // reGenerateTokenSource is false.
            if (_uniqueRequestControlTokenSource is { IsCancellationRequested: false })
            {
                _uniqueRequestControlTokenSource.Cancel();
                _uniqueRequestControlTokenSource = null;
            }
            if (reGenerateTokenSource)
                _uniqueRequestControlTokenSource = new CancellationTokenSource();

        }
        #endregion Private Methods
    }
}
