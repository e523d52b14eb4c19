/*
 * Drives a customer's visit and activity detail list, with paging, pull-to-refresh, filtering and
 * inline replies. RefreshAsync reloads from page 1 and replaces the list. Setting LoadMoreStatus
 * to LOADING or RELOADING starts LoadMore, which appends pages. Both go through LoadListAsync,
 * which turns each server record into header rows, their reply rows and a divider. The reply
 * commands open an editor and await a pending TaskCompletionSource that CommitReplyCommand
 * completes, while scrolling or a newer prompt cancels it. A shared cancellation token source lets
 * a new refresh or page removal abandon an in-flight query.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using System.Collections.Specialized;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models.VisitActive;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer.Visit;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Models.VisitActive;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.VisitActive;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.CommunityToolkit.Extensions;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Subsidiary
{
    public class SubsidiaryCustomerVisitActiveDetailViewModel : ViewModelBase
    {
        /// <summary>
        /// Page size sent to the server, and also the row-count threshold HasMoreData uses to
        /// decide whether more pages exist.
        /// </summary>
        private const int DEFAULT_PAGE_SIZE = 10;

        /// <summary>
        /// Shared paging state: LoadListAsync overwrites PageNum with every page it requests, so
        /// after a call it holds the last page asked for.
        /// </summary>
        private readonly QueryPageParams _pageParams = new QueryPageParams { PageNum = 1, PageSize = DEFAULT_PAGE_SIZE };
        public VisitActiveCollection ItemsSource { get; } = new VisitActiveCollection {  };

        private  long _customerId;
        private bool _isOpenFilter;
        private bool _loadMoreEnable;
        private bool _isRefreshing;
        private LoadMoreStatus _loadMoreStatus;
        /// <summary>
        /// Its token is passed to every list query. Only CancelPrevRequest replaces it; load-more
        /// requests reuse whichever source is current.
        /// </summary>
        private CancellationTokenSource _uniqueRequestControlTokenSource;
        private ClientCustomerVisitActiveFilterParam _filterParam;
        private ICustomerService _customerService;
        private bool _replyEditing;
        /// <summary>
        /// Holds at most one pending reply prompt; null when no reply command is waiting for text.
        /// </summary>
        private TaskCompletionSource<string> _waitingReplyTaskCompletionSource;
        private string _replyPlaceHolder;
        private string _replyContent;
        /// <summary>
        /// Baseline scroll offset for closing the reply editor; 0 means no baseline has been
        /// recorded yet.
        /// </summary>
        private double _lastScrollY;

        public SubsidiaryCustomerVisitActiveDetailViewModel()
        {
            _customerService = this.GetService<ICustomerService>();
        }

        public bool IsOpenFilter
        {
            get => _isOpenFilter;
            set => SetProperty(ref _isOpenFilter, value);
        }

        public bool LoadMoreEnable
        {
            get => _loadMoreEnable;
            set => SetProperty(ref _loadMoreEnable, value);
        }

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }

        public LoadMoreStatus LoadMoreStatus
        {
            get => _loadMoreStatus;
            // The setter has side effects: LOADING advances to the next page, RELOADING retries
            // the same page after a failure. IDLE, END and FAIL only store the value, so LoadMore
            // setting those does not start another load.
            set
            {
                SetProperty(ref _loadMoreStatus, value);
                if (value == LoadMoreStatus.LOADING)
                {
                    LoadMore(insercasePage: true);
                }
                else if(value == LoadMoreStatus.RELOADING)
                {
                    LoadMore(insercasePage: false);
                }
            }
        }

        public bool ReplyEditing
        {
            get => _replyEditing;
            set => SetProperty(ref _replyEditing, value);
        }

        public string ReplyContent
        {
            get => _replyContent;
            set => SetProperty(ref _replyContent, value);
        }

        public string ReplyPlaceHolder
        {
            get => _replyPlaceHolder;
            set => SetProperty(ref _replyPlaceHolder, value);
        }

        /// <summary>
        /// Each getter returns a new Command instance.
        /// </summary>
        public ICommand RefreshCommand =>
            new Command(async () => await RefreshAsync());
        
        public ICommand ToggleFilterCommand =>
            new Command(() => IsOpenFilter = !IsOpenFilter);

        /// <summary>
        /// Completes the pending prompt with the typed text and clears it, so a second commit has
        /// no effect on that prompt. The editor is closed and the text cleared even when nothing is
        /// pending.
        /// </summary>
        public ICommand CommitReplyCommand =>
            new Command(() =>
            {
                if (_waitingReplyTaskCompletionSource != null)
                {
                    _waitingReplyTaskCompletionSource.TrySetResult(ReplyContent);
                    _waitingReplyTaskCompletionSource = null;
                }

                ReplyEditing = false;
                ReplyContent = "";
            });

        /// <summary>
        /// The first scroll event records a baseline. A later event more than 10 units away closes
        /// the editor, cancels the pending reply and clears the baseline. For example, with a
        /// baseline of 200, an offset of 215 (difference 15) cancels, while 205 does nothing. An
        /// offset of exactly 0 leaves the baseline unrecorded.
        /// </summary>
        public ICommand ScrollToRequestedCommand => new Command<ScrolledEventArgs>(scrolledEventArg =>
        {
            if (_lastScrollY != 0 && Math.Abs(scrolledEventArg.ScrollY - _lastScrollY) > 10)
            {
                _lastScrollY = 0;
                if (ReplyEditing)
                {
                    ReplyEditing = false;
                }
                if (_waitingReplyTaskCompletionSource != null)
                {
                    _waitingReplyTaskCompletionSource.TrySetCanceled();
                    _waitingReplyTaskCompletionSource = null;     
                }
            }
            else if(_lastScrollY == 0)
            {
                _lastScrollY = scrolledEventArg.ScrollY;
            }
        });

        /// <summary>
        /// Acts only when the navigation parameter is a boxed long. The customer id must be set
        /// before RefreshAsync, because LoadListAsync reads it.
        /// </summary>
        public ICommand PageAddedCommand => new Command(async obj =>
        {
            if (obj is long customerId)
            {
                _customerId = customerId;
                await RefreshAsync();
            }
        });

        /// <summary>
        /// Cancels the in-flight query when the page is removed. The cancelled source stays in the
        /// field, and CheckUniqueControlToeknSource replaces it on the next refresh.
        /// </summary>
        public ICommand PageRemovedCommand => new Command(() =>
        {
            if (_uniqueRequestControlTokenSource != null && !_uniqueRequestControlTokenSource.IsCancellationRequested)
            {
                _uniqueRequestControlTokenSource.Cancel();
            }
        });

        /// <summary>
        /// Losing focus only hides the editor. The pending prompt is not cancelled, so a later
        /// commit still completes it.
        /// </summary>
        public ICommand UnfocusReplyCommand => new Command<FocusEventArgs>(unFoucsParamArg =>
        {
            if (unFoucsParamArg.IsFocused)
            {
                return;
            }
            ReplyEditing = false;
        });
        
         /// <summary>
         /// Awaits text from the editor. Empty or whitespace input abandons the reply. A cancelled
         /// prompt throws into the catch while reply is still null, so nothing is removed and no
         /// toast appears. The reply is inserted before the server call, and its id is filled in
         /// only after the call succeeds.
         /// </summary>
         public ICommand OpenReplyToVisitCommand => new Command<IVisitOrActiveHeader>(async visitActive =>
        {
            ReplyEditing = true;
            ReplyPlaceHolder = "回复：" + visitActive.Name;
            Reply reply = null;
            try
            {
                var replyContent = await WaitingInputReply();
                if (string.IsNullOrEmpty(replyContent?.Trim()))
                {
                    return;
                }
                reply = new Reply(visitActive)
                {
                    ReplyContent = replyContent,
                    ReplyName = PreferenceService.Name,
                    ReplyFromUserId = PreferenceService.Id,
                    VisitOrActiveId = visitActive.Id,
                    ReplyToUserId = visitActive.UserId
                };
                ItemsSource.InsertReply(visitActive,reply);
                // If the service task faults, reading result.Result throws, and the catch below
                // removes the inserted reply.
                var res = await _customerService.CreateSubsidairyVisitReply(new ReplyDto
                {
                    DetailId = visitActive.Id,
                    Content = replyContent,
                    ReplyToUserId = visitActive.UserId,
                    DetailType = visitActive.ItemType == VisitActiveItemType.VisitHeaderItem ? CustomerVisitType.VISIT : CustomerVisitType.ACTIVE
                }).ContinueWith(result => result.Result.Id);
                reply.ReplyId =  res;
            }
            catch (Exception ex)
            {
                // Undoes the insertion in both the flat list and the header's Replies list, so the
                // two stay in step.
                if (reply != null)
                {
                    ItemsSource.Remove(reply);
                    reply.Parent.Replies?.Remove(reply);
                    DialogService.Toast(GetMessageForHttpException(ex), ToastPosition.Top);
                }
            }
        });
         
         /// <summary>
         /// A reply to a reply attaches to the same parent header, with PId linking it to the reply
         /// it answers. ReplyToName is left empty when users answer their own reply. Cancellation
         /// and rollback behave the same as in OpenReplyToVisitCommand.
         /// </summary>
         public ICommand OpenReplyToReplyCommand => new Command<Reply>(async fromReply =>
         {
             ReplyEditing = true;
             ReplyPlaceHolder = "回复：" + fromReply.ReplyName;
             Reply reply = null;
             try
             {
                 var replyContent = await WaitingInputReply();
                 if (string.IsNullOrEmpty(replyContent?.Trim()))
                 {
                     return;
                 }
                 reply = new Reply(fromReply.Parent)
                 {
                     ReplyContent = replyContent,
                     ReplyName = PreferenceService.Name,
                     ReplyFromUserId = PreferenceService.Id,
                     VisitOrActiveId = fromReply.VisitOrActiveId,
                     ReplyToName = fromReply.ReplyFromUserId == PreferenceService.Id ? "" : fromReply.ReplyName,
                     ReplyToUserId = fromReply.ReplyFromUserId
                 };
                 ItemsSource.InsertReply(fromReply.Parent,reply);
                 var res = await _customerService.CreateSubsidairyVisitReply(new ReplyDto
                 {
                     DetailId = fromReply.VisitOrActiveId,
                     Content = replyContent,
                     PId = fromReply.ReplyId,
                     ReplyToUserId = fromReply.ReplyFromUserId,
                     DetailType = fromReply.Parent.ItemType == VisitActiveItemType.VisitHeaderItem ? CustomerVisitType.VISIT : CustomerVisitType.ACTIVE
                 }).ContinueWith(result => result.Result.Id);
                 reply.ReplyId = res;
             }
             catch (Exception ex)
             {
                 if (reply != null)
                 {
                     ItemsSource.Remove(reply);
                     reply.Parent.Replies?.Remove(reply);
                     DialogService.Toast(GetMessageForHttpException(ex), ToastPosition.Top);
                 }
             }
         });

        /// <summary>
        /// Opens a carousel of every photo belonging to the tapped photo's parent, starting at the
        /// tapped photo's index.
        /// </summary>
        public ICommand CheckPhotosCommand => new Command<ActiveItemPhoto>(async photo =>
        {
            await NavigationHelper.PushPageAsync(new CarouselImagePage(photo.Parent.Photos
                    .Select(oriPhoto=>oriPhoto.PhotoPath).ToList(), photo.PhotoIndex
                )
            );
        });


        /// <summary>
        /// Stores the filter that LoadListAsync reads, reloads from page 1, and closes the panel
        /// only after the refresh finishes.
        /// </summary>
        public ICommand CommitFilterCommand => new Command<ClientCustomerVisitActiveFilterParam>(async filterParam =>
        {
            _filterParam = filterParam;
            await RefreshAsync();
            IsOpenFilter = false;
        });

        /// <summary>
        /// Closes the panel without touching _filterParam, so the last committed filter stays in
        /// effect.
        /// </summary>
        public ICommand CancelFilterCommand => new Command(() =>
        {
            IsOpenFilter = false;
        });

        /// <summary>
        /// Maps a server reply onto a Reply bound to the given header, taking VisitOrActiveId from
        /// the header rather than from the server reply.
        /// </summary>
        private Reply ConvertReplyItem(IVisitOrActiveHeader visitActive,VisitOrActiveReply reply)
        {
            return new Reply(visitActive)
            {
                ReplyId = reply.Id,
                ReplyContent = reply.ReplyContent,
                ReplyFromUserId = reply.ReplyFromUserId,
                ReplyName = reply.ReplyFrom,
                ReplyToName = reply.ReplyTo,
                ReplyToUserId = reply.ReplyToUserId,
                VisitOrActiveId = visitActive.Id
            };
        }

        /// <summary>
        /// Cancels any earlier prompt first, so the command still awaiting it ends through its
        /// catch before the new prompt replaces it.
        /// </summary>
        private Task<string> WaitingInputReply()
        {
            if (_waitingReplyTaskCompletionSource != null)
            {
                _waitingReplyTaskCompletionSource.TrySetCanceled();
            }
            
            _waitingReplyTaskCompletionSource = new TaskCompletionSource<string>();
            return _waitingReplyTaskCompletionSource.Task;
        }

        /// <summary>
        /// Cancels and discards the current source, then guarantees a fresh, uncancelled one.
        /// Queries still running on the old token are cancelled.
        /// </summary>
        private void CancelPrevRequest()
        {
            if (_uniqueRequestControlTokenSource != null && !_uniqueRequestControlTokenSource.IsCancellationRequested)
            {
                _uniqueRequestControlTokenSource.Cancel();
                _uniqueRequestControlTokenSource = null;
            }

            CheckUniqueControlToeknSource();
        }

        /// <summary>
        /// Creates a source when none exists or the current one is cancelled. This also covers the
        /// source left cancelled by PageRemovedCommand.
        /// </summary>
        private void CheckUniqueControlToeknSource()
        {
            if (_uniqueRequestControlTokenSource == null || _uniqueRequestControlTokenSource.IsCancellationRequested)
            {
                _uniqueRequestControlTokenSource = new CancellationTokenSource();
            }
        }

        private void BeginRefresh()
        {
            // Marshals to the main thread; the guard avoids raising a change notification when the
            // value is already set.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                if (!IsRefreshing)
                {
                    IsRefreshing = true;
                }
            });
        }

        private void EndRefresh()
        {
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                if (IsRefreshing)
                {
                    IsRefreshing = false;
                }
            });
        }

        /// <summary>
        /// Always requests page 1. On success it replaces the list and sets the load-more state
        /// from the row count. On failure it restores PageNum, because LoadListAsync had already
        /// set it to 1. For example, a failed refresh while on page 3 puts PageNum back to 3, so
        /// the next load-more asks for page 4. EndRefresh runs in both cases because the catch
        /// swallows the error.
        /// </summary>
        private async Task RefreshAsync()
        {
            CancelPrevRequest();
            BeginRefresh();
            var prevPageNum = _pageParams.PageNum;
            try
            {
                var queryResult = await LoadListAsync(pageIndex: 1);
                ItemsSource.Clear();
                ItemsSource.AddRange(queryResult, NotifyCollectionChangedAction.Add);
                if (HasMoreData(queryResult))
                {
                    LoadMoreEnable = true;
                    LoadMoreStatus = LoadMoreStatus.IDLE;
                }
                else
                {
                    LoadMoreEnable = false;
                    LoadMoreStatus = LoadMoreStatus.END;
                }
            }
            catch (Exception ex)
            {
                _pageParams.PageNum = prevPageNum;
                DialogService.Toast(GetMessageForHttpException(ex), ToastPosition.Top);
            }
            EndRefresh();
        }

        /// <summary>
        /// Runs as async void, so every error is caught here and shown as FAIL. LOADING
        /// pre-increments PageNum, so page 2 becomes a request for page 3. A failure leaves PageNum
        /// at 3, so RELOADING asks for page 3 again.
        /// </summary>
        private async  void LoadMore(bool insercasePage)
        {
            var requestPage = insercasePage ? ++_pageParams.PageNum : _pageParams.PageNum;
            try
            {
                var queryResult = await LoadListAsync(pageIndex: requestPage);
                ItemsSource.AddRange(queryResult, NotifyCollectionChangedAction.Add);
                LoadMoreStatus = HasMoreData(queryResult) ? LoadMoreStatus.IDLE : LoadMoreStatus.END;
            }
            catch
            {
                LoadMoreStatus = LoadMoreStatus.FAIL;
            }
        }
        
        /// <summary>
        /// Sets the page and maps the filter into query values. ALREADY_REPLY maps to REPLIED,
        /// WAITING_REPLY to UNREPLY, and anything else to ALL. The reply state is not put in the
        /// query, whose ReplyStatus is always ALL; it is passed to the header factories instead.
        /// </summary>
        private async Task<List<IVisitActiveItem>> LoadListAsync(int pageIndex)
        {
            _pageParams.PageNum = pageIndex;
            VisitReplyStatus? replyState = VisitReplyStatus.ALL;
            if (_filterParam?.ReplyType != null)
            {
                replyState = _filterParam.ReplyType == VisitActiveReplyType.ALREADY_REPLY ?
                    VisitReplyStatus.REPLIED : _filterParam.ReplyType == VisitActiveReplyType.WAITING_REPLY ? VisitReplyStatus.UNREPLY : VisitReplyStatus.ALL ;
            }

            // An unset filter, or any VisitType other than VISIT or ACTIVE, queries ALL.
            CustomerVisitType ? visitActiveType = CustomerVisitType.ALL;  
            if (_filterParam?.VisitOrActiveType != null)
            {
                visitActiveType = _filterParam.VisitOrActiveType switch
                {
                    VisitType.VISIT => CustomerVisitType.VISIT,
                    VisitType.ACTIVE => CustomerVisitType.ACTIVE,
                    _ => CustomerVisitType.ALL
                };
            }

            // Non-admin users are limited to their own employee id; admins send null.
            var queryCondition = new SubsidiaryCustomerVisitActiveQueryCondition
            {
                ReplyStatus = VisitReplyStatus.ALL,
                CustIds = new List<long> { _customerId },
                VisitType = visitActiveType,
                VisitDate = _filterParam?.VisitDate,
                IsSelectPhoto = true,
                IsSelectReply = true,
                EmpIds = !PreferenceService.IsAdmin ? new List<long> { PreferenceService.EmployeeId } : null
            };
            
            // Reading result.Result rethrows a fault or cancellation to the caller's catch. Each
            // record yields a visit group, an active group, or both. Each group is a header, then
            // its replies, then a divider. For example, a record with both headers, two visit
            // replies and no active replies gives six rows: header, reply, reply, divider, header,
            // divider.
            var result = await _customerService.QuerySubsidiryCustomerVisitActiveDetailAsync(queryCondition, _pageParams,
                    _uniqueRequestControlTokenSource.Token)
                .ContinueWith(result =>
                {
                    var temp = new List<IVisitActiveItem>();
                    if (result.Result != null)
                    {
                        foreach (var visitOrActive in result.Result.Items)
                        {
                            // Stamps the queried type onto each record before its headers are
                            // built.
                            visitOrActive.VisitType = queryCondition.VisitType ?? CustomerVisitType.ALL;
                            var visitHeader = visitOrActive.CreateVisitHeader(replyState ?? VisitReplyStatus.ALL);
                            var activeHeader = visitOrActive.CreateActiveHeader(replyState ?? VisitReplyStatus.ALL);
                            if (visitHeader != null)
                            {
                                temp.Add(visitHeader);

                                if (visitHeader.Replies != null)
                                {
                                    foreach (var reply in visitHeader.Replies)
                                    {
                                        temp.Add(reply);
                                    }
                                }

                                temp.Add(new Models.VisitActive.DividerItem());
                            }
                            if (activeHeader != null)
                            {
                                temp.Add(activeHeader);

                                if (activeHeader.Replies != null)
                                {
                                    foreach (var reply in activeHeader.Replies)
                                    {
                                        temp.Add(reply);
                                    }
                                }

                                temp.Add(new Models.VisitActive.DividerItem());
                            }
                        }
                    }

                    return temp;
                });

            return result;
        }

        /// <summary>
        /// Counts flattened rows, including replies and dividers, not server records. For example,
        /// three records that each have a visit header and two replies give 12 rows, which meets
        /// the threshold of 10 and reports more data.
        /// </summary>
        private bool HasMoreData(IList result)
        {
            return result != null && result.Count >= DEFAULT_PAGE_SIZE;
        }
    }
}
