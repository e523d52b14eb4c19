/*
 * Loads competitor product lines a page at a time with an empty query condition and shows each by
 * name, marking the one whose Id matches the id passed in. The fetched DTOs are cached in display
 * order: refresh resets to page 1 and replaces them, and load-more appends. SeletItemWithIndex
 * reads a picked row back from that cache.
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
    public class SelectCompetionProductLineViewModel : BaseSelectPagingItemViewModel<CompetionProductLineDto>
    {
        private long _selectId;
        private ICustomerService _customerService;
        /// <summary>
        /// Page number starts at 1 and is reset to 1 by RefreshAsync.
        /// </summary>
        private int pageIndex = 1;
        private List<CompetionProductLineDto> _datas = new List<CompetionProductLineDto>();
        public SelectCompetionProductLineViewModel(long selectId)
        {
            _selectId = selectId;
            _customerService = this.GetService<ICustomerService>();
        }

        protected override async Task<IEnumerable<SelectPagingItem>> LoadMoreAsync(bool insercaseLoadPage, int pageSize, CancellationToken? cancellationToken)
        {
            if (insercaseLoadPage)
            {
                // Only a true flag moves on; false re-requests the current page and still appends
                // its items.
                pageIndex++;
            }
            //获取用户竞品产线数据

            List<CompetionProductLineDto> result = await _customerService.QueryCompetionProductLinesAsync(new BaseCompetionQueryCondition(),
                new QueryPageParams { PageSize = pageSize, PageNum = pageIndex }, cancellationToken
                );
            _datas.AddRange(result);
            return ConvertPagingItem(result);
        }

        protected override async Task<IEnumerable<SelectPagingItem>> RefreshAsync(int pageSize, CancellationToken cancellationToken)
        {
            pageIndex = 1;
            //获取用户竞品产线数据
            List<CompetionProductLineDto> result = await _customerService.QueryCompetionProductLinesAsync(new BaseCompetionQueryCondition(),
                new QueryPageParams { PageSize = pageSize, PageNum = pageIndex }, cancellationToken
                );
            // Clearing before adding keeps the cache aligned with the fresh first page.
            _datas.Clear();
            _datas.AddRange(result);
            return ConvertPagingItem(result);
        }

        private List<SelectPagingItem> ConvertPagingItem(List<CompetionProductLineDto> result)
        {
            if (result == null)
            {
                return null;
            }
            // Example: with selectId 7, only rows whose Id is 7 get IsSelected; a selectId
            // matching no line leaves every row unselected.
            return result.Select(dto =>
            {
                return new SelectPagingItem
                {
                    Text = dto.Name,
                    IsSelected = dto.Id == _selectId,
                };
            }).ToList();
        }

        protected override CompetionProductLineDto SeletItemWithIndex(int index)
        {
            return _datas[index];
        }


        public override string Title => "选择竞品产线";
    }
}
