/*
 * Lists a customer's consumption records, grouped by category, one page at a time and filtered by
 * the search text. Init sets the customer id and loads the first page, and SearchCommand reloads
 * using the current SearchText. LoadDataAsync wraps each returned group in a
 * ConsumptionSummaryItemModel. A group that continues from the previous page is folded into the
 * group already shown, and the number of records folded is kept in _mergedRecordCount so that
 * HasMore counts records rather than groups. Tapping a record opens its edit page.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.KeyAccount;
using LanvoBex.Mobile.Data.Models.KeyAccount.Consumption;
using LanvoBex.Mobile.Data.Request.Kv.Consumption;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.KeyAccount
{
    public class ConsumptionSummaryViewModel : BaseListPagingViewModel<ConsumptionSummaryItemModel>
    {
        private long _customerId;
        private string _searchText;
        private IKaService _kaService;
        /// <summary>
        /// Number of records the latest load moved into the last group of the previous page. It is
        /// reset on each load and read by HasMore.
        /// </summary>
        private int _mergedRecordCount;

        public ConsumptionSummaryViewModel()
        {
            _kaService = GetService<IKaService>();
        }

        public string SearchText
        {
            get { return _searchText; }
            set { SetProperty(ref _searchText, value); }
        }

        public ICommand SearchCommand => new Command(() =>
        {
            RefreshAsync();
        });

        public ICommand AddConsumptionCommand => new Command(async () =>
        {
            // Opens the category list in add mode (true), where a tapped category leads to the
            // fill-in page.
            await NavigationHelper.PushPageAsync(new CategoryListPage(_customerId, true));
        });

        public ICommand ItemClickCommand => new Command<ItemTappedEventArgs>(async arg =>
        {
            if (arg.Item is ConsumptionInfoDto consumptionSummary)
            {
                // Only a record (ConsumptionInfoDto) opens the fill-in page. RefreshAsync is
                // passed in so that page can reload this list.
                await NavigationHelper.PushPageAsync(new FillinConsumptionPage(_customerId,consumptionSummary,()=> RefreshAsync(),consumptionSummary.CategoryId,consumptionSummary.CategoryName));
            }
        });

        protected override async Task<List<ConsumptionSummaryItemModel>> LoadDataAsync(int pageNumber,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            var consumptionSummaries = await _kaService.QueryConsumptionSummaryAsync(GenerateQueryCondition(),
                new QueryPageParams {PageNum = pageNumber, PageSize = PageSize}, default(CancellationToken)).ContinueWith(
                taskResult =>
                {
                    // If the query failed, reading Result rethrows the error wrapped in an
                    // AggregateException.
                    var consumptionGroupsInfo = taskResult.Result;
                    _mergedRecordCount = 0;
                    // A category group can span two pages. When the first group on this page
                    // matches the last group already shown, its records are appended to that group
                    // (on the main thread, as they show in it while it is open) and it is dropped,
                    // so no duplicate header appears.
                    if (pageNumber > 1)
                    {
                        // ItemsSource holds the groups already shown. Its last group is compared
                        // with the first new group by category name, with case-sensitive
                        // string.Equals.
                        var last = ItemsSource.LastOrDefault();
                        var groupInfo = consumptionGroupsInfo.FirstOrDefault();
                        if (last != null && groupInfo != null && string.Equals(last.CategoryName, groupInfo.CategoryName))
                        {
                            Device.BeginInvokeOnMainThread(() => last.IncreaseChildren(groupInfo.KaCompetitiveSurveyListDtos));
                            // The count is taken here rather than inside the main-thread action,
                            // and a null record list counts as 0.
                            _mergedRecordCount = groupInfo.KaCompetitiveSurveyListDtos?.Count ?? 0;
                            consumptionGroupsInfo.Remove(groupInfo);
                        }
                    }

                    var consumptionSummaryItemModels = consumptionGroupsInfo
                        .Select<ConsumptionGroupInfoDto, ConsumptionSummaryItemModel>(r => new ConsumptionSummaryItemModel(r))
                        .ToList();
                    return consumptionSummaryItemModels;
                });
            return consumptionSummaries;
        }

        /// <summary>
        /// SearchText is sent as Name unchanged, so a null or empty text goes to the query as it
        /// is.
        /// </summary>
        private ConsumptionSummaryQueryCondition GenerateQueryCondition() => new ConsumptionSummaryQueryCondition
        {
            CustId = _customerId,
            Name = SearchText
        };

        /// <summary>
        /// Adds the records merged into the earlier group to the records in the new groups and
        /// compares the total with PageSize. For example, with PageSize 20, 5 merged records plus
        /// 15 in new groups gives 20, so another page is requested. A total of 19 ends paging.
        /// </summary>
        protected override bool HasMore(IEnumerable<ConsumptionSummaryItemModel> result)
        {
            var count = _mergedRecordCount;
            foreach (var item in result)
            {
                if(item.Group.KaCompetitiveSurveyListDtos!=null)
                {
                    count += item.Group.KaCompetitiveSurveyListDtos.Count;
                }
            }

            return count >= PageSize;
        }

        public void Init(long customerId)
        {
            // The customer id must be set before the load, because GenerateQueryCondition reads
            // it.
            _customerId = customerId;
            RefreshAsync();
        }
    }
}
