/*
 * Declares the Refit HTTP contract for chef records: a paged search, a fetch by id, an update and
 * a create. The same detail type serves as the fetch result and as the update and create payload,
 * so a record read by id can be edited and sent back in the same shape. Each call is independent,
 * with no shared state or required order.
 */
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Request.Cook;
using LanvoBex.Mobile.Data.Request.Query;
using Refit;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.Cook;

namespace LanvoBex.Mobile.Service.Apis
{
    /// <summary>
    /// UpdateChefAsync fills {id} in the PUT route and sends the detail as the body, so the route
    /// id chooses which record changes. Update and create read the reply as an untyped object, so
    /// success is judged from the response status.
    /// </summary>
    public interface IChefApi
    {
        /// <summary>
        /// 厨师列表查询
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/chefinfo/_mobile/_search")]
        Task<ApiResponse<PagedResultDto<ChefListItemDto>>> QueryChefListAsync([Body] ChefListQueryCondition condition, [Query] QueryPageParams pageParams, CancellationToken cancellationToken = default);

        /// <summary>
        /// 厨师详情查询
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/chefinfo/{id}")]
        Task<ApiResponse<ChefDetailDto>> QueryChefDetailAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// 厨师更新
        /// </summary>
        /// <param name="param"></param>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Put("/mobile/api/basedata/chefinfo/{id}")]
        Task<ApiResponse<object>> UpdateChefAsync(long id, [Body] ChefDetailDto param, CancellationToken cancellationToken = default);

        /// <summary>
        /// 厨师创建
        /// </summary>
        /// <param name="param"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/chefinfo")]
        Task<ApiResponse<object>> CreateChefAsync([Body] ChefDetailDto param, CancellationToken cancellationToken = default);
    }
}
