using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Stores.Entity;
using System.Collections.Generic;
using System.Threading.Tasks;
using static LanvoBex.Mobile.Data.Models.Sedo.SedoDetailResult;

namespace LanvoBex.Mobile.Stores.Interface
{
    /// <summary>
    /// All three queries take the same sedo id and return separate views of it: status change
    /// records, status logs and print logs.
    /// </summary>
    public partial interface ISedoStatusLogService : IBaseService<long, SedoOrderStatusLogEntity>
    {

        /// <summary>
        /// 查询订单(经销商创建的订单和品牌创建的审核通过的订单)状态日志
        /// </summary>
        /// <param name="sedoId"></param>
        /// <returns></returns>
        Task<List<StatusChangeRecord>> GetStatusChangeRecordListAsync(long sedoId);

        /// <summary>
        /// 查询订单状态日志
        /// </summary>
        /// <param name="sedoId"></param>
        /// <returns></returns>
        Task<List<SeDoStatusLogDto>> GetSeDoStatusLogDtoListAsync(long sedoId);

        /// <summary>
        /// 查询订单打印日志
        /// </summary>
        /// <param name="sedoId"></param>
        /// <returns></returns>
        Task<List<SeDoPrintLogDto>> GetSeDoPrintLogDtoListAsync(long sedoId);
    }
}
