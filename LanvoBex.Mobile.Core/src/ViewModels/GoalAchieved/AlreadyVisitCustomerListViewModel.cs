/*
 * Loads pages of visited customers for one customer type, filtered by an optional month and a
 * search text. Init resolves the customer service and stores the type before the first refresh.
 * The paging base class then calls LoadDataAsync for each page, and each call builds a fresh query
 * condition from the current filter state. Setting QueryParam or running SearchCommand starts a
 * refresh so that the list follows the new filter.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Data.Models.GoalAchieved;
using LanvoBex.Mobile.Data.Request.GoalAchieved;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.GoalAchieved
{
    public class AlreadyVisitCustomerListViewModel : BaseListPagingViewModel<AlreadyVisitCustomerItemDto>
    {
        private ICustomerService _customerService;
        private AlreadyVisitFilterParam _queryParam;
        private bool _isFilterOpen;

        public AlreadyVisitFilterParam QueryParam
        {
            get => _queryParam;
            set
            {
                _queryParam = value;
                RefreshAsync();
            }
        }

        /// <summary>
        /// Has no change notification, so a new value takes effect only on the next refresh, such
        /// as the one SearchCommand starts.
        /// </summary>
        public string SearchText { get; set; }

        public bool IsFilterOpen
        {
            get => _isFilterOpen;
            set => SetProperty(ref _isFilterOpen, value);
        }

        private long CustomerTypeId { get; set; }

        public ICommand SearchCommand => new Command (() =>
        {
            RefreshAsync();
        });

        /// <summary>
        /// Must run before any refresh, because LoadDataAsync calls the service stored here.
        /// </summary>
        public void Init(long customerTypeId)
        {
            _customerService = GetService<ICustomerService>();
            CustomerTypeId = customerTypeId;
            RefreshAsync();
        }

        protected override async Task<List<AlreadyVisitCustomerItemDto>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = default)
        {
            // The continuation keeps only the Items of the paged result. Reading task.Result there
            // rethrows a failed or cancelled query as an AggregateException.
            var result = await _customerService.QueryAchievedAlreadyVisitListAsync(GenerateQueryCondition(), new QueryPageParams()
            {
                PageNum = pageNumber,
                PageSize = PageSize
            }, cancellationToken).ContinueWith(task => task.Result.Items);

            return result;
        }

        private AlreadyVisitCustomerQueryCondition GenerateQueryCondition()
        {
            return new AlreadyVisitCustomerQueryCondition()
            {
                YearMonth = QueryParam?.SelectDate,
                CustCodeName = SearchText,
                CustTypeId = CustomerTypeId
            };
        }
    }
}
