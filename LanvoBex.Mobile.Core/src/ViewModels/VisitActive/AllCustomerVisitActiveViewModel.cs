/*
 * Hosts the customer visit/activity tabs and serves as the ICustomerVisitActiveCallBridge of every
 * list view model it creates. One tab and one list view model are created for each list permission
 * the user holds, in the same order, so tab i matches SubViewModelItemsSource[i]. Search, filter
 * and page-added commands raise OnQueryStarted, which every child list answers by refreshing.
 * Children ask for reply text through OpenReplyView, which shows the shared editor and returns a
 * task. That task is completed by CommitReplyCommand or UnfocusReplyCommand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Models.VisitActive;
using MvvmCross.Navigation;
using Xamarin.Forms;
using static LanvoBex.Mobile.Component.Enums.MoudleDefine.Customer;

namespace LanvoBex.Mobile.Core.ViewModels.VisitActive
{
    /// <summary>
    /// 拜访/动销所有用户ViewModel
    /// </summary>
    public class AllCustomerVisitActiveViewModel : ViewModelBase, ICustomerVisitActiveCallBridge
    {
        private string _searchKeyword;
        private bool _isEditing;
        private string _replyPlaceholder;

        private TaskCompletionSource<string> _waitingReplyTaskCompletionSource;
        private string _replyContent;

        private int _tabIndex;

        private bool _filterOpen;

        /// <summary>
        /// These expression-bodied properties query FunctionalAuthHelper on every read rather than
        /// caching the result.
        /// </summary>
        public static bool HasTerminalListPermission =>
            FunctionalAuthHelper.Instance.FindAuth(Rest.Terminal.List);

        public static bool HasKaListPermission => FunctionalAuthHelper.Instance.FindAuth(Rest.KA.List);

        public static bool HasHighSeasListPermission => FunctionalAuthHelper.Instance.FindAuth(Rest.HighSeas.List);

        public static bool HasSubsidiaryListPermission =>
            FunctionalAuthHelper.Instance.FindAuth(Rest.Subsidiary.List);

        public static bool HasDalviTorTerminalListPermission =>
            FunctionalAuthHelper.Instance.FindAuth(Rest.DalviTorTerminal.List);

        /// <summary>
        /// 筛选参数
        /// </summary>
        private VisitActiveFilterParam VisitActiveFilterParam { get; set; }

        /// <summary>
        /// 搜索关键字
        /// </summary>
        public string SearchKeyword
        {
            get => _searchKeyword;
            set => SetProperty(ref _searchKeyword, value);
        }

        /// <summary>
        /// 是否正在编辑回复
        /// </summary>
        public bool IsEditing
        {
            get => _isEditing;
            set => SetProperty(ref _isEditing, value);
        }

        /// <summary>
        /// 回复文本框placeHolder
        /// </summary>
        public string ReplyPlaceHolder
        {
            get => _replyPlaceholder;
            set => SetProperty(ref _replyPlaceholder, value);
        }

        /// <summary>
        /// 回复内容
        /// </summary>
        public string ReplyContent
        {
            get => _replyContent;
            set => SetProperty(ref _replyContent, value);
        }

        /// <summary>
        /// 过滤弹窗是否打开
        /// </summary>
        public bool FilterOpen
        {
            get => _filterOpen;
            set => SetProperty(ref _filterOpen, value);
        }

        /// <summary>
        /// 是否显示顶部分类Tab
        /// </summary>
        public bool ShowTopTab => true;

        /// <summary>
        /// Built by the property initializer, which runs before the constructor body, from the same
        /// permission checks and order as SubViewModelItemsSource.
        /// </summary>
        public List<TopTabItem> TabItemsSource { get; } = GetTopTabItems().ToList();

        public List<AbsCustomerVisitActiveListViewModel> SubViewModelItemsSource { get; }

        public AllCustomerVisitActiveViewModel()
        {
            SubViewModelItemsSource = new List<AbsCustomerVisitActiveListViewModel>();
            // Each child subscribes to OnQueryStarted and OnPageDestroyed in its own constructor,
            // passing this as the bridge.
            if (HasSubsidiaryListPermission)
                SubViewModelItemsSource.Add(new SubsidiaryCustomerVisitSummaryListViewModel(this));
            if (HasTerminalListPermission)
                SubViewModelItemsSource.Add(new ClientCustomerVisitActiveListViewModel(this));
            if (HasDalviTorTerminalListPermission)
                SubViewModelItemsSource.Add(new DalviTorTerminalVisitActiveListViewModel(this));
            if (HasHighSeasListPermission)
                SubViewModelItemsSource.Add(new CustPoolVisitActiveListViewModel(this));
            if (HasKaListPermission)
                SubViewModelItemsSource.Add(new KaCustomerVisitActiveListViewModel(this));
        }

        /// <summary>
        /// Raised with a fresh QueryVisitActiveParamArg; every subscribed child list stores it and
        /// reloads from page 1.
        /// </summary>
        public event EventHandler<QueryVisitActiveParamArg> OnQueryStarted;

        public event EventHandler OnPageDestroyed;

        public int TabIndex
        {
            get => _tabIndex;
            set
            {
                // Clears the old tab's selection before storing the new index, then selects the
                // new tab, so only one tab is marked at a time.
                TabItemsSource[_tabIndex].IsSelected = false;
                SetProperty(ref _tabIndex, value);
                TabItemsSource[value].IsSelected = true;
            }
        }

        public ICommand OnPageAddedCommand
        {
            get { return new Command(() => { NotifyQueryList(); }); }
        }

        public ICommand SearchCommand
        {
            get { return new Command(() => { NotifyQueryList(); }); }
        }

        public ICommand FilterCommand
        {
            get
            {
                return new Command<VisitActiveFilterParam>((filterParam) =>
                {
                    // The filter is kept and reused by later searches until a new filter is
                    // applied.
                    VisitActiveFilterParam = filterParam;
                    NotifyQueryList();
                    FilterOpen = false;
                });
            }
        }

        public ICommand ReplyUnfoucsCommand
        {
            get { return new Command(obj => { IsEditing = false; }); }
        }

        public ICommand ListScrolledCommand
        {
            get
            {
                return new Command(() => { IsEditing = false; });
            }
        }

        public ICommand OpenFilterCommand
        {
            get
            {
                return new Command(() => { FilterOpen = true; });
            }
        }

        public ICommand CancelFilterCommand
        {
            get
            {
                return new Command(() => { FilterOpen = false; });
            }
        }

        public ICommand CancelSearchCommand
        {
            get
            {
                return new Command(() => { SearchKeyword = ""; });
            }
        }

        public ICommand CommitReplyCommand
        {
            get
            {
                return new Command(() =>
                {
                    // Completes the child's pending wait with the typed text and clears the stored
                    // source, so a later unfocus cannot complete it again.
                    if (_waitingReplyTaskCompletionSource != null)
                    {
                        _waitingReplyTaskCompletionSource.TrySetResult(ReplyContent);
                        _waitingReplyTaskCompletionSource = null;
                    }

                    ReplyContent = "";
                    IsEditing = false;
                });
            }
        }

        public ICommand UnfocusReplyCommand
        {
            get
            {
                return new Command<FocusEventArgs>((unFocusArg) =>
                {
                    if (unFocusArg.IsFocused)
                    {
                        return;
                    }

                    // A focus loss without a commit completes the wait with null, which the child
                    // reply commands treat as "nothing to send".
                    if (_waitingReplyTaskCompletionSource != null)
                    {
                        _waitingReplyTaskCompletionSource.TrySetResult(null);
                        _waitingReplyTaskCompletionSource = null;
                    }

                    IsEditing = false;
                });
            }
        }

        public ICommand PageRemoveCommand
        {
            get { return new Command(() => { OnPageDestroyed?.Invoke(this, EventArgs.Empty); }); }
        }

        /// <summary>
        /// Yields tabs in the same permission order as the constructor. Only the subsidiary tab
        /// starts selected, matching the initial TabIndex of 0 when that permission is held.
        /// </summary>
        private static IEnumerable<TopTabItem> GetTopTabItems()
        {
            if (HasSubsidiaryListPermission)
                yield return new TopTabItem
                {
                    TabText = Resource.SubsidiaryCustomer,
                    IsSelected = true,
                };
            if (HasTerminalListPermission)
                yield return new TopTabItem
                {
                    TabText = Resource.ClientCustomer,
                };
            if (HasDalviTorTerminalListPermission)
                yield return new TopTabItem
                {
                    TabText = Resource.DalviTorTerminal,
                };
            if (HasHighSeasListPermission)
                yield return new TopTabItem
                {
                    TabText = "公海客户",
                };
            if (HasKaListPermission)
                yield return new TopTabItem
                {
                    TabText = Resource.KvCustomer,
                };
        }

        /// <summary>
        /// Shows the reply editor with the given placeholder and returns a task for the text. A
        /// still-pending earlier wait is cancelled first, so the older caller's await throws and
        /// its reply command ends without inserting anything.
        /// </summary>
        public Task<string> OpenReplyView(string placeHolder)
        {
            ReplyPlaceHolder = placeHolder;
            IsEditing = true;
            if (_waitingReplyTaskCompletionSource != null &&
                !(_waitingReplyTaskCompletionSource.Task.IsCanceled ||
                  _waitingReplyTaskCompletionSource.Task.IsCanceled))
            {
                _waitingReplyTaskCompletionSource.TrySetCanceled();
            }

            _waitingReplyTaskCompletionSource = new TaskCompletionSource<string>();
            return _waitingReplyTaskCompletionSource.Task;
        }

        private void NotifyQueryList()
        {
            // Sends the current keyword and the last applied filter as a new argument object to
            // all subscribed lists at once.
            OnQueryStarted?.Invoke(this, new QueryVisitActiveParamArg(SearchKeyword, VisitActiveFilterParam));
        }

        /// <summary>
        /// Called by a child list after a scroll of more than 10 units; the reply editor is closed
        /// but a pending reply wait is left as it is.
        /// </summary>
        public void OnScrollRequested()
        {
            if (IsEditing)
            {
                IsEditing = false;
            }
        }
    }
}
