/*
 * Handles the device side of uploading queued local records for activity checks, sale standards,
 * questionnaires and resources. For each kind, a count and a list method read the pending rows,
 * and a result method applies the server's per-record outcomes back to local storage. Outcomes are
 * matched to local rows through each result's SfaId, which is the local Id. Successful rows are
 * marked deleted or removed, and failed rows get the error text through SetLocalUploadFailed. Most
 * methods pass straight through to an injected service, and the two customer-id methods complete
 * at once without touching local data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Data.Request.Activities;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using SQLite;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.Interface.Visit;
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Data.Models.SaleStandards;
using LanvoBex.Mobile.Data.Models.Questionnaire;
using LanvoBex.Mobile.Stores.Extensions;
using _Extensions = LanvoBex.Mobile.Stores.Extensions.Extensions;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class DataUploadAppService
    {
        #region 打卡
        #endregion

        /// <summary>
        /// Returns an already-completed task, so callers can await it but no local record changes.
        /// </summary>
        public Task UpdateVisitSignCustomerIdAsync(long localId, long remoteId, BusinessLineEnum businessLine)
        {
            return Task.CompletedTask;
        }

        #region 活动相关

        public async Task<int> QueryActivityCheckCountAsync()
        {
            // Only rows still in the Added state count as pending upload.
            var count = await _activityCheckService.GetStateCountAsync(EntityState.Added);
            return count;
        }

        public async Task UploadActivitiesSucceedAsync(List<long> ids)
        {
            // Outcomes are not checked here: every id passed in goes to SuccessStateAsync as-is.
            await _activityCheckService.SuccessStateAsync(ids);
        }
        #endregion
        #region 客户相关

        public Task UpdateCpActivityCustomerIdAsync(long localId, long remoteId, BusinessLineEnum businessLine)
        {
            return Task.CompletedTask;
        }

        #endregion

        #region 销售定标

        /// <summary>
        ///     查询销量定标未上传的数量
        /// </summary>
        /// <returns></returns>
        public async Task<int> SaleStandardCountAsync()
        {
            // Drafts are in the Added state too, so the IsDraft filter keeps unfinished standards
            // out of the pending count.
            var count = await _saleStandardInfoService.GetStateCountAsync(EntityState.Added, r => r.IsDraft == false);
            return count;
        }

        /// <summary>
        ///     查询销量定标数据
        /// </summary>
        /// <returns></returns>
        public async Task<List<SaleStandardCommitDto>> GetSaleStandardList()
        {
            return await _saleStandardInfoService.GetSaleStandardList();
        }

        /// <summary>
        ///     销量定标提交成功回调
        /// </summary>
        /// <param name="response"></param>
        public async Task UploadSaleStandardSucceedAsync(List<UploadResult> response)
        {
            // A null or empty result list returns early, so no row changes state.
            if (response == null || response.Count == 0) return;
            var localIds = response.Select(r => r.SfaId).ToList();
            // ToDictionary throws ArgumentException if two results share an SfaId, before any row
            // is touched.
            var aggregate = response.ToDictionary(r => r.SfaId);
            // The callback runs for each entity SuccessStateAsync loads for these ids and receives
            // its connection. Ids that have no result entry are left unchanged.
            await _saleStandardInfoService.SuccessStateAsync(localIds, (conn, entity) =>
            {
                var localId = entity.Id;
                if (!aggregate.ContainsKey(localId)) return;
                var item = aggregate[localId];
                if (item.IsSuccess)
                {
                    // The master standard is found by both the standard id and the
                    // standard-customer id, so only that customer's standard gets a new
                    // LastCheckTime.
                    var standard = conn.GetEntity<SaleStandardEntity>(r => r.SaleStandardId == entity.StandardId && r.StdCustId == entity.StandardCustomerId);
                    if (standard != null)
                    {
                        standard.LastCheckTime = DateTime.Now;
                        conn.Update(standard, false);
                    }

                    var standardInfo = conn.GetEntity<SaleStandardInfoEntity>(localId);
                    if (standardInfo != null)
                    {
                        // On success the local info row is not removed. It is rewritten with the
                        // Deleted state through InsertOrReplace.
                        standardInfo.State = EntityState.Deleted;
                        conn.InsertOrReplace(standardInfo);
                    }

                    return;
                }

                // On failure the error text from the server is stored on the entity, and the row
                // is saved.
                entity.SetLocalUploadFailed(item.ErrorDescribe);
                conn.Update(entity, false);
            });
        }

        #endregion

        #region 走访问卷

        /// <summary>
        ///     查询统计问卷数量
        /// </summary>
        /// <returns></returns>
        public async Task<int> QuestionnaireCountAsync()
        {
            var count = await _questionnaireInfoService.GetStateCountAsync(EntityState.Added, r => r.IsDraft == false);
            return count;
        }

        /// <summary>
        ///     查询统计问卷数据
        /// </summary>
        /// <returns></returns>
        public async Task<List<QuestionnaireSubmitRecordDto>> GetQuestionnaireList()
        {
            return await _questionnaireInfoService.GetQuestionnaireList();
        }

        public async Task UploadQuestionnaireSucceedAsync(List<UploadResult>? results)
        {
            // Works in two passes over the same results: a loop through the questionnaire service
            // and raw SQL, then a SuccessStateAsync callback.
            if (results == null || !results.Any()) return;
            var localIds = results.Select(r => r.SfaId).ToList();
            var aggregate = results.ToDictionary(r => r.SfaId);

            var entities = await _questionnaireInfoService.GetEntitiesAsync(localIds);
            foreach (var entity in entities)
            {
                // Looks up the result by scanning the list linearly rather than using the
                // dictionary. An entity with no matching result is skipped.
                var result = results.FirstOrDefault(r => r.SfaId == entity.Id);
                if (result == null)
                {
                    continue;
                }

                if (!result.IsSuccess)
                {
                    entity.SetLocalUploadFailed(result.ErrorDescribe);
                    await _questionnaireInfoService.UpdateAsync(entity, true);
                    continue;
                }

                // 上传成功后删除相同问卷、客户的本地数据
                var sql =
                    "DELETE FROM questionnaire_info WHERE QuestionnaireId = ? AND CustId = ? AND StandardCustId = ?;";
                // Removes every row with the same questionnaire, customer and standard customer,
                // including this one. For example, a successful result for Id 5 with
                // QuestionnaireId 2 and CustId 9 clears all rows carrying 2, 9 and that
                // StandardCustId.
                await _dbContext.ExecuteAsync(sql,
                    entity.QuestionnaireId, entity.CustId, entity.StandardCustId);
            }

            // The second pass applies the same outcomes through the service's own connection.
            // Successful entities are deleted, and failed ones get the error stored again.
            await _questionnaireInfoService.SuccessStateAsync(localIds, (conn, entity) =>
            {
                if (!aggregate.TryGetValue(entity.Id, out var item)) return;
                if (item.IsSuccess)
                {
                    conn.Delete(entity);
                }
                else
                {
                    entity.SetLocalUploadFailed(item.ErrorDescribe);
                    conn.Update(entity, false);
                }
            });
        }

        #endregion

        #region 资源加载

        /// <summary>
        /// 插入一条或者多条资源请求任务
        /// </summary>
        /// <param name="sources"></param>
        /// <returns></returns>
        public async Task QueueResourceAsync(List<ResourceDto> sources)
        {
            // Adds each ResourceDto as a queued resource task through the resource service.
            await _resourceService.InsertAsync(sources);
        }

        public async Task<int> ResourceCountAsync()
        {
            return await _resourceService.GetUploadResourceCountAsync();
        }

        public async Task<List<ResourceUploadDto>> GetResourceListAsync()
        {
            return await _resourceService.GetUploadResourceAsync();
        }

        public async Task UploadResourceResultAsync(List<ResourceResultDto> result)
        {
            // All per-resource outcome handling is delegated to the resource service.
            await _resourceService.ResourceResultAsync(result);
        }

        #endregion
    }
}
