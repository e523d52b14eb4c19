/*
 * Drives a three-tab price-approval list (pending, completed, avoid), with the data source
 * supplied by a subclass. Each tab has its own collection, keyword, loading flag, refresh flag and
 * cancellation source, and the two dictionaries are keyed by the tab strings. Selecting a tab
 * loads it only when its list is empty. A load command called with null starts a fresh first-page
 * search and cancels that tab's previous search, while an item-appearing event appends the next
 * page. Every query goes through one guarded loader, which either hands the rows to a per-tab
 * callback or shows a toast.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Component.Widget.TabView;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder.PriceAudit;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder.PriceAudit
{
    /// <summary>
    /// Subclasses supply OrderType, the list query and the approval submission; tab switching,
    /// paging and cancellation are handled here for all of them.
    /// </summary>
    public abstract class BasePriceAuditListViewModel : ViewModelBase
    {
        /// <summary>
        /// These keys are shared by the busy and cancellation dictionaries, and each tab's commands
        /// touch only their own key.
        /// </summary>
        private const string TAB_PENDING = "pending";
        private const string TAB_COMPLETED = "completed";
        private const string TAB_AVOID = "avoid";

        /// <summary>
        /// Holds the current source per tab; a tab's entry exists only after its first
        /// null-argument load has called CancelSearch.
        /// </summary>
        private readonly Dictionary<string, CancellationTokenSource> _searchCancellations = new Dictionary<string, CancellationTokenSource>();
        /// <summary>
        /// Seeded with all three keys because the IsLoading getters index the dictionary directly
        /// and would throw on a missing key.
        /// </summary>
        private readonly Dictionary<string, bool> _busyIndicator = new Dictionary<string, bool> {
            [TAB_PENDING] = false,
            [TAB_COMPLETED] = false,
            [TAB_AVOID] = false,
        };

        public ObservableRangeCollection<PriceAuditItemModel> PendingItems { get; } = new ObservableRangeCollection<PriceAuditItemModel>();
        public ObservableRangeCollection<PriceAuditItemModel> CompletedItems { get; } = new ObservableRangeCollection<PriceAuditItemModel>();
        public ObservableRangeCollection<PriceAuditItemModel> AvoidItems { get; } = new ObservableRangeCollection<PriceAuditItemModel>();

        /// <summary>
        /// 单据类型
        /// </summary>
        public abstract OrderTypeEnum OrderType { get; }

        /// <summary>
        /// Returns a fixed label for CUST_ORDER and Sedo, and an empty string for any other order
        /// type.
        /// </summary>
        public string TabText
        {
            get
            {
                switch (OrderType)
                {
                    case OrderTypeEnum.CUST_ORDER:
                        return "销售订单";

                    case OrderTypeEnum.Sedo:
                        return "销售提单";

                    default:
                        return "";
                }
            }
        }

        private bool _isActive;
        public bool IsActive
        {
            get => _isActive;
            set => SetProperty(ref _isActive, value);
        }


        private int _tabIndex;
        public int TabIndex
        {
            get => _tabIndex;
            set => SetProperty(ref _tabIndex, value);
        }

        public ICommand BillDetailCommand => new AsyncCommand<PriceAuditItemModel>(async (item) =>
        {

        });

        /// <summary>
        /// Accepts a string index such as "1" (parsed), an int, or anything else (which keeps the
        /// current index). TabChangedCommand fires only when the index really changes, so tapping
        /// the current tab does not reload it.
        /// </summary>
        public ICommand ChangeTabCommand => new Command((args) =>
        {
            var oldPosition = TabIndex;
            TabIndex = args is string ? int.Parse(args.ToString()) : args is int ? (int)args : TabIndex;
            if (oldPosition != TabIndex) TabChangedCommand.Execute(new TabSelectionChangedEventArgs() { NewPosition = TabIndex, OldPosition = oldPosition });
        });

        /// <summary>
        /// Positions 0, 1 and 2 map to pending, completed and avoid. A tab loads only when its list
        /// is empty, so switching back keeps the rows already fetched; any other position does
        /// nothing.
        /// </summary>
        public ICommand TabChangedCommand => new Command<TabSelectionChangedEventArgs>((args) =>
        {
            switch (args.NewPosition)
            {
                case 0:
                    if (PendingItems.Count == 0) LoadPendingItemsCommand.Execute(null);
                    break;
                case 1:
                    if (CompletedItems.Count == 0) LoadCompletedItemsCommand.Execute(null);
                    break;
                case 2:
                    if (AvoidItems.Count == 0) LoadAvoidItemsCommand.Execute(null);
                    break;
            }
        });

        /// <summary>
        /// Backed by the busy dictionary rather than a field; the load command also reads it to
        /// refuse a next-page request while this tab is still loading.
        /// </summary>
        public bool IsLoadingPendingItems
        {
            get => _busyIndicator[TAB_PENDING];
            set
            {
                _busyIndicator[TAB_PENDING] = value;
                RaisePropertyChanged(nameof(IsLoadingPendingItems));
            }
        }
        public bool IsLoadingCompletedItems
        {
            get => _busyIndicator[TAB_COMPLETED];
            set
            {
                _busyIndicator[TAB_COMPLETED] = value;
                RaisePropertyChanged(nameof(IsLoadingCompletedItems));
            }
        }
        public bool IsLoadingAvoidItems
        {
            get => _busyIndicator[TAB_AVOID];
            set
            {
                _busyIndicator[TAB_AVOID] = value;
                RaisePropertyChanged(nameof(IsLoadingAvoidItems));
            }
        }

        private string _pendingKeyword;
        public string PendingKeyword
        {
            get => _pendingKeyword;
            set => SetProperty(ref _pendingKeyword, value);
        }

        private string _completedKeyword;
        public string CompletedKeyword
        {
            get => _completedKeyword;
            set => SetProperty(ref _completedKeyword, value);
        }

        private string _avoidKeyword;
        public string AvoidKeyword
        {
            get => _avoidKeyword;
            set => SetProperty(ref _avoidKeyword, value);
        }

        private bool _isRefreshingPendingItems;
        public bool IsRefreshingPendingItems
        {
            get => _isRefreshingPendingItems;
            set => SetProperty(ref _isRefreshingPendingItems, value);
        }
        private bool _isRefreshingCompletedItems;
        public bool IsRefreshingCompletedItems
        {
            get => _isRefreshingCompletedItems;
            set => SetProperty(ref _isRefreshingCompletedItems, value);
        }
        private bool _isRefreshingAvoidItems;
        public bool IsRefreshingAvoidItems
        {
            get => _isRefreshingAvoidItems;
            set => SetProperty(ref _isRefreshingAvoidItems, value);
        }

        /// <summary>
        /// Clears the pull-to-refresh flag at once and then starts a first-page load; after that,
        /// progress is reflected by IsLoadingPendingItems instead.
        /// </summary>
        public ICommand RefreshPendingItemsCommand => new Command(() =>
        {
            IsRefreshingPendingItems = false;
            LoadPendingItemsCommand.Execute(null);
        });

        public ICommand RefreshCompletedItemsCommand => new Command(() =>
        {
            IsRefreshingCompletedItems = false;
            LoadCompletedItemsCommand.Execute(null);
        });

        public ICommand RefreshAvoidItemsCommand => new Command(() =>
        {
            IsRefreshingAvoidItems = false;
            LoadAvoidItemsCommand.Execute(null);
        });

        /// <summary>
        /// 取消之前的搜索
        /// </summary>
        /// <param name="state">tab类型</param>
        private void CancelSearch(string state)
        {
            // Cancels the tab's previous source unless it is already cancelled, then always
            // installs a new one, so the next request gets a token that the earlier in-flight
            // request does not share.
            if (_searchCancellations.TryGetValue(state, out var value) && !value.IsCancellationRequested)
                value.Cancel();
            _searchCancellations[state] = new CancellationTokenSource();
        }

        /// <summary>
        /// A null argument means a new search: it cancels the earlier one and requests page 1. An
        /// ItemVisibilityEventArgs means the list scrolled, and it requests the next page only when
        /// the appearing item is the last row and this tab is not already loading.
        /// </summary>
        public ICommand LoadPendingItemsCommand => new AsyncCommand<object>(async (args) =>
        {
            PriceQueryCondition condition = new PriceQueryCondition()
            {
                SearchText = PendingKeyword,
                Status = new BillStatusEnum[] { BillStatusEnum.Verified },
                ApproveStatus = new PriceApprovalStatus[] { PriceApprovalStatus.PENDING_APPROVAL }
            };
            QueryPageParams paginate = new QueryPageParams { PageSize = 10 };
            switch (args)
            {
                case null:
                    CancelSearch(TAB_PENDING);
                    paginate.PageNum = 1;
                    break;
                case ItemVisibilityEventArgs itemVisibility:
                    // With 10 rows only ItemIndex 9 or higher passes; an event for index 5 returns
                    // without a request.
                    if (itemVisibility.ItemIndex < PendingItems.Count - 1 || IsLoadingPendingItems) return;
                    paginate.PageNum = GetNextPageNumber(PendingItems.Count);
                    break;
            }

            // The flag is set before the await and cleared after it, so a scroll event arriving
            // mid-load is rejected by the check above.
            IsLoadingPendingItems = true;
            await LoadDataAsync(condition, paginate, (models) =>
            {
                // Page 1 replaces the whole list, while later pages append to it.
                if (paginate.PageNum == 1) PendingItems.Clear();
                PendingItems.AddRange(models);
            }, cancellationToken: _searchCancellations[TAB_PENDING].Token);
            IsLoadingPendingItems = false;
        });

        public ICommand LoadCompletedItemsCommand => new AsyncCommand<object>(async (args) =>
        {
            PriceQueryCondition condition = new PriceQueryCondition()
            {
                SearchText = CompletedKeyword,
                Status = new BillStatusEnum[] { BillStatusEnum.Verified },
                ApproveStatus = new PriceApprovalStatus[] { PriceApprovalStatus.APPROVE_PASS, PriceApprovalStatus.APPROVE_REFUSE }
            };
            QueryPageParams paginate = new QueryPageParams { PageSize = 10 };
            switch (args)
            {
                case null:
                    CancelSearch(TAB_COMPLETED);
                    paginate.PageNum = 1;
                    break;
                case ItemVisibilityEventArgs itemVisibility:
                    if (itemVisibility.ItemIndex < CompletedItems.Count - 1 || IsLoadingCompletedItems) return;
                    paginate.PageNum = GetNextPageNumber(CompletedItems.Count);
                    break;
            }

            IsLoadingCompletedItems = true;
            await LoadDataAsync(condition, paginate, (models) =>
            {
                // Every completed row is marked NoNeedApprove before it is shown.
                models.ForEach(model => model.NoNeedApprove = true);
                if (paginate.PageNum == 1) CompletedItems.Clear();
                CompletedItems.AddRange(models);
            }, _searchCancellations[TAB_COMPLETED].Token);
            IsLoadingCompletedItems = false;
        });

        public ICommand LoadAvoidItemsCommand => new AsyncCommand<object>(async (args) =>
        {
            PriceQueryCondition condition = new PriceQueryCondition()
            {
                SearchText = AvoidKeyword,
                Status = new BillStatusEnum[] { BillStatusEnum.Verified },
                ApproveStatus = new PriceApprovalStatus[] { PriceApprovalStatus.APPROVE_AVOID }
            };
            QueryPageParams paginate = new QueryPageParams { PageSize = 10 };
            switch (args)
            {
                case null:
                    CancelSearch(TAB_AVOID);
                    paginate.PageNum = 1;
                    break;
                case ItemVisibilityEventArgs itemVisibility:
                    if (itemVisibility.ItemIndex < AvoidItems.Count - 1 || IsLoadingAvoidItems) return;
                    paginate.PageNum = GetNextPageNumber(AvoidItems.Count);
                    break;
            }

            IsLoadingAvoidItems = true;
            await LoadDataAsync(condition, paginate, (models) =>
            {
                if (paginate.PageNum == 1) AvoidItems.Clear();
                // Each avoid row has its Status overwritten with valid before display.
                models.ForEach(model => model.Status = BillStatusEnum.valid);
                AvoidItems.AddRange(models);
            }, _searchCancellations[TAB_AVOID].Token);
            IsLoadingAvoidItems = false;
        });
        #region 工具方法

        /// <summary>
        /// 加载数据方法
        /// </summary>
        /// <param name="resultAction">加载数据成功回调</param>
        private async Task LoadDataAsync(PriceQueryCondition condition, QueryPageParams paginate, Action<List<PriceAuditItemModel>> resultAction, CancellationToken cancellationToken = default)
        {
            // The result callback runs only when the query returns without throwing; otherwise the
            // exception goes to the handler, which shows a toast built from it.
            await Invoker.GuardAsync(async () =>
            {
                var models = await LoadDataAsync(condition, paginate, cancellationToken);
                resultAction(models);
            }, (exception) =>
            {
                DialogService.Toast(GetMessageForHttpException(exception));
                return Task.CompletedTask;
            });
        }
        /// <summary>
        /// 加载数据方法
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="paginate">页码</param>
        protected abstract Task<List<PriceAuditItemModel>> LoadDataAsync(PriceQueryCondition condition, QueryPageParams paginate, CancellationToken cancellationToken = default);
        /// <summary>
        /// Rounds the row count up to whole pages of 10 and adds one: 0 rows gives page 1, 20 gives
        /// (20+9)/10+1 = 3, and 15 gives 24/10+1 = 3. The 10 has to match PageSize in the load
        /// commands.
        /// </summary>
        private static int GetNextPageNumber(int count) => (count + 10 - 1) / 10 + 1;

        #endregion

        #region 业务方法
        /// <summary>
        /// Reloads the tab at TabIndex from page 1; an index outside 0 to 2 does nothing.
        /// </summary>
        public void RefreshDatas()
        {
            switch (TabIndex)
            {
                case 0:
                    RefreshPendingItemsCommand.Execute(null);
                    break;
                case 1:
                    RefreshCompletedItemsCommand.Execute(null);
                    break;
                case 2:
                    RefreshAvoidItemsCommand.Execute(null);
                    break;
            }
        }
        /// <summary>
        /// CUST_ORDER opens the order detail page and passes the callback to its constructor; every
        /// other type opens the sedo price detail page with the callback set as a property. The
        /// returned task is the navigation push.
        /// </summary>
        public Task BillDetailAsync(PriceAuditItemModel item, Action approveCallback = null)
        {
            Page page;
            if (OrderType == OrderTypeEnum.CUST_ORDER)
            {
                page = new LanvoBex.Mobile.Core.Views.Bills.Order.OrderDetailPage(item, approveCallback);
            }
            else
            {
                page = new Views.Bills.SedoOrder.PriceAuditSedoDetailPage(item)
                {
                    ApproveCallBack = approveCallback
                };
            }

            return NavigationHelper.PushPageAsync(page);
        }
        #endregion
        /// <summary>
        /// 提交审批
        /// </summary>
        /// <param name="sedoId">单据id</param>
        public abstract Task<bool> CommitApprovalAsync(long sedoId, AlertApprovalPage alertPage);
    }

    /// <summary>
    /// A source-neutral filter that each subclass maps to its own API request; the arrays may be
    /// null.
    /// </summary>
    public class PriceQueryCondition
    {
        public BillStatusEnum[] Status { set; get; }
        public PriceApprovalStatus[] ApproveStatus { set; get; }
        public string SearchText { set; get; }
    }
}
