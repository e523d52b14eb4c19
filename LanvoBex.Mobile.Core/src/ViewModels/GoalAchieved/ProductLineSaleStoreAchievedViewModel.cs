/*
 * Paged sales-volume list per product line, narrowed to a distributor and a subsidiary and
 * optionally to a sync date. Init sets those values before the first RefreshAsync. After that,
 * SearchCommand or assigning QueryParam reloads the list. Every page request rebuilds the query
 * from the current fields, so a changed SearchText takes effect on the next refresh.
 */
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
    internal class ProductLineSaleStoreAchievedViewModel : BaseListPagingViewModel<SaleStoreResultDto>
    {
        bool _isFilterOpen;
        AlreadyVisitFilterParam? _queryParam;

        ISaleVolumeService _saleVolumeService;
        public ProductLineSaleStoreAchievedViewModel()
        {

            _saleVolumeService = GetService<ISaleVolumeService>();
        }

        public ICommand SearchCommand => new Command(
            () =>
            {
                RefreshAsync();
            })
        ;

        public AlreadyVisitFilterParam? QueryParam
        {
            get => _queryParam;
            set
            {
                // Setting the filter always reloads, even when the value is the same, and raises
                // no property change.
                _queryParam = value;
                RefreshAsync();
            }
        }
        public string SearchText { get; set; }

        public string DistributorName { get; set; }

        public string SubsidiaryName { get; set; }

        public bool IsFilterOpen
        {
            get => _isFilterOpen;
            set => SetProperty(ref _isFilterOpen, value);
        }

        public void Init(string distributorName,string subsidiaryName, DateTime? selectedDate)
        {
            // Writes the field rather than QueryParam, so Init triggers one refresh instead of
            // two. With no date, any earlier filter stays in place.
            if (selectedDate != null)
            {
                _queryParam = new AlreadyVisitFilterParam
                {
                    SelectDate = selectedDate
                };
            }
            DistributorName = distributorName;
            SubsidiaryName = subsidiaryName;
            RefreshAsync();
        }

        protected override async Task<List<SaleStoreResultDto>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = default)
        {
            var pageInfo = await _saleVolumeService.QueryProductLineSaleVolumeAsync(GenerateQueryCondition(), new QueryPageParams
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
                ProdlineName = SearchText,
                SubsidiaryName = SubsidiaryName,
                MCustName = DistributorName

            };
        }
    }
}
