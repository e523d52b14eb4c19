/*
 * Loads competitor specifications page by page through the customer service and presents each as a
 * named row, flagging the row whose Id equals the selected id. The same result is appended to a
 * DTO cache and converted to rows, so a row position indexes straight into the cache. Refresh
 * restarts at page 1 and empties the cache before filling it.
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
    public class SelectCompetionSpecViewModel : BaseSelectPagingItemViewModel<CompetionSpecDto>
    {
        private long _selectId;
        private ICustomerService _customerService;
        /// <summary>
        /// 1-based page number; RefreshAsync puts it back to 1.
        /// </summary>
        private int pageIndex = 1;
        private long _brandId;
        private List<CompetionSpecDto> _datas = new List<CompetionSpecDto>();
        public SelectCompetionSpecViewModel(long brandId, long selectId)
        {
            _brandId = brandId;
            _selectId = selectId;
            _customerService = this.GetService<ICustomerService>();
        }

        protected override async Task<IEnumerable<SelectPagingItem>> LoadMoreAsync(bool insercaseLoadPage, int pageSize, CancellationToken? cancellationToken)
        {
            if (insercaseLoadPage)
            {
                // Moves to the next page only when the flag is true; otherwise the current page is
                // requested and appended again.
                pageIndex++;
            }
            //获取用户竞品规格数据

            List<CompetionSpecDto> result = await _customerService.QueryCompetionSpecAsync(new CompetionSpecQueryCondition(),
                new QueryPageParams { PageSize = pageSize, PageNum = pageIndex }, cancellationToken
                );
            _datas.AddRange(result);
            return ConvertPagingItem(result);
        }

        protected override async Task<IEnumerable<SelectPagingItem>> RefreshAsync(int pageSize, CancellationToken cancellationToken)
        {
            pageIndex = 1;
            //获取用户竞品规格数据
            List<CompetionSpecDto> result = await _customerService.QueryCompetionSpecAsync(new CompetionSpecQueryCondition()
            , new QueryPageParams { PageSize = pageSize, PageNum = pageIndex }, cancellationToken
                );
            // Emptied first so cache positions restart at the fresh page 1.
            _datas.Clear();
            _datas.AddRange(result);
            return ConvertPagingItem(result);
        }

        private List<SelectPagingItem> ConvertPagingItem(List<CompetionSpecDto> result)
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
        /// Example: with pageSize 15, one refresh and one advancing load hold 30 specs, so index 20
        /// returns the sixth spec of page 2.
        /// </summary>
        protected override CompetionSpecDto SeletItemWithIndex(int index)
        {
            return _datas[index];
        }


        public override string Title => "选择竞品规格";
    }
}
