/*
 * Pages competitor manufacturers from the customer service into list rows and keeps the fetched
 * DTOs so a row index can be turned back into its manufacturer. Both loading paths build the same
 * query filter from the product line id and send a 1-based page number with the requested page
 * size. Each result is added to the cache and to the rows in the same order. Refresh resets the
 * page to 1 and clears the cache first, while load-more appends.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Core.ViewModels.Customer
{
    /// <summary>
    /// Paged pick-list of competitor manufacturers, those of the given product line when its id is
    /// above 0. The current manufacturer is marked by matching the item's Id against selectId.
    /// </summary>
    public class SelectCompetionProductFactoryViewModel : BaseSelectPagingItemViewModel<CompetionFactoryDto>
    {
        private long _selectId;
        private ICustomerService _customerService;
        private int pageIndex = 1;
        private long _productLineId;
        /// <summary>
        /// Every manufacturer fetched since the last refresh, in display order.
        /// </summary>
        private List<CompetionFactoryDto> _datas = new List<CompetionFactoryDto>();
        public SelectCompetionProductFactoryViewModel(long productLineId, long selectId)
        {
            _productLineId = productLineId;
            _selectId = selectId;
            _customerService = this.GetService<ICustomerService>();
        }

        protected override async Task<IEnumerable<SelectPagingItem>> LoadMoreAsync(bool insercaseLoadPage, int pageSize, CancellationToken? cancellationToken)
        {
            if (insercaseLoadPage)
            {
                // Advances to the next page only when asked; otherwise the same page number is
                // fetched again.
                pageIndex++;
            }
            //获取用户竞品厂商数据

            List<CompetionFactoryDto> result = await _customerService.QueryCompetionFactoriesAsync(new CompetionFactoryQueryCondition { ProductlineIds = _productLineId > 0 ? new List<long> { _productLineId } : null },
                new QueryPageParams { PageSize = pageSize, PageNum = pageIndex }, cancellationToken
                );
            _datas.AddRange(result);
            return ConvertPagingItem(result);
        }

        protected override async Task<IEnumerable<SelectPagingItem>> RefreshAsync(int pageSize, CancellationToken cancellationToken)
        {
            pageIndex = 1;
            //获取用户竞品厂商数据
            List<CompetionFactoryDto> result = await _customerService.QueryCompetionFactoriesAsync(new CompetionFactoryQueryCondition { ProductlineIds = _productLineId > 0 ? new List<long> { _productLineId } : null }, new QueryPageParams
            {
                PageSize = pageSize,
                PageNum = pageIndex
            }, cancellationToken
                );
            _datas.Clear();
            _datas.AddRange(result);
            return ConvertPagingItem(result);
        }

        private List<SelectPagingItem> ConvertPagingItem(List<CompetionFactoryDto> result)
        {
            if (result == null)
            {
                return null;
            }
            // One row per DTO with no filtering or reordering, so row i of a page matches the DTO
            // appended at the same position.
            return result.Select(dto =>
            {
                return new SelectPagingItem
                {
                    Text = dto.Name,
                    IsSelected = dto.Id == _selectId,
                };
            }).ToList();
        }

        /// <summary>
        /// index counts across all loaded pages; a value past the cached count throws
        /// ArgumentOutOfRangeException from the list indexer.
        /// </summary>
        protected override CompetionFactoryDto SeletItemWithIndex(int index)
        {
            return _datas[index];
        }


        public override string Title => "选择竞品厂商";

    }
}
