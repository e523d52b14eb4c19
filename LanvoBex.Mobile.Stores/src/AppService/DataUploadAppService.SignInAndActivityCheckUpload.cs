/*
 * Prepares locally stored visit sign-ins and activity checks for upload, and rewrites local rows
 * once the server returns its own ids. The query methods load pending entities, add customer names
 * from the local customer table and map them to DTOs. The success handlers run inside one database
 * transaction. They delete each row under its local id and insert it again under the server id.
 * For customers, the child tables' foreign keys are also moved from the local id to the remote id
 * before the customer row itself is swapped.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Activities;
using LanvoBex.Mobile.Data.Models.Questionnaire;
using LanvoBex.Mobile.Data.Models.SaleStandards;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Data.Request.Activities;
using LanvoBex.Mobile.Data.Request.SaleStandards;
using LanvoBex.Mobile.Data.Request.Visit;
using LanvoBex.Mobile.Stores.Common;
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using Newtonsoft.Json;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Linq.Expressions;
using LanvoBex.Mobile.Stores.Interface.Visit;
using LanvoBex.Mobile.Stores.Interface;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class DataUploadAppService
    {
        /// <summary>
        /// Selects visits whose State is Added or Modified, narrowed further by the optional
        /// expression, and returns an empty list rather than null when nothing matches.
        /// </summary>
        public async Task<List<SignDto>> QuerySignInUploadAsync(Expression<Func<VisitEntity, bool>> expression)
        {
            var states = new List<EntityState>() { EntityState.Added, EntityState.Modified};
            var list = await _visitService.GetEntitiesAsync(query =>
             {
                 query = query.Where(r => states.Contains(r.State));
                 // WhereIf adds the caller's filter only when it is not null, so a null expression
                 // uploads every pending visit.
                 query = query.WhereIf(expression != null, expression);
                 return query;
             });
            if (list == null || list.Count == 0)
            {
                return new List<SignDto>();
            }

            // Customer ids are collected without Distinct, so several visits for one customer pass
            // that id more than once to the lookup.
            var custIds = list.Select(r => r.CustId).ToList();
            var custList = await _customerService.GetEntitiesByIdsAsync(custIds);

            var custInfoDictory = custList.ToDictionary(r => r.Id, r => r.Name);



            return list.Select(x =>
            {
                // When the customer is not in the local table, TryGetValue leaves name null and
                // the DTO carries a null CustName.
                custInfoDictory.TryGetValue(x.CustId, out string name);

                // IsSignInUploaded is true for both Uploaded and NotComplete upload states and
                // false for every other state.
                var dto = new SignDto()
                {
                    Id = x.Id,
                    CustType = x.CustType,
                    BussLineId = x.BussLineId,
                    CustId = x.CustId,
                    CustName = name,
                    EmpId = x.EmpId,
                    SignInAddr = x.SignInAddr,
                    SignInLatitude = x.SignInLatitude,
                    SignInLocation = x.SignInLocation,
                    SignInLongitude = x.SignInLongitude,
                    SignInRemark = x.SignInRemark,
                    SignInTime = x.SignInTime,
                    NextVisitInform = x.NextVisitInform,
                    SignOutAddr = x.SignOutAddr,
                    SignOutLatitude = x.SignOutLatitude,
                    SignOutLocation = x.SignOutLocation,
                    SignOutLongitude = x.SignOutLongitude,
                    SignOutRemark = x.SignOutRemark,
                    SignOutTime = x.SignOutTime,
                    IsSignInUploaded = x.UploadState == UploadedState.Uploaded || x.UploadState == UploadedState.NotComplete,
                    SignInKey = x.SignInKey,
                    Partner = x.Partner,
                    ErrorMsg = x.ErrorMsg
                };

                // Photos are stored as JSON text on the entity and deserialized only when present;
                // otherwise the DTO photo lists keep their default value.
                if (x.SignInPhotoes != null)
                {
                    dto.SignInPhotos = JsonConvert.DeserializeObject<List<SignPhotoDto>>(x.SignInPhotoes);
                }
                if (x.SignOutPhotoes != null)
                {
                    dto.SignOutPhotos = JsonConvert.DeserializeObject<List<SignPhotoDto>>(x.SignOutPhotoes);
                }
                return dto;
            }).ToList();
        }

        /// <summary>
        /// The two lists are parallel: neoListIds[i] is the server id for local id oldListIds[i],
        /// so neoListIds must be at least as long as oldListIds.
        /// </summary>
        public async Task UploadVisitSignSucceedAsync(List<long> oldListIds, List<long> neoListIds)
        {
            var list = await _visitService.GetEntitiesByIdsAsync(oldListIds);
            var vistListDict = list.ToDictionary(r => r.Id);

            // All swaps run in one transaction, so a failure partway through leaves no visit
            // half-renamed.
            await _dbContext.RunInTransactionAsync((conn) =>
            {
                for (int i = 0; i < oldListIds.Count; i++)
                {
                    var oldId = oldListIds[i];
                    // Local ids that no longer have a row were removed after the query and are
                    // skipped, but their index still lines up with neoListIds.
                    if (!vistListDict.ContainsKey(oldId))
                    {
                        continue;
                    }
                    var entity = vistListDict[oldId];
                    // The local row is deleted first because the id is the key; the entity is
                    // reinserted under the new id below.
                    conn.Delete<VisitEntity>(oldId);

                    var newId = neoListIds[i];

                    // If a server copy with a later sign-out already exists, the server copy wins:
                    // it is kept, tagged with the local id, and the local data is dropped. For
                    // example, a server SignOutTime of 10:30 against a local 10:00 keeps the
                    // server row.
                    var serverVisit = conn.GetEntity<VisitEntity>(newId);
                    if (serverVisit != null && serverVisit.SignOutTime > entity.SignOutTime)
                    {
                        serverVisit.LocalId = oldId;
                        conn.Update<VisitEntity>(serverVisit);
                        continue;
                    }
                    // Otherwise any older server copy is removed, so the insert below does not
                    // collide with an existing row under newId.
                    if (serverVisit != null)
                    {
                        conn.Delete(serverVisit);
                    }


                    // The re-keyed local entity is marked unchanged and Uploaded, so later queries
                    // for Added or Modified visits no longer return it.
                    entity.SetLocalUnchangedState(UploadedState.Uploaded);
                    entity.Id = newId;
                    conn.Insert(entity);
                }
            });
        }

        /// <summary>
        /// Builds upload DTOs for activity checks still in the Added state, attaches their valid
        /// photos and sorts the result by CheckTime.
        /// </summary>
        public async Task<List<ActivityCheckCreateDto>> QueryActivityCheckAsync(Expression<Func<ActivityCheckEntity, bool>> expression)
        {
            var checkList = await _activityCheckService.GetStateEntitiesAsync(EntityState.Added, expression);
            if (checkList == null || checkList.Count == 0)
            {
                return new List<ActivityCheckCreateDto>();
            }
            var ids = checkList.Select(o => o.Id).ToList();
            // Only photos flagged IsValid and belonging to the selected checks are fetched, then
            // grouped by check id below.
            var photosList = await _activityCheckPhotoService.GetEntitiesAsync(q => q.Where(o => o.IsValid && ids.Contains(o.ActivityCheckId)));

            var custIds = checkList.Select(t => t.ShopId).Distinct().ToList();
            var customers = await _customerService.GetEntitiesByIdsAsync(custIds);

            var photosListG = photosList.AsGroupMap(o => o.ActivityCheckId);
            // stdShopId is declared outside the lambda and reset for every check. A StandardShopId
            // of 0 or less becomes null, so 0 gives null and 57 gives 57.
            long? stdShopId = null;
            return checkList
                .Select(c =>
                {
                    // A check with no valid photos gets a null photo group, and the
                    // null-conditional below leaves Photos null rather than empty.
                    photosListG.TryGetValue(c.Id, out List<ActivityCheckPhotoEntity> photos);
                    stdShopId = null;
                    if (c.StandardShopId > 0)
                    {
                        stdShopId = c.StandardShopId;
                    }
                    // The customer is looked up by a linear search for each check. Its name is
                    // used only when the check's own ShopName is null.
                    var customer = customers.FirstOrDefault(o => o.Id == c.ShopId);
                    // SkipVisitCheck is set true on every DTO, and ShopType is cast to long for
                    // the request.
                    var dto = new ActivityCheckCreateDto()
                    {
                        Id = c.Id,
                        SkipVisitCheck = true,
                        BillTypeID = c.BillTypeId,
                        BranchId = c.BranchId,
                        CheckRemark = c.CheckRemark,
                        CheckStatus = c.CheckStatus,
                        CheckTime = c.CheckTime,
                        CheckType = c.CheckType,
                        CompanyId = c.CompanyId,
                        DistributorContractId = c.DistributorContractId,
                        DistributorId = c.DistributorId,
                        IsPostionNormal = c.IsPostionNormal,
                        PhotoAddress = c.PhotoAddress,
                        PhotoPostion = c.PhotoPostion,
                        Photos = photos?.Select(o => new ActivityCheckPhotoDto()
                        {
                            PhotoKey = o.PhotoKey,
                            PhotoUrl = o.PhotoUrl
                        }).ToList(),
                        ShopAddress = c.ShopAddress,
                        ShopCode = c.ShopCode,
                        ShopID = c.ShopId,
                        ShopName = c.ShopName ?? customer?.Name,
                        ShopPostion = c.ShopPostion,
                        ShopType = (long)c.ShopType,
                        StandardShopCode = c.StandardShopCode,
                        StandardShopID = stdShopId,
                        StandardShopName = c.StandardShopCode,
                        TableBillID = c.TableBillId,
                        ErrorMsg = c.ErrorMsg
                    };
                    return dto;
                })
                .OrderBy(t => t.CheckTime)
                .ToList();
        }

        #region 上传成功更新云端返回的客户主键和编码


        /// <summary>
        /// Applies the server's answer for an uploaded customer. On failure it records errorMsg on
        /// the local row and returns without changing ids or calling updateDetailAction.
        /// </summary>
        private async Task UpdateCustomerIdAsync(long localId, long remoteId, string code,
            Action<SQLiteConnection> updateDetailAction, bool success = true, string errorMsg = null)
        {
            await _dbContext.RunInTransactionAsync(conn =>
            {
                var customerEntity = conn.GetEntity<CustomerEntity>(localId);
                if (!success)
                {
                    customerEntity.SetLocalUploadFailed(errorMsg);
                    conn.Update<CustomerEntity>(customerEntity);
                    return;
                }
                // The new id and code are set on the in-memory entity only; the stored row is
                // replaced by the delete and insert further down.
                customerEntity.Id = remoteId;
                customerEntity.Code = code;
                // Customers on the Cp business line also get Status 1 once their upload succeeds.
                if (customerEntity.BussLineId == (long)BusinessLineEnum.Cp)
                {
                    //线下渠道明细客户直接设置状态
                    customerEntity.Status = 1;
                }

                // Marking the entity Uploaded before the insert makes the reinserted row count as
                // in sync with the server.
                customerEntity.SetLocalUnchangedState(UploadedState.Uploaded);
                // Each BeachUpdate points one foreign-key column from localId to remoteId. The
                // parameter list gives remoteId first, for the set column, and localId second, for
                // the single placeholder in the where clause, so the order must not be swapped.
                conn.BeachUpdate<CustomerPhotoEntity, long>(new List<string>() { nameof(CustomerPhotoEntity.CustId) }, $" {nameof(CustomerPhotoEntity.CustId)}=?", new List<object>() { remoteId, localId });
                conn.BeachUpdate<CustomerDalviTorCustomerRelEntity, long>(new List<string>() { nameof(CustomerDalviTorCustomerRelEntity.ParentCustId) }, $" {nameof(CustomerDalviTorCustomerRelEntity.ParentCustId)}=?", new List<object>() { remoteId, localId });
                conn.BeachUpdate<CustomerAddressEntity, long>(new List<string>() { nameof(CustomerAddressEntity.CustId) }, $" {nameof(CustomerAddressEntity.CustId)}=?", new List<object>() { remoteId, localId });
                conn.BeachUpdate<CustomerEmployeeRelEntity, long>(new List<string>() { nameof(CustomerEmployeeRelEntity.CustId) }, $" {nameof(CustomerEmployeeRelEntity.CustId)}=?", new List<object>() { remoteId, localId });
                conn.BeachUpdate<CustomerConsumerEntity, long>(new List<string>() { nameof(CustomerConsumerEntity.CustId) }, $" {nameof(CustomerConsumerEntity.CustId)}=?", new List<object>() { remoteId, localId });
                conn.BeachUpdate<ZalnotixCustomerRelEntity, long>(new List<string>() { nameof(ZalnotixCustomerRelEntity.CustomerId) }, $" {nameof(ZalnotixCustomerRelEntity.CustomerId)}=?", new List<object>() { remoteId, localId });
                conn.BeachUpdate<SaleOrderEntity, long>(new List<string>() { nameof(SaleOrderEntity.CustId) }, $" {nameof(SaleOrderEntity.CustId)}=?", new List<object>() { remoteId, localId });
                conn.BeachUpdate<SedoOrderEntity, long>(new List<string>() { nameof(SedoOrderEntity.CustId) }, $" {nameof(SedoOrderEntity.CustId)}=?", new List<object>() { remoteId, localId });
                conn.BeachUpdate<VisitEntity, long>(new List<string>() { nameof(VisitEntity.CustId) }, $" {nameof(VisitEntity.CustId)}=?", new List<object>() { remoteId, localId });
                conn.BeachUpdate<PriceSetCustomerRelEntity, long>(new List<string>() { nameof(PriceSetCustomerRelEntity.CustomerId) }, $" {nameof(PriceSetCustomerRelEntity.CustomerId)} = ?",
                    new List<object>() { remoteId, localId });

                // The primary key changes, so the row is deleted under localId and inserted again
                // rather than updated in place.
                conn.Delete<CustomerEntity>(localId);
                conn.Insert(customerEntity);
                // The caller's detail update runs last on the same connection, so it commits or
                // rolls back together with the customer swap.
                updateDetailAction(conn);
            });
        }
        #endregion
        #region 标准尺寸相关
        #endregion
        #region 问卷调查相关
        #endregion
        #region 资源相关


        #endregion
    }
}
