/*
 * Searches approvers by text and tracks which ones are ticked. One shared list of selected user
 * ids is handed to every `ApproverModel`, and ticking a row adds its id to that list or removes
 * it. Every user returned by any query is remembered by id, so `SelectedApprovers` can still
 * resolve ids whose rows a later search has hidden. Each change to `SearchText` starts a new query
 * and cancels the previous one. `Init` seeds the selected ids and runs the first query.
 */
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores.Entity;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder.PriceApproval
{
    public class SelectApproverViewModel : ViewModelBase
    {
        private readonly ISedoOrderService _sedoOrderService;
        private string _searchText;
        /// <summary>
        /// The one list instance that every `ApproverModel` mutates when its selection changes.
        /// </summary>
        private List<long> _alreadySelectedIds = new List<long>();
        private CancellationTokenSource _queryCancellationTokenSource;
        /// <summary>
        /// Grows across queries and is never cleared, so earlier search results remain resolvable.
        /// </summary>
        private readonly Dictionary<long, SsoUserEntity> _knownApprovers = new Dictionary<long, SsoUserEntity>();

        public ObservableRangeCollection<ApproverModel> ItemsSource { get; } = new ObservableRangeCollection<ApproverModel>();

        public SelectApproverViewModel()
        {
            _sedoOrderService = GetService<ISedoOrderService>();
        }

        /// <summary>
        /// Returns the live shared list, not a copy. `SelectedApprovers` maps its ids through
        /// `_knownApprovers` and skips ids never seen in a result.
        /// </summary>
        public List<long> AlreadySelectedIds => _alreadySelectedIds;

        /// <summary>
        /// 选中的审批人
        /// </summary>
        public List<SsoUserEntity> SelectedApprovers => AlreadySelectedIds != null
            ? AlreadySelectedIds.Where(id => _knownApprovers.ContainsKey(id)).Select(id => _knownApprovers[id]).ToList()
            : null;

        public string SearchText
        {
            get => _searchText;
            set
            {
                _searchText = value;
                // Every text change starts a query; reading `QueryCommand` builds a new
                // `AsyncCommand` each time.
                QueryCommand?.Execute(null);
            }
        }

        public ICommand QueryCommand => new AsyncCommand(QueryAsync);

        private async Task QueryAsync()
        {
            // Cancels the query still in flight so that older searches give way to the newest one.
            if (_queryCancellationTokenSource != null
                && !_queryCancellationTokenSource.IsCancellationRequested)
            {
                _queryCancellationTokenSource.Cancel();
            }
            _queryCancellationTokenSource = new CancellationTokenSource();
            var token = _queryCancellationTokenSource.Token;

            // The token goes to both the service call and the continuation. Each user becomes a
            // row whose tick comes from the shared id list, so earlier choices survive a new
            // search.
            var approvers = await _sedoOrderService.GetAuditUsersAsync(_searchText, _queryCancellationTokenSource.Token)
                .ContinueWith(task =>
                {
                    var users = task.Result;
                    return users?.Select(user => new ApproverModel(user, ref _alreadySelectedIds)).ToList();
                }, _queryCancellationTokenSource.Token, TaskContinuationOptions.AttachedToParent | TaskContinuationOptions.ExecuteSynchronously,
                    TaskScheduler.Default).IgnoreExceptionAsync();

            // The rows are cleared even when no list came back, leaving the view empty.
            ItemsSource.Clear();

            if (approvers != null) ItemsSource.AddRange(approvers);
            // Later results overwrite earlier entries for the same user id.
            if (approvers != null) foreach (var approver in approvers) _knownApprovers[approver.UserId] = approver.Approver;
        }

        /// <summary>
        /// Appends to the existing ids. The query is not awaited, so `Init` returns before any rows
        /// arrive.
        /// </summary>
        public void Init(List<long> selectedUserIds)
        {
            _alreadySelectedIds.AddRange(selectedUserIds);
            QueryAsync();
        }
    }

    public class ApproverModel : NotificationObject
    {
        private bool _isSelected;
        private List<long> _selectedIds;

        public long UserId { get; }

        public string Name { get; }

        public SsoUserEntity Approver { get; }

        /// <summary>
        /// The list is kept by reference, so this row reads and writes the same list as the view
        /// model and every other row.
        /// </summary>
        internal ApproverModel([NotNull] SsoUserEntity approver, ref List<long> selectIds)
        {
            UserId = approver.Id;
            Name = approver.Name;
            Approver = approver;

            _selectedIds = selectIds;
            // With no list the row starts unticked.
            if (selectIds != null) _isSelected = selectIds.Contains(UserId);
        }

        public ICommand SwitchClickCommand => new Command(() =>
        {
            IsSelected = !IsSelected;
        });

        /// <summary>
        /// Only `SwitchClickCommand` sets this. The `Contains` checks keep each id in the shared
        /// list at most once.
        /// </summary>
        public bool IsSelected
        {
            get => _isSelected;
            private set
            {
                SetProperty(ref _isSelected, value);
                if (_selectedIds != null)
                {
                    if (_isSelected)
                    {
                        if (!_selectedIds.Contains(UserId)) _selectedIds.Add(UserId);
                    }
                    else
                    {
                        if (_selectedIds.Contains(UserId)) _selectedIds.Remove(UserId);
                    }
                }
            }
        }
    }
}
