/*
 * Wraps ISubsidiaryOrderApi calls for subsidiary orders: create, read, update, search, cancel,
 * list order dates and allocate. Each method passes its arguments to the matching Client call and
 * returns what HandleResponse makes of the awaited response. SearchAsync also narrows its result
 * to the Items list. No state is held apart from the inherited client.
 */
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.PersonOrder;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;
using Refit;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Implements.Remote
{
    public class SubsidiaryOrderService : BaseApiService<ISubsidiaryOrderApi>, ISubsidiaryOrderService
    {

        public async Task<SubsidiaryOrderInfoDto> CreateSubsidiaryOrderAsync(SubsidiaryOrderEditDto dto, CancellationToken cancellationToken = default)
        {
            // Returns the order info DTO from the response, not the edit DTO that was sent.
            return HandleResponse(await Client.CreateAsync(dto, cancellationToken));
        }

        /// <summary>
        /// 获取订单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<SubsidiaryOrderInfoDto> GetSubsidiaryOrderAsync(long id, CancellationToken cancellationToken = default)
        {
            return HandleResponse(await Client.GetAsync(id, cancellationToken));
        }

        /// <summary>
        /// 修改订单
        /// </summary>
        /// <param name="id"></param>
        /// <param name="dto"></param>
        /// <returns></returns>
        public async Task<SubsidiaryOrderInfoDto> UpdateSubsidiaryOrderAsync(long id, SubsidiaryOrderEditDto dto, CancellationToken cancellationToken = default)
        {
            // id selects the order and dto carries the new values; both are sent as given.
            return HandleResponse(await Client.UpdateAsync(id, dto, cancellationToken));
        }



        public async Task<List<SubsidiaryOrderInfoDto>> SearchAsync(SubsidiaryOrderQueryDto condition, QueryPageParams queryPage = null, CancellationToken cancellationToken = default)
        {
            // queryPage defaults to null, and that null is passed to the client as is.
            var response = HandleResponse(await Client.SearchAsync(condition, queryPage, cancellationToken));
            // Only Items is returned, so any paging totals on the wrapper are dropped.
            return response.Items;
        }


        public async Task<object> CancelAsync(long id, CancellationToken cancellationToken = default)
        {
            // The cancel result is untyped; callers receive the raw object.
            return HandleResponse(await Client.CancelAsync(id, cancellationToken));
        }


        public  async Task<List<OrderDateSummaryDto>> GetDatesAsync(SubsidiaryOrderQueryDto condition, CancellationToken cancellationToken = default)
        {
            // Uses the same query type as SearchAsync, but takes no paging and returns per-date
            // summaries.
            return HandleResponse(await Client.GetDatesAsync(condition, cancellationToken));
        }

        public async Task<object> AllocationAsync(SubsidiaryOrderAllotDto requestDto, CancellationToken cancellationToken = default)
        {
           // The allocation request is sent as given, and the untyped result is returned.
           return HandleResponse(await Client.AllocationAsync(requestDto));
        }
    }
}
