/*
 * Prepares and finishes the local activity tables around an activity download for the customers in
 * QueryParam. BeforeSaveAsync runs in one transaction and removes those customers' activity
 * details, their unchanged checks and the photos of those checks. OnCompleted then adds the checks
 * whose State is not Unchanged into the detail counters, levels CheckCount within each activity
 * and bill type, and only then calls the base class. Both hooks read QueryParam.CustomerIds, so
 * the condition must be set, as the second constructor does.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Service;
using SQLite;

namespace LanvoBex.Mobile.Core.DataSync.Down
{
    public class SyncDownActivitiesDataManager : SyncDownToStoreDBManager
    {
        public SyncDownActivitiesDataManager() : base(DownloadModule.Activity)
        {
            this.RegisterService<ActivityCheckService>();
            this.RegisterService<ActivityCheckPhotoService>();
            this.RegisterService<ActivityDetailService>();
            this.RegisterService<ActivityRennorixRoleService>();
        }

        /// <summary>
        /// Runs the registrations first, then stores the condition whose CustomerIds limit the
        /// deletes and counts in this class.
        /// </summary>
        public SyncDownActivitiesDataManager(DataTransferQueryDto condition) : this()
        {
            QueryParam = condition;
        }

        protected override async Task BeforeSaveAsync(string[] files, CancellationToken cancellationToken)
        {
            await StoreRoom.Default.DbContext.RunInTransactionAsync(conn =>
            {
                var custIds = QueryParam.CustomerIds;
                //活动门店明细先根据客户ID删除相关数据
                conn.BeachDelete<ActivityDetailEntity, long>(custIds, "CustId");

                //然后删除活动门店陈列表的检查单数据（未检查的）、主表照片
                var ids = conn.GetEntities<ActivityCheckEntity>(r => r.Where(p => custIds.Contains(p.ShopId) && p.State == EntityState.Unchanged)).Select(r => r.Id).ToList();
                // The same id list drives both deletes: the checks by their Id, the photo rows by
                // their ActivityCheckId, so the photos go together with their checks.
                conn.BeachDelete<ActivityCheckEntity, long>(ids, "Id");
                conn.BeachDelete<ActivityCheckPhotoEntity, long>(ids, "ActivityCheckId");
            });
        }
        protected override async Task OnCompleted(bool isFull)
        {
            //首先统计活动门店明细中的检查数据
            await StoreRoom.Default.DbContext.RunInTransactionAsync(conn =>
            {
                var custIds = QueryParam.CustomerIds;
                //活动检查数据
                var checkEntities = conn.GetEntities<ActivityCheckEntity>(r => r.Where(p =>
                    custIds.Contains(p.ShopId) && p.State != EntityState.Unchanged));
                if (checkEntities.Count > 0)
                {
                    // Groups the checks by activity and bill type. Example: two checks with the
                    // same TableBillId and BillTypeId and Count 3 and 4 give Count 7 and DataCount
                    // 2. Check is the first check of the first UserCompanyId/StandardShopId
                    // subgroup.
                    var activityEntities = checkEntities.GroupBy(r => new { r.TableBillId, r.BillTypeId })
                       .Select(r => new
                       {
                           TableBillId = r.Key.TableBillId,
                           BillTypeId = r.Key.BillTypeId,
                           Count = r.Sum(a => a.Count),
                           DataCount = r.Count(),
                           Check = r.GroupBy(b => new { b.UserCompanyId, b.StandardShopId })
                               .Select(c => c.FirstOrDefault()).FirstOrDefault()
                       }).ToList();
                    foreach (var entity in activityEntities)
                    {
                        var activityDetils = conn.GetEntities<ActivityDetailEntity>(q => q.Where(a => a.ActivityId == entity.TableBillId && a.BillTypeId == entity.BillTypeId));
                        // Every detail row of that activity and bill type gets the summed Count, 7
                        // in the example.
                        activityDetils.ForEach(item => item.CheckCount += entity.Count);

                        // With UserCompanyId 1 and a positive StandardShopId, the detail is looked
                        // up by StandardShopId, otherwise by ShopId. Only that one row gets
                        // DataCount added to ActivityCheckCount.
                        var detail = entity.Check.UserCompanyId == 1L && entity.Check.StandardShopId > 0L
                            ? activityDetils.FirstOrDefault(x => x.CustId == entity.Check.StandardShopId)
                            : activityDetils.FirstOrDefault(x => x.CustId == entity.Check.ShopId);
                        detail.ActivityCheckCount += entity.DataCount;
                        conn.Update(detail);

                        // detail is taken from activityDetils, so this write repeats its
                        // ActivityCheckCount change together with the CheckCount increments.
                        conn.UpdateAll(activityDetils, false);
                    }
                }

            });

            //解析mobile的bug，统计活动门店明细中针对存量活动（没门店检查）的检查数据
            await StoreRoom.Default.DbContext.RunInTransactionAsync(conn =>
            {
                // Reads the largest CheckCount for each ActivityId/BillTypeId pair across the
                // whole table, not only for the queried customers.
                var list = conn.Query<ActivityDetailEntity>("SELECT ActivityId, BillTypeId, MAX(CheckCount) AS CheckCount FROM activity_detail GROUP BY ActivityId, BillTypeId");
                foreach (var item in list)
                {
                    // Writes that maximum back to every row of the pair, so rows holding 5, 0 and
                    // 5 all end at 5.
                    conn.Execute("UPDATE activity_detail SET CheckCount = ? WHERE ActivityId = ? AND BillTypeId = ?", item.CheckCount, item.ActivityId, item.BillTypeId);
                }
            });
            // The base completion runs only after both transactions have finished.
            await base.OnCompleted(isFull);
        }
    }
}
