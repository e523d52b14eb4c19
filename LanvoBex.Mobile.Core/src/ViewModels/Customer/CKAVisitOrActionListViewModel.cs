/*
 * Shows one customer's visit and special-activity records as a paged, flattened list with reply
 * threads, and lets the user post replies inline. PageAddedCommand stores the customer id and type
 * and calls RefreshAsync, which cancels any earlier query, loads page 1 through LoadListAsync and
 * replaces ItemsSource. Later pages load when the view sets LoadMoreStatus, whose setter calls
 * LoadMore. The two reply commands open the editor and await a TaskCompletionSource that
 * CommitReplyCommand completes, and that a large scroll or a newer reply cancels. The query
 * methods share the page parameters, the cancellation token source and the count of server records
 * from the last load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.Common;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using FluentValidation.Results;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models;
using LanvoBex.Mobile.Core.Models.VisitActive;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Common;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Visit;
using LanvoBex.Mobile.Data.Models.VisitActive;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.User;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    public class CKAVisitOrActionListViewModel:ViewModelBase
    {
        #region private fields
        /// <summary>
        /// Used as the page size of every query and as the threshold in HasMoreData, so both must
        /// stay equal for the end-of-list test to hold.
        /// </summary>
        const int DEFAULT_PAGE_SIZE = 10;
       
        private long _customerId;

        private bool _isOpenFilter;
        private bool _loadMoreEnable;
        private bool _isRefreshing;
        private LoadMoreStatus _loadMoreStatus;
        /// <summary>
        /// Its token goes to every list query. RefreshAsync swaps it through CancelPrevRequest, so
        /// a refresh cancels a query still running. LoadMore reuses whatever source is current.
        /// </summary>
        private CancellationTokenSource _uniqueRequestControlTokenSource;
        /// <summary>
        /// Stays null until CommitFilterCommand runs. While null, LoadListAsync queries all visit
        /// types, all reply states and no visit date.
        /// </summary>
        private ClientCustomerVisitActiveFilterParam _filterParam;
        
        /// <summary>
        /// One instance is passed to every query. LoadListAsync writes PageNum before each call,
        /// and LoadMore advances it.
        /// </summary>
        private QueryPageParams _pageParams=new QueryPageParams(){PageNum = 1,PageSize = DEFAULT_PAGE_SIZE};
        private ICustomerService _customerService;

        // 回复
        private bool _replyEditing;
        /// <summary>
        /// Holds the pending reply input, or null when none is open. CommitReplyCommand completes
        /// it with the text; a large scroll or a new WaitingInputReply call cancels it.
        /// </summary>
        private TaskCompletionSource<string> _waitingReplyTaskCompletionSource;
        private string _replyPlaceHolder;
        private string _replyContent;

        // 最近一次加载返回的服务器记录数
        private int _lastLoadedRecordCount;

        // fix for android bug
        private double _lastScrollY = 0;

        #endregion

        /// <summary>
        /// A flat list: each header item is followed by its replies and then a divider, as built in
        /// LoadListAsync.
        /// </summary>
        public VisitActiveCollection ItemsSource { get; } = new VisitActiveCollection();

        public CKAVisitOrActionListViewModel()
        {
            _customerService = GetService<ICustomerService>();
        }

        #region property changed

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
            // Assigning LOADING loads the next page, and RELOADING retries the current page.
            // RefreshAsync and LoadMore themselves assign only IDLE, END or FAIL, so they never
            // start another load from here.
            set
            {
                SetProperty(ref _loadMoreStatus, value);
                if (value == LoadMoreStatus.LOADING)
                {
                    LoadMore(true);
                }
                else if (value == LoadMoreStatus.RELOADING)
                {
                    LoadMore(false);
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
        public BusinessCustomerType BusinessCustomerType { get; set; }
        #endregion


        #region commands

        /// <summary>
        /// Expression-bodied, so each read of a command property builds a new Command instance.
        /// </summary>
        public ICommand RefreshCommand => new Command(async () =>
        {
            await RefreshAsync();
        });

        public ICommand ToggleFilterCommand => new Command(() =>
        {
            IsOpenFilter = !IsOpenFilter;
        });

        /// <summary>
        /// Hands the text to the open-reply command awaiting it. The field is cleared first so that
        /// a later scroll or new reply cannot cancel an input that is already done. Then the editor
        /// is closed and emptied.
        /// </summary>
        public ICommand CommitReplyCommand => new Command(() =>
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
        /// The first scroll event only stores a baseline. A later event more than 10 units away
        /// closes the editor and cancels the pending reply, which the reply commands swallow as
        /// OperationCanceledException. For example, a baseline of 200 and an event at 215
        /// (difference 15) closes it and resets the baseline to 0. An event at 205 changes nothing.
        /// </summary>
        public ICommand ScrollToRequestedCommand => new Command<Xamarin.Forms.ScrolledEventArgs>((scrolledEventArg) =>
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
                    return;
                }
            }
            // fix for anroid bug
            else if (_lastScrollY == 0)
            {
                _lastScrollY = scrolledEventArg.ScrollY;
            }
        });
        
        /// <summary>
        /// Only a Tuple&lt;long, BusinessCustomerType&gt; argument is accepted. Any other argument
        /// leaves the customer unset and loads nothing.
        /// </summary>
        public ICommand PageAddedCommand => new Command(async obj =>
        {
            //页面首次被加载
            if(obj is Tuple<long,BusinessCustomerType> param)
            {
                _customerId = param.Item1;
                BusinessCustomerType = param.Item2;
                await RefreshAsync();
            }
        });

        /// <summary>
        /// Stops an in-flight query when the page goes away. The canceled source is kept, and
        /// CheckUniqueControlToeknSource replaces it on the next refresh.
        /// </summary>
        public ICommand PageRemovedCommand => new Command(() =>
        {
            // 取消请求
            if (_uniqueRequestControlTokenSource != null && !_uniqueRequestControlTokenSource.IsCancellationRequested)
            {
                _uniqueRequestControlTokenSource.Cancel();
            }
        });

        /// <summary>
        /// Only a loss of focus closes the editor. The pending reply task is left open, so it still
        /// waits for a commit, a scroll or another reply.
        /// </summary>
        public ICommand UnfocusReplyCommand => new Command<Xamarin.Forms.FocusEventArgs>((unFoucsParamArg) =>
        {
            if (unFoucsParamArg.IsFocused)
            {
                return;
            }

            ReplyEditing = false;
        });

        /// <summary>
        /// Opens the editor with the header's name as placeholder and waits for the text. Empty or
        /// whitespace-only text ends the command with nothing created. A visit header maps to
        /// Collect and anything else to SpecialActivity in the server request.
        /// </summary>
        public ICommand OpenReplyToVisitCommand => new Command<IVisitOrActiveHeader>(async (visitActive) => {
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
                     ReplyName     = PreferenceService.Name,
                     ReplyFromUserId  = PreferenceService.Id,
                     VisitOrActiveId = visitActive.Id,
                     ReplyToUserId = visitActive.UserId,
                 };

                 // The reply is shown in the list before the server call. Its ReplyId is filled in
                 // only once the server returns an id. On a server error the reply is taken off
                 // the list again and the error is shown.
                 ItemsSource.InsertReply(visitActive, reply);
                 // ContinueWith reads result.Result. A failed service call therefore surfaces as
                 // an AggregateException, and GetBaseException in the catch unwraps it to the
                 // underlying error for the toast.
                 var replyModel = await _customerService.CreateReplyForCKAVisitOrActive(new CKAVisitOrActiveReplyInfo()
                 {
                     VisitId = visitActive.Id,
                     Content = replyContent,
                     ToUserId = visitActive.UserId,
                     VisitType = visitActive.ItemType == VisitActiveItemType.VisitHeaderItem? CustomerVisitType.Collect: CustomerVisitType.SpecialActivity
                 }).ContinueWith(result =>
                 {
                     return result.Result.Id;
                 });
                 reply.ReplyId = replyModel;
                 
             }
             catch (OperationCanceledException)
             {
                 // user cancel;
             }
             catch (Exception ex)
             {
                 ItemsSource.Remove(reply);
                 reply?.Parent.Replies.Remove(reply);
                 this.DialogService.Toast(GetMessageForHttpException(ex.GetBaseException()));
             }
        });

        /// <summary>
        /// Attaches the new reply to the same header as the reply being answered, and sends that
        /// reply's ReplyId as PId. ReplyToName stays empty when the user answers their own reply.
        /// </summary>
        public ICommand OpenReplyToReplyCommand => new Command<Reply>(async (fromReply) =>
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
                    ReplyName     = PreferenceService.Name,
                    ReplyFromUserId  = PreferenceService.Id,
                    VisitOrActiveId = fromReply.VisitOrActiveId,
                    ReplyToName = fromReply.ReplyFromUserId == PreferenceService.Id? "": fromReply.ReplyName,
                    ReplyToUserId = fromReply.ReplyFromUserId,
                };

                ItemsSource.InsertReply(fromReply.Parent, reply);
                var replyModel =  await _customerService.CreateReplyForCKAVisitOrActive(new CKAVisitOrActiveReplyInfo()
                {
                    VisitId = fromReply.VisitOrActiveId,
                    Content = replyContent,
                    PId = fromReply.ReplyId,
                    ToUserId = fromReply.ReplyFromUserId,
                    VisitType = fromReply.Parent.ItemType == VisitActiveItemType.VisitHeaderItem? CustomerVisitType.Collect: CustomerVisitType.SpecialActivity
                }).ContinueWith(result =>
                {
                    return result.Result.Id;
                });
                reply.ReplyId = replyModel;
            }
            catch (OperationCanceledException)
            {
                // user cancel;
            }
            catch (Exception ex)
            {
                ItemsSource.Remove(reply);
                reply?.Parent.Replies.Remove(reply);
                this.DialogService.Toast(GetMessageForHttpException(ex.GetBaseException()));
            }           
        });

        /// <summary>
        /// Opens a carousel of all photos of the tapped photo's parent item, starting at the tapped
        /// photo's index.
        /// </summary>
        public ICommand CheckPhotosCommand => new Command<ActiveItemPhoto>(async (photo) => {
            await NavigationHelper.PushPageAsync(new CarouselImagePage(photo.Parent.Photos.Select((oriPhoto)=>oriPhoto.PhotoPath).ToList(), photo.PhotoIndex));
        });

        #endregion
        /// <summary>
        /// Stores the filter and reloads from page 1. The filter panel closes only after the reload
        /// finishes.
        /// </summary>
        public ICommand CommitFilterCommand => new Command<ClientCustomerVisitActiveFilterParam>(async(filterParam) => {
            this._filterParam = filterParam;
            await RefreshAsync();
            IsOpenFilter = false;
        });

        public ICommand CancelFilterCommand => new Command(()=> {
            IsOpenFilter = false;
        });

        /// <summary>
        /// Maps a server reply into a display Reply bound to the given header, taking
        /// VisitOrActiveId from the header, not from the server reply.
        /// </summary>
        Reply ConvertReplyItem(IVisitOrActiveHeader visitActive, VisitOrActiveReply reply)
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

        #region temporary solutions

        /// <summary>
        /// Allows one pending input at a time. A still-pending earlier input is canceled, so the
        /// command awaiting it ends through its OperationCanceledException catch.
        /// </summary>
        Task<string> WaitingInputReply()
        {
            if (_waitingReplyTaskCompletionSource != null)
            {
                _waitingReplyTaskCompletionSource.TrySetCanceled();
            }
            _waitingReplyTaskCompletionSource = new TaskCompletionSource<string>();
            return _waitingReplyTaskCompletionSource.Task;
        }

        /// <summary>
        /// Cancels and drops a live source, then makes sure a fresh one exists. A source already
        /// canceled, for example by PageRemovedCommand, is not canceled again here but is still
        /// replaced by the check.
        /// </summary>
        void CancelPrevRequest()
        {
            // 取消之前请求
            if (_uniqueRequestControlTokenSource != null && !_uniqueRequestControlTokenSource.IsCancellationRequested)
            {
                _uniqueRequestControlTokenSource.Cancel();
                _uniqueRequestControlTokenSource = null;
            }

            CheckUniqueControlToeknSource();
        }

        /// <summary>
        /// Creates a new source only when there is none or the current one is canceled. A live
        /// source is kept.
        /// </summary>
        void CheckUniqueControlToeknSource()
        {
            if (_uniqueRequestControlTokenSource == null || _uniqueRequestControlTokenSource.IsCancellationRequested)
            {
                _uniqueRequestControlTokenSource = new CancellationTokenSource();
            }
        }

        void BeginRefresh()
        {
            // IsRefreshing is changed on the main thread, and only when it differs.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (!IsRefreshing)
                {
                    IsRefreshing = true;
                }
            });

        }

        void EndRefresh()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                if (IsRefreshing)
                {
                    IsRefreshing = false;
                }
            });
        }

        /// <summary>
        /// ItemsSource is cleared only after page 1 has loaded, so a failed refresh keeps the old
        /// items and shows a toast. The catch swallows the error, so EndRefresh always runs.
        /// </summary>
        async Task RefreshAsync()
        {
            CancelPrevRequest();

            BeginRefresh();

            try
            {
                // Passing 1 makes LoadListAsync reset PageNum to 1, so later LoadMore calls
                // continue from page 2.
                var result = await LoadListAsync(1); 
                ItemsSource.Clear();
                ItemsSource.AddRange(result, NotifyCollectionChangedAction.Add);
                if (HasMoreData(result))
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
                this.DialogService.Toast(GetMessageForHttpException(ex));
            }

            EndRefresh();
        }

        /// <summary>
        /// Declared async void, with every error caught inside. For example, after a refresh
        /// PageNum is 1. LOADING queries page 2; if that fails the status becomes FAIL, and
        /// RELOADING queries page 2 again without advancing.
        /// </summary>
        async void LoadMore(bool insercasePage)
        {
            int page = insercasePage ? ++_pageParams.PageNum: _pageParams.PageNum;

            try
            {
                var result = await LoadListAsync(page);

                ItemsSource.AddRange(result, NotifyCollectionChangedAction.Add);
                LoadMoreStatus = HasMoreData(result) ? LoadMoreStatus.IDLE : LoadMoreStatus.END;
            }
            catch
            {
                LoadMoreStatus = LoadMoreStatus.FAIL;
            }

        }

        /// <summary>
        /// Maps the filter's reply type to replyState, which is not sent to the server and only
        /// shapes the headers built below. The visit type is mapped the same way, with any unknown
        /// value falling back to All.
        /// </summary>
        async Task<List<IVisitActiveItem>> LoadListAsync(int pageIndex)
        {
            _pageParams.PageNum = pageIndex;

            VisitReplyStatus? replyState = VisitReplyStatus.AllReply;
            if (_filterParam?.ReplyType != null)
            {
                replyState = _filterParam.ReplyType == VisitActiveReplyType.UnReplied? VisitReplyStatus.UnReplied:
                    _filterParam.ReplyType == VisitActiveReplyType.Replied? VisitReplyStatus.Replied : VisitReplyStatus.AllReply;
            }

            CustomerVisitType? takenModuleType = CustomerVisitType.All;

            if (_filterParam?.VisitOrActiveType != null)
            {
                takenModuleType = _filterParam.VisitOrActiveType switch
                {
                    Data.Models.VisitActive.VisitType.AllList => CustomerVisitType.All,
                    Data.Models.VisitActive.VisitType.VisitList => CustomerVisitType.Collect,
                    Data.Models.VisitActive.VisitType.VisitIndependenceActionList => CustomerVisitType.SpecialActivity,
                    _ => CustomerVisitType.All
                };
            }

            // Admins get null EmpIds; everyone else is limited to their own employee id.
            var queryCondition = new CKAVisitOrActiveQueryCondition()
            {
                ReplyStatus = VisitReplyStatus.AllReply, // vsr的首次查询永远都是全部，以此匹配web端查询所有题目
                CustIds = new List<long> { _customerId },
                VisitType = takenModuleType,
                VisitDate = _filterParam?.VisitDate,
                IsSelectPhoto = true,
                IsSelectReply = true,   
                EmpIds = PreferenceService.IsAdmin? null: new List<long> {PreferenceService.EmployeeId}
            };

            // Organization customers use a separate query method; both receive the same condition,
            // page and token.
            var visitActionTask = this.BusinessCustomerType == BusinessCustomerType.ORGANIZATION ?
                this._customerService.QueryDalviTorTerminalVisitOrActionListAsync(queryCondition, this._pageParams, this._uniqueRequestControlTokenSource.Token) :
                this._customerService.QueryCKAVisitOrActionListAsync(queryCondition, this._pageParams, this._uniqueRequestControlTokenSource.Token);
            // Flattens each server record into a visit header and/or an active header, each
            // followed by its replies and a divider. _lastLoadedRecordCount counts records, not
            // items. For example, 2 records each giving one visit header with 3 replies yield 10
            // items but a count of 2. Each record's VisitType is set to the queried type before
            // its headers are built. A null result gives no items and a count of 0.
            var  result = await visitActionTask.ContinueWith((result) =>
            {
                List<IVisitActiveItem> items = new List<IVisitActiveItem>();
                _lastLoadedRecordCount = 0;
                if (result.Result != null)
                {
                    foreach (var cKAVisitOrAction in result.Result)
                    {
                        _lastLoadedRecordCount++;
                        cKAVisitOrAction.VisitType = queryCondition.VisitType ?? CustomerVisitType.All;
                        var visitHeader = cKAVisitOrAction.CreateVisitHeader(replyState??VisitReplyStatus.AllReply);
                        var    activeHeader = cKAVisitOrAction.CreateActiveHeader(replyState??VisitReplyStatus.AllReply);
                        if (visitHeader != null)
                        {
                            items.Add(visitHeader);
                            if (visitHeader.Replies != null)
                            {
                                foreach (var reply in visitHeader.Replies)
                                {
                                    items.Add(reply);
                                }
                            }

                            items.Add(new Models.VisitActive.DividerItem());
                        }

                        if (activeHeader != null)
                        {
                            items.Add(activeHeader);
                            if (activeHeader.Replies != null)
                            {
                                foreach (var reply in activeHeader.Replies)
                                {
                                    items.Add(reply);
                                }
                            }

                            items.Add(new Models.VisitActive.DividerItem());
                        }
                    }
                }

                return items;
            });
            
            // Returns the flattened items as a new list, in the same order.
            var filterItems = new List<IVisitActiveItem>();
            foreach (var item in result)
            {
                filterItems.Add(item);
            }

            return filterItems;    
            
        }

        bool HasMoreData(IList result)
        {
            // Counts the server records of the last load, not the flattened display items. A null
            // list or fewer than DEFAULT_PAGE_SIZE (10) records means the end. For example,
            // 7 records gives END and 10 records gives IDLE.
            return !(result == null || _lastLoadedRecordCount < DEFAULT_PAGE_SIZE);
        }

        #endregion
    }
}
