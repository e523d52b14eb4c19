/*
 * Declares the Refit contract for the field-sales endpoints. These cover activity lookup and
 * check-in submissions, photo checks and AI recognition results, questionnaires and drafts,
 * external questionnaire lists, daily route selection, incentive counters and settlement status.
 * Refit turns each attributed method into one HTTP request, built from the method's attributes and
 * parameter types. The interface holds no state of its own. Every member returns its payload
 * inside Refit's ApiResponse, so callers read the status code and content from that wrapper
 * instead of catching exceptions for non-success responses.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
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
using LanvoBex.Mobile.Data.Request.Questionnaire;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.SaleStandards;
using LanvoBex.Mobile.Data.Request.Sfa;
using Refit;

namespace LanvoBex.Mobile.Service.Apis
{
    /// <summary>
    /// A CancellationToken parameter is handed to the HTTP send rather than serialized, so members
    /// without one cannot be cancelled by the caller. Route placeholders such as {custId} or
    /// {checkid} are filled from the parameter with the same name. A complex [Query] argument such
    /// as QueryPageParams is flattened into query-string pairs, and a null default adds none.
    /// Unattributed simple parameters that are not in the route also go into the query string. For
    /// example, GetDraftAsync(1, 2, 3) adds id=1, standardCustId=2 and custId=3.
    /// GetActivityCheckByPhotosAsync sends key the same way and also carries its fixed Image-Size
    /// header on every call.
    /// </summary>
    public interface ISfaApi
    {
        /// <summary>
        /// 根据用户权限、区域范围查询下级经销商
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [Post("/mobile/api/mobile/kmisactivity/select/distributor")]
        Task<ApiResponse<List<CustomerBranchLookUp>>> SelectActivityBranchAsync([Body] ActivityCheckQueryDto condition);

        /// <summary>
        /// 活动打点
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="params"></param>
        /// <returns></returns>
        [Post("/mobile/api/mobile/kmisactivity/v2/search")]
        Task<ApiResponse<PagedResultDto<CustActivityItemDto>>> SearchActivityAsync(
            [Body] ActivityListQueryDto condition,
            [Query] QueryPageParams @params = null);


        /// <summary>
        /// 活动打点
        /// </summary>
        /// <param name="custId"></param>
        /// <param name="type"></param>
        /// <param name="activityStatus"></param>
        /// <returns></returns>
        [Post("/mobile/api/mobile/kmisactivity/v2/list/{custId}")]
        Task<ApiResponse<List<CustActivityItemDto>>> GetCustActivityAsync(long custId,
            [Query] CustOrStdCustEnum type,
            [Query] ActivityStatusEnum activityStatus);

        /// <summary>
        /// 活动详情
        /// </summary>
        /// <param name="id"></param>
        /// <param name="billTypeId"></param>
        /// <returns></returns>
        [Get("/mobile/api/mobile/kmisactivity/{id}")]
        Task<ApiResponse<RennorixActivityDetailDto>> GetActivityDetailAsync(long id, [Query] long billTypeId);

        /// <summary>
        /// 打点
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [Post("/mobile/api/mobile/activitycheck")]
        Task<ApiResponse<bool>> CreateActivityCheckAsync([Body] ActivityCheckCreateDto value);

        /// <summary>
        /// This is the bulk overload of CreateActivityCheckAsync. Refit serializes the whole list
        /// into one request body and posts it to the bulk route, while the single-DTO overload
        /// above posts to the non-bulk route. C# picks the overload from the argument's static
        /// type: a List goes to /bulk and a lone ActivityCheckCreateDto does not. Changing either
        /// parameter type therefore changes which endpoint is hit. The list is sent as given, with
        /// no client-side check for emptiness.
        /// </summary>
        [Post("/mobile/api/mobile/activitycheck/bulk")]
        Task<ApiResponse<bool>> CreateActivityCheckAsync([Body] List<ActivityCheckCreateDto> data);

        /// <summary>
        /// 按客户提交历史记录
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [Post("/mobile/api/mobile/activitycheck/list")]
        Task<ApiResponse<List<ActivityCheckDto>>> GetActivityCheckListAsync(
            [Body] ActivityCheckQueryDto condition,
            [Query] QueryPageParams @params = null);

        /// <summary>
        /// 异提查询
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [Post("/mobile/api/mobile/activitycheck/photocheck/search")]
        Task<ApiResponse<PagedResultDto<PhotoCheckItemDto>>> SearchPhotoChuckActivityListAsync(
            [Body] PhotoListCheckQueryCondition condition);

        /// <summary>
        /// 获取当前登录人的拜访相关的项
        /// </summary>
        /// <returns></returns>
        [Get("/mobile/api/sfa/activitykmisrole")]
        Task<ApiResponse<List<ActivityRennorixRoleDto>>> GetActivitykmisroleAsync();

        /// <summary>
        /// Posts the ActivityCheckShopQueryDto as the JSON body to the group check-shop route and
        /// returns the server's ActivityCheckShopResultDto in the ApiResponse content. Unlike the
        /// questionnaire members it takes no CancellationToken, so a slow call cannot be abandoned
        /// from the call site.
        /// </summary>
        [Post("/mobile/api/mobile/activitycheck/group/checkshop")]
        Task<ApiResponse<ActivityCheckShopResultDto>> CheckShopAsync(
            [Body] ActivityCheckShopQueryDto condition);

        /// <summary>
        /// This third overload uses the same bulk route as the List overload, for callers that
        /// build the request body themselves. Refit sends the HttpContent unchanged, so its
        /// encoding and content type are the caller's responsibility. IUploadApi declares an
        /// identical signature on the same route, so either interface can carry an offline bulk
        /// check-in.
        /// </summary>
        [Post("/mobile/api/mobile/activitycheck/bulk")]
        Task<ApiResponse<bool>> CreateActivityCheckAsync([Body] HttpContent data,
            CancellationToken cancellationToken = default);

        #region 问卷相关

        /// <summary>
        /// 按人来获取获取问卷范围数据
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sfa/questionnaire/_search/user")]
        Task<ApiResponse<List<QuestionnaireViewDto>>> GetUserScopeAsync(
            [Body] QuestionnaireUserScopeQueryCondition condition,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 登顶卖场按拜访场次获取问卷，按客户形式调用；当前只有登顶卖场在使用
        /// </summary>
        /// <param name="queryCondition"></param>
        /// <returns></returns>
        [Post("/mobile/api/sfa/Questionnaire/_search/custcount")]
        Task<ApiResponse<int>> GetQuestionnaireCountAsync(
            QuestionnaireQueryCondition queryCondition);

        /// <summary>
        /// 按客户获取获取问卷范围数据
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sfa/questionnaire/_search/cust")]
        Task<ApiResponse<List<QuestionnaireViewDto>>> GetCustScopeAsync(
            [Body] QuestionnaireCustScopeQueryCondition condition,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询问卷详情
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Get("/mobile/api/sfa/questionnaire/{id}")]
        Task<ApiResponse<QuestionnaireDesignDetlDto>> GetAsync(long id,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 现场调研新增提交
        /// </summary>
        /// <param name="submit"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sfa/questionnaire/submit")]
        Task<ApiResponse<bool>> Submit([Body] QuestionnaireSubmitRecordDto submit
            , CancellationToken cancellationToken = default);

        /// <summary>
        /// 拜访卖场的插(保存)草稿，后面接着提交；isDraft bool (true 保存草稿，false 为提交
        /// </summary>
        /// <param name="saleStandardCommitDto"></param>
        /// <param name="isDraft">true 保存草稿，false 为提交</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sfa/questionnaire/xxxxxx")]
        Task<ApiResponse<bool>> SaveInfoAsync([Body] QuestionnaireSubmitRecordDto saleStandardCommitDto
            , [Query] bool isDraft
            , CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取拜访卖场草稿
        /// </summary>
        /// <param name="id"></param>
        /// <param name="standardCustId"></param>
        /// <param name="custId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Get("/mobile/api/sfa/questionnaire/xxxxxx")]
        Task<ApiResponse<QuestionnaireSubmitRecordDto>> GetDraftAsync(long id, long standardCustId, long custId,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 按提交id查询提交历史详情
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Get("/mobile/api/sfa/questionnaire/submit/{id}")]
        Task<ApiResponse<QuestionnaireSubmitRecordDto>> GetQuestionnaireRecordDetailAsync(
            long id,
            CancellationToken cancellationToken = default);

        /// <param name="queryHistoryCondition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sfa/Questionnaire/record/search")]
        Task<ApiResponse<PagedResultDto<QuestionnaireViewDto>>> GetQuestionnaireHistoryListAsync(
            [Body] QueryHistoryQuestionnaireCondition queryHistoryCondition,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取AI识别结果
        /// </summary>
        /// <param name="checkid"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Get("/mobile/api/mobile/activitycheck/ai/result/{checkid}")]
        Task<ApiResponse<ActivityCheckAiResultDto>> GetActivityCheckRecognizeResultAsync(long checkid,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 以图搜图
        /// </summary>
        /// <param name="key"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Headers("Image-Size: 220,220")]
        [Get("/mobile/api/mobile/activitycheck/findbyphoto")]
        Task<ApiResponse<ActivityCheckDto>> GetActivityCheckByPhotosAsync(string key,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 判断是否开启300任务参与激励
        /// </summary>
        /// <returns></returns>
        [Get("/mobile/api/mobile/activitymotivation/iscompositefournet")]
        Task<ApiResponse<bool>> GetIsParticipateMotivationEnabledAsync();

        /// <summary>
        /// 获取用户任务完成数量
        /// </summary>
        /// <param name="body"></param>
        /// <returns></returns>
        [Post("/mobile/api/mobile/activitymotivation/search/count")]
        Task<ApiResponse<int>> QueryMotivationCountAsync([Body] MotivationCountQueryDto body);

        /// <summary>
        /// 获取用户任务完成个数及场景
        /// </summary>
        /// <param name="body"></param>
        /// <returns></returns>
        [Post("/mobile/api/mobile/activitymotivation/switch")]
        Task<ApiResponse<ActivityMotivationRuleCheckResultDto>> GetMotivationRuleAsync(
            [Body] MotivationCountQueryDto body);

        #endregion

        #region 洗练明星

        /// <summary>
        /// 获取问卷星问卷列表
        /// </summary>
        /// <param name="query"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sfa/questionnairestars/_search")]
        Task<ApiResponse<List<WenjuanxingQuestionnaireResDto>>> GetWenjuanxingQuestionnaireListAsync(
            [Body] WenjuanxingQuestionnaireReqDto query, [Query] QueryPageParams pageParams,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取问卷星问卷数量
        /// </summary>
        /// <param name="query"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sfa/questionnairestars/count")]
        Task<ApiResponse<int>> GetWenjuanxingQuestionnaireCountAsync(
            [Body] WenjuanxingQuestionnaireReqDto query, CancellationToken cancellationToken = default);

        #endregion

        #region 日配日化

        /// <summary>
        /// 获取用户的日配日化配置信息
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Get("/mobile/api/sfa/userconfig/curruser")]
        Task<ApiResponse<List<DaliyChemicalUserResDto>>> QueryDaliyChemicalUserConfigAsync(
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 根据查询条件获取日配日化路线
        /// </summary>
        /// <param name="body"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sfa/visitroute/_search")]
        Task<ApiResponse<List<DailyChemicalRouteResDto>>> SearchDailyChemicalRoutesAsync(
            [Body] DailyChemicalRouteReqDto body, [Query] QueryPageParams pageParams,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询我的日配日化路线
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Get("/mobile/api/sfa/visitroute/select")]
        Task<ApiResponse<List<DailyChemicalRouteResDto>>> GetSelectedDailyChemicalRoutesAsync(
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 保存我的日配日化路线
        /// </summary>
        /// <param name="routeId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sfa/visitroute/select/save")]
        Task<ApiResponse<object>> SaveSelectedDailyChemicalRoutesAsync([Query] long routeId,
            CancellationToken cancellationToken = default);

        #endregion

        #region 金额报销

        /// <summary>
        /// 是否有费用已报销
        /// </summary>
        /// <param name="cancellation"></param>
        /// <returns></returns>
        [Get("/mobile/api/mobile/activitycheck/settlement/IsHasSettlement")]
        Task<ApiResponse<bool>> IsReimbursementExistsAsync(CancellationToken cancellation=default);

        /// <summary>
        /// 金额报销单是否存在未支付
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Get("/mobile/api/mobile/activitycheck/settlement/existnopay")]
        Task<ApiResponse<bool>> IsReimbursementNoPayAsync(CancellationToken cancellationToken = default);

        #endregion
    }
}
