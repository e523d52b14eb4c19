/*
 * Shows a paged list of achieved customer-type items from ICustomerService, filtered by the
 * customer type Ids and month held in QueryParam and by a name search. Init, SearchCommand and
 * setting QueryParam each call RefreshAsync from the paging base class. LoadDataAsync builds a new
 * condition for every page request, so the latest QueryParam and SearchText are used. Tapping an
 * item opens the visited-customer page for its customer type.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.GloalAchieved;
using LanvoBex.Mobile.Data.Models.GoalAchieved;
using LanvoBex.Mobile.Data.Request.GoalAchieved;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.GoalAchieved
{
    public class CustomerTerminalAchievedViewModel : BaseListPagingViewModel<CustomerAchievedItemDto>
    {
        private ICustomerService _customerService;
        private FilterQueryParam _queryParam;
        private bool _isFilterOpen;

        public CustomerTerminalAchievedViewModel()
        {
            _customerService = GetService<ICustomerService>();
        }

        public bool IsFilterOpen
        {
            get => _isFilterOpen;
            set => SetProperty(ref _isFilterOpen, value);
        }

        public FilterQueryParam QueryParam
        {
            get => _queryParam;
            set
            {
                // The value is stored before the refresh so the new query sees it; assigning the
                // same object again still refreshes.
                _queryParam = value;
                RefreshAsync();
            }
        }

        /// <summary>
        /// It raises no change notification and affects results only at the next refresh, such as
        /// one started by SearchCommand.
        /// </summary>
        public string SearchText { get; set; }

        public ICommand SearchCommand => new Command(() =>
        {
            RefreshAsync();
        });

        public ICommand ItemClickCommand => new Command<CustomerAchievedItemDto>(async (CustomerAchievedItemDto item) =>
        {
            // Opens the visited-customer list for this customer type; a null CustTypeId is passed
            // as 0.
            await NavigationHelper.PushPageAsync<AlreadyVisitedCustomerPage>(new AlreadyVisitedCustomerPage(item.CustTypeId ?? 0), sourceMethod: nameof(ItemClickCommand));
        });

        public void Init()
        {
            RefreshAsync();
        }

        /// <summary>
        /// Each page holds PageSize items; pageNumber comes from the paging base class, and only
        /// Items of the response are returned.
        /// </summary>
        protected override async Task<List<CustomerAchievedItemDto>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = default)
        {
            var result = await _customerService.QueryCustomerAchievedListAsync(GenerateQueryCondition(), new QueryPageParams() { 
                PageNum = pageNumber,
                PageSize = PageSize
            }, cancellationToken).ContinueWith(task => task.Result.Items);

            return result;
        }

        private CustomerAchievedQueryCondition GenerateQueryCondition()
        {
            // With no QueryParam, CustTypeIds and YearMonth are both null and only the name search
            // narrows the list.
            return new CustomerAchievedQueryCondition()
            {
               CustTypeIds = QueryParam?.CustomerTypeIds,
               YearMonth = QueryParam?.SelectDate,
               CustTypeName = SearchText
            };
        }
    }
}
