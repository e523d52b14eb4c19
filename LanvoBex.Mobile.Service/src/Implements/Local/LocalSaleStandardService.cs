/*
 * Answers sale-standard queries, submissions and drafts from the local store by forwarding every
 * call to SaleStandardAppService, which is resolved once from StoreRoom.Default in the
 * constructor. No method here reaches the inherited remote implementation, and apart from the
 * draft lookup each call passes its arguments on unchanged.
 */
using LanvoBex.Mobile.Data.Models.SaleStandards;
using LanvoBex.Mobile.Data.Request.SaleStandards;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.AppService;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Implements.Local
{
    /// <summary>
    /// Local-store variant of SaleStandardService.
    /// </summary>
    public class LocalSaleStandardService : SaleStandardService
    {
        /// <summary>
        /// Store service that handles every call in this class.
        /// </summary>
        private readonly SaleStandardAppService _saleStandardAppService;

        public LocalSaleStandardService()
        {
            _saleStandardAppService = StoreRoom.Default.GetService<SaleStandardAppService>();
        }

        public override async Task<int> GetSaleStandardCountAsync(long standardCustomerId)
        {
            return await _saleStandardAppService.GetSaleStandardCountAsync(standardCustomerId);
        }

        public override async Task<System.Collections.Generic.List<SaleStandardListDto>> GetSaleStandardListAsync(long standardCustomerId)
        {
            return await _saleStandardAppService.GetSaleStandardListAsync(standardCustomerId);
        }

        public override async Task<bool> AuthSaleStandardSubmitAsync(long custId, string signKey)
        {
            return await _saleStandardAppService.AuthSaleStandardSubmitAsync(custId, signKey);
        }

        public override async Task<SaleStandardDto> GetSaleStandardAsync(long id)
        {
            return await _saleStandardAppService.GetSaleStandardAsync(id);
        }

        /// <summary>
        /// isDraft is passed through, so one call covers both saving a draft and a final save.
        /// </summary>
        public override async Task<bool> SaveFillInfoAsync(SaleStandardCommitDto saleStandardCommitDto, bool isDraft)
        {
            return await _saleStandardAppService.SaveFillInfoAsync(saleStandardCommitDto, isDraft);
        }

        /// <summary>
        /// answerCondition is not forwarded. The store call always receives a literal true as its
        /// fourth argument.
        /// </summary>
        public override async Task<SaleStandardCommitDto> GetDraftDataAsync(long id, long standardCustomerId, long terminalCustomerId, QueryAnswerCondition answerCondition = null)
        {
            return await _saleStandardAppService.GetDraftDataAsync(id, standardCustomerId, terminalCustomerId, true);
        }

        public override Task<SaleStandardListDto> QuerySaleStandardAsync(SaleStandardQueryDto dto)
        {
            return _saleStandardAppService.QuerySaleStandardAsync(dto);
        }

        public override Task<SaleStandardCommitDto> QueryCommitDtoAsync(long id, long standardCustomerId, long terminalCustomerId)
        {
            return _saleStandardAppService.QueryCommitDtoAsync(id, standardCustomerId, terminalCustomerId);
        }
    }
}
