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
    public class SfaAppService
    {
        private readonly IActivityCheckService _activityCheckService;
        private readonly IActivityCheckPhotoService _activityCheckPhotoService;
        private readonly IActivityDetailService _activityDetailService;
        private readonly CustomerService _customerService;
        private readonly ICustomerTimelineService _customerTimelineService;
        private readonly IActivityRennorixRoleService _activityRoleService;
        private readonly IBranchService _branchService;
        private readonly QuestionnaireInfoService _questionnaireInfoService;
        private readonly CustomerTimelineService customerTimelineService;

        private readonly IAppScaffold appScaffold;

        private readonly DbContextBase _dbContext;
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
            this.customerTimelineService = new CustomerTimelineService(dbContext);

            appScaffold = StoreRoom.Default.AppScaffold;

            _dbContext = dbContext;
        }

        /// <summary>
        /// 根据客户编号查询该客户相关活动
        /// </summary>
        /// <param name="custId"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public async Task<List<CustActivityItemDto>> GetCustActivityAsync(long custId, CustOrStdCustEnum type, ActivityStatusEnum activityStatus)
        {
            var dbList = await _activityDetailService.GetEntitiesAsync(query =>
            {
                query = query.Where(r => r.CustId == custId);
                query = query.Where(r => r.CustType == (int)type);
                // Only one of these three filters applies. Any other status value leaves dates
                // unfiltered, so activities of every date range come back.
                query = query.WhereIf(activityStatus == ActivityStatusEnum.NotStart, r => r.BeginDate > DateTime.Today);//未开始--开始日期大于当天
                query = query.WhereIf(activityStatus == ActivityStatusEnum.Completed, r => r.EndDate < DateTime.Today);//已完成--结束日期小于当天
                query = query.WhereIf(activityStatus == ActivityStatusEnum.OnGoing, r => r.BeginDate <= DateTime.Today && r.EndDate >= DateTime.Today);//进行中--开始日期小于等于当天 并且 结束日期大于等于当天
                return query;
            });
            return dbList.Select(r => new CustActivityItemDto
            {
                //需要展示检查数量的字段给客户端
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
                Type = (CustOrStdCustEnum)r.CustType
            }).ToList();
        }

        /// <summary>
        /// 拍照检查搜索“门店列表”
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public async Task<PagedResultDto<PhotoCheckItemDto>> SearchPhotoActivityListAsync(PhotoListCheckQueryCondition condition)
        {
            /*
             * 活动状态产品定义：
                未开始:开始日期大于当天
                已结束:结束日期小于当天
                执行中:开始日期小于等于当天 并且 结束日期大于等于当天
             */
            if (condition.Status == ActivityStatusEnum.Completed) //已结束
            {
                // First day of the current month. For example, on the 17th the date goes back 16
                // days to the 1st.
                var firstDayMonth = DateTime.Today.AddDays(1 - DateTime.Today.Day);
                // The 1st of the previous month, so completed activities are searched no further
                // back than that date.
                var priorMonthDayOne = firstDayMonth.AddMonths(-1);
                // A missing or older BeginDate is raised to the previous month's first day. A
                // later BeginDate is kept as given.
                if (default == condition.BeginDate || condition.BeginDate < priorMonthDayOne)
                {
                    condition.BeginDate = priorMonthDayOne;
                }
            }

            // Stays null when no customer filter is given. The activity query then skips the
            // customer restriction.
            List<long> custIds = null;
            if (condition.BranchId != null
                || condition.CustChannelTypeId != null
                || condition.CustTypeId != null
                || condition.CustSystemId != null
                || !string.IsNullOrWhiteSpace(condition.CustName)
                || !string.IsNullOrWhiteSpace(condition.RegionFullPath))
            {
                var customers = await _customerService.GetEntitiesAsync(q => q.Where(o => o.IsValid)
                    .WhereIf(condition.BranchId.HasValue, o => o.BranchId == condition.BranchId)
                    .WhereIf(condition.CustChannelTypeId.HasValue, o => o.CustChannelTypeId == condition.CustChannelTypeId)
                    .WhereIf(condition.CustTypeId.HasValue, o => o.CustTypeId == condition.CustTypeId)
                    .WhereIf(condition.CustSystemId.HasValue, o => o.CustomerSystemId == condition.CustSystemId)
                    .WhereIf(!string.IsNullOrWhiteSpace(condition.CustName), o => condition.CustName.Contains(o.Name))
                    .WhereIf(!string.IsNullOrWhiteSpace(condition.RegionFullPath), o => o.RegionFullPath.Contains(condition.RegionFullPath)));
                // A customer filter that matches no customer leaves custIds empty, and the Count >
                // 0 guard on the next query then drops the customer restriction altogether.
                custIds = customers?.Select(o => o.Id).ToList();
            }
            var todayDate = DateTime.Today;
            var detailList = await _activityDetailService.GetEntitiesAsync(q => q
                .Where(o => o.IsValid)
                .WhereIf(custIds?.Count > 0, o => custIds.Contains(o.CustId))
                .WhereIf(!string.IsNullOrWhiteSpace(condition.SaleTheme), o => o.ActivityName.Contains(condition.SaleTheme))
                .WhereIf(condition.ProdLineId.HasValue, o => o.ProdLineId == condition.ProdLineId)
                .WhereIf(condition.Status == ActivityStatusEnum.NotStart, o => o.BeginDate > todayDate)
                .WhereIf(condition.Status == ActivityStatusEnum.OnGoing, o => o.BeginDate <= todayDate && o.EndDate >= todayDate)
                .WhereIf(condition.Status == ActivityStatusEnum.Completed, o => o.EndDate < todayDate));

            var activeDetail = detailList;
            // Returning early here is required, not just a shortcut: with no details the generated
            // WHERE clause would be an empty "()" and the SQL would be invalid.
            if (activeDetail.Count == 0)
            {
                return new PagedResultDto<PhotoCheckItemDto>
                {
                    TotalCount = -1,
                    Items = new List<PhotoCheckItemDto>()
                };
            }

            //语句解析：
            //1.将门店检查记录按照"活动编号 活动类型 门店编号"分组，然后按照检查日期降序，排列序号
            //2.根据排列序号过滤该门店对应 “同一活动编号  同一活动类型” 的 最近一笔检查记录，"StoreCheckStatus"门店检查状态过滤

            var fields = "TableBillId,BillTypeId,StandardShopId";
            string orWhere = "TableBillId=? AND BillTypeId=? AND StandardShopId=?";
            var sb = new StringBuilder();
            sb.AppendLine("SELECT * FROM");
            sb.AppendLine("(");
            // Numbers each activity check within its activity, bill type and standard shop group,
            // newest CheckTime first, so the outer filter _ID = 1 keeps only the latest check of
            // each group.
            sb.AppendLine("SELECT *, Row_Number() OVER(PARTITION BY " + fields + " ORDER BY CheckTime DESC) AS _ID FROM activity_check");
            sb.AppendLine("WHERE ");
            var queryArgs1 = new List<object>();
            foreach (var item in activeDetail)
            {
                queryArgs1.Add(item.ActivityId);
                queryArgs1.Add(item.BillTypeId);
                queryArgs1.Add(item.StdCustId);
            }
            sb.Append("(");
            // One parenthesised clause per activity detail, each taking three placeholders;
            // queryArgs1 is filled in the same order (ActivityId, BillTypeId, StdCustId), so the
            // clause count and argument order must stay in step with activeDetail.
            sb.AppendJoin(" OR ", activeDetail.Select(x => $"({orWhere})"));
            sb.AppendLine(")");
            sb.AppendLine("AND IsValid=true");
            // Only type 2 checks feed the latest-check lookup; the second query below reads type 1
            // checks measured against that time.
            sb.AppendLine("AND CheckType=2");
            sb.AppendLine(") AS S WHERE S._ID = 1");

            // Holds at most one row per activity, bill type and standard shop: the most recent
            // type 2 check.
            var activeCheck = await _activityCheckService.QueryAsync<ActivityCheckEntity>(sb.ToString(), queryArgs1.ToArray());

            var sb2 = new StringBuilder();
            sb2.AppendLine("SELECT * FROM");
            sb2.AppendLine("activity_check");
            sb2.AppendLine("WHERE ");
            var queryArgs = new List<object>();
            var orWhereList = new List<string>();
            foreach (var item in activeDetail)
            {
                queryArgs.Add(item.ActivityId);
                queryArgs.Add(item.BillTypeId);
                queryArgs.Add(item.StdCustId);

                var check = activeCheck.FirstOrDefault(c => c.TableBillId == item.ActivityId
                && c.BillTypeId == item.BillTypeId
                && c.StandardShopId == item.StdCustId);

                if (check != null)
                {
                    // With a type 2 check present, IsCheck keeps type 1 checks older than it and
                    // otherwise keeps those newer than it. The three key arguments were already
                    // added above, so the CheckTime argument must follow them for this clause.
                    var where = condition.IsCheck ? "<?" : ">?";
                    string not = orWhere + " AND CheckTime" + where;
                    queryArgs.Add(check.CheckTime);
                    orWhereList.Add($"({not})");
                }
                else
                {
                    // Without a type 2 check, IsCheck matches nothing for this activity ("1=0")
                    // and otherwise matches every type 1 check ("1=1"). No extra argument is
                    // added, which keeps the placeholder count equal to the argument count.
                    var and = condition.IsCheck ? "1=0" : "1=1";
                    string not = orWhere + " AND " + and;
                    orWhereList.Add($"({not})");
                }
            }
            sb2.Append("(");
            // Each clause in orWhereList lines up with the three or four arguments added for it in
            // queryArgs, in the same loop order.
            sb2.AppendJoin(" OR ", orWhereList);
            sb2.AppendLine(")");
            sb2.AppendLine("AND IsValid=true");
            sb2.AppendLine("AND CheckType=1");

            var list = (await _activityCheckService.QueryAsync<ActivityCheckEntity>(sb2.ToString(), queryArgs.ToArray())).Select(c =>
            {
                // Maps a check row back to its activity detail by the same three-part key. Fields
                // read through ct fall back to null or 0 when no detail matches.
                var ct = activeDetail.FirstOrDefault(a => a.ActivityId == c.TableBillId
                && a.BillTypeId == c.BillTypeId
                && a.StdCustId == c.StandardShopId);
                return new PhotoCheckItemDto
                {
                    ActivityName = ct?.ActivityName,
                    BillTypeId = c.BillTypeId,
                    BGAactapplyNo = ct?.BGAactapplyNo,
                    BrandId = ct?.BrandId ?? 0,
                    BrandName = ct?.BrandName,
                    BreedId = ct?.BreedId ?? 0,
                    BreedName = ct?.BreedName,
                    CustCode = c.StandardShopCode,
                    CustId = ct?.CustId ?? 0,
                    CustName = ct?.CustName,
                    ProdLineName = ct?.ProdLineName,
                    ShopType = c.ShopType,
                    TableBillID = c.TableBillId
                };
            });

            return new PagedResultDto<PhotoCheckItemDto>
            {
                TotalCount = -1,
                Items = list.ToList()
            };
        }

        /// <summary>
        /// 获取活动方案角色
        /// </summary>
        /// <returns></returns>
        public async Task<List<ActivityRennorixRoleDto>> GetActivityRoleAsync()
        {
            var roles = await _activityRoleService.GetEntitiesAsync(query => query.Where(x => x.IsValid));
            if (roles.Count == 0)
            {
                throw new CaltaRo1Exception("无法查询到匹配的角色信息");
            }

            return roles.Select(role => new ActivityRennorixRoleDto() { RennorixRoleID = role.RennorixRoleID.ToString() }).ToList();
        }

        /// <summary>
        /// 创建活动检查记录
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public async Task<bool> CreateActivityCheckAsync(ActivityCheckCreateDto value)
        {
            var entity = new ActivityCheckEntity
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
                StandardShopId = value.StandardShopID ?? default,
                TableBillId = value.TableBillID,
                ShopType = (int)value.ShopType,
                IsValid = true,
                UserName = value.UserName,
                UserAccount = value.UserAccount,
                UserTypeName = value.UserTypeName,
                CountType = value.CheckStatus == 2 ? 0 : 1,
            };
            entity.SetLocalCreateState(true);

            var photos = value.Photos.Select(p =>
            {
                var photo = new ActivityCheckPhotoEntity
                {
                    ActivityCheckId = entity.Id,
                    PhotoKey = p.PhotoKey,
                    PhotoUrl = p.PhotoUrl,
                    Id = Snowflake.GetInstance().Next()
                };
                photo.SetLocalCreateState(true);
                return photo;
            });

            var activeList = await _activityDetailService.GetEntitiesAsync(q => q.Where(a => a.ActivityId == entity.TableBillId && a.BillTypeId == entity.BillTypeId));
            ActivityDetailEntity? active;

            // With UserCompanyId 1 and a standard shop present, the activity is matched by the
            // standard shop. Otherwise it is matched by the terminal shop id.
            if (value.UserCompanyId == 1//门店
            && entity.StandardShopId > 0)
            {
                active = activeList.FirstOrDefault(x => x.CustId == entity.StandardShopId);
            }
            else
            {
                active = activeList.FirstOrDefault(x => x.CustId == entity.ShopId);
            }

            // Nothing has been written yet when this throws, so a check for an unknown activity
            // leaves no trace.
            if (active == null)
            {
                throw new CaltaRo1Exception("活动不存在");
            }

            // The delta is +1, -1 or 0 and depends on earlier checks, so it must be read before
            // the new check is inserted.
            var count = await this.GetCheckCount(entity, active.ActivityId);
            var maxCheckCount = await GetCheckCountAsync(active.BillTypeId, active.ActivityId);

            // Every detail row of this activity and bill type gets the highest stored CheckCount
            // plus this check's delta. For example, rows holding 3 and 5 with a count of 1 all
            // become 6. When no row has a value, each row keeps its own count plus the delta.
            activeList.ForEach(item => item.CheckCount = (maxCheckCount ?? item.CheckCount) + count);

            //使用事务来保证数据的一致性
            await _dbContext.RunInTransactionAsync(context =>
            {
                // Counts every check against the matched detail, whatever its status, unlike
                // CheckCount, which follows executed versus not-executed status.
                active.ActivityCheckCount += 1;
                context.Update(active);
                entity.Count = count;
                entity.UserCompanyId = value.UserCompanyId;
                context.UpdateAll(activeList);
                context.Insert(entity);
                // photos is a lazy sequence and is only enumerated here. Each photo gets its
                // Snowflake id at this point, linked to entity.Id, which is set above.
                context.InsertAll(photos);
            });
            //创建客户时间线
            await _customerTimelineService.CreateTimelineAsync(new CustomerTimelineCreateDto
            {
                ActionName = "活动检查",
                ActionTime = entity.CheckTime,
                BillNo = active?.BGAactapplyNo ?? "",
                CustId = entity.ShopId,
                Status = entity.CheckStatus
            });

            //是否更新为已完成（未完成）
            var allList = await _activityDetailService.GetEntitiesAsync(query =>
            {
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
            // All rows checked gives Completed. None checked gives OnGoing. A mix gives
            // NotCompeleted. An empty list counts as zero unchecked rows, so it also gives
            // Completed.
            var notCheckCount = allList.Count(r => r.CheckCount == 0);
            if (notCheckCount == 0)
            {
                activityStatus = (int)ActivityStatusEnum.Completed;
            }
            else if (allList.Count == notCheckCount)
            {
                activityStatus = (int)ActivityStatusEnum.OnGoing;
            }
            else
            {
                activityStatus = (int)ActivityStatusEnum.NotCompeleted;
            }

            // The status is written to the customer of the matched activity detail. If that
            // customer row is missing, nothing is updated and the method still returns true.
            var destEnity = await _customerService.GetEntityAsync(active.CustId);
            if (destEnity != null)
            {
                destEnity.ActivityStatus = activityStatus;
                await _customerService.UpdateAsync(destEnity);
            }

            return true;
        }

        /// <summary>
        /// 获取check总数
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="activityId"></param>
        /// <returns></returns>
        private async Task<int> GetCheckCount(ActivityCheckEntity entity, long activityId)
        {
            int count = 0;

            // Distributor users never change check counts.
            if (appScaffold.BelongType == (int)BelongTypeEnum.Distributor)
            {
                return count;
            }

            //说明门店已检查
            if (await _activityCheckService.GetEntityAsync(q => q.Where(x => x.TableBillId == activityId
                                                                   && x.BillTypeId == entity.BillTypeId
                                                                   && x.StandardShopId == entity.StandardShopId
                                                                   && x.ShopId == x.StandardShopId)) != null)
            {
                return count;
            }

            // Statuses 1 and 3 count as executed and status 2 as not executed. Any other status
            // never changes the count.
            List<int> executeStatus = new List<int> { 1, 3 };
            List<int> notExecuteStatus = new List<int> { 2 };

            //判断总数
            if (entity.CheckType == 1)
            {
                //说明未拍照
                var check = await _activityCheckService.GetEntityAsync(q => q.Where(x => x.TableBillId == activityId
                                                                   && x.BillTypeId == entity.BillTypeId
                                                                   && x.ShopId == entity.ShopId
                                                                   && x.CheckType == 1).OrderByDescending(o => o.CheckTime));

                if (check == null)
                {
                    // The first check counts +1 only if it is executed.
                    if (executeStatus.Contains(entity.CheckStatus))
                    {
                        count = 1;
                    }
                }
                else
                {
                    if (executeStatus.Contains(check.CheckStatus))
                    {
                        // Executed followed by not executed gives -1; not executed followed by
                        // executed gives +1; a repeat of the same kind gives 0.
                        if (notExecuteStatus.Contains(entity.CheckStatus))
                        {
                            count = -1;
                        }
                    }
                    else if (notExecuteStatus.Contains(check.CheckStatus))
                    {
                        if (executeStatus.Contains(entity.CheckStatus))
                        {
                            count = 1;
                        }
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// 更新计数类型
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="isGroupOperation"></param>
        /// <returns></returns>
        /// <exception cref="CaltaRo1Exception"></exception>
        private async Task UpdateCountTypeAsync(ActivityCheckCreateDto dto, bool isGroupOperation)
        {
            var con = new ActivityCheckQueryDto { BillTypeID = dto.BillTypeID, TableBillID = dto.TableBillID, CountType = ActivityCountTypeEnum.AllowUpdate.GetIntValue() };
            // Returns early unless the incoming count type is None or this is a group operation. A
            // group operation always goes on.
            if (dto.CountType != ActivityCountTypeEnum.None.GetIntValue() && !isGroupOperation)
            {
                return;
            }
            var countType = dto.CountType;

            //当前操作是群组操作才会修改为PLAN_FIXED
            if (isGroupOperation)
            {
                // Group operations force the Fixed count type onto the matching checks.
                countType = ActivityCountTypeEnum.Fixed.GetIntValue();
            }

            // Only checks whose CountType is AllowUpdate are considered, so rows already Fixed or
            // None are left unchanged.
            var dbList = await _activityCheckService.GetEntitiesAsync(q => q
            .Where(o => o.IsValid)
            .WhereIf(con.BillTypeID.HasValue, o => o.BillTypeId == con.BillTypeID.Value)
            .WhereIf(con.TableBillID.HasValue, o => o.TableBillId == con.TableBillID.Value)
            .WhereIf(con.CountType.HasValue, o => o.CountType == con.CountType.Value));

            var begins = new List<ActivityCheckEntity>();
            if (dbList?.Count <= 0)
            {
                return;
            }

            foreach (var item in dbList)
            {
                //门店
                if (item.StandardShopId > 0 && item.StandardShopId == dto.StandardShopID)
                {
                    begins.Add(item);
                    continue;
                }

                //终端
                if (item.ShopId == dto.ShopID)
                {
                    begins.Add(item);
                    continue;
                }
            }

            foreach (var item in begins)
            {
                if (item.CountType != countType)
                {
                    item.CountType = countType;
                }
                // Marked as updated even when CountType already equals the target, so each matched
                // row is written again.
                item.SetLocalUpdateState();
                await _activityCheckService.UpdateAsync(item, true);
            }
        }

        /// <summary>
        /// 获取活动详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<RennorixActivityDetailDto> GetActivityDetailAsync(long id, long billTypeId)
        {
            var entity = await _activityDetailService.GetEntityAsync(query =>
            {
                query = query.Where(r => r.ActivityId == id);
                query = query.Where(r => r.BillTypeId == billTypeId);
                return query;
            });
            if (entity != null)
            {
                var res = new RennorixActivityDetailDto();
                res.Amount = entity.Amount;
                res.BillTypeId = billTypeId;
                res.AmountA = entity.AmountA;
                res.AmountB = entity.AmountB;
                res.ApplyOrgName = entity.ApplyOrgName;
                res.BeginDate = entity.BeginDate;
                res.BGAactapplyNo = entity.BGAactapplyNo;
                res.BGPlanNO = entity.BGPlanNO;
                res.BGTRelationName = entity.BGTRelationName;
                res.BGTypeId = entity.BGTypeId;
                res.BGTypeName = entity.BGTypeName;
                res.Biller = entity.Biller;
                res.BrandName = entity.BrandName;
                res.BreedName = entity.BreedName;
                res.CustCategory = entity.CustCategory;
                res.Desc = entity.Desc;
                res.EndDate = entity.EndDate;
                res.Id = entity.ActivityId;
                res.InvestTypeBId = entity.InvestTypeBId;
                res.InvestTypeBName = entity.InvestTypeBName;
                res.InvestTypeId = entity.InvestTypeId;
                res.InvestTypeMId = entity.InvestTypeMId;
                res.InvestTypeMName = entity.InvestTypeMName;
                res.InvestTypeName = entity.InvestTypeName;
                res.ItemGroupName = entity.ItemGroupName;
                res.Name = entity.Name;
                res.Numbers = entity.Numbers;
                res.ProdLineName = entity.ProdLineName;
                res.Remark = entity.Remark;
                res.RootInvestTypeId = entity.RootInvestTypeId;
                res.ShowArea = entity.ShowArea;
                res.ShowPosition = entity.ShowPosition;
                res.SpecName = entity.SpecName;
                res.SpItemTypeName = entity.SpItemTypeName;
                res.TerminalPrice = entity.TerminalPrice;
                res.TypeName = entity.TypeName;
                res.MustCheckCount = entity.MustCheckCount;
                return res;
            }
            return null;
        }

        /// <summary>
        /// 搜索活动的客户梯队
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        /// <exception cref="CaltaRo1Exception"></exception>
        public async Task<List<CustomerBranchLookUp>> SelectActivityBranchAsync(ActivityCheckQueryDto condition)
        {
            // ShopType and ShopID are both required before the switch. An unknown ShopType also
            // throws in the default branch.
            if (condition.ShopType == null)
            {
                throw new CaltaRo1Exception($"未知的门店类型：{nameof(condition.ShopType)}");
            }
            if (condition.ShopID == null)
            {
                throw new CaltaRo1Exception($"门店不能为空：{nameof(condition.ShopID)}");
            }
            switch (condition.ShopType)
            {
                case (int)ShopTypeEnum.StandardCustomer:
                    {
                        return await Task.Run(async () =>
                        {
                            var terminalCustomers = await _customerService.GetByStandardCustomerAsync(condition.ShopID.Value);
                            // A UserCompanyId above 1 lists every terminal under the standard
                            // customer, with its branch name, without looking at activities.
                            if (condition.UserCompanyId > 1)
                            {
                                var branchIds = terminalCustomers.Select(r => r.BranchId).Distinct().ToList();
                                var branches = await _branchService.GetEntitiesByIdsAsync(branchIds, true);
                                return terminalCustomers.Select(t => new CustomerBranchLookUp
                                {
                                    Id = t.Id,
                                    Name = t.Name,
                                    BranchId = t.BranchId,
                                    BranchName = branches.FirstOrDefault(b => b.Id == t.BranchId)?.Name,
                                    IsValid = true
                                }).ToList();
                            }

                            // Otherwise only terminals that have activity details are listed, one
                            // row per distinct branch and customer pair.
                            var terminalCustomerIds = terminalCustomers.Select(r => r.Id).Distinct().ToList();

                            var dbList = await _activityDetailService.GetEntitiesAsync(query =>
                            {
                                // A missing or non-positive BillTypeID means every bill type is
                                // included.
                                query = query.WhereIf(condition.BillTypeID != null && condition.BillTypeID > 0, r => r.BillTypeId == condition.BillTypeID);
                                query = query.Where(r => terminalCustomerIds.Contains(r.CustId));
                                return query;
                            });
                            var result = dbList.Select(r => (r.BranchId, r.CustId)).Distinct().ToList();
                            var customerIds = result.Select(r => r.CustId).Distinct().ToList();                           

                            var customers = await _customerService.GetEntitiesByIdsAsync(customerIds, true);
                            // ToDictionary throws if ids repeat, so this relies on one entity per
                            // id being returned.
                            var customerCodeDictory = customers.ToDictionary(r => r.Id, p => p.Code);
                            var branchIds2 = result.Select(r => r.BranchId).Distinct().ToList();
                            var branches1 = await _branchService.GetEntitiesByIdsAsync(branchIds2, true);
                            var branchDictory = branches1.ToDictionary(r => r.Id, p => p.Name);
                            return result.Select(r =>
                            {
                                // Missing branches give an empty name and missing customers a null
                                // code; no row is dropped.
                                branchDictory.TryGetValue(r.BranchId, out var branchName);
                                customerCodeDictory.TryGetValue(r.CustId, out var code);
                                return new CustomerBranchLookUp
                                {
                                    BranchId = r.BranchId,
                                    BranchName = branchName ?? "",
                                    Code = code,
                                    Id = r.CustId,
                                    IsValid = true
                                };
                            }).ToList();
                        });
                    }
                case (int)ShopTypeEnum.TerminalCustomer:
                    {
                        return await Task.Run(async () =>
                        {
                            var customer = await _customerService.GetEntityAsync(condition.ShopID.Value);
                            // A missing terminal or branch gives an empty list rather than an
                            // error.
                            if (customer == null)
                                return new List<CustomerBranchLookUp>();

                            var _branch = await _branchService.GetEntityAsync(customer.BranchId);
                            if (_branch == null)
                                return new List<CustomerBranchLookUp>();

                            return new List<CustomerBranchLookUp>
                            {
                                    new CustomerBranchLookUp
                                    {
                                        BranchId = customer.BranchId,
                                        BranchName = _branch.Name,
                                        Code = customer.Code,
                                        Id = customer.Id,
                                        IsValid = true
                                    }
                            };
                        });
                    }
                default:
                    throw new CaltaRo1Exception($"未知的门店类型：{nameof(condition.ShopType)}");
            }
        }

        /// <summary>
        /// 搜索门店活动
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public async Task<PagedResultDto<CustActivityItemDto>> SearchActivityAsync(ActivityListQueryDto condition, int pageNum, int pageSize)
        {
            List<CustActivityItemDto> dtoList = new List<CustActivityItemDto>();
            var dbList = await _activityDetailService.SearchActivityAsync(condition, pageNum, pageSize);
            if (dbList.Count > 0)
            {
                dtoList = dbList.Select(r => new CustActivityItemDto
                {
                    //需要展示检查数量的字段给客户端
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
                }).ToList();
            }

            return new PagedResultDto<CustActivityItemDto>
            {
                TotalCount = -1,
                Items = dtoList
            };
        }

        /// <summary>
        /// 获取门店检查列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        /// <exception cref="CaltaRo1Exception"></exception>
        public async Task<List<ActivityCheckDto>> GetActivityCheckListAsync(ActivityCheckQueryDto condition, int pageNum, int pageSize)
        {
            var activityDto = await _activityDetailService.GetEntityAsync(q => q.Where(o => o.IsValid && o.BillTypeId == condition.BillTypeID && o.ActivityId == condition.TableBillID));

            if (activityDto == null)
            {
                throw new CaltaRo1Exception("查无此活动");
            }

            //活动是否已经开始【2，展示的过滤小于活动开始日期的】
            if (activityDto.BeginDate <= DateTime.Now.Date && DateTime.Now.Date <= activityDto.EndDate)
            {
                condition.IsActivityShow = true;
            }

            var retDtos = new List<ActivityCheckDto>();
            CustomerEntity? terminal = null;
            if (condition.ShopID != null)
            {
                // A terminal query first collects type 2 checks at that terminal, then switches
                // the condition to the terminal's standard customer so the block below adds the
                // standard-level checks.
                condition.ShopType = (int)ShopTypeEnum.TerminalCustomer;
                condition.StandardShopID = null;
                terminal = await _customerService.GetEntityAsync(condition.ShopID.Value);
                var dbList = await _activityCheckService.GetEntitiesAsync(q => q.Where(o => o.IsValid).Where(o => o.ShopType == 2).Where(o => o.ShopId == condition.ShopID)
                .Where(o => o.BillTypeId == activityDto.BillTypeId && o.TableBillId == activityDto.ActivityId));
                if (dbList?.Count > 0)
                {
                    retDtos.AddRange(dbList.Select(t => ActivityCheckEntity2ActivityCheckDto(t)));
                }
                condition.StandardShopID = terminal.StdCustId;
                // ShopID is set to the standard id, so the next filter matches checks whose ShopId
                // equals the standard shop, meaning checks made at the standard shop itself.
                condition.ShopID = condition.StandardShopID;
            }

            CustomerEntity? standard = null;
            if (condition.StandardShopID != null)
            {
                standard = await _customerService.GetEntityAsync(condition.StandardShopID.Value);
                var dbList2 = await _activityCheckService.GetEntitiesAsync(q => q
                .Where(o => o.IsValid)
                .WhereIf(condition.StandardShopID.HasValue, o => o.StandardShopId == condition.StandardShopID)
                .WhereIf(condition.ShopID.HasValue, o => o.ShopId == condition.StandardShopID)
                .WhereIf(condition.ShopType.HasValue, o => o.ShopType == condition.ShopType)
                .Where(o => o.BillTypeId == activityDto.BillTypeId && o.TableBillId == activityDto.ActivityId));
                if (dbList2?.Count > 0)
                {
                    retDtos.AddRange(dbList2.Select(ActivityCheckEntity2ActivityCheckDto));
                }
            }

            // Photos are loaded in a single query for all collected checks and grouped by check
            // id.
            var activeCheckIds = retDtos.Select(dto => dto.Id).ToList();
            var list = await _activityCheckPhotoService.GetEntitiesAsync(q => q.Where(o => o.IsValid && activeCheckIds.Contains(o.ActivityCheckId)));

            var photosG = list.AsGroupMap(o => o.ActivityCheckId);

            retDtos.ForEach(dto =>
            {
                dto.CheckTypeName = ((ActivityCheckTypeEnum)dto.CheckType).GetDescription();
                // Names and codes come from the customers loaded here, preferring the terminal.
                // They replace any values stored on the check rows.
                dto.ShopName = terminal?.Name ?? standard?.Name;
                dto.ShopCode = terminal?.Code ?? standard?.Code;
                dto.StandardShopCode = standard?.Code;
                dto.StandardShopName = standard?.Name;
                photosG.TryGetValue(dto.Id, out var photos);

                // A check without photos gets null Photos, not an empty list.
                dto.Photos = photos?.Select(p => new ActivityCheckPhotoDto
                {
                    PhotoKey = p.PhotoKey,
                    PhotoUrl = p.PhotoUrl
                }).ToList();
            });

            // Terminal and standard checks are merged and returned newest first. The page
            // arguments are not applied.
            return retDtos.OrderByDescending(x => x.CheckTime).ToList();
        }

        private static ActivityCheckDto ActivityCheckEntity2ActivityCheckDto(ActivityCheckEntity activityCheckEntity)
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
            };
        }
        #region 门店分组操作...
        /// <summary>
        /// 获取门店分组条件数据
        /// </summary>
        /// <param name="billTypeId"></param>
        ///<param name="tableBillId"></param>
        /// <returns></returns>
        public async Task<ActivityCheckShopResultDto> GetGroupDtoByIdAsync(long billTypeId, long tableBillId)
        {
            List<long> terminalIds = new List<long>();
            List<long> standardIds = new List<long>();

            //门店可能是终端，可能是标准
            var dbList = await _activityCheckService.GetEntitiesAsync(q => q.Where(t => t.ShopType == (int)ShopTypeEnum.StandardCustomer && t.BillTypeId == billTypeId && t.TableBillId == tableBillId && t.CountType > 0));
            standardIds.AddRange(dbList.Where(t => t.StandardShopId > 0).Select(t => t.StandardShopId));//标准

            var dbList2 = await _activityCheckService.GetEntitiesAsync(q => q.Where(t => t.ShopType == (int)ShopTypeEnum.TerminalCustomer && t.BillTypeId == billTypeId && t.TableBillId == tableBillId && t.CountType > 0));
            foreach (var item in dbList2)
            {
                if (item.StandardShopId > 0)
                    standardIds.AddIf(item.StandardShopId, !standardIds.Contains(item.StandardShopId));
                terminalIds.AddIf(item.ShopId, !terminalIds.Contains(item.ShopId));
            }

            return new ActivityCheckShopResultDto
            {
                BillTypeID = billTypeId,
                TableBillID = tableBillId,
                StdCustIds = standardIds,
                CustIds = terminalIds,
                CheckCount = standardIds.Count + terminalIds.Count
            };
        }
        #endregion
        /// <summary>
        /// 获取计划方案检查次数
        /// </summary>
        /// <param name="id"></param>
        /// <param name="billTypeId"></param>
        /// <returns></returns>
        public async Task<int?> GetCheckCountAsync(long billTypeId, long id)
        {

            var list = await _activityDetailService.GetEntitiesAsync(query =>
            {
                // Returns the highest CheckCount for the activity and bill type, or null when no
                // detail exists.
                return query.Where(t => t.ActivityId == id && t.BillTypeId == billTypeId).OrderByDescending(t => t.CheckCount).Take(1);
            });


            return list?.FirstOrDefault()?.CheckCount;
        }
        /// <summary>
        /// 获取问卷列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        private List<QuestionnaireViewDto> GetQuestionnaireList(SQLiteConnection conn, QuestionnaireQueryCondition condition, List<LaunchTypeEnum> launchTypes)
        {
            // Given only a terminal, its standard customer is looked up so questionnaires aimed at
            // the standard customer are found as well.
            if (condition.StandardCustId == 0
                && condition.CustId > 0)
            {
                var terminal = conn.GetEntity<CustomerEntity>(r => r.Id == condition.CustId);
                condition.StandardCustId = terminal?.StdCustId;
            }

            var terminalCustIds = new List<long>();
            // With no terminal given, every terminal linked to the standard customer is included.
            if (condition.CustId == 0)
                terminalCustIds = conn.Where<CustomerStdExtEntity>(r => r.StdCustId == condition.StandardCustId).ToList().Select(r => r.CustomerId).ToList();

            var result = conn.GetEntities<QuestionnaireCustomerEntity>(query =>
            {
                // Distributor users match on customer type: 1 for terminals and 2 for the standard
                // customer. Other users match on customer id alone.
                if (appScaffold.BelongType == (int)BelongTypeEnum.Distributor)
                {
                    if (terminalCustIds?.Count > 0)
                    {
                        query = query.Where(r => terminalCustIds.Contains(r.CustId) && r.CustType == 1
                                                  || r.CustId == condition.StandardCustId && r.CustType == 2);
                    }
                    else if (condition.StandardCustId > 0)
                    {
                        query = query.Where(r => r.CustId == condition.CustId && r.CustType == 1 || r.CustId == condition.StandardCustId && r.CustType == 2);
                    }
                    else
                    {
                        query = query.Where(r => r.CustId == condition.CustId && r.CustType == 1);
                    }
                }
                else
                {
                    // A null StandardCustId adds 0 to the id list.
                    var custIds = Enumerable.Empty<long>().Append(condition.StandardCustId ?? default).Concat(terminalCustIds).ToArray();
                    query = query.Where(r => custIds.Contains(r.CustId));
                }

                query = query.Where(r => launchTypes.Contains(r.LaunchType));

                //有效的数据
                query = query.Where(r => r.IsValid);

                //过滤日期
                query = query.Where(r => r.EffectiveEndDate == null || r.EffectiveEndDate >= DateTime.Today);

                //按编号降序
                query = query.OrderByDescending(r => r.Id);
                return query;
            })
            .GroupBy(r => new
            {
                r.QuestionnaireId,
                r.Title,
                r.EffectiveEndDate
            })
            .Select(r => new QuestionnaireViewDto
            {
                Id = r.Key.QuestionnaireId,
                Title = r.Key.Title,
                EffectiveEndDate = r.Key.EffectiveEndDate,
                LastWriteDate = r.Max(p => p.LastWriteDate)
            })
            .OrderByDescending(r => r.LastWriteDate)
            .ToList();

            return result;
        }

        /// <summary>
        /// 获取未阅读的问卷数量。
        /// </summary>
        /// <param name="condition">问卷调查查询条件实例对象。</param>
        /// <returns>未阅读的问卷数量。</returns>
        public async Task<int> GetQuestionnaireNotReadAsync(QuestionnaireQueryCondition condition)
        {
            int count = 0;
            await _dbContext.RunInTransactionAsync(conn =>
            {
                var launchType = new List<LaunchTypeEnum>() { LaunchTypeEnum.ViewAndWrite, LaunchTypeEnum.OnlyView };
                var result = GetQuestionnaireList(conn, condition, launchType);
                // Counts every listed questionnaire that is still in effect; no read state is
                // checked here.
                count = result.Count;
            });
            return count;
        }

        public async Task<List<QuestionnaireViewDto>> GetCustScopeQuestionnairesAsync(QuestionnaireCustScopeQueryCondition condition, CancellationToken cancellationToken = default)
        {
            List<QuestionnaireViewDto> result = new List<QuestionnaireViewDto>();
            await _dbContext.RunInTransactionAsync(conn =>
            {
                var launchType = new List<LaunchTypeEnum>() { LaunchTypeEnum.ViewAndWrite, LaunchTypeEnum.OnlyView };
                result = GetQuestionnaireList(conn, new QuestionnaireQueryCondition
                {
                    CustId = condition.CustId,
                    StandardCustId = condition.StandardCustId
                },
                launchType);
            });
            return result;
        }

        /// <summary>
        /// 获取问卷调查的详情信息。
        /// </summary>
        /// <param name="id">问卷调查ID。</param>
        /// <param name="cancellationToken">异步操作的取消令牌。</param>
        /// <returns>问卷调查详情数据传输对象。</returns>
        public async Task<QuestionnaireDesignDetlDto> GetAsync(long id, CancellationToken cancellationToken = default)
        {
            QuestionnaireDesignDetlDto result = new QuestionnaireDesignDetlDto();
            await _dbContext.RunInTransactionAsync(conn =>
            {
                var entity = conn.GetEntity<QuestionnaireEntity>(id);
                if (entity == null)
                {
                    // A missing questionnaire returns null instead of an empty design.
                    result = null;
                    return;
                }
                var topicList = conn.Where<QuestionnaireTopicEntity>(r => r.QuestionnaireId == id).ToList();
                var moduleList = conn.Where<QuestionnaireModuleEntity>(r => r.QuestionnaireId == id).ToList();
                var optionList = conn.Where<QuestionnaireTopicOptionEntity>(r => r.QuestionnaireId == id).ToList();
                var correlationList = conn.Where<QuestionnaireTopicCorrelationEntity>(r => r.QuestionnaireId == id).ToList();
                result = new QuestionnaireDesignDetlDto
                {
                    BussLineId = entity.BussLineId,
                    BussLineName = entity.BussLineName,
                    EffectiveBeginDate = entity.EffectiveBeginDate,
                    EffectiveEndDate = entity.EffectiveEndDate,
                    Id = entity.Id,
                    QuestStatusName = entity.QuestStatusName,
                    Remark = entity.Remark,
                    Title = entity.Title,
                    ModuleDtos = topicList.GroupBy(g => g.ModuleId).Select(r =>
                    {
                        var module = moduleList.FirstOrDefault(m => m.Id == r.Key);
                        return new QuestionnaireModuleDto
                        {
                            Id = r.Key,
                            ModuleName = module?.ModuleName ?? "",
                            SNo = module?.SNo ?? 0,
                            QuestionnaireId = id,
                            TopicDtos = r.OrderBy(or => or.SNo).Select(r =>
                            {
                                return new QuestionnaireTopicDto
                                {
                                    CheckType = r.CheckType,
                                    CorrelationTopics = correlationList.Where(w => w.TopicId == r.Id)
                                    .GroupBy(g => g.CorrelationTopicId)
                                    .Select(s => new QuestionnaireTopicCorrelationLittleDto
                                    {
                                        CorrelationTopicId = s.Key,
                                        OptionIds = s.Select(p => p.OptionId).ToList()
                                    }).ToList(),
                                    OptionDtos = optionList.Where(op => op.TopicId == r.Id).Select(o => new QuestionnaireTopicOptionDto
                                    {
                                        Id = o.Id,
                                        OptName = o.OptName,
                                        QuestionnaireId = o.QuestionnaireId,
                                        ParentId = o.ParentId,
                                        Remark = o.Remark,
                                        SNo = o.SNo,
                                        TopicId = o.TopicId,
                                    })
                                    .OrderBy(or => or.SNo)
                                    .ToList(),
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
                                    TopicType = r.TopicType
                                };
                            })
                            .OrderBy(or => or.SNo)
                            .ToList(),
                            Remark = module?.Remark ?? ""
                        };
                    })
                    .OrderBy(or => or.SNo).ToList()
                };
            });

            return result;
        }

        /// <summary>
        /// 异步保存问卷信息，按条件从条件中读取，根据情况判断草稿或者直接插入。主要用于问卷调查信息的保存功能。
        /// </summary>
        /// <param name="saveInfo">问卷记录的保存信息DTO。</param> <param name="isDraft">是否为草稿。</param>
        /// <param name="cancellationToken">异步操作的取消令牌。</param>
        /// <returns>异步操作的任务，指示保存是否成功。</returns>
        public async Task<bool> SaveInfoAsync(QuestionnaireSubmitRecordDto saveInfo, bool isDraft, CancellationToken cancellationToken = default)
        {
            await _dbContext.RunInTransactionAsync(conn =>
            {
                // Drafts skip validation, so incomplete answers can be saved.
                if (!isDraft)
                {
                    ValidationResult result = new QuestionnaireSubmitValidateService(conn, appScaffold).Validate(saveInfo);
                    if (!result.IsValid)
                    {
                        throw new CaltaRo1Exception(result.ToString());
                    }
                }
                //答案中的题目类型 以题库中的题目类型为准
                if (saveInfo.AnswerInfoDtos?.Count > 0)
                {
                    var topicIds = saveInfo.AnswerInfoDtos.Select(r => r.TopicId).ToList();
                    var topics = conn.GetEntitiesByIds<QuestionnaireTopicEntity>(topicIds).ToDictionary(r => r.Id, r => r.TopicType);
                    foreach (var item in saveInfo.AnswerInfoDtos)
                    {
                        if (topics.ContainsKey(item.TopicId))
                            item.TopicType = topics[item.TopicId];
                    }
                }
                var entity = conn.GetEntity<QuestionnaireInfoEntity>(query =>
                {
                    // Only a draft for the same questionnaire, standard customer and terminal is
                    // reused. Once submitted, a record is no longer a draft, so later submits
                    // create new records.
                    query = query.Where(r => r.IsDraft && r.QuestionnaireId == saveInfo.QuestionnaireId && r.StandardCustId == saveInfo.StandardCustId && r.CustId == saveInfo.CustId);
                    return query;
                });
                var custName = conn.GetEntity<CustomerEntity>(saveInfo.CustId > 0 ? saveInfo.CustId : saveInfo.StandardCustId)?.Name;
                if (entity != null)
                {
                    // Reusing a draft replaces only the answers and keys; address, location and
                    // anonymity keep their first saved values.
                    entity.AnswerInfoDtos = saveInfo.AnswerInfoDtos;
                    entity.IsDraft = isDraft;
                    entity.CustId = saveInfo.CustId;
                    entity.QuestionnaireId = saveInfo.QuestionnaireId;
                    entity.StandardCustId = saveInfo.StandardCustId;
                    conn.Update(entity, false);
                }
                else
                {
                    entity = new QuestionnaireInfoEntity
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
                        Longitude = saveInfo.Longitude
                    };
                    conn.Create(entity, true);
                }
                // Only a final submit adds a timeline entry, inside the same transaction, so a
                // timeline failure rolls back the save.
                if (!isDraft)
                {
                    var title = conn.GetEntity<QuestionnaireEntity>(r => r.Id == saveInfo.QuestionnaireId)?.Title;
                    customerTimelineService.CreateTimeline(conn, new CustomerTimelineCreateDto
                    {
                        ActionName = "问卷调查",
                        ActionTime = entity.CreateTime,
                        CustId = saveInfo.CustId == 0 ? saveInfo.StandardCustId : saveInfo.CustId,
                        ActionTitle = title
                    });
                }
            });

            return true;
        }

        /// <summary>
        /// 异步保存已上传的图像信息，更新问卷结果。
        /// </summary>
        /// <param name="saveInfo">问卷记录保存信息数据传输对象。</param>
        /// <param name="cancellationToken">异步操作的取消令牌。</param>
        /// <returns>返回一个任务，该任务在操作完成时返回一个布尔值。</returns>
        public async Task<bool> SaveImageUploadedAsync(QuestionnaireSubmitRecordDto saveInfo, CancellationToken cancellationToken = default)
        {
            await _dbContext.RunInTransactionAsync(conn =>
            {
                var entity = conn.GetEntity<QuestionnaireInfoEntity>(saveInfo.SfaId);
                // Only submitted records may receive uploaded image answers; drafts and missing
                // records throw.
                if (entity == null || entity.IsDraft)
                {
                    throw new CaltaRo1Exception("数据异常");
                }
                // Replaces the whole answer list with the one from the caller.
                entity.AnswerInfoDtos = saveInfo.AnswerInfoDtos;
                conn.Update(entity, false);
            });
            return true;
        }

        /// <summary>
        /// 异步获取草稿
        /// </summary>
        /// <param name="id">问卷ID</param>
        /// <param name="cancellationToken">用于取消异步操作的令牌</param>
        /// <returns>草稿内容</returns>
        public async Task<QuestionnaireSubmitRecordDto?> GetDraftAsync(long id, long standardCustId, long custId, CancellationToken cancellationToken = default)
        {
            var entity = await _questionnaireInfoService.GetEntityAsync(query =>
            {
                query = query.Where(r => r.IsDraft && r.QuestionnaireId == id && r.StandardCustId == standardCustId && r.CustId == custId);
                return query;
            });
            if (entity == null)
            {
                return null;
            }
            return new QuestionnaireSubmitRecordDto
            {
                AnswerInfoDtos = entity.AnswerInfoDtos,
                CustId = entity.CustId,
                StandardCustId = entity.StandardCustId,
                IsAnonymous = entity.IsAnonymous,
                QuestionnaireId = entity.QuestionnaireId,
                Address = entity.Address,
                CustType = entity.CustType,
                IPAddress = entity.IPAddress,
                Latitude = entity.Latitude,
                Longitude = entity.Longitude
            };
        }

        /// <summary>
        /// 异步删除草稿
        /// </summary>
        /// <param name="id">问卷ID</param>
        /// <param name="cancellationToken">异步操作的取消令牌</param>
        public async Task<bool> DeleteDraftAsync(long id, long standardCustId, long custId, CancellationToken cancellationToken = default)
        {
            var entity = await _questionnaireInfoService.GetEntityAsync(query =>
            {
                query = query.Where(r => r.IsDraft && r.QuestionnaireId == id && r.StandardCustId == standardCustId && r.CustId == custId);
                return query;
            });
            if (entity != null)
            {
                await _questionnaireInfoService.DeleteAsync(entity.Id);
            }
            return true;
        }
    }
}
