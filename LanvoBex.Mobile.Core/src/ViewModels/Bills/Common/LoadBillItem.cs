using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.Views.Bills.Common;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.Common
{
    /// <summary>
    /// One page request of a day's bills: the day, and which page of what size.
    /// </summary>
    public class LoadArg
    {
        public DateTime Date { get; set; }

        public int PageNumber { get; set; }

        public int PageSize { get; set; }
    }

    /// <summary>
    /// One day's group in a bill list: the header shows the day and its total; the bills of the day
    /// are loaded through loadFunc when the group is first expanded, a page at a time, with a
    /// load-more row at the end while a full page came back.
    /// </summary>
    public class LoadBillItem<T> : ObservableRangeCollection<IItemViewModel> where T : IItemViewModel
    {
        private const int PageSize = 10;

        private readonly Func<LoadArg, CancellationToken, Task<IEnumerable<T>>> _loadFunc;
        private readonly List<T> _items = new List<T>();
        private readonly LoadMoreItem _loadMoreItem;
        private CancellationTokenSource _cancellation;
        private int _pageNumber;
        private bool _isLoaded;
        private bool _isExpand;
        private bool _isInitLoading;

        public LoadBillItem(DateTime billDate, decimal amount, Func<LoadArg, CancellationToken, Task<IEnumerable<T>>> loadFunc)
        {
            BillDate = billDate;
            Amount = amount;
            _loadFunc = loadFunc;
            _loadMoreItem = new LoadMoreItem(() => LoadPageAsync(_pageNumber + 1));
        }

        public DateTime BillDate { get; }

        public decimal Amount { get; }

        public bool IsLoadAmount => true;

        /// <summary>
        /// The bills loaded so far, without the load-more row.
        /// </summary>
        public IReadOnlyList<T> Items => _items;

        public bool IsExpand
        {
            get => _isExpand;
            private set
            {
                _isExpand = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsExpand)));
            }
        }

        public bool IsInitLoading
        {
            get => _isInitLoading;
            private set
            {
                _isInitLoading = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsInitLoading)));
            }
        }

        public ICommand ToggleCommand => new Command(async () =>
        {
            if (IsExpand)
            {
                Collapse();
            }
            else
            {
                await ExpandAsync();
            }
        });

        /// <summary>
        /// Shows the day's bills; the first page is loaded on the first expansion only.
        /// </summary>
        public async Task ExpandAsync()
        {
            IsExpand = true;
            if (!_isLoaded)
            {
                IsInitLoading = true;
                try
                {
                    await LoadPageAsync(1);
                }
                finally
                {
                    IsInitLoading = false;
                }
                return;
            }
            ShowItems();
        }

        public void Collapse()
        {
            IsExpand = false;
            _cancellation?.Cancel();
            Clear();
        }

        private async Task LoadPageAsync(int pageNumber)
        {
            _cancellation?.Cancel();
            _cancellation = new CancellationTokenSource();
            var token = _cancellation.Token;
            _loadMoreItem.LoadMoreStatus = LoadMoreStatus.Loading;
            try
            {
                var page = (await _loadFunc(new LoadArg { Date = BillDate, PageNumber = pageNumber, PageSize = PageSize }, token))?.ToList() ?? new List<T>();
                if (token.IsCancellationRequested)
                {
                    return;
                }
                _pageNumber = pageNumber;
                _isLoaded = true;
                _items.AddRange(page);
                _loadMoreItem.LoadMoreStatus = page.Count >= PageSize ? LoadMoreStatus.Complete : LoadMoreStatus.End;
            }
            catch (OperationCanceledException)
            {
                return;
            }
            catch (Exception)
            {
                _loadMoreItem.LoadMoreStatus = LoadMoreStatus.Fail;
            }
            if (IsExpand)
            {
                ShowItems();
            }
        }

        private void ShowItems()
        {
            var rows = _items.Cast<IItemViewModel>().ToList();
            if (_loadMoreItem.LoadMoreStatus != LoadMoreStatus.End)
            {
                rows.Add(_loadMoreItem);
            }
            ReplaceRange(rows);
        }

        /// <summary>
        /// The row at the end of an expanded group that asks for the next page.
        /// </summary>
        public class LoadMoreItem : NotificationObject, IItemViewModel
        {
            private readonly Func<Task> _loadMore;
            private LoadMoreStatus _loadMoreStatus;

            public LoadMoreItem(Func<Task> loadMore)
            {
                _loadMore = loadMore;
            }

            public ItemViewType ItemViewType => ItemViewType.ItemLoadMore;

            public LoadMoreStatus LoadMoreStatus
            {
                get => _loadMoreStatus;
                set => SetProperty(ref _loadMoreStatus, value);
            }

            public ICommand LoadMoreCommand => new Command(async () => await _loadMore());
        }
    }
}
