using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.SaleStandards;
using LanvoBex.Mobile.Data.Request.SaleStandards;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Interfaces
{
    /// <summary>
    /// Benchmark-customer sales questionnaires: submission counts, lists, drafts, answers, history
    /// and submit authorisation.
    /// </summary>
    public interface ISaleStandardService
    {
        /// <summary>
        /// 门店在指定标杆客户下提交过的数量
        /// </summary>
        /// <param name="standardCustomerId"></param>
        /// <returns></returns>
        Task<int> GetSaleStandardCountAsync(long standardCustomerId);
        /// <summary>
        /// 门店提交过的问卷列表（未开始的、进行中的、已过期的）
        /// </summary>
        /// <param name="standardCustomerId"></param>
        /// <returns></returns>
        Task<List<SaleStandardListDto>> GetSaleStandardListAsync(long standardCustomerId);
        /// <summary>
        /// 获取标杆客户销售问卷信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<SaleStandardDto> GetSaleStandardAsync(long id);
        /// <summary>
        /// 保存答案
        /// </summary>
        /// <param name="saleStandardCommitDto"></param>
        /// <param name="isDraft"></param>
        /// <returns></returns>
        Task<bool> SaveFillInfoAsync(SaleStandardCommitDto saleStandardCommitDto, bool isDraft);

        /// <summary>
        /// 根据填写的问卷Id获取问卷答案
        /// </summary>
        /// <param name="id"></param>
        /// <param name="standardCustomerId"></param>
        /// <param name="terminalCustomerId"></param>
        /// <param name="answerCondition"></param>
        /// <returns></returns>
        Task<SaleStandardCommitDto> GetDraftDataAsync(long id, long standardCustomerId, long terminalCustomerId, QueryAnswerCondition answerCondition = null);
        /// <summary>
        /// 门店已发放问卷（已完成、过期）
        /// </summary>
        /// <param name="queryHistoryCondition"></param>
        /// <returns></returns>
        Task<PagedResultDto<SaleStandardListDto>> GetSaleStandardHistroyListAsync(QueryHistoryCondition queryHistoryCondition);

        /// <summary>
        /// 鉴权
        /// </summary>
        /// <param name="custId"></param>
        /// <param name="signKey"></param>
        /// <returns></returns>
        Task<bool> AuthSaleStandardSubmitAsync(long custId, string signKey);

        /// <summary>
        ///  根据id查询问卷信息
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        Task<SaleStandardListDto> QuerySaleStandardAsync(SaleStandardQueryDto dto);

        /// <summary>
        /// Takes the same three keys as GetDraftDataAsync but has no QueryAnswerCondition
        /// parameter.
        /// </summary>
        Task<SaleStandardCommitDto> QueryCommitDtoAsync(long id, long standardCustomerId, long terminalCustomerId);
    }
}
