/*
 * Drives a paged pick list: a refresh loads the first page into ItemsSource, and later pages are
 * appended as the view sets LoadMoreStatus. Subclasses fetch the data and map a tapped row back to
 * a model. Refresh and load-more share one cancellation token source, and a page shorter than
 * PAGE_SIZE ends paging. Tapping a row hands the mapped model to SelectCallback and then pops the
 * page.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public abstract class BaseSelectPagingItemViewModel<T> : ViewModelBase where T : class
    {
        /// <summary>
        /// Used both as the requested page size and as the full-page test: a reply of 20 items
        /// keeps paging open, while 13 items sets END.
        /// </summary>
        private const int PAGE_SIZE = 20;

        // 刷新状态
        private bool _isRefreshing;
        private LoadMoreStatus _loadMoreStatus;
        private bool _loadMoreEnable;

        /// <summary>
        /// Created by each refresh and shared with load-more; before the first refresh it is null,
        /// so LoadMoreAsync then gets a null token.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        public ObservableRangeCollection<SelectPagingItem> ItemsSource { get; } = new ObservableRangeCollection<SelectPagingItem>();

        public BaseSelectPagingItemViewModel()
        {

        }

        /// <summary>
        /// RefreshAsync returns the first page; LoadMoreAsync gets true when the status became
        /// LOADING and false when it became RELOADING; SeletItemWithIndex turns a tapped row index
        /// into a model.
        /// </summary>
        protected abstract Task<IEnumerable<SelectPagingItem>> RefreshAsync(int pageSize, CancellationToken cancellationToken);
        protected abstract Task<IEnumerable<SelectPagingItem>> LoadMoreAsync(bool insercaseLoadPage, int pageSize, CancellationToken? cancellationToken);
        protected abstract T SeletItemWithIndex(int index);

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value, nameof(IsRefreshing));
        }

        public LoadMoreStatus LoadMoreStatus
        {
            get => _loadMoreStatus;
            // The load is started even if the value did not change, because the result of
            // SetProperty is ignored. The load code itself only sets IDLE, END or FAIL, which
            // start nothing, so there is no loop.
            set
            {
                _ = SetProperty(ref _loadMoreStatus, value, nameof(LoadMoreStatus));
                // 加载中
                if (value == LoadMoreStatus.LOADING)
                {
                    _ = InnerLoadMoreAsync(true);
                }
                else if (value == LoadMoreStatus.RELOADING)
                {
                    _ = InnerLoadMoreAsync(false);
                }
            }
        }

        public virtual string Title { get; }

        public bool LoadMoreEnable
        {
            get => _loadMoreEnable;
            set => SetProperty(ref _loadMoreEnable, value, nameof(LoadMoreEnable));
        }

        /// <summary>
        /// This is async void, so callers cannot await it. A failure becomes a toast, and
        /// EndRefresh sits after the catch, so the spinner clears on success or failure.
        /// </summary>
        private async void InnerRefreshAsync()
        {
            try
            {
                // Load-more stays off while the refresh runs, so a page cannot be appended to the
                // list that is about to be replaced.
                LoadMoreEnable = false;
                BeginRefresh();

                if (_cancellationTokenSource != null && !_cancellationTokenSource.IsCancellationRequested)
                {
                    _cancellationTokenSource.Cancel();
                    _cancellationTokenSource = new CancellationTokenSource();
                }

                // Each refresh gets a new token source, and any earlier one that is still live is
                // cancelled first.
                _cancellationTokenSource = new CancellationTokenSource();
                var response = await RefreshAsync(PAGE_SIZE, _cancellationTokenSource.Token);
                // The whole list is replaced, so pages appended before are dropped.
                ItemsSource.ReplaceRange(response);
                // Only a full first page turns load-more back on; in the END branch LoadMoreEnable
                // stays false.
                if (HasMoreData(response))
                {
                    LoadMoreEnable = true;
                    LoadMoreStatus = LoadMoreStatus.IDLE;
                }
                else
                {
                    //无更多数据
                    LoadMoreStatus = LoadMoreStatus.END;
                }
            }
            catch (Exception e)
            {
                DialogService.Toast(GetMessageForHttpException(e));
            }
            EndRefresh();
        }

        /// <summary>
        /// Appends the next page and sets the status from its size; on any exception it sets FAIL
        /// with no toast, which leaves RELOADING free for a retry.
        /// </summary>
        private async Task InnerLoadMoreAsync(bool insercasePage)
        {
            try
            {
                var response = await LoadMoreAsync(insercasePage, PAGE_SIZE, _cancellationTokenSource?.Token);
                ItemsSource.AddRange(response);
                LoadMoreStatus = HasMoreData(response) ? LoadMoreStatus.IDLE : LoadMoreStatus.END;
            }
            catch (Exception)
            {
                LoadMoreStatus = LoadMoreStatus.FAIL;
            }
        }

        private bool HasMoreData(IEnumerable<SelectPagingItem> list)
        {
            // A null list counts as the last page; otherwise 20 items or more mean more data, and
            // 19 or fewer mean none.
            return !(list == null || list.Count() < PAGE_SIZE);
        }

        private void BeginRefresh()
        {
            // The flag is set on the UI thread, and the check skips a change notification when it
            // is already set.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (!IsRefreshing)
                {
                    IsRefreshing = true;
                }
            });
        }

        private void EndRefresh()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                if (IsRefreshing)
                {
                    IsRefreshing = false;
                }
            });
        }

        protected async virtual void FinshPage()
        {
            await NavigationHelper.PopPageAsync();
        }

        public Action<T> SelectCallback { get; set; }

        /// <summary>
        /// Each read of the property builds a new Command. This one and RefreshCommand both run the
        /// same refresh.
        /// </summary>
        public ICommand PageAddedCommand
        {
            get
            {
                return new Command(() =>
                {
                    InnerRefreshAsync();
                });
            }
        }

        public ICommand RefreshCommand
        {
            get
            {
                return new Command(() =>
                {
                    InnerRefreshAsync();
                });
            }
        }

        public ICommand ItemClickCommand
        {
            get
            {
                // Parameters other than ItemTappedEventArgs are ignored; the callback runs before
                // the page is popped.
                return new Command<object>(async (object param) =>
                {
                    if (param is ItemTappedEventArgs args)
                    {
                        SelectCallback?.Invoke(SeletItemWithIndex(args.ItemIndex));
                        await NavigationHelper.PopPageAsync();
                    }
                });
            }
        }

    }

    /// <summary>
    /// One row of the list: its display text and a selected flag.
    /// </summary>
    public class SelectPagingItem
    {
        public string Text { get; set; }

        public bool IsSelected { get; set; }
    }
}
