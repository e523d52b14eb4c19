/*
 * Exposes the app's sales-force calls (activities and their checks, photo checks, questionnaires,
 * motivation rules, daily-chemical routes and reimbursement flags) as async methods over the
 * ISfaApi client inherited from BaseApiService. Most methods pass their arguments to one Client
 * call and return what HandleResponse makes of the awaited response. A few reshape the input
 * first: two page ints become a QueryPageParams, a visit check is wrapped in a list, and a
 * motivation lookup is built from single ids. No state is kept apart from the inherited client.
 */
using LanvoBex.Mobile.Common.Helpers;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Activities;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.DaliyChemical;
using LanvoBex.Mobile.Data.Models.Questionnaire;
using LanvoBex.Mobile.Data.Models.Sfa;
using LanvoBex.Mobile.Data.Request.Activities;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using LanvoBex.Mobile.Data.Request.DailyChemical;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.Questionnaire;
using LanvoBex.Mobile.Data.Request.SaleStandards;
using LanvoBex.Mobile.Data.Request.Sfa;
using LanvoBex.Mobile.Data.Request.System;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;
using Refit;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Implements.Remote
{

    /// <summary>
    /// Most members are virtual, so a derived service can replace single calls without touching the
    /// rest.
    /// </summary>
    public class SfaService : BaseApiService<ISfaApi>, ISfaService
    {


        public virtual async Task<List<CustomerBranchLookUp>> SelectActivityBranchAsync(ActivityCheckQueryDto condition)
        {
            return HandleResponse(await Client.SelectActivityBranchAsync(condition));
        }

        public virtual async Task<PagedResultDto<CustActivityItemDto>> SearchActivityAsync(ActivityListQueryDto condition, int pageNum, int pageSize)
        {
            // pageNum and pageSize travel as a separate QueryPageParams beside the condition. The
            // paged wrapper is returned whole rather than reduced to its items.
            return HandleResponse(await Client.SearchActivityAsync(condition, new QueryPageParams(pageNum, pageSize)));
        }

        public virtual async Task<List<CustActivityItemDto>> GetCustActivityAsync(long custId, CustOrStdCustEnum type, ActivityStatusEnum activityStatus)
        {
            return HandleResponse(await Client.GetCustActivityAsync(custId, type, activityStatus));
        }

        public virtual async Task<RennorixActivityDetailDto> GetActivityDetailAsync(long id, long billTypeId)
        {
            return HandleResponse(await Client.GetActivityDetailAsync(id, billTypeId));
        }

        public virtual async Task<bool> CreateActivityCheckAsync(ActivityCheckCreateDto value)
        {

            // 如果是拜访调用批量接口
            if (value.CheckType == (int)ActivityCheckTypeEnum.Visit)
            {
                // A visit check is wrapped in a one-item list, so the list overload of
                // Client.CreateActivityCheckAsync is chosen. Its response still maps to a single
                // bool for the caller.
                return HandleResponse(await Client.CreateActivityCheckAsync(new List<ActivityCheckCreateDto>() { value }));
            }
            // Every other check type goes to the single-object overload. Which overload runs
            // depends only on the static type of the argument.
            return HandleResponse(await Client.CreateActivityCheckAsync(value));
        }


        public virtual async Task<List<ActivityCheckDto>> GetActivityCheckListAsync(ActivityCheckQueryDto condition, int pageNum, int pageSize)
        {
            // Unlike SearchActivityAsync, this yields a plain list, so no paging totals reach the
            // caller.
            return HandleResponse(await Client.GetActivityCheckListAsync(condition, new QueryPageParams(pageNum, pageSize)));
        }

        public virtual async Task<PagedResultDto<PhotoCheckItemDto>> SearchPhotoActivityListAsync(PhotoListCheckQueryCondition condition)
        {
            // No page arguments are taken even though a paged result comes back; the condition is
            // the only input sent.
            return HandleResponse(await Client.SearchPhotoChuckActivityListAsync(condition));
        }


        public virtual async Task<List<ActivityRennorixRoleDto>> GetActivityRoleAsync()
        {
            return HandleResponse(await Client.GetActivitykmisroleAsync());
        }


        public virtual async Task<ActivityCheckShopResultDto> CheckShopAsync(ActivityCheckShopQueryDto condition)
        {
            return HandleResponse(await Client.CheckShopAsync(condition));
        }

        /// <summary>
        /// Builds the query from the bill type id and the table bill id, then delegates to the
        /// virtual overload. An override of that overload therefore also changes this one.
        /// </summary>
        public async Task<ActivityCheckShopResultDto> CheckShopAsync(long billTypeId, long id)
        {
            return await CheckShopAsync(new ActivityCheckShopQueryDto
            {
                BillTypeID = billTypeId,
                TableBillID = id
            });
        }

        public virtual async Task<int?> GetCheckCountAsync(long billTypeId, long id)
        {
            return await Task.FromResult<int?>(default(int?));
        }


        public async Task<List<QuestionnaireViewDto>> GetUserScopeQuestionnairesAsync(QuestionnaireUserScopeQueryCondition condition, CancellationToken cancellationToken = default)
        {
            // The caller's token is passed through to the Refit call, so cancelling it ends the
            // awaited request.
            return HandleResponse(await Client.GetUserScopeAsync(condition, cancellationToken));
        }

        public virtual async Task<int> GetQuestionnaireNotReadAsync(QuestionnaireQueryCondition questionnaireQuery)
        {
            // Returns the single count the server reports for the given questionnaire query.
            return HandleResponse(await Client.GetQuestionnaireCountAsync(questionnaireQuery));
        }

        public virtual async Task<List<QuestionnaireViewDto>> GetCustScopeQuestionnairesAsync(QuestionnaireCustScopeQueryCondition condition, CancellationToken cancellationToken = default)
        {
            return HandleResponse(await Client.GetCustScopeAsync(condition, cancellationToken));
        }

        public virtual async Task<QuestionnaireDesignDetlDto> GetAsync(long id, CancellationToken cancellationToken = default)
        {
            return HandleResponse(await Client.GetAsync(id, cancellationToken));
        }

        public virtual async Task<bool> Submit(QuestionnaireSubmitRecordDto submit, CancellationToken cancellationToken = default)
        {
            return HandleResponse(await Client.Submit(submit, cancellationToken));
        }

        public virtual async Task<bool> SaveInfoAsync(QuestionnaireSubmitRecordDto submit, bool isDraft, CancellationToken cancellationToken = default)
        {
            // isDraft is forwarded as its own argument; the record itself is sent unchanged.
            return HandleResponse(await Client.SaveInfoAsync(submit, isDraft, cancellationToken));
        }

        public virtual async Task<bool> SaveImageUploadedAsync(QuestionnaireSubmitRecordDto saveInfo, CancellationToken cancellationToken = default)
        {
            return await Task.FromResult(true);
        }

        public virtual async Task<QuestionnaireSubmitRecordDto> GetDraftAsync(long id, long standardCustId, long custId, CancellationToken cancellationToken = default)
        {
            // The questionnaire id, the standard customer id and the customer id together pick the
            // draft. All three are passed as given.
            return HandleResponse(await Client.GetDraftAsync(id, standardCustId, custId, cancellationToken));
        }

        public async Task<QuestionnaireSubmitRecordDto> GetQuestionnaireRecordDetailAsync(long id)
        {
            // Passes default as the token, so the caller cannot cancel this request.
            return HandleResponse(await Client.GetQuestionnaireRecordDetailAsync(id, default));
        }

        public virtual async Task<bool> DeleteDraftAsync(long id, long standardCustId, long custId, CancellationToken cancellationToken = default)
        {
            return await Task.FromResult(true);
        }

        public async Task<PagedResultDto<QuestionnaireViewDto>> GetQuestionnaireHistroyList(QueryHistoryQuestionnaireCondition queryHistoryCondition)
        {
            // Like the record-detail call, this sends no token; the paged wrapper comes back
            // whole.
            return HandleResponse(await Client.GetQuestionnaireHistoryListAsync(queryHistoryCondition, default));
        }

        public async Task<bool> GetIsParticipateMotivationEnabledAsync()
        {
            return HandleResponse(await Client.GetIsParticipateMotivationEnabledAsync());
        }

        public async Task<int> QueryMotivationCountAsync(MotivationCountQueryDto body)
        {
            return HandleResponse(await Client.QueryMotivationCountAsync(body));
        }

        public virtual async Task<Tuple<int, string>> GetMotivationRuleAsync(long activityId, long customerId, long branchId, long custTypeId)
        {
            try
            {
                // Each id is wrapped in a one-element array, so the batch-shaped
                // MotivationCountQueryDto asks about exactly one activity, one customer, one
                // branch and one customer type.
                var request = new MotivationCountQueryDto
                {
                    ActivityIds = new[] { activityId },
                    CustIds = new[] { customerId },
                    BranchIds = new[] { branchId },
                    CustTypeIds = new[] { custTypeId }
                };
                var result = HandleResponse(await Client.GetMotivationRuleAsync(request));
                // A null handled result yields (0, null). Otherwise Result and Message are copied,
                // and a null Result becomes 0. For example, a result with Result 3 and Message "x"
                // returns (3, "x").
                return Tuple.Create(result?.Result ?? 0, result?.Message);

            }
            catch
            {
                // Any exception, whether from the request or from HandleResponse, is caught and
                // reported as 0 with an empty message. Callers see no error, and this differs from
                // the null-result case, where the message is null.
                return Tuple.Create(0, string.Empty);
            }
        }

        public async Task<List<WenjuanxingQuestionnaireResDto>> GetWenjuanxingQuestionnaireListAsync(
            WenjuanxingQuestionnaireReqDto query,
            QueryPageParams pageParams,
            CancellationToken cancellationToken = default)
        {
            // pageParams arrives ready-made here, unlike the activity methods that build it from
            // two ints.
            return HandleResponse(await Client.GetWenjuanxingQuestionnaireListAsync(query, pageParams, cancellationToken));
        }

        public async Task<int> GetWenjuanxingQuestionnaireCountAsync(
            WenjuanxingQuestionnaireReqDto query,
            CancellationToken cancellationToken = default)
        {
            // Takes the same request type as the list call but no paging, and returns one total.
            return HandleResponse(await Client.GetWenjuanxingQuestionnaireCountAsync(query, cancellationToken));
        }

        public async Task<List<DaliyChemicalUserResDto>> QueryDaliyChemicalUserConfigAsync(CancellationToken cancellationToken = default)
        {
            return HandleResponse(await Client.QueryDaliyChemicalUserConfigAsync(cancellationToken));
        }

        public async Task<List<DailyChemicalRouteResDto>> SearchDailyChemicalRoutesAsync(DailyChemicalRouteReqDto body, QueryPageParams pageParams, CancellationToken cancellationToken = default)
        {
            // Takes the route filter and the paging separately, and returns a plain list without
            // totals.
            return HandleResponse(await Client.SearchDailyChemicalRoutesAsync(body, pageParams, cancellationToken));
        }

        public async Task<List<DailyChemicalRouteResDto>> GetSelectedDailyChemicalRoutesAsync(CancellationToken cancellationToken = default)
        {
            return HandleResponse(await Client.GetSelectedDailyChemicalRoutesAsync(cancellationToken));
        }

        public async Task<object> SaveSelectedDailyChemicalRoutesAsync(long routeId, CancellationToken cancellationToken = default)
        {
            // The server's reply to saving the selected route is handed back as an untyped object.
            return HandleResponse(await Client.SaveSelectedDailyChemicalRoutesAsync(routeId, cancellationToken));
        }
        public async Task<bool> IsReimbursementExistsAsync(CancellationToken cancellationToken = default)
        {
            // Takes no filter; the bool comes straight from the handled response.
            return HandleResponse(await Client.IsReimbursementExistsAsync(cancellationToken));
        }

        public async Task<bool> IsReimbursementNoPayAsync(CancellationToken cancellationToken = default)
        {
            return HandleResponse(await Client.IsReimbursementNoPayAsync(cancellationToken));
        }
    }
}
