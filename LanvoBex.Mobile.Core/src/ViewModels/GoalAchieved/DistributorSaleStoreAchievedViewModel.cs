/*
 * Shows paged terminal sale volume per store from ISaleVolumeService, scoped to the subsidiary
 * name given to Init and filtered by the month in QueryParam and a customer-name search. Init,
 * SearchCommand and setting QueryParam each call RefreshAsync. Every page request rebuilds its
 * condition from _queryParam, SearchText and SubsidiaryName. Init should run before a refresh from
 * the QueryParam setter or SearchCommand, because until then SubsidiaryName is null and the
 * subsidiary does not narrow the query. Tapping a store opens its product-line page with the same
 * store, subsidiary and month.
 */
using System;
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
    public class DistributorSaleStoreAchievedViewModel : BaseListPagingViewModel<SaleStoreResultDto>
    {
        private bool _isFilterOpen;
        private AlreadyVisitFilterParam _queryParam;
        private ISaleVolumeService _saleVolumeService;

        public DistributorSaleStoreAchievedViewModel()
        {
            _saleVolumeService = GetService<ISaleVolumeService>();
        }

        public ICommand SearchCommand => new Command(()=>
        {
            RefreshAsync();
        });

        public ICommand ItemClickCommand => new Command<SaleStoreResultDto>(async item =>
        {
            // Passes the current month on, so the product-line page opens filtered to the same
            // month; it is null when no filter is set.
            await NavigationHelper.PushPageAsync<ProductLineSaleStoreAchievedPage>(new ProductLineSaleStoreAchievedPage(item.MCustName, item.SubsidiaryName, QueryParam?.SelectDate), sourceMethod: nameof(ItemClickCommand));
        });
        public AlreadyVisitFilterParam QueryParam
        {
            get => _queryParam;
            set
            {
                // The value is stored before the refresh so the next page request reads the new
                // month.
                _queryParam = value;
                RefreshAsync();
            }
        }

        /// <summary>
        /// Only Init sets it, so the subsidiary stays the same across later filter and search
        /// refreshes.
        /// </summary>
        private string SubsidiaryName { get; set; }

        public string SearchText { get; set; }

        public bool IsFilterOpen 
        { 
            get => _isFilterOpen;
            set => SetProperty(ref _isFilterOpen, value);
        }

        /// <summary>
        /// The backing field is assigned directly rather than through QueryParam, which avoids a
        /// second refresh; only the one RefreshAsync below runs.
        /// </summary>
        public void Init(string subsidiaryName, DateTime? selectedDate)
        {
            // With no date, any earlier QueryParam stays as it was.
            if (selectedDate.HasValue)
            {
                // Any earlier QueryParam is replaced by a new object with only SelectDate set.
                _queryParam = new AlreadyVisitFilterParam()
                {
                    SelectDate = selectedDate
                };
            }

            SubsidiaryName = subsidiaryName;
            RefreshAsync();
        }

        protected override async Task<List<SaleStoreResultDto>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = default)
        {
            var result = await _saleVolumeService.QueryTerminalSaleVolumeAsync(GenerateQueryCondition(), new QueryPageParams()
            {
                PageNum = pageNumber,
                PageSize = PageSize
            }, cancellationToken).ContinueWith(task => task.Result.Items);

            return result;
        }

        private SaleStoreQueryCondition GenerateQueryCondition()
        {
            // SyncDate comes from the backing field and is null when no filter or date has been
            // set.
            return new SaleStoreQueryCondition()
            {
                SyncDate = _queryParam?.SelectDate,
                MCustName = SearchText,
                SubsidiaryName = SubsidiaryName
            };
        }
    }
}
