/*
 * Drives a price-approval screen with three tabs (pending, completed and avoid), each with its own
 * keyword, loading flag, refresh flag, item collection and cancellation source, all keyed by the
 * TAB_ constants. Tab commands load a tab lazily the first time it is shown. Each Load command
 * either starts a fresh search at page 1, cancelling that tab's previous search, or appends the
 * next page when the list's last row becomes visible. All three loads share LoadDataAsync, which
 * queries the order API with a per-tab status filter and hands the mapped rows back to the tab's
 * collection. Approve and reject open a dialog whose commit posts the decision and then reloads
 * whichever tab is current.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.CommunityToolkit.UI.Views;
using System.Windows.Input;
using Xamarin.Forms;
using System.Linq;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.Bills.SedoOrder;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.Bills.SalesPriceApproval;
using LanvoBex.Mobile.Data.Request.PersonOrder;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Core.Controls;
using PriceApprovalStatus = LanvoBex.Mobile.Data.Enums.PriceApprovalStatus;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder
{
    public class PriceAuditListViewModel : ViewModelBase
    {
        private readonly ISedoOrderApi _api = RequestApiManager.Current.GetApiClient<ISedoOrderApi>();
        /// <summary>
        /// Holds one token source per tab key. CancelSearch replaces the entry on every fresh
        /// search, and page loads reuse whatever source is stored, so starting a new search also
        /// cancels page requests still running from the old one.
        /// </summary>
        private readonly Dictionary<string, CancellationTokenSource> _searchCancellations = [];
        private const string TAB_PENDING = "pending";
        private const string TAB_COMPLETED = "completed";
        private const string TAB_AVOID = "avoid";
        private int _tabIndex;
        private string _pendingKeyword;
        private string _completedKeyword;
        private string _avoidKeyword;
        private bool _isRefreshingPendingItems;
        private bool _isRefreshingCompletedItems;
        private bool _isRefreshingAvoidItems;

        /// <summary>
        /// Backs the three IsLoading properties and is prefilled for every tab key, so their
        /// getters can read by key from construction on.
        /// </summary>
        private readonly Dictionary<string, bool> _busyIndicator = new()
        {
            [TAB_PENDING] = false,
            [TAB_COMPLETED] = false,
            [TAB_AVOID] = false
        };

        public int TabIndex
        {
            get => _tabIndex;
            set => SetProperty(ref _tabIndex, value);
        }
        public Action backAction { get; set; }
        /// <summary>
        /// Like every command here, this property builds a new Command on each read. A string
        /// argument is parsed with int.Parse, so a non-numeric string throws; an int is used as is,
        /// and any other argument keeps the current tab. TabChangedCommand fires only when the
        /// index actually changes: tapping "1" while on tab 0 sends OldPosition 0 and NewPosition
        /// 1.
        /// </summary>
        public ICommand ChangeTabCommand => new Command(args =>
        {
            var lastTabIndex = TabIndex;
            TabIndex = args switch
            {
                string s => int.Parse(s),
                int i => i,
                _ => TabIndex
            };

            if (lastTabIndex != TabIndex)
            {
                TabChangedCommand.Execute(new TabSelectionChangedEventArgs
                {
                    NewPosition = TabIndex,
                    OldPosition = lastTabIndex
                });
            }
        });

        /// <summary>
        /// Loads a tab only while its list is empty, so the first visit fetches page 1 and later
        /// visits keep the existing rows until a refresh. Positions other than 0 to 2 do nothing.
        /// </summary>
        public ICommand TabChangedCommand => new Command<TabSelectionChangedEventArgs>(args =>
        {
            switch (args.NewPosition)
            {
                case 0:
                    if (PendingItems.Count == 0)
                    {
                        LoadPendingItemsCommand.Execute(null);
                    }
                    break;
                case 1:
                    if (CompletedItems.Count == 0)
                    {
                        LoadCompletedItemsCommand.Execute(null);
                    }
                    break;
                case 2:
                    if (AvoidItems.Count == 0)
                    {
                        LoadAvoidItemsCommand.Execute(null);
                    }
                    break;
            }
        });


        /// <summary>
        /// Also guards load-more: while it is true, scrolling to the last row is ignored, so the
        /// same page is not requested twice.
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

        /// <summary>
        /// Sent as CustCodeOrName on the pending tab's next page-1 load; setting it does not reload
        /// anything by itself.
        /// </summary>
        public string PendingKeyword
        {
            get => _pendingKeyword;
            set => SetProperty(ref _pendingKeyword, value);
        }

        public string CompletedKeyword
        {
            get => _completedKeyword;
            set => SetProperty(ref _completedKeyword, value);
        }

        public string AvoidKeyword
        {
            get => _avoidKeyword;
            set => SetProperty(ref _avoidKeyword, value);
        }

        /// <summary>
        /// Bound to the pending list's pull-to-refresh state. RefreshPendingItemsCommand clears it
        /// at once, and progress is then reported through IsLoadingPendingItems.
        /// </summary>
        public bool IsRefreshingPendingItems
        {
            get => _isRefreshingPendingItems;
            set => SetProperty(ref _isRefreshingPendingItems, value);
        }

        public bool IsRefreshingCompletedItems
        {
            get => _isRefreshingCompletedItems;
            set => SetProperty(ref _isRefreshingCompletedItems, value);
        }

        public bool IsRefreshingAvoidItems
        {
            get => _isRefreshingAvoidItems;
            set => SetProperty(ref _isRefreshingAvoidItems, value);
        }

        /// <summary>
        /// Page-1 loads clear and refill these collections and load-more appends to them. Their
        /// counts decide both the lazy load on tab change and the next page number.
        /// </summary>
        public ObservableRangeCollection<PriceAuditItemModel> PendingItems { get; } = [];

        public ObservableRangeCollection<PriceAuditItemModel> CompletedItems { get; } = [];

        public ObservableRangeCollection<PriceAuditItemModel> AvoidItems { get; } = [];


        /// <summary>
        /// Runs the caller-supplied backAction before the base class's back handling, so whoever
        /// opens this page has to set backAction first.
        /// </summary>
        public override ICommand BackCommand => new Command(() =>
        {
            backAction();
            OnBackClick();
        });

        /// <summary>
        /// Calls the load command with a null argument, which is what makes it a fresh search from
        /// page 1.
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
        /// Cancels the tab's current source unless it is already cancelled, then stores a new one,
        /// so the request about to start gets a live token.
        /// </summary>
        private void CancelSearch(string state)
        {
            if (_searchCancellations.TryGetValue(state, out var cts))
            {
                if (!cts.IsCancellationRequested)
                    cts.Cancel();
            }
            _searchCancellations[state] = new CancellationTokenSource();
        }

        /// <summary>
        /// A null argument means a fresh search: it cancels the previous pending-tab search and
        /// asks for page 1. An ItemVisibilityEventArgs means a row scrolled into view. Only the
        /// last row (index Count - 1) triggers a next-page load, and only when no load is running.
        /// </summary>
        public ICommand LoadPendingItemsCommand => new AsyncCommand<object>(async args =>
        {
            var condition = new SedoOrderQueryCondition
            {
                CustCodeOrName = PendingKeyword,
                StatusIds = [(long)SedoOrderStatus.Pending],
                PriceApprovalStatusIds = [(int)PriceApprovalStatus.Pending],
            };
            // The page size of 10 has to match the divisor in GetNextPageNumber, or the computed
            // page numbers drift.
            var paginate = new QueryPageParams() { PageSize = 10 };

            if (args != null)
            {
                if (args is ItemVisibilityEventArgs loadMoreListItems)
                {
                    if (loadMoreListItems.ItemIndex < PendingItems.Count - 1) return;
                    if (IsLoadingPendingItems) return;
                    paginate.PageNum = GetNextPageNumber(PendingItems.Count);
                }
            }
            else
            {
                CancelSearch(TAB_PENDING);
                paginate.PageNum = 1;
            }

            IsLoadingPendingItems = true;
            // The token is read after CancelSearch, so a fresh search uses the new source, while
            // load-more uses the source stored by the last fresh search.
            await LoadDataAsync(
                condition,
                paginate,
                models =>
                {
                    // Clearing happens inside the callback, so the old rows stay on screen until
                    // the new first page arrives.
                    if (paginate.PageNum == 1)
                    {
                        PendingItems.Clear();
                    }
                    PendingItems.AddRange(models);
                },
                _searchCancellations[TAB_PENDING].Token);
            IsLoadingPendingItems = false;
        });

        /// <summary>
        /// Same flow as the pending load; this tab asks for orders whose price approval is approved
        /// or rejected.
        /// </summary>
        public ICommand LoadCompletedItemsCommand => new AsyncCommand<object>(async args =>
        {
            var condition = new SedoOrderQueryCondition
            {
                CustCodeOrName = CompletedKeyword,
                StatusIds = [(long)SedoOrderStatus.Pending],
                PriceApprovalStatusIds = [(int)PriceApprovalStatus.Approved, (int)PriceApprovalStatus.Rejected],
            };
            var paginate = new QueryPageParams() { PageSize = 10 };

            if (args != null)
            {
                if (args is ItemVisibilityEventArgs loadMoreListItems)
                {
                    if (loadMoreListItems.ItemIndex < CompletedItems.Count - 1) return;
                    if (IsLoadingCompletedItems) return;
                    paginate.PageNum = GetNextPageNumber(CompletedItems.Count);
                }
            }
            else
            {
                CancelSearch(TAB_COMPLETED);
                paginate.PageNum = 1;
            }

            IsLoadingCompletedItems = true;
            await LoadDataAsync(
                condition,
                paginate,
                models =>
                {
                    if (paginate.PageNum == 1)
                    {
                        CompletedItems.Clear();
                    }
                    CompletedItems.AddRange(models);
                },
                _searchCancellations[TAB_COMPLETED].Token);
            IsLoadingCompletedItems = false;
        });

        /// <summary>
        /// Same flow again, but it filters on the order-approved status with any of the three
        /// price-approval states.
        /// </summary>
        public ICommand LoadAvoidItemsCommand => new AsyncCommand<object>(async args =>
        {
            var condition = new SedoOrderQueryCondition
            {
                CustCodeOrName = AvoidKeyword,
                StatusIds = [(long)SedoOrderStatus.OrderApproved],
                PriceApprovalStatusIds = [(int)PriceApprovalStatus.Pending, (int)PriceApprovalStatus.Approved, (int)PriceApprovalStatus.Rejected],
            };
            var paginate = new QueryPageParams() { PageSize = 10 };

            if (args != null)
            {
                if (args is ItemVisibilityEventArgs loadMoreListItems)
                {
                    if (loadMoreListItems.ItemIndex < AvoidItems.Count - 1) return;
                    if (IsLoadingAvoidItems) return;
                    paginate.PageNum = GetNextPageNumber(AvoidItems.Count);
                }
            }
            else
            {
                CancelSearch(TAB_AVOID);
                paginate.PageNum = 1;
            }

            IsLoadingAvoidItems = true;
            await LoadDataAsync(
                condition,
                paginate,
                models =>
                {
                    if (paginate.PageNum == 1)
                    {
                        AvoidItems.Clear();
                    }
                    // Every row in this tab gets Status 0 before it is added, whatever the server
                    // returned.
                    models.ForEach(model =>
                    {
                        model.Status = 0;
                    });
                    AvoidItems.AddRange(models);
                },
                _searchCancellations[TAB_AVOID].Token);
            IsLoadingAvoidItems = false;
        });

        /// <summary>
        /// Runs the query inside Proxy.GuardAsync. The response is unwrapped by
        /// ApiResponseHelper.HandleResponse, each entry is wrapped in a PriceAuditItemModel, and
        /// the list goes to resultAction, which decides whether to replace or append.
        /// </summary>
        private async Task LoadDataAsync(SedoOrderQueryCondition condition, QueryPageParams paginate, Action<List<PriceAuditItemModel>> resultAction, CancellationToken cancellationToken = default)
        {
            await Proxy.GuardAsync(async () =>
            {
                var res = await _api.GetApprovalListAsync(condition, paginate, cancellationToken);
                var models = ApiResponseHelper.HandleResponse(res).Select(t => new PriceAuditItemModel(t)).ToList();
                resultAction(models);
            });
        }

        /// <summary>
        /// Turns the current row count into the page after the last one loaded, computed as the
        /// ceiling of count / 10 plus one. For example, 10 rows give (10 + 9) / 10 + 1 = 2, 20 rows
        /// give 3, and 0 rows give 1.
        /// </summary>
        private static int GetNextPageNumber(int count)
        {
            return (count + 9) / 10 + 1;
        }

        /// <summary>
        /// Declared async void, so callers cannot await it. The busy overlay is shown before the
        /// request and hidden on both the success path and the error path.
        /// </summary>
        private async void CommitApprovalAsync(long sedoId, AlertApprovalPage alertPage)
        {
            DialogService.ShowLoading(null);
            await Proxy.GuardAsync(async () =>
            {
                var res = await _api.SubmitPriceApproval(new ApprovalSubmitCondition
                {
                    SedoId = sedoId,
                    Content = alertPage.EditContent,
                    ActionResult = (int)alertPage.ApprovalType
                });
                var finished = ApiResponseHelper.HandleResponse(res);
                DialogService.HideLoading();
                // On success the current tab, chosen by TabIndex, is reloaded from page 1 so the
                // decided order's new state shows; any other index reloads nothing.
                if (finished)
                {
                    await DialogService.AlertAsync("提交成功");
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
                        default:
                            break;
                    }
                }
                // The dialog closes after the request whether or not HandleResponse reported
                // success; it stays open only when the error path runs.
                await alertPage.HideAsync();
            }, async exception =>
            {
                DialogService.HideLoading();
                DialogService.Toast(exception.GetPromptMessage());
                await Task.CompletedTask;
            });
        }

        public ICommand ShowMoreProductCommand => new AsyncCommand<PriceAuditItemModel>(async model =>
        {
            await NavigationHelper.PushPopupAsync(new PriceAuditDetailPage(model));
        });

        public ICommand ShowCustomerInfoCommand => new AsyncCommand<long>(async custId =>
        {
            var popPage = new StoreInfoPopPage(custId);
            await popPage.ShowAsync();
        });

        public ICommand ShowApprovalProcessInfoCommand => new AsyncCommand<long>(async id =>
        {
            var alert = new PriceApprovalProcessAlertPage(id);
            await alert.ShowAsync();
        });

        /// <summary>
        /// The dialog's choice type is fixed to Agree here and becomes ActionResult in the
        /// submitted request. An empty reason is accepted.
        /// </summary>
        public ICommand ShowApproveCommand => new AsyncCommand<long>(async id =>
        {
            var submitAlert = new AlertApprovalPage(
                title: "审批意见",
                message: "原因",
                ApprovalAlertType.Agree
            );
            submitAlert.CommitCallback = () => CommitApprovalAsync(id, submitAlert);
            await submitAlert.ShowAsync();
        });

        public ICommand ShowRejectCommand => new AsyncCommand<long>(async id =>
        {
            var submitAlert = new AlertApprovalPage(
                title: "审批意见",
                message: "原因",
                ApprovalAlertType.Refused
            );
            // Reject requires a reason: when EditContent is empty, a toast asks for one and the
            // dialog stays open, so the user can type it and commit again.
            submitAlert.CommitCallback = () =>
            {
                if (string.IsNullOrEmpty(submitAlert.EditContent))
                {
                    DialogService.Toast("请填写原因");
                }
                else
                {
                    CommitApprovalAsync(id, submitAlert);
                }
            };
            await submitAlert.ShowAsync();
        });
    }
}
