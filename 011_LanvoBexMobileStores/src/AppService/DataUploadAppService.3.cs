using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using LanvoBex.Mobile.Stores.DataService;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Data.Request.Activities;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using SQLite;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.Interface.Entity;
using LanvoBex.Mobile.Stores.Interface.Visit;
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Data.Models.Submission;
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

        public async Task<List<SignDto>> QuerySignInUploadAsync(Expression<Func<VisitEntity, bool>> expression)
        {
            var states = new List<EntityState> { EntityState.Added, EntityState.Modified };
            // Both new and modified visits are sent. An empty result returns before any customer
            // lookup.
            var signInEntities = await _visitService.GetEntitiesAsync(q =>
                q.Where(expression).Where(n => states.Contains(n.State)));
            if (signInEntities == null || signInEntities.Count == 0) return new List<SignDto>();

            var custIds = signInEntities.Select(r => r.CustId).ToList();
            var customerEntities = await _customerService.GetEntitiesByIdsAsync(custIds);

            var custInfoDictory = customerEntities.ToDictionary(r => r.Id, r => r.Name);

            return signInEntities.Select(r => new SignDto()
            {
                ClientId = r.Id,
                VisitId = r.Id,
                CustId = r.CustId,
                CpCustName = !custInfoDictory.TryGetValue(r.CustId, out var cpCustName) ? string.Empty : cpCustName,
                Latitude = r.SignOutLatitude ?? r.Latitude ?? 0.0,
                Longitude = r.SignOutLongitude ?? r.Longitude ?? 0.0,
                SignInTime = r.SignInTime,
                SignOutTime = r.SignOutTime,
                BussDate = r.BussDate,
                BussLineId = r.BussLineId,
                ChannelId = r.ChannelId,
                IsSmartSfa = r.IsSmartSfa,
                City = r.City,
                Province = r.Province,
                District = r.District,
                AddressDescribe = r.AddressDescribe,
                SignInAddress = (r.SignInAddress == null || r.SignInAddress == "XYZ-N-样例-默认地址") ? "." : r.SignInAddress,
                SignOutAddress = r.SignOutAddress
            }).ToList();
        }
        #endregion

        public Task UpdateVisitSignCustomerIdAsync(long localId, long remoteId, BusinessLineEnum businessLine)
        {
            return Task.CompletedTask;
        }

        public async Task UploadVisitSignSucceedAsync(List<long> oldListIds, List<long> neoListIds)
        {
            var visitEntities = await _visitService.GetEntitiesByIdsAsync(oldListIds);
            var vistListDict = visitEntities.ToDictionary(r => r.Id);

            await _dbContext.RunInTransactionAsync(conn =>
            {
                // Ids are paired by position, so neoListIds must hold at least as many entries as
                // oldListIds. Old ids with no local row are skipped.
                for (var i = 0; i < oldListIds.Count; i++)
                {
                    var oldId = oldListIds[i];
                    var newId = neoListIds[i];

                    if (!vistListDict.ContainsKey(oldId)) continue;

                    var gartedorSignInOut = vistListDict[oldId];
                    // The primary key cannot be changed in place, so the local row is deleted here
                    // and re-inserted under the server id below. All pairs run in one transaction,
                    // so one failure leaves every visit under its old id.
                    conn.Delete<VisitEntity>(oldId);

                    var remoteSignEntity = conn.GetEntity<VisitEntity>(newId);
                    if (remoteSignEntity != null)
                    {
                        // A row already stored under the server id wins only when its sign-out is
                        // later. It is then kept with LocalId pointing back, and the local copy is
                        // dropped rather than re-inserted.
                        if (remoteSignEntity.SignOutTime > gartedorSignInOut.SignOutTime)
                        {
                            remoteSignEntity.LocalId = oldId;
                            conn.Update(remoteSignEntity, false);
                            continue;
                        }
                        conn.Delete(remoteSignEntity);
                    }

                    gartedorSignInOut.SetLocalUnchangedState(UploadedState.Uploaded); //上传成功更改状态 
                    gartedorSignInOut.Id = newId;
                    conn.Insert(gartedorSignInOut);
                }
            });
        }

        #region 活动相关

        public async Task<int> QueryActivityCheckCountAsync()
        {
            // Only checks in Added state are counted, matching what QueryActivityCheckAsync
            // returns.
            var count = await _activityCheckService.GetStateCountAsync(EntityState.Added);
            return count;
        }

        public async Task<List<ActivityCheckCreateDto>> QueryActivityCheckAsync(
            Expression<Func<ActivityCheckEntity, bool>> expression)
        {
            var acList = await _activityCheckService.GetStateEntitiesAsync(EntityState.Added, expression);
            if (acList == null || acList.Count == 0) return new List<ActivityCheckCreateDto>();

            var ids = acList.Select(o => o.Id).ToList();

            // Only photos still in Added state with CheckType 1 are attached to each check.
            var photosList = await _activityCheckPhotoService.GetEntitiesAsync(q =>
                q.Where(m => ids.Contains(m.ActivityCheckId) && m.State == EntityState.Added && m.CheckType == 1)
            );

            var customerIds = acList.Select(t => t.ShopId).Distinct().ToList();
            var customers = await _customerService.GetEntitiesByIdsAsync(customerIds);

            // No value is ever assigned, so every check is sent with a null StdShopId.
            long? stdShopId = null;

            return acList.Select(a => new ActivityCheckCreateDto
            {
                Id = a.Id,
                ActivityId = a.ActivityId,
                Photos = photosList.Where(r => r.ActivityCheckId == a.Id).Select(r => r.Photo).ToList(),
                CheckUser = a.CheckUser,
                CheckTime = a.CheckTime,
                Remark = a.Remark,
                ShopId = a.ShopId,
                ShopName = customers.Where(r => r.Id == a.ShopId).Select(r => r.Name).FirstOrDefault(),
                StdShopId = stdShopId,
                IsTaskDone = a.IsTaskDone,
                TaskLineItemId = a.TaskLineItemId,
                ActivityName = a.ActivityName
            }).OrderBy(t => t.CheckTime).ToList();
        }

        public async Task UploadActivitiesSucceedAsync(List<long> ids)
        {
            await _activityCheckService.SuccessStateAsync(ids);
        }

        #endregion

        #region 客户相关

        // ReSharper disable once UnusedMember.Local
        private async Task UpdateCustomerIdAsync(long localId, long remoteId, string code, Action<SQLiteConnection> updateDetailAction,
            bool success = true, string? errorMsg = null)
        {
            await _dbContext.RunInTransactionAsync(conn =>
            {
                // The local customer must exist. The null-forgiving operator means a missing row
                // fails here inside the transaction.
                var customerEntity = conn.GetEntity<CustomerEntity>(localId)!;
                // On failure the customer keeps its local id and only the error is recorded.
                if (!success)
                {
                    customerEntity.SetLocalUploadFailed(errorMsg);
                    conn.Update(customerEntity, false);
                    return;
                }

                // 客户主键被修改之前需要删除然后插入，否则会出现主键冲突
                // 添加客户时必须为其传入id值
                customerEntity.Id = remoteId;
                customerEntity.Code = code;
                // Customers of this business line get status 1 once uploaded.
                if (customerEntity.BussLineId == 100000041)
                {
                    customerEntity.Status = 1;
                }

                customerEntity.SetLocalUnchangedState(UploadedState.Uploaded);

                // 修改从表
                conn.BeachUpdate<CustomerPhotoEntity, long>(new List<string> { "CustId" }, " CustId=?",
                    new List<object> { remoteId, localId });
                conn.BeachUpdate<CustomerDalviTorCustomerRelEntity, long>(new List<string> { "ParentCustId" },
                    " ParentCustId=?", new List<object> { remoteId, localId });
                conn.BeachUpdate<CustomerAddressEntity, long>(new List<string> { "CustId" }, " CustId=?",
                    new List<object> { remoteId, localId });
                conn.BeachUpdate<CustomerEmployeeRelEntity, long>(new List<string> { "CustId" }, " CustId=?",
                    new List<object> { remoteId, localId });
                conn.BeachUpdate<CustomerConsumerEntity, long>(new List<string> { "CustId" }, " CustId=?",
                    new List<object> { remoteId, localId });
                conn.BeachUpdate<ZalnotixCustomerRelEntity, long>(new List<string> { "CustomerId" }, " CustomerId=?",
                    new List<object> { remoteId, localId });
                conn.BeachUpdate<SaleOrderEntity, long>(new List<string> { "CustId" }, " CustId=?",
                    new List<object> { remoteId, localId });
                conn.BeachUpdate<SedoOrderEntity, long>(new List<string> { "CustId" }, " CustId=?",
                    new List<object> { remoteId, localId });
                conn.BeachUpdate<VisitEntity, long>(new List<string> { "CustId" }, " CustId=?",
                    new List<object> { remoteId, localId });
                conn.BeachUpdate<PriceSetCustomerRelEntity, long>(new List<string> { "CustomerId" }, " CustomerId = ?",
                    new List<object> { remoteId, localId });

                // 删除CustomerEntity
                conn.Delete<CustomerEntity>(localId);
                conn.Insert(customerEntity);

                // 修改关联客户
                updateDetailAction(conn);
            });
        }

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
            // Drafts are excluded, so only finished standards in Added state are counted.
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
            if (response == null || response.Count == 0) return;
            var localIds = response.Select(r => r.SfaId).ToList();
            // A repeated SfaId throws here. Entities with no matching result are left untouched by
            // the callback.
            var aggregate = response.ToDictionary(r => r.SfaId);
            await _saleStandardInfoService.SuccessStateAsync(localIds, (conn, entity) =>
            {
                var localId = entity.Id;
                if (!aggregate.ContainsKey(localId)) return;
                var item = aggregate[localId];
                if (item.IsSuccess)
                {
                    var standard = conn.GetEntity<SaleStandardEntity>(entity.StandardId);
                    if (standard != null)
                    {
                        standard.LastCheckTime = DateTime.Now;
                        conn.Update(standard, false);
                    }

                    var standardInfo = conn.GetEntity<SaleStandardInfoEntity>(localId);
                    if (standardInfo != null)
                    {
                        // The row is kept but marked Deleted through InsertOrReplace rather than
                        // removed. On success the parent standard also gets its last check time.
                        standardInfo.State = EntityState.Deleted;
                        conn.InsertOrReplace(standardInfo);
                    }

                    return;
                }

                // A failed item stays local with the server's error text attached.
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
            // Drafts are excluded, so only submitted questionnaires in Added state are counted.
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
            if (results == null || !results.Any()) return;
            var localIds = results.Select(r => r.SfaId).ToList();
            // ToDictionary throws on a repeated SfaId, so each local id may appear only once in
            // the results.
            var aggregate = results.ToDictionary(r => r.SfaId);

            var entities = await _questionnaireInfoService.GetEntitiesAsync(localIds);
            foreach (var entity in entities)
            {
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
                await _dbContext.ExecuteAsync(sql,
                    entity.QuestionnaireId, entity.CustId, entity.StandardCustId);
            }

            // The callback handles the same results a second time. Successful rows are deleted if
            // still present, and failed rows have their error recorded again.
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
            await _resourceService.ResourceResultAsync(result);
        }

        #endregion
    }
}
