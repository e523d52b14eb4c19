using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Models.DataSync;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class DataUploadAppService
    {
        public async Task<long> DeleteAsync(DataType type, long localId)
        {
            // Stays 0 for other types, for missing rows, and for visits whose sign-in was not
            // today.
            long businessId = 0;
            // Activity-check deletes remove photos and may save recounted checks before later
            // checks can throw. Those writes are undone only if this transaction rolls back on an
            // exception.
            await _dbContext.RunInTransactionAsync(connnect =>
            {
                switch (type)
                {
                    case DataType.Customer:
                    case DataType.CustomerCp:
                        // BussLineId is read before the customer row is deleted. It is what the
                        // method returns for customer deletes.
                        businessId = connnect.GetScalar<CustomerEntity, long>(" Id=?", new() { localId }, "BussLineId");
                        connnect.Delete<CustomerEntity>(localId);
                        if (type == DataType.Customer)
                        {
                            connnect.Delete<CustomerFbDetailEntity>(localId);
                        }
                        else
                        {
                            connnect.Delete<CustomerCpDetailEntity>(localId);
                        }
                        connnect.BeachDelete<CustomerPhotoEntity, long>(new() { localId }, "CustId");
                        connnect.BeachDelete<CustomerDalviTorCustomerRelEntity, long>(new() { localId }, "ParentCustId");
                        connnect.BeachDelete<CustomerAddressEntity, long>(new() { localId }, "CustId");
                        connnect.BeachDelete<CustomerEmployeeRelEntity, long>(new() { localId }, "CustId");
                        connnect.BeachDelete<CustomerConsumerEntity, long>(new() { localId }, "CustId");
                        connnect.BeachDelete<ZalnotixCustomerRelEntity, long>(new() { localId }, "CustomerId");
                        connnect.BeachDelete<SaleOrderEntity, long>(new() { localId }, "CustId");
                        connnect.BeachDelete<SedoOrderEntity, long>(new() { localId }, "CustId");
                        connnect.BeachDelete<VisitEntity, long>(new() { localId }, "CustId");
                        break;
                    case DataType.SaleOrder:
                        // CreateTime must be read before the order row is deleted.
                        var dateTime1 = connnect.GetScalar<SaleOrderEntity, DateTime>(" Id=?", new() { localId }, "CreateTime");
                        // Timeline rows have no key to the bill. They are matched by action time
                        // equal to the bill's CreateTime plus the action name, and every row with
                        // that exact pair is removed.
                        connnect.Delete<CustomerTimelineEntity, long>(" ActionTime=? and ActionName=?", new List<object> { dateTime1, "销售订单" });
                        connnect.Delete<SaleOrderEntity>(localId);
                        connnect.BeachDelete<SaleOrderDetailEntity, long>(new() { localId }, "BillId");
                        break;
                    case DataType.Sedo:
                        var entity3 = connnect.GetEntity<SedoOrderEntity>(localId);
                        if (entity3 == null)
                            break;
                        var sourceSysId = "16384";
                        // Stock is reworked only for orders from this source type. It runs while
                        // the order and its details still exist and is given only the id.
                        if (entity3.SourceSysTypeId == sourceSysId)
                        {
                            _icStockBalService.UpdateOrderStock(connnect, localId, true);
                        }
                        connnect.Delete<CustomerTimelineEntity, long>(" ActionTime=? and ActionName=?", new List<object> { entity3.CreateTime, "销售提单" });
                        connnect.Delete<SedoOrderEntity>(localId);
                        connnect.BeachDelete<SedoOrderDetailEntity, long>(new() { localId }, "BillId");
                        break;
                    case DataType.Visit:
                        var visit1 = connnect.GetEntity<VisitEntity>(localId);
                        if (visit1 == null)
                            break;
                        connnect.Delete<VisitEntity>(localId);
                        connnect.Delete<CustomerTimelineEntity, long>(" ActionTime=? and ActionName=?", new List<object> { visit1.SignInTime, "开始拜访" });
                        // Only a visit signed in today resets the customer's visit flags. Older
                        // visits leave them alone.
                        if (visit1.SignInTime.Date == DateTime.Today)
                        {
                            // Values follow the column order and then the Id parameter: HasVisit =
                            // 0, both dates null, and Id = CustId.
                            connnect.BeachUpdate<CustomerEntity, long>(
                                new() { nameof(CustomerEntity.HasVisit), nameof(CustomerEntity.VisitDate), nameof(CustomerEntity.MyVisitDate) },
                                " Id=?",
                                new() { 0, null, null, visit1.CustId });
                            businessId = connnect.GetScalar<CustomerEntity, long>(" Id=?", new List<object> { visit1.CustId }, "BussLineId");
                        }
                        break;
                    // This undoes only the sign-out. The visit row and its sign-in stay, and a
                    // sign-in from today marks the customer as visited today again.
                    case DataType.VisitSignOut:
                        var visitSignOut1 = connnect.GetEntity<VisitEntity>(localId);
                        if (visitSignOut1 == null)
                            break;
                        // This must run before SignOutTime is cleared below, because the timeline
                        // row is matched on it.
                        connnect.Delete<CustomerTimelineEntity, long>(" ActionTime=? and ActionName=?", new List<object> { visitSignOut1.SignOutTime, "结束拜访" });
                        // Both branches turn NotComplete into Uploaded. Only visits that are not
                        // Added go back to Unchanged, and an Added visit stays Added.
                        if (visitSignOut1.State == EntityState.Added)
                        {
                            if (visitSignOut1.UploadState == UploadedState.NotComplete)
                            {
                                visitSignOut1.UploadState = UploadedState.Uploaded;
                            }
                        }
                        else
                        {
                            if (visitSignOut1.UploadState == UploadedState.NotComplete)
                            {
                                visitSignOut1.UploadState = UploadedState.Uploaded;
                            }
                            visitSignOut1.State = EntityState.Unchanged;
                        }
                        if (visitSignOut1.SignInTime.Date == DateTime.Today)
                        {
                            connnect.BeachUpdate<CustomerEntity, long>(
                                new() { nameof(CustomerEntity.HasVisit), nameof(CustomerEntity.VisitDate), nameof(CustomerEntity.MyVisitDate) },
                                " Id=?",
                                new() { 1, DateTime.Today, DateTime.Today, visitSignOut1.CustId });
                            businessId = connnect.GetScalar<CustomerEntity, long>(" Id=?", new List<object> { visitSignOut1.CustId }, "BussLineId");
                        }
                        visitSignOut1.SignOutAddr = "";
                        visitSignOut1.SignOutLatitude = 0m;
                        visitSignOut1.SignOutLocation = "";
                        visitSignOut1.SignOutLongitude = 0m;
                        visitSignOut1.SignOutRemark = "";
                        // DateTime.MinValue stands for no sign-out time.
                        visitSignOut1.SignOutTime = DateTime.MinValue;
                        visitSignOut1.NextVisitInform = "";
                        visitSignOut1.SignOutPhotoes = "";
                        connnect.Update(visitSignOut1, true);

                        break;
                    case DataType.ActivityCheck:
                        var entity14 = connnect.GetEntity<ActivityCheckEntity>(localId);
                        if (entity14 == null)
                            break;
                        // Checks that are already uploaded (Unchanged) cannot be deleted.
                        if (entity14.State == EntityState.Unchanged)
                        {
                            throw new CaltaRo1Exception("不支持删除已上传的拜访数据。");
                        }
                        connnect.BeachDelete<ActivityCheckPhotoEntity, long>(new() { localId }, "ActivityCheckId");
                        var details1 = connnect.GetEntities<ActivityDetailEntity>(
                            q =>
                            {
                                q = q.Where(a => a.ActivityId == entity14.TableBillId && a.BillTypeId == entity14.BillTypeId);
                                return q.OrderBy(r => r.CreateTime);
                            });

                        ActivityDetailEntity detailEntity;
                        // For company 1 with a standard shop, the detail row is matched on the
                        // standard shop. Otherwise it is matched on the check's own shop.
                        if (entity14.UserCompanyId == 1 &&
                            entity14.StandardShopId > 0)
                        {
                            detailEntity = details1.FirstOrDefault(x => x.CustId == entity14.StandardShopId);
                        }
                        else
                        {
                            detailEntity = details1.FirstOrDefault(x => x.CustId == entity14.ShopId);
                        }
                        if (detailEntity == null)
                        {
                            throw new CaltaRo1Exception("活动记录不存在。");
                        }

                        // Counts are deltas against the previous check, so the chain must be only
                        // this shop's CheckType 1 checks for the same bill, in CheckTime order.
                        var checks1 = connnect.GetEntities<ActivityCheckEntity>(
                                           query =>
                                           {
                                               query = query.Where(x => x.TableBillId == entity14.TableBillId
                                                                        && x.BillTypeId == entity14.BillTypeId
                                                                        && x.ShopId == entity14.ShopId
                                                                        && x.CheckType == 1).OrderBy(o => o.CheckTime);
                                               return query;
                                           });
                        var index1 = -1;
                        for (int i = 0; i < checks1.Count; i++)
                        {
                            var item = checks1[i];
                            if (item.Id == entity14.Id)
                            {
                                index1 = i;
                                break;
                            }
                        }
                        // With 5 checks and index1 = 2, beginIndex = 1 and endIndex = 3. With
                        // index1 = 0, beginIndex = -1. With index1 = 4, the last one, endIndex =
                        // -1.
                        var beginIndex = index1 > 0 ? index1 - 1 : -1;
                        var endIndex = checks1.Count - 1 > index1 ? index1 + 1 : -1;
                        // When the deleted check is last, no later check's delta depended on it,
                        // so its own Count is simply taken off every detail.
                        if (endIndex == -1)
                        {
                            details1.ForEach(item =>
                            {
                                item.CheckCount -= entity14.Count;
                            });
                        }
                        else
                        {
                            List<ActivityCheckEntity> changeList = new List<ActivityCheckEntity>();
                            // Recounting starts at the deleted check's predecessor, or at position
                            // 0 when the first check is deleted. sumOldCount is taken before
                            // RemoveAt, so it still includes the deleted check's Count.
                            var begin = beginIndex == -1 ? index1 : beginIndex;
                            var sumOldCount = GetSumCount(checks1, begin);
                            checks1.RemoveAt(index1);
                            var changeAfterSumCount = 0;
                            for (int i = begin; i < checks1.Count; i++)
                            {
                                var cur = checks1[i];
                                var before = i == 0 ? null : checks1[i - 1];
                                var count = GetCurrentCount(cur, before);
                                if (cur.Count != count)
                                {
                                    cur.Count = count;
                                    // If recounting changes a check that is already uploaded, the
                                    // whole delete is refused.
                                    if (cur.State == EntityState.Unchanged)
                                    {
                                        throw new CaltaRo1Exception("更新的拜访数据中存在已上传数据,无法删除。");
                                    }
                                    changeList.Add(cur);
                                }
                                changeAfterSumCount += count;
                            }

                            // This is the new sum minus the old sum over the same range. For
                            // example, old 1 and new 1 give 0, and CheckCount stays as it was.
                            var changeCount = changeAfterSumCount - sumOldCount;

                            details1.ForEach(item =>
                            {
                                item.CheckCount -= changeCount;
                            });
                            if (changeList.Count > 0)
                            {
                                connnect.UpdateAll(changeList, false);
                            }
                        }


                        // This is checked after the adjustment and only on the selected detail,
                        // which must not end up above ApplyCount.
                        if ((decimal)detailEntity.CheckCount > detailEntity.ApplyCount)
                        {
                            throw new CaltaRo1Exception("数据超过限制,该条数据不能删除。");
                        }

                        // Only the selected detail loses one from ActivityCheckCount, while
                        // CheckCount was adjusted on every detail of the activity.
                        detailEntity.ActivityCheckCount -= 1;
                        connnect.UpdateAll(details1, false);
                        connnect.Delete<ActivityCheckEntity>(localId);

                        connnect.Delete<CustomerTimelineEntity, long>(" ActionTime=? and ActionName=?", new List<object> { entity14.CheckTime, "活动检查" });
                        break;
                    case DataType.StandardInfo:
                        var standardInfo = connnect.GetEntity<SaleStandardInfoEntity>(localId);
                        if (standardInfo == null)
                            break;
                        // The count includes this row if it is a draft itself, and then the row is
                        // deleted. If no matching draft exists, this record turns back into a
                        // draft (IsDraft = 1) instead.
                        if (connnect.Count<SaleStandardInfoEntity>(query =>
                        {
                            return query.Where(r => r.IsDraft && r.StandardId == standardInfo.StandardId && r.StandardCustomerId == standardInfo.StandardCustomerId && r.TerminalCustomerId == standardInfo.TerminalCustomerId);
                        }) > 0)
                        {
                            connnect.Delete<SaleStandardInfoEntity>(localId);
                        }
                        else
                        {
                            connnect.BeachUpdate<SaleStandardInfoEntity, long>(
                                new() { nameof(SaleStandardInfoEntity.IsDraft) },
                                " Id=?",
                                new() { 1, localId });
                        }
                        connnect.Delete<CustomerTimelineEntity, long>(" ActionTime=? and ActionName=?", new List<object> { standardInfo.CheckTime, "销售标准" });
                        break;
                    case DataType.Questionnaire:
                        var questionnaireInfo = connnect.GetEntity<QuestionnaireInfoEntity>(localId);
                        if (questionnaireInfo == null)
                            break;
                        // Same rule as sales standards: delete the record when a matching draft
                        // exists, otherwise mark it as a draft again.
                        if (connnect.Count<QuestionnaireInfoEntity>(query =>
                        {
                            return query.Where(r => r.IsDraft && r.QuestionnaireId == questionnaireInfo.QuestionnaireId && r.StandardCustId == questionnaireInfo.StandardCustId && r.CustId == questionnaireInfo.CustId);
                        }) > 0)
                        {
                            connnect.Delete<QuestionnaireInfoEntity>(localId);
                        }
                        else
                        {
                            connnect.BeachUpdate<QuestionnaireInfoEntity, long>(
                                new() { nameof(QuestionnaireInfoEntity.IsDraft) },
                                " Id=?",
                                new() { 1, localId });
                        }
                        connnect.Delete<CustomerTimelineEntity, long>(" ActionTime=? and ActionName=?", new List<object> { questionnaireInfo.CreateTime, "问卷调查" });
                        break;

                    default:
                        break;
                }
            });

            return businessId;
        }

        /// <summary>
        /// Sums Count from begin to the end of the list, inclusive.
        /// </summary>
        private int GetSumCount(List<ActivityCheckEntity> checkList, int begin)
        {
            var result = 0;
            for (int i = begin; i < checkList.Count; i++)
            {
                result += checkList[i].Count;
            }
            return result;
        }

        /// <summary>
        /// Gives a check's change to the running total compared with the check before it. Only
        /// CheckType 1 counts. Statuses 1 and 3 are positive and 2 is negative. The first check
        /// gives +1 if positive, positive→negative gives -1, negative→positive gives +1, and
        /// anything else gives 0. Statuses 1,3,2,1 give 1,0,-1,1, a net of 1.
        /// </summary>
        public int GetCurrentCount(ActivityCheckEntity entity, ActivityCheckEntity before)
        {
            var result = 0;
            List<int> positve = new List<int> { 1, 3 };
            List<int> negative = new List<int> { 2 };

            if (entity.CheckType == 1)
            {
                if (before == null)
                {
                    if (positve.Contains(entity.CheckStatus))
                    {
                        result = 1;
                    }
                }
                else if (positve.Contains(before.CheckStatus))
                {
                    if (negative.Contains(entity.CheckStatus))
                    {
                        result = -1;
                    }
                }
                else if (negative.Contains(before.CheckStatus) && positve.Contains(entity.CheckStatus))
                {
                    result = 1;
                }
            }

            return result;
        }

        public async Task SetUploadErrorAsync<TEntity>(long id, string error) where TEntity : BaseEntity<long>, new()
        {
            var entity = await _dbContext.FindAsync<TEntity>(id);
            entity.SetLocalUploadFailed(error);
            await _dbContext.UpdateAsync(entity);
        }

        public async Task SetUploadErrorAsync<TEntity>(IEnumerable<long> ids, string error) where TEntity : BaseEntity<long>, new()
        {
            // A null or empty id list, or an empty error, returns without touching the database.
            if (ids == null || !ids.Any() || string.IsNullOrEmpty(error))
            {
                return;
            }
            // ids is enumerated twice, once by Any and once here, so it should yield the same
            // items each time.
            var entities = await _dbContext.Table<TEntity>().Where(t => ids.Contains(t.Id)).ToListAsync();
            foreach (var entity in entities)
            {
                entity.SetLocalUploadFailed(error);
            }
            await _dbContext.UpdateAllAsync(entities, true);
        }

        private static string GetErrorMessage(string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                return string.Empty;
            }
            // A message made only of letters and digits is looked up as an error key. Any other
            // text is returned unchanged.
            if (Regex.IsMatch(message, @"^[A-z0-9]+$"))
            {
                return ErrorCodes.GetMessageWithKey(message);
            }

            return message;
        }
    }
}
