/*
 * Forwards transfer bill (ICStockDto) operations to the remote API client inherited from
 * BaseApiService: paged queries, create, read, update, copy, void, audit reversal and print. Every
 * method awaits the matching Client call with its arguments unchanged, passes the raw response to
 * the inherited HandleResponse, and returns that result as its own. The class holds no state of
 * its own and its methods never call one another, so they can be used in any order. Where a
 * cancellation token is accepted, it is handed straight to the client.
 */
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.MoveStock;
using LanvoBex.Mobile.Data.Request.MoveStock;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Implements.Remote
{
    /// <summary>
    /// 仓库调拨单据服务
    /// </summary>
    public class MoveStockService : BaseApiService<IMoveStockApi>, IMoveStockService
    {
        #region 分页查询单据-按日期

        /// <summary>
        /// 按单据日期分页查询调拨单
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>分页结果</returns>
        public async Task<PagedResultDto<ICStockDto>> GetDatePageListAsync(
            ICStockQueryCondition condition,
            CancellationToken cancellationToken = default)
        {
            // Uses the date-based endpoint. GetPageListAsync below sends the same
            // ICStockQueryCondition type to a different client call, so the condition object alone
            // does not choose between the two listings.
            var response = await Client.GetDatePageListAsync(condition, cancellationToken);
            // Whatever HandleResponse returns for this response is the page the caller gets. No
            // paging, sorting or filtering is done in this class.
            return HandleResponse(response);
        }
        #endregion
        #region 分页查询单据-全部

        /// <summary>
        /// 分页查询调拨单
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>分页结果</returns>
        public async Task<PagedResultDto<ICStockDto>> GetPageListAsync(
            ICStockQueryCondition condition,
            CancellationToken cancellationToken = default)
        {
            // Takes the same condition type as the date query but routes it to the general listing
            // call.
            var response = await Client.GetPageListAsync(condition, cancellationToken);
            return HandleResponse(response);
        }

        #endregion
        #region 新增

        /// <summary>
        /// 新增调拨单
        /// </summary>
        /// <param name="stock">调拨单数据</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>新增调拨单Id</returns>
        public async Task<long> CreateAsync(ICStockDto stock, CancellationToken cancellationToken = default)
        {
            // The new bill's Id is the long that HandleResponse yields for the create response.
            var response = await Client.CreateAsync(stock, cancellationToken);
            return HandleResponse(response);
        }

        #endregion
        #region 获取单据详情

        /// <summary>
        /// 获取调拨单详情
        /// </summary>
        /// <param name="id">调拨单ID</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>调拨单详情</returns>
        public async Task<ICStockDto> GetAsync(long id, CancellationToken cancellationToken = default)
        {
            // Fetches by numeric Id with no local lookup or caching, so each call reaches the
            // client.
            var response = await Client.GetAsync(id, cancellationToken);
            return HandleResponse(response);
        }

        #endregion

        #region 更新

        /// <summary>
        /// 更新调拨单详情
        /// </summary>
        /// <param name="stock">调拨单数据</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>调拨单详情</returns>
        public async Task<ICStockDto> UpdateAsync(ICStockDto stock, CancellationToken cancellationToken = default)
        {
            // Callers get the ICStockDto that HandleResponse produces from the update response;
            // this method does not hand back the stock argument.
            var response = await Client.UpdateAsync(stock, cancellationToken);
            return HandleResponse(response);
        }

        #endregion
        #region 复制

        /// <summary>
        /// 复制调拨单
        /// </summary>
        /// <param name="billId">单据Id</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>调拨单详情</returns>
        public async Task<ICStockDto> CopyAsync(long billId, CancellationToken cancellationToken = default)
        {
            // Only the source billId is sent. The copied bill's content comes entirely from the
            // client's response.
            var response = await Client.CopyAsync(billId, cancellationToken);
            return HandleResponse(response);
        }
        #endregion

        #region 作废
        /// <summary>
        /// 作废
        /// </summary>
        /// <param name="billId">单据Id</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>作废结果</returns>
        public async Task<bool> CancelAsync(long billId, CancellationToken cancellationToken = default)
        {
            // The bool is HandleResponse's result for the void response. This method adds no check
            // of its own before or after the call.
            var response = await Client.CancelAsync(billId, cancellationToken);
            return HandleResponse(response);
        }
        #endregion

        #region 取消审核

        /// <summary>
        /// 取消审核
        /// </summary>
        /// <param name="operationQuery">操作参数</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>操作结果</returns>
        public async  Task<StockResult> CancelAuditAsync(StockOperatioQuery operationQuery, CancellationToken cancellationToken = default)
        {
            // Unlike CopyAsync and CancelAsync, this takes an operation parameters object rather
            // than a bare Id, and it returns a StockResult rather than a bool.
            var response = await Client.CancelAuditAsync(operationQuery, cancellationToken);
            return HandleResponse(response);
        }

        #endregion
        #region 打印
        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="condition">打印参数</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>打印数据</returns>
        public async Task<List<ICStockPrintQueryRetDto>> PrintAsync(ReportPrint condition, CancellationToken cancellationToken = default)
        {
            // ReportPrint selects what to print. The result is a list of print rows from a single
            // client call, with no batching here.
            var response = await Client.PrintAsync(condition, cancellationToken);
            return HandleResponse(response);
        }

        #endregion
    }
}
