using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Request.Cook;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Models.Cook;

namespace LanvoBex.Mobile.Service.Interfaces
{
    /// <summary>
    /// 厨师市场
    /// </summary>
    public interface IChefService
    {
        /// <summary>
        /// 厨师搜索
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        Task<PagedResultDto<ChefListItemDto>> QueryChefListAsync(ChefListQueryCondition condition, QueryPageParams pageParams, CancellationToken cancellationToken = default);
        
        /// <summary>
        /// 查询厨师详情
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        Task<ChefDetailDto> QueryChefDetailAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// 厨师编辑
        /// </summary>
        /// <param name="param"></param>
        /// <param name="cancellationToken"></param>
        Task<object> UpdateChefAsync(ChefDetailDto param, CancellationToken cancellationToken = default);

        /// <summary>
        /// 创建厨师
        /// </summary>
        /// <param name="param"></param>
        /// <param name="cancellationToken"></param>
        Task<object> CreateChefAsync(ChefDetailDto param, CancellationToken cancellationToken = default);
    }
}
