using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Activities;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.DaliyChemical;
using LanvoBex.Mobile.Data.Models.Questionnaire;
using LanvoBex.Mobile.Data.Models.Sfa;
using LanvoBex.Mobile.Data.Request.Account;
using LanvoBex.Mobile.Data.Request.Activities;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using LanvoBex.Mobile.Data.Request.DailyChemical;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.Questionnaire;
using LanvoBex.Mobile.Data.Request.SaleStandards;
using LanvoBex.Mobile.Data.Request.Sfa;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Interfaces
{
    /// <summary>
    /// 责任田业务接口
    /// </summary>
    public interface ISfaService
    {
        /// <summary>
        /// 根据门店id查询到达申请单门店方案
        /// </summary>
        /// <param name="condition">入参实体</param>
        Task<List<CustomerBranchLookUp>> SelectActivityBranchAsync(ActivityCheckQueryDto condition);

        /// <summary>
        /// 搜索活动信息
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="pageNum">页码</param>
        /// <param name="pageSize">每页大小</param>
        /// <returns>分页结果</returns>
        Task<PagedResultDto<CustActivityItemDto>> SearchActivityAsync(ActivityListQueryDto condition, int pageNum, int pageSize);

        /// <summary>
        /// 获取客户活动列表
        /// </summary>
        /// <param name="custId">客户ID</param>
        /// <param name="type">客户类型</param>
        /// <param name="activityStatus">活动状态</param>
        /// <returns>活动列表</returns>
        Task<List<CustActivityItemDto>> GetCustActivityAsync(long custId, CustOrStdCustEnum type, ActivityStatusEnum activityStatus);

        /// <summary>
        /// 查询到达活动详情接口
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="billTypeId">单据类型id</param>
        /// <returns>锁客活动详情</returns>
        Task<RennorixActivityDetailDto> GetActivityDetailAsync(long id, long billTypeId);

        /// <summary>
        /// 创建到达申请
        /// </summary>
        /// <param name="value">封装到达申请请求参数的实体</param>
        /// <returns>是否创建成功</returns>
        Task<bool> CreateActivityCheckAsync(ActivityCheckCreateDto value);

        /// <summary>
        /// 到达申请列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="pageNum">页码</param>
        /// <param name="pageSize">每页大小</param>
        /// <returns>分页结果列表</returns>
        Task<List<ActivityCheckDto>> GetActivityCheckListAsync(ActivityCheckQueryDto condition, int pageNum, int pageSize);

        /// <summary>
        /// 获取到达申请照片列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>到达申请列表</returns>
        Task<PagedResultDto<PhotoCheckItemDto>> SearchPhotoActivityListAsync(PhotoListCheckQueryCondition condition);

        /// <summary>
        /// 获取活动出品角色列表
        /// </summary>
        /// <returns>返回活动出品角色列表</returns>
        Task<List<ActivityRennorixRoleDto>> GetActivityRoleAsync();

        /// <summary>
        /// 查询客户未读问卷数量
        /// </summary>
        /// <param name="questionnaireQuery">查询条件</param>
        /// <returns>客户未读问卷数量</returns>
        Task<int> GetQuestionnaireNotReadAsync(QuestionnaireQueryCondition questionnaireQuery);

        /// <summary>
        /// 签到检查
        /// </summary>
        /// <param name="condition">入参实体</param>
        /// <returns>签到检查结果</returns>
        Task<ActivityCheckShopResultDto> CheckShopAsync(ActivityCheckShopQueryDto condition);

        /// <summary>
        /// 签到检查
        /// </summary>
        /// <param name="billTypeId">单据类型</param>
        /// <param name="id">id</param>
        /// <returns>检查结果</returns>
        Task<ActivityCheckShopResultDto> CheckShopAsync(long billTypeId, long id);

        /// <summary>
        /// 获取Km到达签到次数
        /// </summary>
        /// <param name="billTypeId">单据类型</param>
        /// <param name="id">id</param>
        /// <returns>Km到达签到次数</returns>
        Task<int?> GetCheckCountAsync(long billTypeId, long id);

        /// <summary>
        /// 查询用户范围调研问卷
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>调研问卷列表</returns>
        Task<List<QuestionnaireViewDto>> GetUserScopeQuestionnairesAsync(QuestionnaireUserScopeQueryCondition condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取门店改造问卷
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>调研问卷列表</returns>
        Task<List<QuestionnaireViewDto>> GetCustScopeQuestionnairesAsync(QuestionnaireCustScopeQueryCondition condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询调研设计 明细数据
        /// </summary>
        /// <param name="id">主键id</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>调研设计明细数据</returns>
        Task<QuestionnaireDesignDetlDto> GetAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// 提交调研问卷
        /// </summary>
        /// <param name="submit">调研问卷提交data</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>提交结果</returns>
        Task<bool> Submit(QuestionnaireSubmitRecordDto submit, CancellationToken cancellationToken = default);

        /// <summary>
        /// 保存信息
        /// </summary>
        /// <param name="submit">数据</param>
        /// <param name="isDraft">true则保存草稿 false 则保存答案</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>保存结果</returns>
        Task<bool> SaveInfoAsync(QuestionnaireSubmitRecordDto submit, bool isDraft, CancellationToken cancellationToken = default);

        /// <summary>
        /// 保存问卷填写后数据
        /// </summary>
        /// <param name="saveInfo">保存数据</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>保存结果</returns>
        Task<bool> SaveImageUploadedAsync(QuestionnaireSubmitRecordDto saveInfo, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取问卷草稿
        /// </summary>
        /// <param name="id">问卷设计id</param>
        /// <param name="standardCustId">标准门店id</param>
        /// <param name="custId">门店id</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>提交数据</returns>
        Task<QuestionnaireSubmitRecordDto> GetDraftAsync(long id, long standardCustId, long custId, CancellationToken cancellationToken = default);

        /// <summary>
        /// 删除问卷草稿
        /// </summary>
        /// <param name="id">问卷设计id</param>
        /// <param name="standardCustId">标准门店id</param>
        /// <param name="custId">门店id</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>是否成功</returns>
        Task<bool> DeleteDraftAsync(long id, long standardCustId, long custId, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取问卷记录明细
        /// </summary>
        /// <param name="id">问卷记录id</param>
        /// <returns>判卷记录实体</returns>
        Task<QuestionnaireSubmitRecordDto> GetQuestionnaireRecordDetailAsync(long id);

        /// <summary>
        /// 查询历史问卷列表
        /// </summary>
        /// <param name="queryHistoryCondition">查询历史问卷列表条件</param>
        /// <returns>历史问卷列表</returns>
        Task<PagedResultDto<QuestionnaireViewDto>> GetQuestionnaireHistroyList(QueryHistoryQuestionnaireCondition queryHistoryCondition);

        /// <summary>
        /// 获取参与激励活动开关状态
        /// </summary>
        /// <returns>true=打开，false=关闭</returns>
        Task<bool> GetIsParticipateMotivationEnabledAsync();

        /// <summary>
        /// 查询激励活动数量
        /// </summary>
        /// <param name="body">查询条件</param>
        /// <returns>激励活动数量</returns>
        Task<int> QueryMotivationCountAsync(MotivationCountQueryDto body);

        /// <summary>
        /// 调用活动激励规则接口，获取活动积分及积分规则明细内容
        /// </summary>
        /// <param name="activityId">到达单ID</param>
        /// <param name="customerId">门店ID</param>
        /// <param name="branchId">门店方案ID</param>
        /// <param name="custTypeId">门店类型ID</param>
        /// <returns>Item1 int 激励积分 Item2 string 规则描述</returns>
        Task<Tuple<int, string>> GetMotivationRuleAsync(long activityId, long customerId, long branchId, long custTypeId);

        /// <summary>
        /// 查询问卷星问卷列表
        /// </summary>
        /// <param name="query">查询条件</param>
        /// <param name="pageParams">分页参数</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>问卷星问卷列表</returns>
        Task<List<WenjuanxingQuestionnaireResDto>> GetWenjuanxingQuestionnaireListAsync(WenjuanxingQuestionnaireReqDto query, QueryPageParams pageParams, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取查询问卷星问卷数量
        /// </summary>
        /// <param name="query">查询条件</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>问卷星问卷数量</returns>
        Task<int> GetWenjuanxingQuestionnaireCountAsync(WenjuanxingQuestionnaireReqDto query, CancellationToken cancellationToken = default);

        /// <summary>
        /// 用户已设置可以维护的洗涤用品链接
        /// </summary>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>日化洗涤用品配置结果列表</returns>
        Task<List<DaliyChemicalUserResDto>> QueryDaliyChemicalUserConfigAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// 搜索日化洗涤用品链接列表
        /// </summary>
        /// <param name="body">查询参数</param>
        /// <param name="pageParams">分页参数</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>日化洗涤用品链接结果列表</returns>
        Task<List<DailyChemicalRouteResDto>> SearchDailyChemicalRoutesAsync(DailyChemicalRouteReqDto body, QueryPageParams pageParams, CancellationToken cancellationToken = default);

        /// <summary>
        /// 加载已经选择的日化洗涤用品链接
        /// </summary>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>日化洗涤用品链接结果列表</returns>
        Task<List<DailyChemicalRouteResDto>> GetSelectedDailyChemicalRoutesAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// 保存已经选择的日化洗涤用品链接
        /// </summary>
        /// <param name="routeId">已经选择的路线</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>保存结果</returns>
        Task<object> SaveSelectedDailyChemicalRoutesAsync(long routeId, CancellationToken cancellationToken = default);

        /// <summary>
        /// 检查报销列表是否有数据(共用此接口，判断是否显示报销项目)
        /// </summary>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>true有，false没有</returns>
        Task<bool> IsReimbursementExistsAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// 检查报销未支付列表是否有数据
        /// </summary>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>true有，false没有</returns>
        Task<bool> IsReimbursementNoPayAsync(CancellationToken cancellationToken = default);
    }
}
