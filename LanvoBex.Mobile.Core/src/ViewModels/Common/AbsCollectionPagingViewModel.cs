/*
 * Keeps a bindable list filled page by page. RefreshAsync restarts at page 1, replaces its request
 * token and swaps the ItemsSource contents, while LoadMoreAsync appends the next page or the same
 * page again. Derived classes supply the fetch through LoadDataAsync and the Data-to-Convert
 * mapping through Converter. After each load, HasMore picks the HIDDEN or NOMORE footer state, and
 * a failed load-more sets FAILED.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public abstract class AbsCollectionPagingViewModel<Data, Convert> : ViewModelBase
    {
        /// <summary>
        /// Current page, which each refresh resets to 1. It stays incremented after a failed
        /// load-more, so a retry with increasePage false requests that same page again.
        /// </summary>
        private int _pageNumber;

        private bool _isRefreshing;

        private CollectionLoadMoreStatus _loadMoreStatus;

        /// <summary>
        /// Token source for the newest refresh. Replacing it cancels the previous source, so the
        /// token handed to an earlier fetch is signalled.
        /// </summary>
        private CancellationTokenSource _uniqueRequestTokenSource;

        private bool _forbiddenLoadMore;

        private bool _loadMoreEnable;

        public ICommand RefreshCommand => new Command(() => RefreshAsync());

        public Command<bool> LoadMoreCommand => new Command<bool>((increasePage) => LoadMoreAsync(increasePage));

        public ObservableRangeCollection<Convert> ItemsSource { get; } = new ObservableRangeCollection<Convert>();

        public CollectionLoadMoreStatus LoadMoreStatus
        {
            get => _loadMoreStatus;
            set => SetProperty(ref _loadMoreStatus, value);
        }

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }

        public virtual int PageSize => 20;

        public bool LoadMoreEnable
        {
            get => _loadMoreEnable;
            set => SetProperty(ref _loadMoreEnable, value);
        }

        /// <summary>
        /// Setting this to true also turns LoadMoreEnable off. Each later refresh keeps it off,
        /// because the refresh assigns !ForbiddenLoadMore.
        /// </summary>
        public bool ForbiddenLoadMore
        {
            get => _forbiddenLoadMore;
            private set
            {
                if (value)
                {
                    LoadMoreEnable = false;
                }
                _forbiddenLoadMore = value;
            }
        }

        public async void RefreshAsync()
        {
            _pageNumber = 1;
            try
            {
                BeginRefreshing();
                if (_uniqueRequestTokenSource != null && !_uniqueRequestTokenSource.IsCancellationRequested)
                {
                    _uniqueRequestTokenSource.Cancel();
                }
                _uniqueRequestTokenSource = new CancellationTokenSource();
                LoadMoreEnable = false;

                var result = await LoadDataAsync(_pageNumber, _uniqueRequestTokenSource.Token);
                // The list is cleared only after the new page has arrived, so a failed refresh
                // leaves the old items visible.
                ItemsSource.Clear();
                ItemsSource.AddRange(Converter(result), System.Collections.Specialized.NotifyCollectionChangedAction.Add);

                LoadMoreStatus = HasMore(result) ? CollectionLoadMoreStatus.HIDDEN : CollectionLoadMoreStatus.NOMORE;
                LoadMoreEnable = !ForbiddenLoadMore;
            }
            catch (System.Exception e)
            {
                DialogService.Toast(GetMessageForHttpException(e));
            }
            // Runs on success and failure alike because the catch swallows the exception, so the
            // refreshing flag is always cleared.
            EndRefreshing();
        }

        public async void LoadMoreAsync(bool increasePage)
        {
            try
            {
                // Passing false reloads the current page, for example to retry after FAILED.
                if (increasePage)
                {
                    _pageNumber++;
                }
                // Uses the token of the latest refresh. If no refresh has run yet, the token
                // source is null, this access throws and the catch sets FAILED.
                var result = await LoadDataAsync(_pageNumber, _uniqueRequestTokenSource.Token);

                ItemsSource.AddRange(Converter(result), System.Collections.Specialized.NotifyCollectionChangedAction.Add);
                LoadMoreStatus = HasMore(result) ? CollectionLoadMoreStatus.HIDDEN : CollectionLoadMoreStatus.NOMORE;
            }
            catch (System.Exception)
            {
                LoadMoreStatus = CollectionLoadMoreStatus.FAILED;
            }
        }

        public void SetForbiddenLoadMore()
        {
            ForbiddenLoadMore = true;
        }

        public void BeginRefreshing()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                IsRefreshing = true;
            });
        }

        public void EndRefreshing()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                IsRefreshing = false;
            });
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        protected abstract Task<IEnumerable<Data>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken);

        protected abstract System.Func<IEnumerable<Data>, IEnumerable<Convert>> Converter { get; }

        /// <summary>
        /// A null result compares as null &gt;= PageSize, which is false. With PageSize 20, a page
        /// of 20 rows gives true (HIDDEN) and a page of 15 gives false (NOMORE).
        /// </summary>
        protected virtual bool HasMore(IEnumerable<Data> result) => (result?.Count() ?? null) >= PageSize;
    }
}
