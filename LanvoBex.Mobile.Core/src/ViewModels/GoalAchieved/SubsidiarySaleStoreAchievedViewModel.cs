/*
 * Paged sales-volume list per subsidiary, searched by subsidiary name and optionally limited to a
 * sync date. It loads as soon as it is constructed, and it reloads on SearchCommand or on any
 * QueryParam assignment. Tapping a row opens the distributor-level page for that subsidiary,
 * passing the current date filter.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.GloalAchieved;
using LanvoBex.Mobile.Data.Models.GoalAchieved;
using LanvoBex.Mobile.Data.Request.GoalAchieved;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.ViewModels.GoalAchieved
{
    public class SubsidiarySaleStoreAchievedViewModel : BaseListPagingViewModel<SaleStoreResultDto>
    {
        bool _isFilterOpen;
        AlreadyVisitFilterParam? _queryParam;

        ISaleVolumeService _saleVolumeService;
        public SubsidiarySaleStoreAchievedViewModel()
        {

            _saleVolumeService = GetService<ISaleVolumeService>();

            // Loads immediately, because nothing has to be set before the first query.
            RefreshAsync();
        }

        public AlreadyVisitFilterParam? QueryParam
        {
            get => _queryParam;
            set
            {
                _queryParam = value;
                RefreshAsync();
            }
        }
        public string SearchText { get; set; }

        public bool IsFilterOpen
        {
            get => _isFilterOpen;
            set => SetProperty(ref _isFilterOpen, value);
        }

        public ICommand SearchCommand => new Command(
        () =>
        {
            RefreshAsync();
        })
        ;

        public ICommand ItemClickCommand => new Command<SaleStoreResultDto>(async (item) =>
        {
            // The date passed on is the current filter's date, or null when no filter is set.
            await NavigationHelper.PushPageAsync(new DistributorSaleStoreAchievedPage(item.SubsidiaryName, QueryParam?.SelectDate));
        });

        protected override async Task<List<SaleStoreResultDto>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = default)
        {
            var pageInfo = await _saleVolumeService.QuerySubsidiarySaleVolumeAsync(GenerateQueryCondition(), new QueryPageParams
            {
                PageNum = pageNumber,
                PageSize = PageSize
            }, cancellationToken);

            return pageInfo.Items;
        }

        private SaleStoreQueryCondition GenerateQueryCondition()
        {
            return new SaleStoreQueryCondition
            {
                SyncDate = _queryParam?.SelectDate,
                SubsidiaryName = SearchText

            };
        }
    }
}
