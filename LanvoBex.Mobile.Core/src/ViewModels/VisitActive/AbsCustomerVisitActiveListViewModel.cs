/*
 * Drives one paged customer visit/activity list, which the tab host feeds through
 * ICustomerVisitActiveCallBridge. A query from the bridge triggers a refresh that reloads page 1
 * and replaces the list. The list control then sets LoadMoreStatus to LOADING or RELOADING to
 * fetch further pages. _singleRequestTokenSource is shared by refresh and load-more: a load-more
 * whose captured source has since been replaced drops its result. Replies are inserted into the
 * list before the request is sent and removed again if it fails. Subclasses supply the page,
 * summary and reply requests through the abstract methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models.VisitActive;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views.Common;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.VisitActive
{
    /// <summary>
    /// 拜访/动销列表基础ViewModel
    /// </summary>
    public abstract class AbsCustomerVisitActiveListViewModel : ViewModelBase
    {
        /// <summary>
        /// 默认每页大小
        /// </summary>
        private const int DEFAULT_PAGE_SIZE = 10;
        /// <summary>
        /// Last query received from the bridge; every later page request reuses it, so load-more
        /// pages keep the keyword and filter of the refresh that started them.
        /// </summary>
        private QueryVisitActiveParamArg _queryParamArg;
        /// <summary>
        /// Replaced on every refresh. Load-more compares it by reference after its await to detect
        /// that a newer refresh started meanwhile. It is also cancelled when the page is destroyed.
        /// </summary>
        private CancellationTokenSource _singleRequestTokenSource;
        /// <summary>
        /// 1-based page number: refresh resets it to 1, LOADING increments it before fetching, and
        /// RELOADING leaves it so a retry asks for the same page again.
        /// </summary>
        private int _pageIndex;
        private bool _isRefreshing;
        private bool _loadMoreEnable;

        private LoadMoreStatus _loadMoreStatus;

        private ICustomerVisitActiveCallBridge _callBridge;

        /// <summary>
        /// Scroll baseline for ScrollToRequestedCommand; 0 means no baseline has been recorded yet.
        /// </summary>
        private double _lastScrollY;

        /// <summary>
        /// Fetches one page for the given query; refresh passes resetCache true, while load-more
        /// uses the default false.
        /// </summary>
        protected abstract Task<IEnumerable<CustomerHeader>> LoadListAsync(QueryVisitActiveParamArg _queryParam,
            int _pageIndex, bool resetCache = false);

        protected abstract Task LoadSummaryVisitActiveHeaderAsync(SummaryVisitActiveInfo summaryVisitActive,
            CancellationToken cancellationToken = default);

        protected abstract Task<long> ReplyToVisitOrActiveHeader(IVisitOrActiveHeader visitOrActiveHeader,
            string replyContent);

        protected abstract Task<long> ReplyToReply(Reply reply, string replyContent);

        public VisitActiveCollection ItemsSource { get; set; } = new VisitActiveCollection();


        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }

        public bool LoadMoreEnable
        {
            get => _loadMoreEnable;
            set => SetProperty(ref _loadMoreEnable, value);
        }

        public QueryVisitActiveParamArg QueryVisitActiveParamArg => _queryParamArg;

        public LoadMoreStatus LoadMoreStatus
        {
            get => _loadMoreStatus;
            set
            {
                // The load is started before the new status is stored. Only LOADING and RELOADING
                // start a request; IDLE, END and FAIL are only stored.
                switch (value)
                {
                    case LoadMoreStatus.LOADING:
                    {
                        LoadMoreAsync(true);
                    } break;
                    case LoadMoreStatus.RELOADING:
                    {
                        LoadMoreAsync(false);
                    } break;
                }

                SetProperty(ref _loadMoreStatus, value);
            }
        }

        public virtual int PageSize => DEFAULT_PAGE_SIZE;

        public AbsCustomerVisitActiveListViewModel(ICustomerVisitActiveCallBridge callBridge)
        {
            _callBridge = callBridge;
            _callBridge.OnQueryStarted += OnQueryStarted;
            _callBridge.OnPageDestroyed += OnPageDestroyed;
        }

        private void OnPageDestroyed(object sender, EventArgs e)
        {
            // Both sources are cancelled only if not already cancelled, so destroying the page
            // twice does no harm.
            if (RequestCancellationTokenSource != null && !RequestCancellationTokenSource.IsCancellationRequested)
            {
                RequestCancellationTokenSource.Cancel();
            }

            if (_singleRequestTokenSource != null && !_singleRequestTokenSource.IsCancellationRequested)
            {
                _singleRequestTokenSource.Cancel();
            }
        }

        private void OnQueryStarted(object sender, QueryVisitActiveParamArg e)
        {
            _queryParamArg = e;
            RefreshAsync();
        }

        private async void RefreshAsync()
        {
            _pageIndex = 1;
            // Cancel the previous refresh source and install a new one, so any load-more still in
            // flight sees a different source after its await and discards its page.
            if (_singleRequestTokenSource != null && !_singleRequestTokenSource.IsCancellationRequested)
            {
                _singleRequestTokenSource.Cancel();
            }

            _singleRequestTokenSource = new CancellationTokenSource();

            try
            {
                BeginRefresh();
                var result = await LoadListAsync(_queryParamArg, _pageIndex, true);

                // true makes the first page replace the existing items instead of appending to
                // them.
                ItemsSource.AddHeaderItems(result, true);
                // A full page keeps load-more enabled; a short or null page marks the list as
                // ended and disables load-more.
                if (HasMoreData(result))
                {
                    LoadMoreStatus = LoadMoreStatus.IDLE;
                    LoadMoreEnable = true;
                }
                else
                {
                    LoadMoreStatus = LoadMoreStatus.END;
                    LoadMoreEnable = false;
                }
            }
            catch (Exception ex)
            {
                DialogService.Toast(GetMessageForHttpException(ex));
            }

            // Runs after both success and a caught failure, so the pull-to-refresh spinner always
            // stops.
            EndRefresh();
        }

        private async void LoadMoreAsync(bool insercasePage)
        {
            if (insercasePage)
            {
                _pageIndex++;
            }

            var requestTokenSource = _singleRequestTokenSource;
            try
            {
                var result = await LoadListAsync(_queryParamArg, _pageIndex);
                // A refresh ran during the await, so this page belongs to an older query and is
                // not appended.
                if (requestTokenSource != _singleRequestTokenSource)
                {
                    return;
                }
                ItemsSource.AddHeaderItems(result, false);
                // The new status is set through the property setter; IDLE and END start no further
                // request.
                LoadMoreStatus = HasMoreData(result) ? LoadMoreStatus.IDLE : LoadMoreStatus.END;
            }
            catch
            {
                // Any failure of a current request parks load-more at FAIL so the control can
                // offer a retry; a request overtaken by a refresh is ignored.
                if (requestTokenSource != _singleRequestTokenSource)
                {
                    return;
                }
                LoadMoreStatus = LoadMoreStatus.FAIL;
            }
        }

        protected virtual bool HasMoreData(IEnumerable<CustomerHeader> result)
        {
            // With PageSize 10, a page of 10 items means another page may exist, while 7 items or
            // a null result ends paging. Subclasses may override this rule or PageSize.
            return result != null && result.Count() >= PageSize;
        }

        /// <summary>
        /// 开始刷新数据
        /// </summary>
        private void BeginRefresh()
        {
            // IsRefreshing is bound to the UI, so the change is posted to the main thread; the
            // check avoids raising a change when the value is already set.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (!IsRefreshing)
                    IsRefreshing = true;
            });
        }

        /// <summary>
        /// 刷新完成
        /// </summary>
        private void EndRefresh()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                if (IsRefreshing)
                    IsRefreshing = false;
            });
        }

        #region 公共属性

        public ICommand RefreshCommand
        {
            get
            {
                // Each read of the property builds a new Command; the same holds for the other
                // command properties.
                return new Command(() => { RefreshAsync(); });
            }
        }

        public ICommand ReplyVisitActiveCommand
        {
            get
            {
                return new Command<IVisitOrActiveHeader>(async (visitActiveHeader) =>
                {
                    string placeHolder = "回复：" + visitActiveHeader.Name;
                    Reply reply = null;
                    try
                    {
                        // Waits until the host commits the reply text or drops focus. A null,
                        // empty or whitespace-only result returns without doing anything.
                        string replyContent = await _callBridge?.OpenReplyView(placeHolder);
                        if (string.IsNullOrEmpty(replyContent?.Trim()))
                        {
                            return;
                        }

                        // 0 is a placeholder id, replaced with the id returned by the server once
                        // the request succeeds.
                        long newReplyId = 0L;
                        reply = new Reply(visitActiveHeader)
                        {
                            ReplyId = newReplyId,
                            ReplyContent = replyContent,
                            ReplyName = PreferenceService.Name,
                            ReplyFromUserId = PreferenceService.Id,
                            VisitOrActiveId = visitActiveHeader.Id
                        };
                        // Inserted before the request is sent; if the request throws, the catch
                        // takes the reply out again and shows the error.
                        ItemsSource.InsertReply(visitActiveHeader, reply);
                        reply.ReplyId = await ReplyToVisitOrActiveHeader(visitActiveHeader, replyContent);
                    }
                    catch (Exception e)
                    {
                        // reply is still null when the failure happened before insertion, for
                        // example when the waiting dialog was cancelled; then there is nothing to
                        // undo and no toast is shown.
                        if (reply != null)
                        {
                            ItemsSource.Remove(reply);
                            reply.Parent.Replies?.Remove(reply);
                            DialogService.Toast(GetMessageForHttpException(e));
                        }
                    }
                });
            }
        }

        public ICommand ReplyToReplyCommand
        {
            get
            {
                return new Command<Reply>(async (reply) =>
                {
                    string placeHolder = "回复：" + reply.ReplyName;
                    long newReplyId = 0L;
                    Reply _reply = null;
                    try
                    {
                        string replyContent = await _callBridge?.OpenReplyView(placeHolder);
                        if (string.IsNullOrEmpty(replyContent?.Trim()))
                        {
                            return;
                        }

                        // The new reply hangs under the same visit/activity header as the reply it
                        // answers. ReplyToName is left empty when the user answers their own
                        // reply.
                        _reply = new Reply(reply.Parent)
                        {
                            ReplyId = newReplyId,
                            ReplyContent = replyContent,
                            ReplyName = PreferenceService.Name,
                            ReplyFromUserId = PreferenceService.Id,
                            VisitOrActiveId = reply.VisitOrActiveId,
                            ReplyToName = reply.ReplyFromUserId == PreferenceService.Id ? "" : reply.ReplyName,
                            ReplyToUserId = reply.ReplyFromUserId
                        };
                        ItemsSource.InsertReply(_reply.Parent, _reply);
                        // The request is sent for the reply being answered, while the locally
                        // inserted reply gets the returned id.
                        _reply.ReplyId = await ReplyToReply(reply, replyContent);
                    }
                    catch (Exception e)
                    {
                        if (_reply != null)
                        {
                            ItemsSource.Remove(_reply);
                            _reply.Parent.Replies?.Remove(_reply);
                            DialogService.Toast(GetMessageForHttpException(e));
                        }
                    }
                });
            }
        }

        public ICommand ScrollToRequestedCommand
        {
            get
            {
                return new Command<ScrolledEventArgs>((scrolledEventArg) =>
                {
                    // Example: the first event at ScrollY 100 records the baseline. An event at
                    // 105 differs by 5 and does nothing. An event at 115 differs by 15, so the
                    // baseline is cleared and the host is told, which makes it close the reply
                    // editor.
                    if (_lastScrollY != 0 && Math.Abs(scrolledEventArg.ScrollY - _lastScrollY) > 10d)
                    {
                        _lastScrollY = 0;
                        _callBridge?.OnScrollRequested();
                    }
                    else if (_lastScrollY == 0)
                    {
                        _lastScrollY = scrolledEventArg.ScrollY;
                    }
                });
            }
        }

        public ICommand SwitchExpandCommand
        {
            get
            {
                return new Command<SummaryVisitActiveInfo>(async (visitActive) =>
                {
                    // Ignores taps while a summary header load is still running, so the same item
                    // is never fetched twice at once.
                    if (visitActive.IsExpanding)
                    {
                        return;
                    }

                    if (!visitActive.IsExpanded)
                    {
                        // Details are fetched only the first time, while both headers are still
                        // empty; later expansions reuse the loaded headers.
                        if (visitActive.VisitHeader == null && visitActive.ActiveHeader == null)
                        {
                            try
                            {
                                visitActive.IsExpanding = true;
                                await LoadSummaryVisitActiveHeaderAsync(visitActive,
                                    RequestCancellationTokenSource.Token);
                            }
                            catch (Exception e)
                            {
                                DialogService.Toast(GetMessageForHttpException(e));
                            }

                            visitActive.IsExpanding = false;
                        }

                        // Runs even after a failed load, so the item still expands, just without
                        // loaded headers.
                        ItemsSource.ExpandWithSummaryItem(visitActive);
                    }
                    else
                    {
                        ItemsSource.CloseExpandedWithSummaryItem(visitActive);
                    }
                });
            }
        }

        public ICommand CheckPhotosCommand
        {
            get
            {
                return new Command<ActiveItemPhoto>(async (photo) =>
                {
                    // Opens a carousel over all photo paths of the photo's parent, starting at the
                    // tapped photo's index.
                    await NavigationHelper.PushPageAsync(new CarouselImagePage(photo.Parent.Photos
                        .Select(oriPhoto => oriPhoto.PhotoPath).ToList(), photo.PhotoIndex));
                });
            }
        }

        #endregion
    }
}
