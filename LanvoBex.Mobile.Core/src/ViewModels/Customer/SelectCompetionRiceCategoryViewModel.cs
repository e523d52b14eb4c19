/*
 * Lists competitor rice categories page by page, optionally narrowed by a related factory id, and
 * marks the row whose Id equals the given selection. Fetched DTOs are cached in the order their
 * rows are produced: refresh restarts at page 1 and replaces the cache, and load-more appends.
 * This lets SeletItemWithIndex map a row position back to its category.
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
    public class SelectCompetionRiceCategoryViewModel : BaseSelectPagingItemViewModel<CompetionRiceCategoryDto>
    {
        private long _selectId;
        private ICustomerService _customerService;
        private int pageIndex = 1;
        /// <summary>
        /// Null by default and passed unchanged as RelationId on every query, so a null id sends a
        /// null RelationId.
        /// </summary>
        private long? _factoryId;
        private List<CompetionRiceCategoryDto> _datas = new List<CompetionRiceCategoryDto>();
        public SelectCompetionRiceCategoryViewModel(long selectId, long? factoryId = null)
        {
            _factoryId = factoryId;
            _selectId = selectId;
            _customerService = this.GetService<ICustomerService>();
        }

        protected override async Task<IEnumerable<SelectPagingItem>> LoadMoreAsync(bool insercaseLoadPage, int pageSize, CancellationToken? cancellationToken)
        {
            if (insercaseLoadPage)
            {
                // Advancing happens only for a true flag; with false the same page is fetched and
                // appended again.
                pageIndex++;
            }
            //获取用户竞品品种数据
            List<CompetionRiceCategoryDto> result = await _customerService.QueryCompetionRiceCategoryAsync(new ComptionRiceCategoryQueryCondition() { RelationId = _factoryId },
                new QueryPageParams { PageSize = pageSize, PageNum = pageIndex }, cancellationToken
                );
            _datas.AddRange(result);
            return ConvertPagingItem(result);
        }

        protected override async Task<IEnumerable<SelectPagingItem>> RefreshAsync(int pageSize, CancellationToken cancellationToken)
        {
            pageIndex = 1;
            //获取用户竞品品种数据
            List<CompetionRiceCategoryDto> result = await _customerService.QueryCompetionRiceCategoryAsync(new ComptionRiceCategoryQueryCondition() { RelationId = _factoryId }
                , new QueryPageParams { PageSize = pageSize, PageNum = pageIndex }, cancellationToken
                );
            // Reset before adding so positions restart at 0 with the first page.
            _datas.Clear();
            _datas.AddRange(result);
            return ConvertPagingItem(result);
        }

        private List<SelectPagingItem> ConvertPagingItem(List<CompetionRiceCategoryDto> result)
        {
            if (result == null)
            {
                return null;
            }
            // Each category becomes one row with its Name as text; nothing is filtered, so
            // positions line up with the cache.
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
        /// Example: with pageSize 10, a refresh plus two advancing loads caches 30 items, and index
        /// 12 is the third category of page 2.
        /// </summary>
        protected override CompetionRiceCategoryDto SeletItemWithIndex(int index)
        {
            return _datas[index];
        }



        public override string Title => "选择竞品品种";
    }
}
