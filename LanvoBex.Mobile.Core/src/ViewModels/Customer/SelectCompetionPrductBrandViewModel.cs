/*
 * Fetches competitor brands page by page from the customer service and turns each one into a list
 * row, marking the row whose Id equals the id given at construction. Refresh restarts at page 1
 * and replaces the cached brands, while load-more appends them. The cache therefore keeps the same
 * order as the rows returned, and an index into those rows resolves to its brand.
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
    public class SelectCompetionPrductBrandViewModel : BaseSelectPagingItemViewModel<CompetionBrandDto>
    {
        private long _selectId;
        private ICustomerService _customerService;
        /// <summary>
        /// 1-based page number sent as PageNum; refresh sets it back to 1 and load-more only moves
        /// it forward.
        /// </summary>
        private int pageIndex = 1;
        private long _factroyId;
        private List<CompetionBrandDto> _datas = new List<CompetionBrandDto>();
        public SelectCompetionPrductBrandViewModel(long selectId, long factroyId)
        {
            _selectId = selectId;
            _factroyId = factroyId;
            _customerService = this.GetService<ICustomerService>();
        }

        protected override async Task<IEnumerable<SelectPagingItem>> LoadMoreAsync(bool insercaseLoadPage, int pageSize, CancellationToken? cancellationToken)
        {
            // Only a true flag advances the page; with false the current page is requested again
            // and its brands are still appended.
            if (insercaseLoadPage)
            {
                pageIndex++;
            }
            //获取用户竞品品牌数据

            List<CompetionBrandDto> result = await _customerService.QueryCompetionBrandAsync(new CompetionBrandQueryCondition(),
                new QueryPageParams { PageSize = pageSize, PageNum = pageIndex }, cancellationToken
                );
            _datas.AddRange(result);
            return ConvertPagingItem(result);
        }

        protected override async Task<IEnumerable<SelectPagingItem>> RefreshAsync(int pageSize, CancellationToken cancellationToken)
        {
            pageIndex = 1;
            //获取用户竞品品牌数据
            List<CompetionBrandDto> result = await _customerService.QueryCompetionBrandAsync(new CompetionBrandQueryCondition()
                , new QueryPageParams { PageSize = pageSize, PageNum = pageIndex }, cancellationToken
                );
            // Cleared before refilling so index 0 again maps to the first brand of page 1.
            _datas.Clear();
            _datas.AddRange(result);
            return ConvertPagingItem(result);
        }

        private List<SelectPagingItem> ConvertPagingItem(List<CompetionBrandDto> result)
        {
            if (result == null)
            {
                return null;
            }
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
        /// Example: with pageSize 20, after a refresh and one advancing load-more the cache holds
        /// 40 brands, and index 25 returns the sixth brand of page 2.
        /// </summary>
        protected override CompetionBrandDto SeletItemWithIndex(int index)
        {
            return _datas[index];
        }

        public override string Title => "选择竞品品牌";
    }
}
