/*
 * Drives a paged list of a customer's visit and action entries with their replies. Refresh reloads
 * page 1 with the current filters and replaces DataCollect. Setting LoadMoreStatus to LOADING
 * fetches the next page, and RELOADING repeats the current page; both append the results, and a
 * page of fewer than 10 items marks the end. Replying takes two steps: an open-reply command
 * stores the target in private fields and shows its edit box, then CommitReplyCommand sends a
 * ReplyDto built from those fields and adds the returned reply to the matching entry.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer.Visit;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Kv
{

    public class VisitOrActionListViewModel : ViewModelBase
    {
        /// <summary>
        /// The bound list: Refresh clears and refills it, LoadMore appends to it, and
        /// CommitReplyCommand changes one entry's Replys.
        /// </summary>
        public ObservableRangeCollection<VisitOrActionResult> DataCollect { get; set; } = new ObservableRangeCollection<VisitOrActionResult>();

        /// <summary>
        /// _detailId and _replyToUserId, with _replyId and _replyDetailType, hold the current reply
        /// target. The open-reply commands set them and CommitReplyCommand reads them.
        /// </summary>
        long _customerId, _detailId, _replyToUserId;
        private readonly IKaService _kvService;

        public VisitOrActionListViewModel(long customerId, LoadMoreListView loadMoreListView)
        {
            _kvService = GetService<IKaService>();
            _customerId = customerId;
            _loadMoreListView = loadMoreListView;
            // Called without awaiting, so the first page loads after the constructor returns.
            Refresh();
        }

        /// <summary>
        /// 是否打开筛选栏
        /// </summary>
        private bool _isOpenFilter;

        public bool IsOpenFilter
        {
            get
            {
                return _isOpenFilter;
            }
            set { SetProperty(ref _isOpenFilter, value, nameof(IsOpenFilter)); }
        }

        /// <summary>
        /// 类型
        /// </summary>
        private CustomerVisitType _detailType;

        public CustomerVisitType DetailType
        {
            get
            {
                return _detailType;
            }
            set { SetProperty(ref _detailType, value, nameof(DetailType)); }
        }

        /// <summary>
        /// 回复状态
        /// </summary>
        private VisitReplyStatus _replyStatus;

        public VisitReplyStatus ReplyStatus
        {
            get
            {
                return _replyStatus;
            }
            set { SetProperty(ref _replyStatus, value, nameof(ReplyStatus)); }
        }

        /// <summary>
        /// The detail type of the entry being replied to; together with _detailId it locates the
        /// target in DataCollect.
        /// </summary>
        private CustomerVisitType _replyDetailType;
        private DateTime? _createDate;

        public DateTime? CreateDate
        {
            get
            {
                return _createDate;
            }
            set { SetProperty(ref _createDate, value, nameof(CreateDate)); }
        }


        private string _replyContent;

        public string ReplyContent
        {
            get
            {
                return _replyContent;
            }
            set { SetProperty(ref _replyContent, value, nameof(ReplyContent)); }
        }

        private bool _loadMoreEnable;
        public bool LoadMoreEnable
        {
            get
            {
                return _loadMoreEnable;
            }
            set { SetProperty(ref _loadMoreEnable, value, nameof(LoadMoreEnable)); }
        }

        private bool _isRefreshing;
        public bool IsRefreshing
        {
            get { return _isRefreshing; }
            set { SetProperty(ref _isRefreshing, value, nameof(IsRefreshing)); }
        }

        private string _replyToName;
        public string ReplyToName
        {
            get
            {
                return _replyToName;
            }
            set { SetProperty(ref _replyToName, value, nameof(ReplyToName)); }
        }


        /// <summary>
        /// The 1-based page number: Refresh resets it to 1 and LoadMore increments it before
        /// fetching.
        /// </summary>
        private int _pageIndex;
        private LoadMoreStatus _loadMoreStatus;
        /// <summary>
        /// 加载状态
        /// </summary>
        public LoadMoreStatus LoadMoreStatus
        {
            get => _loadMoreStatus;
            // Setting LOADING or RELOADING starts a fetch as a side effect, while Default, END and
            // FAIL only store the value. LoadMore and Refresh assign only those three, so they
            // never re-trigger a fetch.
            set
            {
                SetProperty(ref _loadMoreStatus, value, nameof(LoadMoreStatus));
                if (value == LoadMoreStatus.LOADING)
                {
                    LoadMore();
                }
                else if (value == LoadMoreStatus.RELOADING)
                {
                    // RELOADING keeps the page index; for example, after a FAIL on page 3 it
                    // fetches page 3 again.
                    LoadMore(false);
                }
            }
        }
        public ICommand RefreshCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await Refresh();
                });
            }
        }

        public ICommand ToggleFilterCommand
        {
            get
            {
                return new Command(() =>
                {
                    IsOpenFilter = !IsOpenFilter;
                });
            }
        }

        public ICommand SwitchDetailTypeCommand
        {
            get
            {
                return new Command<Object>((args) =>
                {
                    // The command parameter is read as text and parsed as an int, so "1" becomes
                    // enum value 1; non-numeric text makes int.Parse throw a FormatException.
                    DetailType = (CustomerVisitType)(int.Parse(args.ToString()));
                });
            }
        }
        public ICommand SwitchReplyStatusCommand
        {
            get
            {
                return new Command<object>(args =>
                {
                    ReplyStatus = (VisitReplyStatus)(int.Parse(args.ToString()));
                });
            }
        }

        public ICommand RestCommand
        {
            get
            {
                return new Command(() =>
                {
                    // Clears the date and restores the default type and status filters without
                    // reloading; QueryCommand does the reload.
                    CreateDate = null;
                    DetailType = CustomerVisitType.行程;
                    ReplyStatus = VisitReplyStatus.待回复;
                });
            }
        }
        public ICommand QueryCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // Closes the filter panel before reloading page 1 with the chosen filters.
                    IsOpenFilter = false;
                    await Refresh();
                });
            }
        }

        public ICommand CommitReplyCommand
        {
            get
            {
                return new Command(async () =>
                {
                    if (string.IsNullOrWhiteSpace(ReplyContent))
                    {
                        DialogService.Toast("回复内容不能为空");
                        return;
                    }
                    // Closes the open edit box and forgets _currentItem and _currentReply, but
                    // keeps the target fields that the DTO below reads.
                    HideOtherUICommand.Execute(null);
                    await TryRequest(async () =>
                    {
                        // PId is 0 for a reply to the entry itself and the parent reply's id when
                        // answering a reply.
                        var replyDto = new ReplyDto()
                        {
                            Content = ReplyContent,
                            DetailId = _detailId,
                            ReplyToUserId = _replyToUserId,
                            DetailType = _replyDetailType,
                            PId = _replyId
                        };

                        var reply = await _kvService.AddReplyAsync(replyDto);
                        // The display names are filled in locally from CurrentName and the stored
                        // ReplyToName.
                        reply.ReplyFrom = CurrentName;
                        reply.ReplyTo = ReplyToName;
                        // Matches on both id and detail type, since the list mixes types; First
                        // throws an InvalidOperationException when no entry matches.
                        var model = DataCollect.First(x => x.Id == _detailId && x.DetailType == _replyDetailType);
                        model.Replys.Add(reply);
                        // On iOS only, the entry is removed and reinserted at the same index, so
                        // the collection raises change notifications for that row.
                        if (string.Equals(Device.RuntimePlatform, "iOS"))
                        {
                            var index = DataCollect.IndexOf(model);
                            DataCollect.RemoveAt(index);
                            DataCollect.Insert(index, model);
                        }
                        DialogService.Toast("已提交");
                        // Clearing the text makes the next reply start empty.
                        ReplyContent = null;

                    }, disableUI: true);
                });
            }
        }

        /// <summary>
        /// 打开回复输入框
        /// </summary>
        public ICommand OpenReplyUICommand
        {
            get
            {
                return new Command<VisitOrActionResult>((args) =>
                    {
                        HideOtherUICommand.Execute(null);
                        // Remembers the entry whose edit box is open, so HideOtherUICommand can
                        // close it later.
                        _currentItem = args;
                        // A zero parent id marks a reply to the entry itself, and ReplyToName is
                        // cleared because the target is the entry's creator.
                        _replyId = 0;
                        _detailId = args.Id;
                        _replyToUserId = args.CreateUserId;
                        ReplyToName = null;
                        _replyDetailType = args.DetailType;
                        _currentItem.IsShowReplyEdit = true;
                    });
            }
        }
        public ICommand HideOtherUICommand
        {
            get
            {
                return new Command(() =>
                    {
                        IsOpenFilter = false;
                        // Each open target is closed and forgotten; the open commands call this
                        // first, so only the box they open stays shown.
                        if (_currentItem != null)
                        {
                            _currentItem.IsShowReplyEdit = false;
                            _currentItem = null;
                        }

                        if (_currentReply != null)
                        {
                            _currentReply.IsShowReplyEdit = false;
                            _currentReply = null;
                        }
                    });
            }
        }

        /// <summary>
        /// 回复回复
        /// </summary>
        public ICommand ReplySomeoneCommand
        {
            get
            {
                return new Command<VisitOrActiveReply>((args) =>
                    {
                        HideOtherUICommand.Execute(null);
                        _currentReply = args;
                        // The reply's id becomes the parent id and its author becomes the reply
                        // target, while the entry is found through the reply's DetailId and
                        // DetailType.
                        _replyId = args.Id;
                        _detailId = args.DetailId;
                        _replyToUserId = args.ReplyFromUserId;
                        _replyDetailType = args.DetailType;
                        ReplyToName = args.ReplyFrom;
                        _currentReply.IsShowReplyEdit = true;
                    });
            }
        }

        /// <summary>
        /// 当前回复的父类问题
        /// </summary>
        private long _replyId;

        /// <summary>
        /// 当前回复的父类回复
        /// </summary>
        private VisitOrActiveReply _currentReply;

        /// <summary>
        /// 当前正在回复的数据
        /// </summary>
        private VisitOrActionResult _currentItem;
        private readonly LoadMoreListView _loadMoreListView;

        /// <summary>
        /// Fetches one page of 10 using the filter fields and _pageIndex, so callers set the page
        /// before calling.
        /// </summary>
        private async Task<List<VisitOrActionResult>> LoadListAsync()
        {
            var kaStores = await _kvService.GetVisitOrActionListAsync(new VisitOrActionQueryDto()
            {
                CreateDate = _createDate,
                ReplyStatus = _replyStatus,
                DetailType = _detailType,
                CustomerId = _customerId
            }, new QueryPageParams()
            {
                PageNum = _pageIndex,
                PageSize = 10
            });
            return kaStores;
        }

        /// <summary>
        /// Resets to page 1 and replaces the list, enabling load-more only when the first page has
        /// items. For example, 10 items give status Default so more can load, while 4 items give
        /// END. If the fetch throws, a toast shows, load-more is disabled and the old items stay.
        /// </summary>
        private async Task Refresh()
        {
            IsRefreshing = true;
            _pageIndex = 1;
            LoadMoreEnable = false;
            try
            {
                var kaStores = await LoadListAsync();
                DataCollect.Clear();
                DataCollect.AddRange(kaStores);
                if (!DataCollect.Any())
                {
                    if (LoadMoreEnable)
                    {
                        LoadMoreEnable = false;
                    }
                }
                else
                {
                    if (!LoadMoreEnable)
                    {
                        LoadMoreEnable = true;
                    }
                }
                LoadMoreStatus = kaStores?.Count >= 10 ? LoadMoreStatus.Default : LoadMoreStatus.END;
            }
            catch (Exception ex)
            {
                DialogService.Toast(GetMessageForHttpException(ex));
                LoadMoreEnable = false;
            }
            // Runs after both a success and a caught failure, ending the refresh indicator.
            IsRefreshing = false;
        }
        /// <summary>
        /// An async void method started from the LoadMoreStatus setter, which turns fetch
        /// exceptions into FAIL. The incremented index is kept on failure; for example, page 2
        /// becomes 3, the fetch fails, and RELOADING then fetches page 3.
        /// </summary>
        private async void LoadMore(bool incersePage = true)
        {
            if (incersePage)
            {
                _pageIndex++;
            }
            try
            {
                var kaStores = await LoadListAsync();
                DataCollect.AddRange(kaStores);
                LoadMoreStatus = kaStores?.Count >= 10 ? LoadMoreStatus.Default : LoadMoreStatus.END;
            }
            catch (Exception)
            {
                LoadMoreStatus = LoadMoreStatus.FAIL;
            }
        }
    }
}
