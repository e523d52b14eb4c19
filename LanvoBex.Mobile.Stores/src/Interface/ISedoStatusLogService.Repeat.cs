using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Stores.Entity;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Interface
{
    /// <summary>
    /// Status and print logs of sedo orders.
    /// </summary>
    public interface ISedoStatusLogService : IBaseService<long, SedoOrderStatusLogEntity>
    {
        /// <summary>
        /// 根据单据id查询单据状态改变记录
        /// </summary>
        /// <param name="sedoId"></param>
        /// <returns></returns>
        Task<List<SedoDetailResult.StatusChangeRecord>> GetStatusChangeRecordListAsync(long sedoId);
        /// <summary>
        /// 获取传单状态日志列表
        /// </summary>
        /// <param name="sedoId">传单Id</param>
        /// <returns>传单状态日志</returns>
        Task<List<SeDoStatusLogDto>> GetSeDoStatusLogDtoListAsync(long sedoId);
        /// <summary>
        /// 获取传单打印日志列表
        /// </summary>
        /// <param name="sedoId">传单Id</param>
        /// <returns>传单状态日志</returns>
        Task<List<SeDoPrintLogDto>> GetSeDoPrintLogDtoListAsync(long sedoId);
    }
}
