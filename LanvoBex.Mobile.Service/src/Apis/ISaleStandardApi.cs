/*
 * Declares a Refit HTTP client for sale standards: list a customer's standards, fetch one by id,
 * save filled-in answers, search paged history and read answers back. SaveFillInfoAsync and
 * GetDraftDataAsync both carry SaleStandardCommitDto, so answers saved with isDraft true reload in
 * the same shape.
 */
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.SaleStandards;
using LanvoBex.Mobile.Data.Request.SaleStandards;
using Refit;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Apis
{
    public interface ISaleStandardApi
    {
        [Get("/mobile/api/mobile/xxxxx/{standardCustomerId}")]
        Task<ApiResponse<List<SaleStandardListDto>>> GetSaleStandardListAsync(long standardCustomerId);

        [Get("/mobile/api/mobile/salestandard/{id}")]
        Task<ApiResponse<SaleStandardDto>> GetSaleStandardAsync(long id);


        /// <summary>
        /// The answers travel as the request body, while isDraft goes on the query string.
        /// </summary>
        [Post("/mobile/api/mobile/xxxxxx")]
        Task<ApiResponse<bool>> SaveFillInfoAsync([Body] SaleStandardCommitDto saleStandardCommitDto, [Query] bool isDraft);

        [Post("/mobile/api/mobile/salestandard/check/search")]
        Task<ApiResponse<PagedResultDto<SaleStandardListDto>>> GetSaleStandardHistoryListAsync([Body] QueryHistoryCondition queryHistoryCondition, CancellationToken cancellationToken = default);

        [Post("/mobile/api/mobile/salestandard/check/commitdetail")]
        Task<ApiResponse<SaleStandardCommitDto>> GetDraftDataAsync([Body] QueryAnswerCondition queryAnswerCondition);
    }
}
