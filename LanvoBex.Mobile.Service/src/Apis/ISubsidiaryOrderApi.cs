using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.PersonOrder;
using LanvoBex.Mobile.Data.Request.Query;
using Refit;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Apis
{
    /// <summary>
    /// 个人订单
    /// </summary>
    public interface ISubsidiaryOrderApi
    {
        /// <summary>
        ///  获取日期列表 订单日期列表(根据查询条件返回具体日期列表和待处理数)
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sale/SubsidiaryOrder/summary")]
        Task<ApiResponse<List<OrderDateSummaryDto>>> GetDatesAsync(
            [Body] SubsidiaryOrderQueryDto condition,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询个人订单
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="queryPage"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sale/SubsidiaryOrder/search")]
        Task<ApiResponse<PagedResultDto<SubsidiaryOrderInfoDto>>> SearchAsync(
            [Body] SubsidiaryOrderQueryDto condition, [Query] QueryPageParams queryPage = null,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 新建个人订单
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sale/SubsidiaryOrder")]
        Task<ApiResponse<SubsidiaryOrderInfoDto>> CreateAsync([Body] SubsidiaryOrderEditDto dto,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 按id获取一个个人订单
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Get("/mobile/api/sale/SubsidiaryOrder/{id}")]
        Task<ApiResponse<SubsidiaryOrderInfoDto>> GetAsync(long id,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 修改个人订单
        /// </summary>
        /// <param name="id"></param>
        /// <param name="dto"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Put("/mobile/api/sale/SubsidiaryOrder/{id}")]
        Task<ApiResponse<SubsidiaryOrderInfoDto>> UpdateAsync(long id, [Body] SubsidiaryOrderEditDto dto,
            CancellationToken cancellationToken = default);
        
        /// <summary>
        /// 作废个人订单
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Put("/mobile/api/sale/SubsidiaryOrder/{id}/cancel")]
        Task<ApiResponse<object>> CancelAsync(long id, CancellationToken cancellationToken = default);
        
        /// <summary>
        /// 分配
        /// </summary>
        /// <param name="requestDto"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sale/SubsidiaryOrder/allot")]
        Task<ApiResponse<object>> AllocationAsync([Body] SubsidiaryOrderAllotDto requestDto, CancellationToken cancellationToken = default);
    }
}
