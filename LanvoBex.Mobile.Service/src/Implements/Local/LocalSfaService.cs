/*
 * Serves activity, activity-check and questionnaire calls from the local store by forwarding each
 * override to one SfaAppService resolved at construction. Every override returns the app service's
 * result directly, and none of them calls the base class. Arguments are passed through unchanged,
 * except in CheckShopAsync, which uses only two fields of its query. No state is kept apart from
 * the app service reference.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Bill;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Sfa;
using LanvoBex.Mobile.Data.Request.Activities;
using LanvoBex.Mobile.Data.Request.Sfa;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.AppService;
using LanvoBex.Mobile.Stores.Entity;
using SQLite;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.Activities;
using LanvoBex.Mobile.Data.Models.Questionnaire;

namespace LanvoBex.Mobile.Service.Implements.Local
{
    public class LocalSfaService : SfaService
    {
        private readonly SfaAppService _sfaAppService;
        public LocalSfaService()
        {
            // Resolved once and shared by every call on this instance.
            _sfaAppService = StoreRoom.Default.GetService<SfaAppService>();
        }
        public override Task<List<CustActivityItemDto>> GetCustActivityAsync(long custId, CustOrStdCustEnum type, ActivityStatusEnum activityStatus)
        {
            return _sfaAppService.GetCustActivityAsync(custId, type, activityStatus);
        }

        public override Task<RennorixActivityDetailDto> GetActivityDetailAsync(long id, long billTypeId)
        {
            return _sfaAppService.GetActivityDetailAsync(id, billTypeId);
        }

        public override Task<List<CustomerBranchLookUp>> SelectActivityBranchAsync(ActivityCheckQueryDto condition)
        {
            return _sfaAppService.SelectActivityBranchAsync(condition);
        }

        #region 活动检查相关
        public override async Task<PagedResultDto<CustActivityItemDto>> SearchActivityAsync(ActivityListQueryDto condition, int pageNum, int pageSize)
        {
            // Page number and page size are forwarded as given, so whether pages count from zero
            // or one is decided by the app service.
            return await _sfaAppService.SearchActivityAsync(condition, pageNum, pageSize);
        }
        public override Task<List<ActivityCheckDto>> GetActivityCheckListAsync(ActivityCheckQueryDto condition, int pageNum, int pageSize)
        {
            return _sfaAppService.GetActivityCheckListAsync(condition, pageNum, pageSize);
        }
        public override Task<bool> CreateActivityCheckAsync(ActivityCheckCreateDto value)
        {
            return _sfaAppService.CreateActivityCheckAsync(value);
        }
        public override async Task<ActivityCheckShopResultDto> CheckShopAsync(ActivityCheckShopQueryDto condition)
        {
            // Only the bill type and table bill id of the query are used; any other fields in the
            // condition have no effect here.
            return await _sfaAppService.GetGroupDtoByIdAsync(condition.BillTypeID, condition.TableBillID);
        }
        public override async Task<int?> GetCheckCountAsync(long billTypeId, long id)
        {
            // A null count from the app service is returned to the caller as is.
            return await _sfaAppService.GetCheckCountAsync(billTypeId, id);
        }
        #endregion

        #region ==========访问问卷==========

        /// <summary>
        /// 获取问卷未读列表数量
        /// </summary>
        public override async Task<int> GetQuestionnaireNotReadAsync(QuestionnaireQueryCondition questionnaireQuery)
        {
            return await _sfaAppService.GetQuestionnaireNotReadAsync(questionnaireQuery);
        }

        public override async Task<List<QuestionnaireViewDto>> GetCustScopeQuestionnairesAsync(QuestionnaireCustScopeQueryCondition condition, CancellationToken cancellationToken = default)
        {
            return await _sfaAppService.GetCustScopeQuestionnairesAsync(condition, cancellationToken);
        }

        #endregion

        public override async Task<QuestionnaireDesignDetlDto> GetAsync(long id, CancellationToken cancellationToken = default)
        {
            return await _sfaAppService.GetAsync(id, cancellationToken);
        }

        public override async Task<bool> SaveInfoAsync(QuestionnaireSubmitRecordDto saveInfo, bool isDraft, CancellationToken cancellationToken = default)
        {
            // The same call stores either a draft or a final submission, depending on isDraft.
            return await _sfaAppService.SaveInfoAsync(saveInfo, isDraft, cancellationToken);
        }

        public override async Task<bool> SaveImageUploadedAsync(QuestionnaireSubmitRecordDto saveInfo, CancellationToken cancellationToken = default)
        {
            // The image-upload state is saved through a separate call from the answers themselves.
            return await _sfaAppService.SaveImageUploadedAsync(saveInfo, cancellationToken);
        }

        public override async Task<QuestionnaireSubmitRecordDto> GetDraftAsync(long id, long standardCustId, long custId, CancellationToken cancellationToken = default)
        {
            // Drafts are keyed by questionnaire id, standard customer id and customer id together,
            // so reading and deleting a draft must use the same three values.
            return await _sfaAppService.GetDraftAsync(id, standardCustId, custId, cancellationToken);
        }

        public override async Task<bool> DeleteDraftAsync(long id, long standardCustId, long custId, CancellationToken cancellationToken = default)
        {
            return await _sfaAppService.DeleteDraftAsync(id, standardCustId, custId, cancellationToken);
        }
    }
}
