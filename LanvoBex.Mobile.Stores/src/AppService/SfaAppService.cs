/*
 * Serves promotion-activity and customer-questionnaire operations on the mobile store by combining
 * entity services that are all built over one DbContextBase. Activity reads filter stored activity
 * detail rows by customer, date window and status, then map them to DTOs. Photo-check listing runs
 * two raw SQL queries on activity_check: the first finds each activity-shop key's latest check of
 * type 2, and the second picks type-1 checks before or after that time. Creating a check saves it
 * with its photos and updated detail CheckCount values in one transaction, then adds a timeline
 * entry and recomputes the customer's ActivityStatus. Questionnaire methods do their reads and
 * writes on the connection handed to RunInTransactionAsync.
 */
using FluentValidation;
using FluentValidation.Results;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Activities;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Questionnaire;
using LanvoBex.Mobile.Data.Models.Sfa;
using LanvoBex.Mobile.Data.Request.Activities;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using LanvoBex.Mobile.Data.Request.Sfa;
using LanvoBex.Mobile.Stores.Common;
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Enums;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.AppService
{
    /// <summary>
    /// 促销应用层服务
    /// </summary>
    public partial class SfaAppService
    {
        /// <summary>
        /// Every service field below is created in the constructor over the same DbContextBase
        /// passed in, so they all work on the same local database.
        /// </summary>
        private readonly IActivityCheckService _activityCheckService;
        private readonly IActivityCheckPhotoService _activityCheckPhotoService;
        private readonly IActivityDetailService _activityDetailService;
        private readonly CustomerService _customerService;
        private readonly ICustomerTimelineService _customerTimelineService;
        private readonly IActivityRennorixRoleService _activityRoleService;
        private readonly IBranchService _branchService;
        private readonly QuestionnaireInfoService _questionnaireInfoService;
        /// <summary>
        /// A second CustomerTimelineService over the same context, held as the concrete type.
        /// SaveInfoAsync uses it for the connection-bound CreateTimeline call inside a transaction.
        /// CreateActivityCheckAsync goes through the interface field instead.
        /// </summary>
        private readonly CustomerTimelineService customerTimelineService;
        /// <summary>
        /// GetCheckCount reads its BelongType, and QuestionnaireSubmitValidateService receives it
        /// when a final questionnaire is validated.
        /// </summary>
        private readonly IAppScaffold appScaffold;
        /// <summary>
        /// Used for RunInTransactionAsync, whose callbacks receive a connection that groups several
        /// reads and writes together.
        /// </summary>
        private readonly DbContextBase _dbContext;

        /// <summary>
        /// 促销应用层服务
        /// </summary>
        public SfaAppService(DbContextBase dbContext)
        {
            _activityCheckService = new ActivityCheckService(dbContext);
            _activityCheckPhotoService = new ActivityCheckPhotoService(dbContext);
            _activityDetailService = new ActivityDetailService(dbContext);
            _customerService = new CustomerService(dbContext);
            _customerTimelineService = new CustomerTimelineService(dbContext);
            _activityRoleService = new ActivityRennorixRoleService(dbContext);
            _branchService = new BranchService(dbContext);
            _questionnaireInfoService = new QuestionnaireInfoService(dbContext);
            customerTimelineService = new CustomerTimelineService(dbContext);
            // Read once from the static StoreRoom default, so this instance keeps that reference
            // even if the default's AppScaffold is later replaced.
            this.appScaffold = StoreRoom.Default.AppScaffold;
            _dbContext = dbContext;
        }

        /// <summary>
        /// 查询客户活动项目
        /// </summary>
        /// <param name="custId"></param>
        /// <param name="type"></param>
        /// <param name="activityStatus"></param>
        /// <returns></returns>
        public async Task<List<CustActivityItemDto>> GetCustActivityAsync(long custId, CustOrStdCustEnum type, ActivityStatusEnum activityStatus)
        {
            // Loads the detail rows for the customer id and customer type, then narrows them by
            // status against today's date. Only the three listed statuses add a date filter, so
            // any other status returns rows of every date.
            List<ActivityDetailEntity> custActivityList = await _activityDetailService.GetEntitiesAsync(
                    query =>
                    {
                        query = query.Where(r => r.CustId == custId);
                        query = query.Where(r => r.CustType == (int)type);
                        // Ongoing keeps rows whose BeginDate is after today. For example, if today
                        // is day D, a row beginning on D+1 qualifies and a row beginning on D does
                        // not.
                        query = query.WhereIf(activityStatus == ActivityStatusEnum.Ongoing, r => r.BeginDate > DateTime.Today);
                        // OverTime keeps rows that ended strictly before today, so a row ending
                        // today is excluded here.
                        query = query.WhereIf(activityStatus == ActivityStatusEnum.OverTime, r => r.EndDate < DateTime.Today);
                        // Released keeps rows whose window covers today, inclusive at both ends.
                        // For rows with BeginDate not after EndDate, the three statuses therefore
                        // split rows into disjoint sets.
                        query = query.WhereIf(activityStatus == ActivityStatusEnum.Released, r => r.BeginDate <= DateTime.Today && r.EndDate >= DateTime.Today);
                        return query;
                    });

            // Copies detail fields one to one onto the DTO, with two exceptions. Id takes the
            // customer id, and Type casts the stored integer CustType back to CustOrStdCustEnum.
            List<CustActivityItemDto> result = custActivityList.Select(r => new CustActivityItemDto()
            {
                ActivityCheckCount = r.ActivityCheckCount,
                ActivityId = r.ActivityId,
                ActivityName = r.ActivityName,
                Amount = r.Amount,
                ApplyCount = r.ApplyCount,
                BeginDate = r.BeginDate,
                BGAactapplyNo = r.BGAactapplyNo,
                BillTypeId = r.BillTypeId,
                BrandId = r.BrandId,
                BrandName = r.BrandName,
                BreedId = r.BreedId,
                BreedName = r.BreedName,
                CheckCount = r.CheckCount,
                CityFullPath = r.CityFullPath,
                CountryFullPath = r.CountryFullPath,
                EndDate = r.EndDate,
                Id = r.CustId,
                IsToStore = r.IsToStore,
                Name = r.Name,
                OrgId = r.OrgId,
                ProdLineId = r.ProdLineId,
                ProdLineName = r.ProdLineName,
                Type = (CustOrStdCustEnum)r.CustType,
                SpItemTypeName = r.SpItemTypeName,
            }).ToList();
            return result;
        }

        /// <summary>
        /// 查询拍照检查列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public async Task<PagedResultDto<PhotoCheckItemDto>> SearchPhotoActivityListAsync(PhotoListCheckQueryCondition condition)
        {
            // For OverTime searches, BeginDate is raised to the first day of the previous month
            // when it is unset or earlier than that. The new value is written onto the caller's
            // condition object.
            if (condition.Status == ActivityStatusEnum.OverTime)
            {
                // Subtracting (Day - 1) days from today gives the first of the current month, and
                // AddMonths(-1) moves that to the first of the previous month. For example, the
                // 17th of month M becomes the 1st of month M-1.
                DateTime date = DateTime.Today.AddDays(1 - DateTime.Today.Day).AddMonths(-1);
                // default(DateTime) marks an unset date, and it is replaced just like an earlier
                // date.
                if (condition.BeginDate == default(DateTime) || condition.BeginDate < date)
                    condition.BeginDate = date;
            }
            // Stays null when no customer filter is given, which turns the customer id filter
            // below off. A non-null empty list instead matches no detail rows, which leads to the
            // early empty return.
            List<long>? custIds = null;
            if (condition.BranchId.HasValue || condition.CustChannelTypeId.HasValue || condition.CustTypeId.HasValue || condition.CustSystemId.HasValue || !string.IsNullOrWhiteSpace(condition.CustName)
                || !string.IsNullOrWhiteSpace(condition.RegionFullPath))
            {
                // Only valid customers are considered, each supplied attribute narrows them, and
                // names and region paths match by substring.
                var customer = await _customerService.GetEntitiesAsync(q => q.Where(o => o.IsValid)
                .WhereIf(condition.BranchId.HasValue, o => o.BranchId == condition.BranchId)
                .WhereIf(condition.CustChannelTypeId.HasValue, o => o.CustChannelTypeId == condition.CustChannelTypeId)
                .WhereIf(condition.CustTypeId.HasValue, o => o.CustTypeId == condition.CustTypeId)
                .WhereIf(condition.CustSystemId.HasValue, o => o.CustomerSystemId == condition.CustSystemId)
                .WhereIf(!string.IsNullOrWhiteSpace(condition.CustName), o => o.Name.Contains(condition.CustName))
                .WhereIf(!string.IsNullOrWhiteSpace(condition.RegionFullPath), o => o.RegionFullPath.Contains(condition.RegionFullPath)));
                custIds = customer?.Select(o => o.Id).ToList();
            }
            // Captured once so that every date comparison in the detail query uses the same day.
            DateTime todayDate = DateTime.Today;
            // Uses the same status date rules as GetCustActivityAsync, adds a substring match of
            // SaleTheme on ActivityName and an optional product line, and limits rows to the
            // collected customer ids when there are any.
            var activeDetail = await _activityDetailService.GetEntitiesAsync(q => q
            .Where(o => o.IsValid)
            .WhereIf(custIds != null, o => custIds.Contains(o.CustId))
            .WhereIf(!string.IsNullOrWhiteSpace(condition.SaleTheme), o => o.ActivityName.Contains(condition.SaleTheme))
            .WhereIf(condition.ProdLineId.HasValue, o => o.ProdLineId == condition.ProdLineId)
            .WhereIf(condition.Status == ActivityStatusEnum.Ongoing, o => o.BeginDate > todayDate)
            .WhereIf(condition.Status == ActivityStatusEnum.Released, o => o.BeginDate <= todayDate && o.EndDate >= todayDate)
            .WhereIf(condition.Status == ActivityStatusEnum.OverTime, o => o.EndDate < todayDate)
            );
            // Returns an empty page before any SQL is built, because the OR group below needs at
            // least one activity to form a valid condition. Every paged result in this class sets
            // TotalCount to -1 rather than a real count.
            if (!activeDetail.Any())
            {
                return new PagedResultDto<PhotoCheckItemDto>()
                {
                    TotalCount = -1,
                    Items = new List<PhotoCheckItemDto>()
                };
            }
            // One parameterised clause per activity detail row. Each clause is wrapped in
            // parentheses and joined with OR, and its three placeholders are bound in order from
            // paras.
            var orWhere = $"TableBillId=? AND BillTypeId=? AND StandardShopId=?";
            // Partitioning on the same three columns numbers the checks per activity, bill type
            // and standard shop, newest CheckTime first.
            var partitionBy = "TableBillId,BillTypeId,StandardShopId";
            var activeDetailOrWhere = activeDetail.Select(x => $"({orWhere})");
            var queryLastPhotoCheckSqlBuilder = new StringBuilder();
            queryLastPhotoCheckSqlBuilder.AppendLine("SELECT * FROM");
            queryLastPhotoCheckSqlBuilder.AppendLine("(");
            // ROW_NUMBER over each partition lets the outer query keep only _ID = 1, which is the
            // latest check per key.
            queryLastPhotoCheckSqlBuilder.AppendLine("SELECT *, Row_Number() OVER(PARTITION BY " + partitionBy + " ORDER BY CheckTime DESC) AS _ID FROM activity_check");
            queryLastPhotoCheckSqlBuilder.AppendLine("WHERE ");
            var paras = new List<object>();
            // Parameters must follow clause order: ActivityId, BillTypeId and StdCustId of each
            // detail row bind to TableBillId, BillTypeId and StandardShopId.
            foreach (var item in activeDetail)
            {
                paras.Add(item.ActivityId);
                paras.Add(item.BillTypeId);
                paras.Add(item.StdCustId);
            }
            queryLastPhotoCheckSqlBuilder.Append("(");
            queryLastPhotoCheckSqlBuilder.AppendJoin(" OR ", activeDetailOrWhere);
            queryLastPhotoCheckSqlBuilder.AppendLine(")");
            // Only valid checks of check type 2 take part in finding the latest reference check.
            queryLastPhotoCheckSqlBuilder.AppendLine("AND IsValid=true");
            queryLastPhotoCheckSqlBuilder.AppendLine("AND CheckType=2");
            queryLastPhotoCheckSqlBuilder.AppendLine(") AS S WHERE S._ID = 1");
            var lastPhotoCheckList = await _activityCheckService.QueryAsync<ActivityCheckEntity>(queryLastPhotoCheckSqlBuilder.ToString(), paras.ToArray());
            var queryawaitPhotoCheckSetSqlBuilder = new StringBuilder();
            queryawaitPhotoCheckSetSqlBuilder.AppendLine("SELECT * FROM");
            queryawaitPhotoCheckSetSqlBuilder.AppendLine("activity_check");
            queryawaitPhotoCheckSetSqlBuilder.AppendLine("WHERE ");
            var paras2 = new List<object>();
            var newOrWhereList = new List<string>();
            // Builds the second query, in which each activity-shop key's type-1 checks are
            // compared against the CheckTime of that key's latest type-2 check.
            foreach (var item in activeDetail)
            {
                paras2.Add(item.ActivityId);
                paras2.Add(item.BillTypeId);
                paras2.Add(item.StdCustId);
                // Matched in memory on the same three-column key used for partitioning. Because of
                // _ID = 1, at most one row per key comes back from the first query.
                var lastCheck = lastPhotoCheckList.FirstOrDefault(c => c.TableBillId == item.ActivityId && c.BillTypeId == item.BillTypeId && c.StandardShopId == item.StdCustId);
                string newStr;
                if (lastCheck != null)
                {
                    // With IsCheck true the clause keeps type-1 checks earlier than the reference
                    // time, otherwise later ones. For example, with a type-2 check at 10:00,
                    // IsCheck keeps a 09:00 check and the other mode keeps an 11:00 one. The time
                    // is a fourth parameter for this clause only, so paras2 holds three or four
                    // values per activity.
                    newStr = orWhere + $" AND CheckTime{(condition.IsCheck ? "<" : ">")}?";
                    paras2.Add(lastCheck.CheckTime);
                }
                else
                {
                    // When a key has no type-2 check, 1=0 drops it entirely in IsCheck mode, and
                    // 1=1 keeps all its type-1 checks otherwise.
                    newStr = orWhere + $" AND {(condition.IsCheck ? "1=0" : "1=1")}";
                }
                newOrWhereList.Add(newStr);
            }
            queryawaitPhotoCheckSetSqlBuilder.Append("(");
            queryawaitPhotoCheckSetSqlBuilder.AppendJoin(" OR ", newOrWhereList);
            queryawaitPhotoCheckSetSqlBuilder.AppendLine(")");
            queryawaitPhotoCheckSetSqlBuilder.AppendLine("AND IsValid=true");
            queryawaitPhotoCheckSetSqlBuilder.AppendLine("AND CheckType=1");
            var awaitPhotoCheckList = await _activityCheckService.QueryAsync<ActivityCheckEntity>(queryawaitPhotoCheckSetSqlBuilder.ToString(), paras2.ToArray());
            // Each returned check is joined back to its detail row on the same three-column key,
            // and detail fields fall back to null or 0 if no row matches. A key with several
            // qualifying type-1 checks yields several items.
            var res = awaitPhotoCheckList.Select(c =>
            {
                var active = activeDetail.FirstOrDefault(a => a.ActivityId == c.TableBillId && a.BillTypeId == c.BillTypeId && a.StdCustId == c.StandardShopId);
                return new PhotoCheckItemDto()
                {
                    ActivityName = active?.ActivityName,
                    BillTypeId = c.BillTypeId,
                    BGAactapplyNo = active?.BGAactapplyNo,
                    BrandId = active?.BrandId ?? 0,
                    BrandName = active?.BrandName,
                    BreedId = active?.BreedId ?? 0,
                    BreedName = active?.BreedName,
                    CustCode = c.StandardShopCode,
                    CustId = active?.CustId ?? 0,
                    CustName = active?.CustName,
                    ProdLineName = active?.ProdLineName,
                    ShopType = (int)c.ShopType,
                    TableBillID = c.TableBillId,
                };
            });
            return new PagedResultDto<PhotoCheckItemDto>()
            {
                TotalCount = -1,
                Items = res.ToList()
            };
        }

        /// <summary>
        /// 获取活动角色
        /// </summary>
        /// <returns></returns>
        /// <exception cref="CaltaRo1Exception"></exception>
        public async Task<List<ActivityRennorixRoleDto>> GetActivityRoleAsync()
        {
            // Reads valid roles only. An empty result is raised as CaltaRo1Exception rather than
            // returned as an empty list.
            var roles = await _activityRoleService.GetEntitiesAsync(query => query.Where(x => x.IsValid));
            if (roles.Count == 0)
            {
                throw new CaltaRo1Exception("无法查询到匹配的角色信息");
            }
            // Role ids are returned as strings through ToString.
            return roles.Select(role => new ActivityRennorixRoleDto
            {
                RennorixRoleID = role.RennorixRoleID.ToString()
            }).ToList();
        }

        /// <summary>
        /// Records one activity check. It builds the check and its photo entities, finds the
        /// matching detail row, and moves CheckCount on every detail row of the activity. It saves
        /// all of this in one transaction, then writes a timeline entry and refreshes the
        /// customer's ActivityStatus outside that transaction. Throws CaltaRo1Exception when no
        /// detail row matches.
        /// </summary>
        public async Task<bool> CreateActivityCheckAsync(ActivityCheckCreateDto value)
        {
            // The Snowflake generator supplies the id up front, so the photos can reference the
            // check id before either is inserted.
            var entity = new ActivityCheckEntity()
            {
                Id = Snowflake.GetInstance().Next(),
                BillTypeId = value.BillTypeID,
                BranchId = value.BranchId,
                CheckRemark = value.CheckRemark,
                CheckStatus = value.CheckStatus,
                CheckTime = value.CheckTime,
                CheckType = value.CheckType,
                CompanyId = value.CompanyId,
                DistributorContractId = value.DistributorContractId,
                DistributorId = value.DistributorId,
                IsPostionNormal = value.IsPostionNormal,
                PhotoAddress = value.PhotoAddress,
                ShopCode = value.ShopCode,
                PhotoPostion = value.PhotoPostion,
                ShopAddress = value.ShopAddress,
                ShopId = value.ShopID,
                ShopName = value.ShopName,
                ShopPostion = value.ShopPostion,
                StandardShopCode = value.StandardShopCode,
                StandardShopId = value.StandardShopID ?? 0,
                TableBillId = value.TableBillID,
                ShopType = (int)value.ShopType,
                IsValid = true,
                UserName = value.UserName,
                UserAccount = value.UserAccount,
                UserTypeName = value.UserTypeName,
                CountType = value.CheckStatus == 2 ? 0 : 1,
                SourceSysType = value.SourceSysType
            };
            // The new check is flagged as locally created before insert, and each photo is flagged
            // the same way.
            entity.SetLocalCreateState(true);
            // Select is lazy, so the photo entities and their Snowflake ids are only created when
            // InsertAll enumerates the sequence inside the transaction.
            var photos = value.Photos.Select(p =>
            {
                var newPhoto = new ActivityCheckPhotoEntity()
                {
                    ActivityCheckId = entity.Id,
                    PhotoKey = p.PhotoKey,
                    PhotoUrl = p.PhotoUrl,
                    Id = Snowflake.GetInstance().Next(),
                    Type = p.Type
                };
                newPhoto.SetLocalCreateState(true);
                return newPhoto;
            });
            // update
            var activeList = await _activityDetailService.GetEntitiesAsync(q => q.Where(a => a.ActivityId == entity.TableBillId && a.BillTypeId == entity.BillTypeId));
            ActivityDetailEntity? active;
            // With UserCompanyId 1 and a positive standard shop id, the detail row is looked up by
            // the standard shop id, otherwise by the shop id. The same choice is repeated for
            // checkDetailList below.
            if (value.UserCompanyId == 1 && entity.StandardShopId > 0)
            {
                active = activeList.FirstOrDefault(x => x.CustId == entity.StandardShopId);
            }
            else
            {
                active = activeList.FirstOrDefault(x => x.CustId == entity.ShopId);
            }
            if (active == null)
            {
                throw new CaltaRo1Exception("活动不存在");
            }
            // 计数
            var count = await GetCheckCount(entity, active.ActivityId);
            // The highest CheckCount among the activity's detail rows, or null if none is found.
            var maxCheckCount = await GetCheckCountAsync(active.BillTypeId, active.ActivityId);
            // Every detail row of the activity gets the same new CheckCount, the current maximum
            // plus the delta. For example, rows at 2 and 3 with delta +1 both become 4. Without a
            // maximum, each row keeps its own value plus the delta.
            activeList.ForEach(item =>
            {
                item.CheckCount = (maxCheckCount ?? item.CheckCount) + count;
            });
            // save
            await _dbContext.RunInTransactionAsync(context =>
            {
                // active is the same object as one element of activeList, so its incremented
                // ActivityCheckCount and new CheckCount are written both by Update and again by
                // UpdateAll.
                active.ActivityCheckCount += 1;
                context.Update(active);
                // Count and UserCompanyId are set on the check just before it is inserted in the
                // same transaction.
                entity.Count = count;
                entity.UserCompanyId = value.UserCompanyId;
                context.UpdateAll(activeList, false);
                context.Insert(entity);
                context.InsertAll(photos, false);
            });
            //添加客户时间线 信息
            await _customerTimelineService.CreateTimelineAsync(new CustomerTimelineCreateDto
            {
                ActionName = "活动检查",
                ActionTime = entity.CheckTime,
                BillNo = active?.BGAactapplyNo ?? "",
                CustId = entity.ShopId,
                Status = entity.CheckStatus,
            });
            #region 商超活动
            //活动检查状态
            //活动检查状态：
            //1. 客户所有需检查门店都完成检查并且所有照片上传成功：已完成；
            //2. 客户所有需检查门店都门店已检查（可能存在照片未上传成功）：已检查；
            //3. 个别门店检查或全部未检查：待检查；
            var checkDetailList = await _activityDetailService.GetEntitiesAsync(query =>
            {
                // Reloads the detail rows of that customer across all activities after the
                // transaction has saved the new counts, using the same standard-shop-or-shop
                // choice as above.
                if (value.UserCompanyId == 1 && entity.StandardShopId > 0)
                {
                    query = query.Where(x => x.CustId == entity.StandardShopId);
                }
                else
                {
                    query = query.Where(x => x.CustId == entity.ShopId);
                }

                return query;
            });
            var activityStatus = 0;
            // Counts rows still at CheckCount 0: none gives 3 (completed), all gives 2 (awaiting
            // check), and some gives 4 (checked). For example, 5 rows with 2 at zero yield 4. An
            // empty list also gives minCount 0 and so status 3.
            var minCount = checkDetailList.Count(r => r.CheckCount == 0);
            if (minCount == 0)
            {
                // 已完成
                activityStatus = 3;
            }
            else if (checkDetailList.Count == minCount)
            {
                // 待检查
                activityStatus = 2;
            }
            else
            {
                // 已检查
                activityStatus = 4;
            }
            // active.CustId is the same id that filtered checkDetailList. If that customer is not
            // found, the status update is skipped without error.
            var custInfo = await _customerService.GetEntityAsync(active.CustId);
            if (custInfo != null)
            {
                custInfo.ActivityStatus = activityStatus;
                await _customerService.UpdateAsync(custInfo, changeState: false);
            }
            #endregion
            return true;
        }

        /// <summary>
        /// 获取新的检查次数
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="activityId"></param>
        /// <returns></returns>
        private async Task<int> GetCheckCount(ActivityCheckEntity entity, long activityId)
        {
            // Returns the change to apply to CheckCount: 0, +1 or -1. It stays 0 when BelongType
            // is 1, when a matching check already exists on the standard shop itself, or when the
            // new check is not check type 1.
            var count = 0;
            if (appScaffold.BelongType == 1)
            {
                return count;
            }

            // 同客户，同次数的
            var checkExcuted = await _activityCheckService.GetEntityAsync(q => q
                .Where(x => x.TableBillId == activityId && x.BillTypeId == entity.BillTypeId && x.StandardShopId == entity.StandardShopId && x.ShopId == x.StandardShopId)
                );
            // Any stored check for this activity key whose ShopId equals its StandardShopId stops
            // the count from changing.
            if (checkExcuted != null)
            {
                return count;
            }
            // Statuses 1 and 3 form the execute set and 2 the not-execute set. Any other status is
            // in neither, so it never changes the count.
            var executeStatus = new List<int>() { 1, 3 };
            var notExecuteStatus = new List<int>() { 2 };
            //照片检查才动态计算次数
            if (entity.CheckType == 1)
            {
                // The most recent earlier type-1 check for the same activity, bill type and shop,
                // ordered by CheckTime, decides the transition.
                var lastCheck = await _activityCheckService.GetEntityAsync(q => q.Where(x => x.TableBillId == activityId && x.BillTypeId == entity.BillTypeId && x.ShopId == entity.ShopId && x.CheckType == 1).OrderByDescending(o => o.CheckTime));
                // With no earlier check, the count becomes +1 only if the new status is in the
                // execute set.
                if (lastCheck == null)
                {
                    //如果状态是待执行的，保持为1
                    if (executeStatus.Contains(entity.CheckStatus))
                    {
                        count = 1;
                    }
                }
                else
                {
                    //上次状态是待执行的
                    if (executeStatus.Contains(lastCheck.CheckStatus))
                    {
                        //状态是未执行的，从activityDto的checkCount到检查次数都减1
                        if (notExecuteStatus.Contains(entity.CheckStatus))
                        {
                            // Going from execute to not-execute gives -1. For example, last 1 and
                            // new 2 gives -1, last 2 and new 3 gives +1 in the branch below, and
                            // last 1 and new 3 gives 0.
                            count = -1;
                        }
                        //状态是非未执行的，不处理，保持activityDto的checkCount
                    }
                    else if (notExecuteStatus.Contains(lastCheck.CheckStatus))
                    {
                        //如果状态是待执行的，从activityDto的checkCount到检查次数都加1
                        if (executeStatus.Contains(entity.CheckStatus))
                        {
                            count = 1;
                        }
                        //如果状态是非待执行的，不处理，保持activityDto的checkCount
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// 根据活动和门店，更新checkCountType
        /// </summary>
        /// <param name="dto"></param>
        private async Task UpdateCountTypeAsync(ActivityCheckCreateDto dto, bool isGroupOperation)
        {
            // Selects the valid checks of the activity whose CountType equals AllowUpdate, keeps
            // those belonging to the dto's standard shop or shop, and writes a CountType onto
            // each.
            var con = new ActivityCheckQueryDto()
            {
                BillTypeID = dto.BillTypeID,
                TableBillID = dto.TableBillID,
                CountType = ActivityCountTypeEnum.AllowUpdate.GetIntValue()
            };
            // Without a group operation it proceeds only when the dto's CountType equals None, and
            // then writes that value. A group operation always proceeds and writes Fixed.
            if (dto.CountType != ActivityCountTypeEnum.None.GetIntValue() && !isGroupOperation)
            {
                return;
            }
            int countType = dto.CountType;
            if (isGroupOperation)
            {
                countType = ActivityCountTypeEnum.Fixed.GetIntValue();
            }

            var list = await _activityCheckService.GetEntitiesAsync(q => q.Where(o => o.IsValid)
            .WhereIf(con.BillTypeID.HasValue, o => o.BillTypeId == con.BillTypeID.Value)
            .WhereIf(con.TableBillID.HasValue, o => o.TableBillId == con.TableBillID.Value)
            .WhereIf(con.CountType.HasValue, o => o.CountType == con.CountType.Value)
            );
            var updateList = new List<ActivityCheckEntity>();
            // An empty result ends the method with nothing to update.
            if (list?.Count <= 0)
                return;
            foreach (var item in list)
            {
                // A positive standard shop id equal to the dto's selects the check. Otherwise the
                // check can still be selected by matching the plain shop id.
                if (item.StandardShopId > 0 && item.StandardShopId == dto.StandardShopID)
                {
                    updateList.Add(item);
                }
                else if (item.ShopId == dto.ShopID)
                {
                    updateList.Add(item);
                }
            }
            foreach (var item in updateList)
            {
                if (item.CountType != countType)
                {
                    item.CountType = countType;
                }
                // Every selected check is marked as locally updated and saved one at a time, even
                // when its CountType already had the target value.
                item.SetLocalUpdateState();
                await _activityCheckService.UpdateAsync(item, true);
            }
        }

        /// <summary>
        /// 获取活动详情
        /// </summary>
        public async Task<RennorixActivityDetailDto> GetActivityDetailAsync(long id, long billTypeId)
        {
            // Looks up a detail row by activity id and bill type. Only one row is mapped, even
            // when several customers share the activity.
            var detailInfo = await _activityDetailService.GetEntityAsync(query =>
            {
                query = query.Where(r => r.ActivityId == id);
                query = query.Where(r => r.BillTypeId == billTypeId);

                return query;
            });
            // Returns null when no row is found. Id carries ActivityId, and BillTypeId echoes the
            // argument.
            return detailInfo == null ? null : new RennorixActivityDetailDto
            {
                Amount = detailInfo.Amount,
                BillTypeId = billTypeId,
                AmountA = detailInfo.AmountA,
                AmountB = detailInfo.AmountB,
                ApplyOrgName = detailInfo.ApplyOrgName,
                BeginDate = detailInfo.BeginDate,
                BGAactapplyNo = detailInfo.BGAactapplyNo,
                BGPlanNO = detailInfo.BGPlanNO,
                BGTRelationName = detailInfo.BGTRelationName,
                BGTypeId = detailInfo.BGTypeId,
                BGTypeName = detailInfo.BGTypeName,
                Biller = detailInfo.Biller,
                BrandName = detailInfo.BrandName,
                BreedName = detailInfo.BreedName,
                CustCategory = detailInfo.CustCategory,
                Desc = detailInfo.Desc,
                EndDate = detailInfo.EndDate,
                Id = detailInfo.ActivityId,
                InvestTypeBId = detailInfo.InvestTypeBId,
                InvestTypeBName = detailInfo.InvestTypeBName,
                InvestTypeId = detailInfo.InvestTypeId,
                InvestTypeMId = detailInfo.InvestTypeMId,
                InvestTypeMName = detailInfo.InvestTypeMName,
                InvestTypeName = detailInfo.InvestTypeName,
                ItemGroupName = detailInfo.ItemGroupName,
                Name = detailInfo.Name,
                Numbers = detailInfo.Numbers,
                ProdLineName = detailInfo.ProdLineName,
                Remark = detailInfo.Remark,
                RootInvestTypeId = detailInfo.RootInvestTypeId,
                ShowArea = detailInfo.ShowArea,
                ShowPosition = detailInfo.ShowPosition,
                SpecName = detailInfo.SpecName,
                SpItemTypeId = detailInfo.SpItemTypeId,
                SpItemTypeName = detailInfo.SpItemTypeName,
                TerminalPrice = detailInfo.TerminalPrice,
                TypeName = detailInfo.TypeName,
                MustCheckCount = detailInfo.MustCheckCount
            };
        }

        /// <summary>
        /// 查询客户门店信息集合
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        /// <exception cref="CaltaRo1Exception"></exception>
        public async Task<List<CustomerBranchLookUp>> SelectActivityBranchAsync(ActivityCheckQueryDto condition)
        {
            // Both ShopType and ShopID are required. Shop type 2 maps one customer to its branch,
            // shop type 1 expands through GetByStandardCustomerAsync, and any other value throws.
            if (!condition.ShopType.HasValue)
            {
                throw new CaltaRo1Exception("未知的门店类型：ShopType");
            }
            if (!condition.ShopID.HasValue)
            {
                throw new CaltaRo1Exception("门店不能为空：ShopID");
            }
            switch (condition.ShopType)
            {
                case 2:
                    // Task.Run moves the lookups onto the thread pool, and its result is awaited
                    // here.
                    return await Task.Run(async () =>
                    {
                        var customer = await _customerService.GetEntityAsync(condition.ShopID.Value);
                        // A missing customer or branch yields an empty list rather than an error.
                        if (customer == null)
                        {
                            return new List<CustomerBranchLookUp>();
                        }
                        var branch = await _branchService.GetEntityAsync(customer.BranchId);
                        if (branch == null)
                        {
                            return new List<CustomerBranchLookUp>();
                        }
                        return new List<CustomerBranchLookUp>
                        {
                            new CustomerBranchLookUp
                            {
                                BranchId = customer.BranchId,
                                BranchName = branch.Name,
                                Code = customer.Code,
                                Id = customer.Id,
                                IsValid = true,
                            }
                        };
                    });
                case 1:
                    return await Task.Run(async () =>
                    {
                        // This may return several customers, and UserCompanyId then decides how
                        // they are listed.
                        var customer = await _customerService.GetByStandardCustomerAsync(condition.ShopID.Value);
                        // For UserCompanyId above 1, every returned customer is listed, with
                        // branch names fetched in one batch. A branch that is not found leaves
                        // BranchName null.
                        if (condition.UserCompanyId > 1)
                        {
                            var branches = await _branchService.GetEntitiesByIdsAsync(customer.Select(r => r.BranchId).Distinct().ToList(), true);
                            return customer.Select(t => new CustomerBranchLookUp()
                            {
                                Id = t.Id,
                                Name = t.Name,
                                BranchId = t.BranchId,
                                BranchName = branches.FirstOrDefault(b => b.Id == t.BranchId)?.Name,
                                IsValid = true
                            }).ToList();
                        }
                        // Otherwise only customers that appear in detail rows are listed,
                        // optionally limited to the given positive bill type, one item per
                        // distinct branch and customer pair taken from those rows.
                        var terminalCustomerIds = customer.Select(r => r.Id).Distinct().ToList();
                        var activeDetail = await _activityDetailService.GetEntitiesAsync(
                            query => query
                            .WhereIf(condition.BillTypeID.HasValue && condition.BillTypeID > 0, r => r.BillTypeId == condition.BillTypeID)
                            .Where(r => terminalCustomerIds.Contains(r.CustId))
                            );
                        // Distinct on an anonymous type compares by value, so repeated BranchId
                        // and CustId pairs collapse into one.
                        var cBranchs = activeDetail.Select(r => new { r.BranchId, r.CustId }).Distinct().ToList();
                        var customerIds = cBranchs.Select(r => r.CustId).Distinct().ToList();
                        var customers = await _customerService.GetEntitiesByIdsAsync(customerIds, true);
                        var customerCodeDictory = customers.ToDictionary(r => r.Id, r => r.Code);
                        var branchIds = cBranchs.Select(r => r.BranchId).Distinct().ToList();
                        var branchList = await _branchService.GetEntitiesByIdsAsync(branchIds, true);
                        var branchDictory = branchList.ToDictionary(r => r.Id, r => r.Name);
                        return cBranchs.Select(r =>
                        {
                            // TryGetValue leaves a missing branch name or customer code null. The
                            // branch name then becomes an empty string, while Code stays null.
                            branchDictory.TryGetValue(r.BranchId, out var branchName);
                            customerCodeDictory.TryGetValue(r.CustId, out var custCode);
                            return new CustomerBranchLookUp
                            {
                                BranchId = r.BranchId,
                                BranchName = branchName ?? "",
                                Code = custCode,
                                Id = r.CustId,
                                IsValid = true
                            };
                        }).ToList();
                    });
                default:
                    throw new CaltaRo1Exception("未知的门店类型：ShopType");
            }
        }

        /// <summary>
        /// 搜索活动
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public async Task<PagedResultDto<CustActivityItemDto>> SearchActivityAsync(ActivityListQueryDto condition, int pageNum, int pageSize)
        {
            List<CustActivityItemDto> dtoList = new();
            // Filtering and paging happen in the detail service's SearchActivityAsync. This method
            // only maps the rows, using the same field mapping as GetCustActivityAsync.
            var custActivityList = await _activityDetailService.SearchActivityAsync(condition, pageNum, pageSize);
            if (custActivityList.Count > 0)
                dtoList = custActivityList.Select(r => new CustActivityItemDto()
                {
                    ActivityCheckCount = r.ActivityCheckCount,
                    ActivityId = r.ActivityId,
                    ActivityName = r.ActivityName,
                    Amount = r.Amount,
                    ApplyCount = r.ApplyCount,
                    BeginDate = r.BeginDate,
                    BGAactapplyNo = r.BGAactapplyNo,
                    BillTypeId = r.BillTypeId,
                    BrandId = r.BrandId,
                    BrandName = r.BrandName,
                    BreedId = r.BreedId,
                    BreedName = r.BreedName,
                    CheckCount = r.CheckCount,
                    CityFullPath = r.CityFullPath,
                    CountryFullPath = r.CountryFullPath,
                    EndDate = r.EndDate,
                    Id = r.CustId,
                    IsToStore = r.IsToStore,
                    Name = r.Name,
                    OrgId = r.OrgId,
                    ProdLineId = r.ProdLineId,
                    ProdLineName = r.ProdLineName,
                    Type = (CustOrStdCustEnum)r.CustType,
                    SpItemTypeName = r.SpItemTypeName,

                }).ToList();

            return new PagedResultDto<CustActivityItemDto>
            {
                TotalCount = -1,
                Items = dtoList
            };
        }

        /// <summary>
        /// 查询检查记录集合
        /// </summary>
        /// <returns></returns>
        public async Task<List<ActivityCheckDto>> GetActivityCheckListAsync(ActivityCheckQueryDto condition, int pageNum, int pageSize)
        {
            // Requires a valid detail row for the bill type and activity id, otherwise it throws.
            // IsActivityShow is set on the caller's condition when today falls inside the activity
            // window, and is never cleared here.
            var activityDto = await _activityDetailService.GetEntityAsync(q => q.Where(o => o.IsValid && o.BillTypeId == condition.BillTypeID && o.ActivityId == condition.TableBillID));
            if (activityDto == null)
            {
                throw new CaltaRo1Exception("查无此活动");
            }
            if (activityDto.BeginDate <= DateTime.Now.Date && DateTime.Now.Date <= activityDto.EndDate)
            {
                condition.IsActivityShow = true;
            }

            //查询该客户的指标,包括指定门店的指标
            List<ActivityCheckDto> retDtos = new();
            CustomerEntity? terminal = null;
            // With a shop id, the shop's own shop-type-2 checks are collected first. The condition
            // is then rewritten to the shop's StdCustId, which becomes both StandardShopID and
            // ShopID, while ShopType remains 2.
            if (condition.ShopID != null)
            {
                condition.ShopType = 2;
                condition.StandardShopID = null;
                // If the customer is not found, terminal is null, StandardShopID becomes null, and
                // the standard-customer queries below are skipped.
                terminal = await _customerService.GetEntityAsync((long)condition.ShopID);
                List<ActivityCheckEntity> custList = await _activityCheckService.GetEntitiesAsync(
                    query => query
                    .Where(o => o.IsValid && o.ShopType == 2)
                    .Where(o => o.ShopId == (long)condition.ShopID)
                    .Where(o => o.BillTypeId == activityDto.BillTypeId && o.TableBillId == activityDto.ActivityId)
                );

                if (custList?.Count > 0)
                {
                    retDtos.AddRange(custList.Select(t => ActivityCheckEntity2ActivityCheckDto(t)));
                }
                condition.StandardShopID = terminal?.StdCustId;
                condition.ShopID = condition.StandardShopID;
            }

            CustomerEntity? standard = null;
            // Reached either with the rewritten condition or with a StandardShopID supplied by the
            // caller.
            if (condition.StandardShopID != null)
            {
                standard = await _customerService.GetEntityAsync((long)condition.StandardShopID);

                List<ActivityCheckEntity> standardList = await _activityCheckService.GetEntitiesAsync(
                    query => query
                    .Where(o => o.IsValid)
                    .WhereIf(condition.StandardShopID.HasValue, o => o.StandardShopId == condition.StandardShopID)
                    .WhereIf(condition.ShopID.HasValue, o => o.ShopId == condition.StandardShopID)
                    .WhereIf(condition.ShopType.HasValue, o => o.ShopType == condition.ShopType)
                    .Where(o => o.BillTypeId == activityDto.BillTypeId && o.TableBillId == activityDto.ActivityId)
                );

                if (standardList?.Count > 0)
                {
                    retDtos.AddRange(standardList.Select(ActivityCheckEntity2ActivityCheckDto));
                }
                // When ShopType is 2, the standard shop's check type 3 records are added too,
                // whatever their shop type.
                if (condition.ShopType == 2)
                {
                    List<ActivityCheckEntity> kmissList = await _activityCheckService.GetEntitiesAsync(
                            query => query
                            .Where(o => o.IsValid)
                            .WhereIf(condition.StandardShopID.HasValue, o => o.StandardShopId == condition.StandardShopID)
                            .Where(o => o.BillTypeId == activityDto.BillTypeId && o.TableBillId == activityDto.ActivityId)
                            .Where(o => o.CheckType == 3)
                        );
                    if (kmissList.Count > 0)
                    {
                        retDtos.AddRange(kmissList.Select(ActivityCheckEntity2ActivityCheckDto));
                    }
                }
            }
            // Photos for all collected checks are fetched in one query and grouped by check id for
            // lookup.
            List<long> activeCheckIds = retDtos.Select(dto => dto.Id).ToList();
            var photos = await _activityCheckPhotoService.GetEntitiesAsync(q => q.Where(o => o.IsValid && activeCheckIds.Contains(o.ActivityCheckId)));
            var photosG = photos.AsGroupMap(o => o.ActivityCheckId);
            retDtos.ForEach(dto =>
            {
                dto.CheckTypeName = ((ActivityCheckTypeEnum)dto.CheckType).GetDescription();
                // Shop name and code prefer the terminal customer and fall back to the standard
                // one. A check without photos gets null Photos, not an empty list.
                dto.ShopName = terminal?.Name ?? standard?.Name;
                dto.ShopCode = terminal?.Code ?? standard?.Code;
                dto.StandardShopCode = standard?.Code;
                dto.StandardShopName = standard?.Name;
                photosG.TryGetValue(dto.Id, out var ps);
                dto.Photos = ps == null ? null : ps.Select(p => new ActivityCheckPhotoDto()
                {
                    PhotoKey = p.PhotoKey,
                    PhotoUrl = p.PhotoUrl
                }).ToList();
            });
            // Merges all sources and orders them newest CheckTime first.
            return retDtos.OrderByDescending(x => x.CheckTime).ToList();
        }

        /// <summary>
        /// Field-by-field copy. AiStatus goes through int to the DTO enum, and SourceSysTypeName is
        /// null when SourceSysType is null.
        /// </summary>
        static ActivityCheckDto ActivityCheckEntity2ActivityCheckDto(ActivityCheckEntity activityCheckEntity)
        {
            return new ActivityCheckDto
            {
                ShopType = activityCheckEntity.ShopType,
                BillTypeID = activityCheckEntity.BillTypeId,
                BranchId = activityCheckEntity.BranchId,
                CheckRemark = activityCheckEntity.CheckRemark,
                CheckStatus = activityCheckEntity.CheckStatus,
                CheckTime = activityCheckEntity.CheckTime,
                CheckType = activityCheckEntity.CheckType,
                CheckTypeName = activityCheckEntity.CheckTypeName,
                CompanyId = activityCheckEntity.CompanyId,
                DistributorContractId = activityCheckEntity.DistributorContractId,
                DistributorId = activityCheckEntity.DistributorId,
                Id = activityCheckEntity.Id,
                IsPostionNormal = activityCheckEntity.IsPostionNormal,
                PhotoAddress = activityCheckEntity.PhotoAddress,
                PhotoPostion = activityCheckEntity.PhotoPostion,
                ShopAddress = activityCheckEntity.ShopAddress,
                ShopID = activityCheckEntity.ShopId,
                ShopPostion = activityCheckEntity.ShopPostion,
                StandardShopID = activityCheckEntity.StandardShopId,
                TableBillID = activityCheckEntity.TableBillId,
                UserAccount = activityCheckEntity.UserAccount,
                UserName = activityCheckEntity.UserName,
                UserTypeName = activityCheckEntity.UserTypeName,
                AiStatus = (ActivityCheckResultAiStatusEnum)(int)activityCheckEntity.AiStatus,
                SpItemTypeName = activityCheckEntity.SpItemTypeName,
                SourceSysType = activityCheckEntity.SourceSysType,
                SourceSysTypeName = activityCheckEntity.SourceSysType?.GetDescription(),
            };
        }

        /// <summary>
        /// 获取活动检查完成记录数
        /// </summary>
        public async Task<ActivityCheckShopResultDto> GetGroupDtoByIdAsync(long billTypeId, long tableBillId)
        {
            // Counts distinct shops that have a check with CountType above 0. Shop type 1 checks
            // add standard ids, and shop type 2 checks add both standard ids and shop ids. For
            // example, a type-1 check on standard 7 plus type-2 checks on shops 21 and 22 under
            // standard 7 give StdCustIds [7], CustIds [21, 22] and CheckCount 3.
            var terminalIds = new List<long>();
            var standardIds = new List<long>();
            var entities = await _activityCheckService.GetEntitiesAsync(query => query.Where(t => t.ShopType == 1 && t.BillTypeId == billTypeId && t.TableBillId == tableBillId && t.CountType > 0));

            // Shop type 1 ids are deduplicated with Distinct. The loop below passes a
            // not-already-contained condition to AddIf, so both lists stay unique.
            standardIds.AddRange(entities.Where(t => t.StandardShopId > 0).Select(t => t.StandardShopId).Distinct());
            entities = await _activityCheckService.GetEntitiesAsync(query => query.Where(t => t.ShopType == 2 && t.BillTypeId == billTypeId && t.TableBillId == tableBillId && t.CountType > 0));
            foreach (var entity in entities)
            {
                if (entity.StandardShopId > 0)
                {
                    standardIds.AddIf(entity.StandardShopId, !standardIds.Contains(entity.StandardShopId));
                }
                terminalIds.AddIf(entity.ShopId, !terminalIds.Contains(entity.ShopId));
            }
            return new ActivityCheckShopResultDto
            {
                BillTypeID = billTypeId,
                TableBillID = tableBillId,
                StdCustIds = standardIds,
                CustIds = terminalIds,
                CheckCount = standardIds.Count + terminalIds.Count,
            };
        }

        /// <summary>
        /// 获取检查次数
        /// </summary>
        /// <returns></returns>
        public async Task<int?> GetCheckCountAsync(long billTypeId, long id)
        {
            // Ordering by CheckCount descending and taking one row yields the highest CheckCount,
            // or null when the activity has no detail row. WhereIf(true, ...) always applies its
            // filter.
            var entities = await _activityDetailService.GetEntitiesAsync(
                query => query.WhereIf(true, t => t.ActivityId == id && t.BillTypeId == billTypeId)
                              .OrderByDescending(t => t.CheckCount)
                              .Take(1));
            return entities?.FirstOrDefault()?.CheckCount;
        }

        /// <summary>
        /// 获取未读调研问卷总数量
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public async Task<int> GetQuestionnaireNotReadAsync(QuestionnaireQueryCondition condition)
        {
            // The transaction callback assigns count, which is read only after the await
            // completes.
            var count = 0;
            await _dbContext.RunInTransactionAsync(conn =>
            {
                // The result is the length of the list GetQuestionnaireList returns for the
                // condition and these three launch types.
                var launchTypes = new List<LaunchTypeEnum>()
                {
                    LaunchTypeEnum.Random,
                    LaunchTypeEnum.Force,
                    LaunchTypeEnum.QrCode
                };
                var list = GetQuestionnaireList(conn, condition, launchTypes);

                count = list.Count;
            });
            return count;
        }

        /// <summary>
        /// 调研问卷
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public async Task<List<QuestionnaireViewDto>> GetCustScopeQuestionnairesAsync(QuestionnaireCustScopeQueryCondition condition, CancellationToken cancellationToken = default)
        {
            var result = new List<QuestionnaireViewDto>();
            await _dbContext.RunInTransactionAsync(conn =>
            {
                var launchTypes = new List<LaunchTypeEnum>()
                {
                    LaunchTypeEnum.Random,
                    LaunchTypeEnum.QrCode,
                    LaunchTypeEnum.Force,
                };
                // Only CustId and StandardCustId are copied into the query condition.
                result = GetQuestionnaireList(conn, new QuestionnaireQueryCondition
                {
                    CustId = condition.CustId,
                    StandardCustId = condition.StandardCustId,
                }, launchTypes);

            });
            return result;
        }

        /// <summary>
        /// 查询客户端-调研问卷详情
        /// </summary>
        public async Task<QuestionnaireDesignDetlDto> GetAsync(long id, CancellationToken cancellationToken = default)
        {
            var result = new QuestionnaireDesignDetlDto();
            await _dbContext.RunInTransactionAsync(conn =>
            {
                // result starts as an empty DTO and is replaced with null when no questionnaire
                // has this id.
                var quest = conn.GetEntity<QuestionnaireEntity>(id);
                if (quest is null)
                {
                    result = null;
                }
                else
                {
                    // Topics, modules, options and correlations for the questionnaire are each
                    // loaded in full and then assembled in memory.
                    var topicList = conn.Where<QuestionnaireTopicEntity>(r => r.QuestionnaireId == id).ToList();
                    var moduleList = conn.Where<QuestionnaireModuleEntity>(r => r.QuestionnaireId == id).ToList();
                    var optionList = conn.Where<QuestionnaireTopicOptionEntity>(r => r.QuestionnaireId == id).ToList();
                    var correlationList = conn.Where<QuestionnaireTopicCorrelationEntity>(r => r.QuestionnaireId == id).ToList();
                    // Nesting runs module, then topic, then options and correlations, with each
                    // level ordered by SNo. A topic's correlations are grouped by
                    // CorrelationTopicId, each group collecting its OptionIds.
                    result = new QuestionnaireDesignDetlDto()
                    {
                        BussLineId = quest.BussLineId,
                        BussLineName = quest.BussLineName,
                        EffectiveBeginDate = quest.EffectiveBeginDate,
                        EffectiveEndDate = quest.EffectiveEndDate,
                        Id = quest.Id,
                        QuestStatusName = quest.QuestStatusName,
                        Remark = quest.Remark,
                        Title = quest.Title,
                        ModuleDtos = topicList.GroupBy(g => g.ModuleId).Select(r =>
                        {
                            // Modules come from the topics' ModuleId groups, so a module without
                            // topics is left out. A topic that points to a missing module still
                            // gets a module entry with an empty name and SNo 0.
                            var module = moduleList.FirstOrDefault(m => m.Id == r.Key);
                            return new QuestionnaireModuleDto()
                            {
                                Id = r.Key,
                                ModuleName = module?.ModuleName ?? "",
                                SNo = module?.SNo ?? 0,
                                QuestionnaireId = id,
                                TopicDtos = r.OrderBy(r => r.SNo).Select(r => new QuestionnaireTopicDto()
                                {
                                    CheckType = r.CheckType,
                                    CorrelationTopics = correlationList.Where(w => w.TopicId == r.Id)
                                    .GroupBy(g => g.CorrelationTopicId).Select(s => new QuestionnaireTopicCorrelationLittleDto()
                                    {
                                        CorrelationTopicId = s.Key,
                                        OptionIds = s.Select(p => p.OptionId).ToList()
                                    }).ToList(),
                                    OptionDtos = optionList.Where(op => op.TopicId == r.Id)
                                    .Select(o => new QuestionnaireTopicOptionDto()
                                    {
                                        Id = o.Id,
                                        OptName = o.OptName,
                                        QuestionnaireId = o.QuestionnaireId,
                                        ParentId = o.ParentId,
                                        Remark = o.Remark,
                                        SNo = o.SNo,
                                        TopicId = o.TopicId,
                                    }).OrderBy(or => or.SNo).ToList(),
                                    SNo = r.SNo,
                                    Remark = r.Remark,
                                    QuestionnaireId = r.QuestionnaireId,
                                    Id = r.Id,
                                    IsCorrelation = r.IsCorrelation,
                                    IsInteger = r.IsInteger,
                                    IsOptional = r.IsOptional,
                                    Maximum = r.Maximum,
                                    Minimum = r.Minimum,
                                    ModuleId = r.ModuleId,
                                    Placeholder = r.Placeholder,
                                    TitleSuffix = r.TitleSuffix,
                                    TopicName = r.TopicName,
                                    TopicType = r.TopicType,

                                }).OrderBy(or => or.SNo).ToList(),
                                Remark = module?.Remark ?? "",
                            };
                        }).OrderBy(or => or.SNo).ToList()
                    };
                }
            });
            return result;
        }

        /// <summary>
        /// 保存或修改客户端-调研问卷
        /// </summary>
        /// <param name="saveInfo"></param>
        /// <returns></returns>
        public async Task<bool> SaveInfoAsync(QuestionnaireSubmitRecordDto saveInfo, bool isDraft, CancellationToken cancellationToken = default)
        {
            await _dbContext.RunInTransactionAsync(conn =>
            {
                // Drafts skip validation. A final submit is validated on the same connection, and
                // a failed result is thrown as CaltaRo1Exception carrying the validation result
                // text.
                if (!isDraft)
                {
                    var validateService = new QuestionnaireSubmitValidateService(conn, appScaffold);
                    var res = validateService.Validate(saveInfo);
                    if (!res.IsValid)
                    {
                        throw new CaltaRo1Exception(res.ToString());
                    }
                }
                // Each answer's TopicType is overwritten from the stored topic. Answers whose
                // topic id is not found keep the client's value.
                if (saveInfo.AnswerInfoDtos?.Count > 0)
                {
                    var ids = saveInfo.AnswerInfoDtos.Select(r => r.TopicId).ToList();
                    var map = conn.GetEntitiesByIds<QuestionnaireTopicEntity>(ids).ToDictionary(r => r.Id, r => r.TopicType);
                    foreach (var item in saveInfo.AnswerInfoDtos)
                    {
                        if (map.ContainsKey(item.TopicId))
                        {
                            item.TopicType = map[item.TopicId];
                        }
                    }
                }
                // Looks for an existing draft with the same questionnaire, standard customer and
                // customer. If one is found it is updated, and becomes final when isDraft is
                // false; otherwise a new record is created.
                var info = conn.GetEntity<QuestionnaireInfoEntity>(query =>
                {
                    query = query.Where(r => r.IsDraft && r.QuestionnaireId == saveInfo.QuestionnaireId
                && r.StandardCustId == saveInfo.StandardCustId && r.CustId == saveInfo.CustId);
                    return query;
                });
                // The customer name is looked up by CustId when positive, otherwise by
                // StandardCustId, and is used only when a new record is created.
                var custName = conn.GetEntity<CustomerEntity>(saveInfo.CustId > 0 ? saveInfo.CustId : saveInfo.StandardCustId)?.Name;
                if (info != null)
                {
                    // Updating a draft replaces the answers, the draft flag and the keys. Address,
                    // coordinates, IP, anonymity, customer type and customer name stay as first
                    // saved.
                    info.AnswerInfoDtos = saveInfo.AnswerInfoDtos;
                    info.IsDraft = isDraft;
                    info.CustId = saveInfo.CustId;
                    info.QuestionnaireId = saveInfo.QuestionnaireId;
                    info.StandardCustId = saveInfo.StandardCustId;
                    conn.Update(info, false);
                }
                else
                {
                    info = new QuestionnaireInfoEntity()
                    {
                        CustomerName = custName,
                        AnswerInfoDtos = saveInfo.AnswerInfoDtos,
                        IsDraft = isDraft,
                        CustId = saveInfo.CustId,
                        QuestionnaireId = saveInfo.QuestionnaireId,
                        StandardCustId = saveInfo.StandardCustId,
                        Address = saveInfo.Address,
                        CustType = saveInfo.CustType,
                        IPAddress = saveInfo.IPAddress,
                        IsAnonymous = saveInfo.IsAnonymous,
                        Latitude = saveInfo.Latitude,
                        Longitude = saveInfo.Longitude,

                    };
                    conn.Create(info);
                }

                // Only final submissions add a timeline entry. It is timed at info.CreateTime and
                // attached to CustId, or to StandardCustId when CustId is 0.
                if (!isDraft)
                {
                    var quest = conn.GetEntity<QuestionnaireEntity>(r => r.Id == saveInfo.QuestionnaireId);
                    var questTitle = quest?.Title;
                    // Passing conn writes the timeline entry through the same transaction
                    // connection as the answers.
                    customerTimelineService.CreateTimeline(conn, new CustomerTimelineCreateDto()
                    {
                        ActionName = "问卷调查",
                        ActionTime = info.CreateTime,
                        CustId = (saveInfo.CustId == 0) ? saveInfo.StandardCustId : saveInfo.CustId,
                        ActionTitle = questTitle
                    });
                }
            });

            return true;
        }

        /// <summary>
        /// 保存问卷回馈图片信息
        /// </summary>
        /// <param name="saveInfo"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        /// <exception cref="CaltaRo1Exception"></exception>
        public async Task<bool> SaveImageUploadedAsync(QuestionnaireSubmitRecordDto saveInfo, CancellationToken cancellationToken = default)
        {
            await _dbContext.RunInTransactionAsync(conn =>
            {
                // SfaId is used as the info record's id. The record must exist and already be
                // final, so only the answers of a submitted questionnaire are replaced.
                var info = conn.GetEntity<QuestionnaireInfoEntity>(saveInfo.SfaId);
                if (info == null || info.IsDraft)
                {
                    throw new CaltaRo1Exception("数据异常");
                }
                info.AnswerInfoDtos = saveInfo.AnswerInfoDtos;
                conn.Update(info, false);
            });
            return true;
        }

        /// <summary>
        /// 获取客户端-问卷调查草稿
        /// </summary>
        /// <param name="id">问卷ID</param>
        /// <param name="standardCustId">标准客户ID</param>
        /// <param name="custId">门店客户ID</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<QuestionnaireSubmitRecordDto> GetDraftAsync(long id, long standardCustId, long custId,
            CancellationToken cancellationToken = default)
        {
            // All keys must match exactly, so custId 0 only finds drafts saved with CustId 0.
            var result = await _questionnaireInfoService.GetEntityAsync(query =>
            {
                query = query.Where(r => r.IsDraft && r.QuestionnaireId == id && r.StandardCustId == standardCustId && r.CustId == custId);
                return query;
            });
            if (result == null)
                return null;
            // The draft record's own id is not copied into the returned DTO.
            return new QuestionnaireSubmitRecordDto()
            {
                AnswerInfoDtos = result.AnswerInfoDtos,
                CustId = result.CustId,
                StandardCustId = result.StandardCustId,
                IsAnonymous = result.IsAnonymous,
                QuestionnaireId = result.QuestionnaireId,
                Address = result.Address,
                CustType = result.CustType ,
                IPAddress = result.IPAddress,
                Latitude = result.Latitude,
                Longitude = result.Longitude,
            };
        }

        /// <summary>
        /// 删除客户端-问卷调查草稿
        /// </summary>
        /// <param name="id">问卷ID</param>
        /// <param name="standardCustId">标准客户ID</param>
        /// <param name="custId">门店客户ID</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<bool> DeleteDraftAsync(long id, long standardCustId, long custId, CancellationToken cancellationToken = default)
        {
            // A missing draft is not an error, and true is returned either way.
            var result = await _questionnaireInfoService.GetEntityAsync(query =>
            {
                query = query.Where(r => r.IsDraft && r.QuestionnaireId == id && r.StandardCustId == standardCustId && r.CustId == custId);
                return query;
            });
            if (result != null)
            {
                await _questionnaireInfoService.DeleteAsync(result.Id);
            }
            return true;
        }
    }
}
