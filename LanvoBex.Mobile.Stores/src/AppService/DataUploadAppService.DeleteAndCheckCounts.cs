/*
 * Deletes one locally stored record of a given data kind, together with its dependent rows and its
 * matching customer timeline entry, as one transaction on the local database. Some kinds are not
 * simply deleted: visit sign-outs are cleared back to a signed-in visit, and sales standard and
 * questionnaire records may be turned back into drafts. Deleting an activity check recomputes the
 * per-check counts of the remaining checks with GetSumCount and GetCurrentCount and moves the
 * activity details' totals by the difference. DeleteAsync returns a customer's BussLineId where
 * the deletion touched a customer, otherwise 0. SetUploadErrorAsync separately records an upload
 * failure on one entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using LanvoBex.Mobile.Data.Models.DataSync;
using SQLite;
using DataType = LanvoBex.Mobile.Data.Models.DataSync.DataType;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class DataUploadAppService
    {

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="type"></param>
        /// <param name="localId"></param>
        /// <returns></returns>
        public async Task<long> DeleteAsync(DataType type, long localId)
        {
            // Written inside the transaction callback and returned afterwards; it stays 0 unless
            // the customer branch runs or a visit branch touches a visit signed in today.
            var businessId = 0L;
            // 事务操作
            await _dbContext.RunInTransactionAsync(connnect =>
            {
                switch (type)
                {
                    // Customer and PartnerData share the same cleanup and differ only in which
                    // detail table is removed.
                    case DataType.Customer:
                    case DataType.PartnerData:
                        // Read before the customer row is deleted, because the BussLineId cannot
                        // be read once the row is gone.
                        businessId = connnect.GetScalar<CustomerEntity, long>(" Id=?", new List<object>{localId}, "BussLineId");
                        connnect.Delete<CustomerEntity>(localId);
                        if (type == DataType.Customer)
                            connnect.Delete<CustomerFbDetailEntity>(localId);
                        else
                            connnect.Delete<CustomerCpDetailEntity>(localId);

                        // Child rows are removed by the parent id given in a one-element list and
                        // the named foreign-key column.
                        connnect.BeachDelete<CustomerPhotoEntity, long>(new List<long> { localId }, "CustId");
                        connnect.BeachDelete<CustomerDalviTorCustomerRelEntity, long>(new List<long> { localId }, "ParentCustId");
                        connnect.BeachDelete<CustomerAddressEntity, long>(new List<long> { localId }, "CustId");
                        connnect.BeachDelete<CustomerEmployeeRelEntity, long>(new List<long> { localId }, "CustId");
                        connnect.BeachDelete<CustomerConsumerEntity, long>(new List<long> { localId }, "CustId");
                        connnect.BeachDelete<ZalnotixCustomerRelEntity, long>(new List<long> { localId }, "CustomerId");

                        // Orders and visits that point at the customer are removed too, so none is
                        // left without its customer.
                        connnect.BeachDelete<SaleOrderEntity, long>(new List<long> {localId}, "CustId");
                        connnect.BeachDelete<SedoOrderEntity, long>(new List<long> {localId}, "CustId");
                        connnect.BeachDelete<VisitEntity, long>(new List<long> {localId}, "CustId");
                        break;
                    case DataType.SaleOrder:
                        // The order's CreateTime is read before the delete because the timeline
                        // entry is matched on it.
                        var date1 = connnect.GetScalar<SaleOrderEntity, DateTime>(" Id=?", new List<object> { localId }, "CreateTime");
                        // The timeline entry is found by action time plus the fixed action name,
                        // so it must use the same time value that was stored.
                        connnect.Delete<CustomerTimelineEntity, long>(" ActionTime=? and ActionName=?", new List<object> { date1, "销售订单" });

                        // The order header and its detail rows (by BillId) are removed together.
                        connnect.Delete<SaleOrderEntity>(localId);
                        connnect.BeachDelete<SaleOrderDetailEntity, long>(new List<long> { localId }, "BillId");
                        break;
                    case DataType.SedoOrder:
                        // A missing order makes this branch do nothing.
                        var order = connnect.GetEntity<SedoOrderEntity>(localId);
                        if (order != null)
                        {
                            //更新可用库存为：冻结库存
                            var sourceSysTypeId = "16384";
                            // Stock is changed back only for orders whose SourceSysTypeId equals
                            // this value; other orders are removed without touching stock.
                            if (order.SourceSysTypeId == sourceSysTypeId)
                            {
                                // Runs on the same connection, so the stock change belongs to this
                                // transaction.
                                _icStockBalService.UpdateOrderStock(connnect, localId, true);
                            }

                            connnect.Delete<CustomerTimelineEntity, long>(" ActionTime=? and ActionName=?", new List<object> { order.CreateTime, "销售提单" });
                            connnect.Delete<SedoOrderEntity>(localId);
                            connnect.BeachDelete<SedoOrderDetailEntity, long>(new List<long> { localId }, "BillId");
                        }
                        break;
                    case DataType.Visit:
                        var visit = connnect.GetEntity<VisitEntity>(localId);
                        if (visit != null)
                        {
                            connnect.Delete<VisitEntity>(localId);
                            connnect.Delete<CustomerTimelineEntity, long>(" ActionTime=? and ActionName=?", new List<object> { visit.SignInTime, "开始拜访" });
                            // Only a visit signed in today clears the customer's visit flags; an
                            // older visit leaves them unchanged.
                            if (visit.SignInTime.Date == DateTime.Today)
                            {
                                // The values fill the listed columns in order, and the last value
                                // fills the Id placeholder; here HasVisit becomes 0 and both dates
                                // null.
                                connnect.BeachUpdate<CustomerEntity, long>(new List<string> { "HasVisit", "VisitDate", "MyVisitDate" }, " Id=?", new List<object> { 0,null,null, visit.CustId });
                                businessId = connnect.GetScalar<CustomerEntity, long>(" Id=?", new List<object> { visit.CustId }, "BussLineId");
                            }
                        }
                        break;
                    case DataType.VisitOut:
                        // Undoing a sign-out does not delete the visit; it clears the sign-out
                        // data so the visit is only signed in again.
                        var visit1 = connnect.GetEntity<VisitEntity>(localId);
                        if (visit1 != null)
                        {
                            connnect.Delete<CustomerTimelineEntity, long>(" ActionTime=? and ActionName=?", new List<object> { visit1.SignOutTime, "结束拜访" });
                            // Both branches move NotComplete to Uploaded; only a visit that is not
                            // in the Added state is also set to Unchanged.
                            if (visit1.State == EntityState.Added)
                            {
                                if (visit1.UploadState == UploadedState.NotComplete)
                                    visit1.UploadState = UploadedState.Uploaded;
                            }
                            else
                            {
                                if (visit1.UploadState == UploadedState.NotComplete)
                                    visit1.UploadState = UploadedState.Uploaded;
                                visit1.State = EntityState.Unchanged;
                            }

                            // Sets HasVisit to 1 and both visit dates to today for the customer,
                            // so the visit of today still counts once the sign-out is undone.
                            if (visit1.SignInTime.Date == DateTime.Today)
                            {
                                connnect.BeachUpdate<CustomerEntity, long>(new List<string> { "HasVisit", "VisitDate", "MyVisitDate" }, " Id=?", new List<object> { 1, DateTime.Today, DateTime.Today, visit1.CustId });
                                businessId = connnect.GetScalar<CustomerEntity, long>(" Id=?", new List<object> { visit1.CustId }, "BussLineId");
                            }
                            // The sign-out fields are reset to empty strings, zero coordinates and
                            // DateTime.MinValue before the row is saved.
                            visit1.SignOutAddr = "";
                            visit1.SignOutLatitude = 0;
                            visit1.SignOutLocation = "";
                            visit1.SignOutLongitude = 0;
                            visit1.SignOutRemark = "";
                            visit1.SignOutTime = DateTime.MinValue;
                            visit1.NextVisitInform = "";
                            visit1.SignOutPhotoes = "";

                            connnect.Update(visit1, true);
                        }
                        break;
                    case DataType.ActivityCheck:
                        var activityCheck = connnect.GetEntity<ActivityCheckEntity>(localId);
                        if (activityCheck != null)
                        {
                            // A check in the Unchanged state cannot be deleted; the exception
                            // stops the callback before any row is removed.
                            if (activityCheck.State == EntityState.Unchanged)
                            {
                                throw new CaltaRo1Exception("不支持删除已上传的拜访数据。");
                            }
                            connnect.BeachDelete<ActivityCheckPhotoEntity, long>(new List<long> { localId }, "ActivityCheckId");

                            // All activity details of the same activity and bill type, ordered by
                            // CreateTime; every one of them has its CheckCount adjusted below.
                            var activityDetails = connnect.GetEntities<ActivityDetailEntity>(q =>
                            {
                                q = q.Where(a => a.ActivityId == activityCheck.TableBillId && a.BillTypeId == activityCheck.BillTypeId);
                                return q.OrderBy(r => r.CreateTime);
                            });
                            ActivityDetailEntity activityDetail;

                            #region 批量操作
                            // With UserCompanyId 1 and a positive StandardShopId the detail is
                            // matched on StandardShopId, otherwise on ShopId.
                            if (activityCheck.UserCompanyId == 1 && activityCheck.StandardShopId > 0)
                            {
                                activityDetail = activityDetails.FirstOrDefault(x => x.CustId == activityCheck.StandardShopId);
                            }
                            else
                            {
                                activityDetail = activityDetails.FirstOrDefault(x => x.CustId == activityCheck.ShopId);
                            }

                            // Without a matching detail nothing is deleted and the exception ends
                            // the callback.
                            if (activityDetail == null)
                            {
                                throw new CaltaRo1Exception("活动记录不存在。");
                            }

                            // Only checks of CheckType 1 for the same bill, bill type and shop,
                            // ordered by CheckTime, take part in the running count that is
                            // recomputed.
                            var activityCheckEntities = connnect.GetEntities<ActivityCheckEntity>(query =>
                            {
                                query = query.Where(x => x.TableBillId == activityCheck.TableBillId && x.BillTypeId == activityCheck.BillTypeId && x.ShopId ==activityCheck.ShopId && x.CheckType == 1)
                                    .OrderBy(o => o.CheckTime);
                                return query;
                            });
                            // Stays -1 when the deleted check is not in that list, for example
                            // when its CheckType is not 1.
                            var index = -1;
                            for (var i = 0; i < activityCheckEntities.Count; i++)
                            {
                                var item = activityCheckEntities[i];
                                if (item.Id == activityCheck.Id)
                                {
                                    index = i;
                                    break;
                                }
                            }

                            // lastIndex is the check just before the deleted one, or -1 when it is
                            // first or absent.
                            var lastIndex = index > 0 ? (index - 1) : -1;
                            // nextIndex is -1 when the deleted check is last in the list or
                            // absent, which picks the simple branch below.
                            var nextIndex = index != -1 && activityCheckEntities.Count - 1 > index ? (index + 1) : -1;

                            // When the deleted check is the last one, or is not of CheckType 1 and
                            // so not in the list, no later count depends on it, so only its own
                            // Count is taken off every detail.
                            if (nextIndex == -1)
                            {
                                activityDetails.ForEach(item =>
                                {
                                    item.CheckCount -= activityCheck.Count;
                                });
                            }
                            else
                            {
                                // 更新子集Count
                                var changeList = new List<ActivityCheckEntity>();
                                // The recount starts one place before the deleted check so the
                                // check after it is counted against its new predecessor; when the
                                // deleted check was first it starts at index 0.
                                var beginIndex = lastIndex == -1 ? index : lastIndex;
                                // Taken before removal, so this sum still includes the deleted
                                // check's Count.
                                var beginCount = GetSumCount(activityCheckEntities, beginIndex);
                                // For example, statuses [1,2,1] give Counts [1,-1,1]; deleting
                                // index 1 sets beginIndex 0 and beginCount 1, leaving [1,1].
                                activityCheckEntities.RemoveAt(index);

                                var currentCount = 0;
                                for (var i = beginIndex; i < activityCheckEntities.Count; i++)
                                {
                                    var item = activityCheckEntities[i];
                                    // Tracing [1,1]: index 0 has no predecessor and status 1,
                                    // giving 1; index 1 follows status 1 with status 1, giving 0
                                    // instead of the stored 1.
                                    var beforeItem = i == 0 ? null : activityCheckEntities[i - 1];
                                    var itemCount = GetCurrentCount(item, beforeItem);
                                    // Only checks whose count really changes are saved; an already
                                    // uploaded check whose count would change blocks the whole
                                    // delete.
                                    if (item.Count != itemCount)
                                    {
                                        item.Count = itemCount;
                                        if (item.State == EntityState.Unchanged)
                                        {
                                            throw new CaltaRo1Exception("更新的拜访数据中存在已上传数据,无法删除。");
                                        }
                                        changeList.Add(item);
                                    }
                                    // In the example currentCount is 1 + 0 = 1, so changeCount is
                                    // 1 - 1 = 0 and CheckCount is left unchanged.
                                    currentCount += itemCount;
                                }

                                // 更新活动表拜访数量
                                var changeCount = currentCount - beginCount;
                                activityDetails.ForEach(item =>
                                {
                                    item.CheckCount -= changeCount;// 修改值
                                });

                                if (changeList.Count > 0)
                                {
                                    // Written before the limit check below, so they are saved
                                    // before the ApplyCount test is done.
                                    connnect.UpdateAll(changeList, false);
                                }

                            }
                            #endregion

                            #region 单个操作,单个组数可以删除
                            // Compares the adjusted CheckCount of the matched detail with its
                            // ApplyCount; the exception ends the callback before the details are
                            // saved and the check is deleted.
                            if (activityDetail.CheckCount > activityDetail.ApplyCount)
                            {
                                throw new CaltaRo1Exception("数据超过限制,该条数据不能删除。");

                            }
                            // Only the matched detail loses one ActivityCheckCount, but all
                            // details are saved, since every one had its CheckCount changed.
                            activityDetail.ActivityCheckCount -= 1;// 修改数量
                            connnect.UpdateAll(activityDetails, false);
                            #endregion

                            connnect.Delete<ActivityCheckEntity>(localId);
                            // The timeline entry is matched on the check's CheckTime and the fixed
                            // action name.
                            connnect.Delete<CustomerTimelineEntity, long>(" ActionTime=? and ActionName=?", new List<object> { activityCheck.CheckTime, "活动检查" });
                        }
                        break;
                    case DataType.SaleStandardInfo:
                        var saleStandardInfo = connnect.GetEntity<SaleStandardInfoEntity>(localId);
                        if(saleStandardInfo != null)
                        {
                            // Counts drafts with the same standard and customer ids; a draft being
                            // deleted counts itself, so it is always removed.
                            var c = connnect.Count<SaleStandardInfoEntity>(query => query.Where(r => r.IsDraft && r.StandardId == saleStandardInfo.StandardId && r.StandardCustomerId == saleStandardInfo.StandardCustomerId
                            && r.TerminalCustomerId == saleStandardInfo.TerminalCustomerId));
                            if(c > 0)
                            {
                                connnect.Delete<SaleStandardInfoEntity>(localId);
                            }
                            else
                            {
                                // When no such draft exists the record is kept and turned back
                                // into a draft by setting IsDraft to 1, rather than being removed.
                                connnect.BeachUpdate<SaleStandardInfoEntity, long>(new List<string> { "IsDraft" }, " Id=?", new List<object> { 1, localId });
                            }

                            connnect.Delete<CustomerTimelineEntity, long>(" ActionTime=? and ActionName=?", new List<object> { saleStandardInfo.CheckTime, "销售标准" });
                        }
                        break;
                    case DataType.QuestionnaireInfo:
                        var questionnaireInfo = connnect.GetEntity<QuestionnaireInfoEntity>(localId);
                        if (questionnaireInfo != null)
                        {
                            // Same rule as for sales standards: delete when a matching draft
                            // exists, otherwise keep the record as a draft.
                            var c = connnect.Count<QuestionnaireInfoEntity>(query => query.Where(r => r.IsDraft && r.QuestionnaireId == questionnaireInfo.QuestionnaireId 
                            && r.StandardCustId == questionnaireInfo.StandardCustId && r.CustId == questionnaireInfo.CustId));
                            if (c > 0)
                            {
                                connnect.Delete<QuestionnaireInfoEntity>(localId);
                            }
                            else
                            {
                                connnect.BeachUpdate<QuestionnaireInfoEntity, long>(new List<string> { "IsDraft" }, " Id=?", new List<object> { 1, localId });
                            }
                            connnect.Delete<CustomerTimelineEntity, long>(" ActionTime=? and ActionName=?", new List<object> { questionnaireInfo.CreateTime, "问卷调查" });
                        }
                        break;

                }
            });

            // Read after the transaction callback has finished, so it holds any value set inside
            // it.
            return businessId;
        }

        /// <summary>
        /// 活动记录数量
        /// </summary>
        /// <param name="checkList"></param>
        /// <param name="begin"></param>
        /// <returns></returns>
        private int GetSumCount(List<ActivityCheckEntity> checkList, int begin)
        {
            var sum = 0;
            // Adds Count from index begin to the end of the list; a begin at or past the end gives
            // 0.
            for (var i = begin; i < checkList.Count; i++)
            {
                sum += checkList[i].Count;
            }

            return sum;
        }

        /// <summary>
        /// 获取logo 组数
        /// </summary>
        /// <returns></returns>
        public int GetCurrentCount(ActivityCheckEntity entity, ActivityCheckEntity before)
        {
            var count = 0;

            // Statuses 1 and 3 count as present and status 2 as gone, per the comments below.
            var CheckStatusList1 = new List<int> { 1, 3 };
            var CheckStatusList2 = new List<int> { 2 };
            // Checks whose CheckType is not 1 always give 0.
            if (entity.CheckType == 1)
            {
                // The first check counts 1 when present, else 0.
                if (before == null)
                {
                    if (CheckStatusList1.Contains(entity.CheckStatus))//投放或者缺失
                    {
                        count = 1;
                    }
                }
                else
                {
                    //  投放 -> 消失 (减数量)
                    if (CheckStatusList1.Contains(before.CheckStatus)) // 当前状态为 投放或者缺失   
                    {
                        // Present to gone gives -1, gone to present gives +1; for example
                        // [3,2,2,1] gives 1, -1, 0, 1.
                        if (CheckStatusList2.Contains(entity.CheckStatus)) // 下一个状态投放消失
                        {
                            count = -1;
                        }
                    }
                    //  消失 -> 投放 (加数量)
                    else if (CheckStatusList2.Contains(before.CheckStatus))
                    {
                        if (CheckStatusList1.Contains(entity.CheckStatus)) // 下一个状态投放或者缺失
                        {
                            count = 1;
                        }
                    }

                }
            }

            // Any other pair of statuses, such as present after present, gives 0.
            return count;
        }

        /// <summary>
        /// 标记异常
        /// </summary>
        /// <param name="id"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public async Task SetUploadErrorAsync<TEntity>(long id, string error)
            where TEntity : BaseEntity<long>, new()
        {
            // Loads the entity by id, sets the failure through SetLocalUploadFailed and writes it
            // back with UpdateAsync, without a transaction.
            var entity = await _dbContext.FindAsync<TEntity>(id);
            entity.SetLocalUploadFailed(error);
            await _dbContext.UpdateAsync(entity);
        }
    }
}
