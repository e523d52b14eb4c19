using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.PersonOrder;
using LanvoBex.Mobile.Data.Request.Query;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Interfaces
{
    /// <summary>
    /// 附属订单接口
    /// </summary>
    public interface ISubsidiaryOrderService
    {
        /// <summary>
        /// 新增红酒订单
        /// </summary>
        /// <param name="dto">新增红酒订单参数</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>附属订单详情</returns>
        Task<SubsidiaryOrderInfoDto> CreateSubsidiaryOrderAsync(SubsidiaryOrderEditDto dto, CancellationToken cancellationToken = default);

        /// <summary>
        /// 红酒订单信息
        /// </summary>
        /// <param name="id">附属订单id</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>附属订单编辑模型</returns>
        Task<SubsidiaryOrderInfoDto> GetSubsidiaryOrderAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// 修改红酒订单
        /// </summary>
        /// <param name="id">附属订单id</param>
        /// <param name="dto">编辑模型</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>红酒单明细模型</returns>
        Task<SubsidiaryOrderInfoDto> UpdateSubsidiaryOrderAsync(long id, SubsidiaryOrderEditDto dto, CancellationToken cancellationToken = default);

        /// <summary>
        /// 我的附属订单搜索
        /// </summary>
        /// <param name="condition">检索条件</param>
        /// <param name="queryPage">分页参数</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>附属订单搜索结果</returns>
        Task<List<SubsidiaryOrderInfoDto>> SearchAsync(SubsidiaryOrderQueryDto condition, QueryPageParams queryPage = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// 附属单取消接口
        /// </summary>
        /// <param name="id">单据id</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>取消结果</returns>
        Task<object> CancelAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// 附属单日期下拉接口
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>订单日期汇总列表</returns>
        Task<List<OrderDateSummaryDto>> GetDatesAsync(SubsidiaryOrderQueryDto condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 配货接口
        /// </summary>
        /// <param name="requestDto">附属订单分配接口</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>分配结果</returns>
        Task<object> AllocationAsync(SubsidiaryOrderAllotDto requestDto, CancellationToken cancellationToken = default);
    }
}
