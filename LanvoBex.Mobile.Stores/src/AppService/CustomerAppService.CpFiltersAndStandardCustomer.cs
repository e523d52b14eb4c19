/*
 * Computes the customer counts for the Cp business line's filter tabs, and assembles the detail
 * view of one standard customer, from the local SQLite store. Each of the three filter methods
 * runs COUNT statements against the customer table filtered by BusinessLineEnum.Cp; the plan-visit
 * method also reads the visitplan_schedule table. Each then pairs every count with a label and an
 * enum value in a fixed-order list whose first entry is the "all" count. The detail method
 * resolves the id through _idAppService and reads the detail, core, type, channel, level, photo
 * and linked-customer rows inside one transaction. It joins them in memory into a
 * StandardCustomerDetailDto and throws CaltaRo1Exception when a required row is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using SQLite;
using IdAppService = LanvoBex.Mobile.Stores.AppService.IdAppService;


namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class CustomerAppService
    {
        /// <summary>
        /// 获取客户陈排代办反馈大写框数值信息
        /// </summary>
        public async Task<List<CpFilterItemDto<CpActiveType>>> QueryCpActiveFilterAsync(
            CancellationToken cancellationToken = default)
        {
            //历史客户总数
            //全部未检查的
            //无活动
            string queryAll = "SELECT COUNT(1) FROM customer where BussLineId=? ";
            // The business line id is bound last, after the status value, matching the order of
            // the placeholders.
            string noActivitySql = "SELECT COUNT(1) FROM customer WHERE ActivityStatus = ? and BussLineId=?";
            // Shared by the unchecked and checked counts: the two status placeholders come first
            // and the business line last, so each call binds ActivityPass as the second status
            // alongside the status being counted.
            string queryCheck = "SELECT COUNT(1) FROM customer WHERE ActivityStatus in (?,?) and BussLineId=?";
            // The counters live outside the lambda so that the values set inside the transaction
            // can be read once the awaited call returns.
            int countAll = 0;
            int noActive = 0;
            int countUnChecked = 0;
            int countChecked = 0;
            // All four counts are read on one connection inside one transaction, so they come from
            // the same database state rather than from separate reads.
            await _dbContext.RunInTransactionAsync(conn =>
            {
                // The business line enum is cast to long to match the BussLineId column, while
                // statuses are cast to int.
                countAll = conn.ExecuteScalar<int>(queryAll, (long)BusinessLineEnum.Cp);
                noActive = conn.ExecuteScalar<int>(noActivitySql, (int) ActivityStatus.NoActivity,
                    (long)BusinessLineEnum.Cp);
                countUnChecked = conn.ExecuteScalar<int>(queryCheck, (int) ActivityStatus.ActivityUnChecked,
                    (int) ActivityStatus.ActivityPass, (long)BusinessLineEnum.Cp);
                countChecked = conn.ExecuteScalar<int>(queryCheck, (int) ActivityStatus.ActivityChecked,
                    (int) ActivityStatus.ActivityPass, (long)BusinessLineEnum.Cp);
            });
            // The entry order fixes the tab order: all, unchecked, checked, no activity.
            List<CpFilterItemDto<CpActiveType>> result = new List<CpFilterItemDto<CpActiveType>>()
            {
                new CpFilterItemDto<CpActiveType>()
                {
                    CustomerNumber = countAll,
                    Text = "全部",
                    Type = CpActiveType.All
                },
                new CpFilterItemDto<CpActiveType>()
                {
                    CustomerNumber = countUnChecked,
                    Text = "未检查活动",
                    Type = CpActiveType.UnChecked
                },
                new CpFilterItemDto<CpActiveType>()
                {
                    CustomerNumber = countChecked,
                    Text = "已检查活动",
                    Type = CpActiveType.Checked
                },
                new CpFilterItemDto<CpActiveType>()
                {
                    CustomerNumber = noActive,
                    Text = "无活动",
                    Type = CpActiveType.NoActive
                }
            };
            return result;
        }


        /// <summary>
        /// 获取陈排代办大写框客户数量 拜访计划
        /// </summary>
        public async Task<List<CpFilterItemDto<CpPlanVisitType>>> QueryCpPlanVisitFilterAsync(
            CancellationToken cancellationToken = default)
        {
            // Today's date at midnight is the base for today, tomorrow (+1) and the day after
            // (+2). For example, if today is the 10th, the plan queries use the 10th, 11th and
            // 12th.
            DateTime day = DateTime.Today.Date;
            int allCout = 0;
            int todayVisitCount = 0;
            int todayPlanVisitCount = 0;
            int tomorrowPlanVisitCount = 0;
            int theDayAfterTomorrowPlanVisitCount = 0;
            // Counts valid Cp customers whose MyVisitDate falls on the given calendar day. Date()
            // on both sides drops the time part, so a visit at any time that day matches.
            string todayVisitCountSql =
                @"SELECT count(1) from customer where  BussLineId = ? and Date(MyVisitDate)= Date(?) and IsValid=1 ";
            // Joins customers to their schedule rows and counts distinct customer ids, so a
            // customer with two schedule entries on the same day is counted once. Customers with
            // no schedule row that day are dropped by the inner join.
            string planVisitCountSql = @"select count(DISTINCT(cp.Id)) from customer as cp join visitplan_schedule as plan on cp.Id=plan.CustId 
                        where cp.BussLineId=? and cp.IsValid=1 and Date(plan.VisitDay)=Date(?)";
            await _dbContext.RunInTransactionAsync(conn =>
            {
                // The all count uses the typed Count helper with an expression filter instead of
                // SQL, but applies the same IsValid and business line conditions as the queries
                // below.
                allCout = conn.Count<CustomerEntity>(q =>
                    q.Where(o => o.IsValid == true && o.BussLineId == (long)BusinessLineEnum.Cp));
                todayVisitCount =
                    conn.ExecuteScalar<int>(todayVisitCountSql, (long)BusinessLineEnum.Cp,
                        day);
                // The same plan query runs three times, and only the date parameter changes.
                todayPlanVisitCount = conn.ExecuteScalar<int>(planVisitCountSql, (long)BusinessLineEnum.Cp,
                    day);
                tomorrowPlanVisitCount = conn.ExecuteScalar<int>(planVisitCountSql, (long)BusinessLineEnum.Cp,
                    day.AddDays(1));
                theDayAfterTomorrowPlanVisitCount = conn.ExecuteScalar<int>(planVisitCountSql,
                    (long)BusinessLineEnum.Cp, day.AddDays(2));
            });


            // The list puts the all count first, then the three planned days, and today's actual
            // visits last, which differs from the order in which the counts were read.
            List<CpFilterItemDto<CpPlanVisitType>> result = new List<CpFilterItemDto<CpPlanVisitType>>
            {
                new CpFilterItemDto<CpPlanVisitType>()
                {
                    CustomerNumber = allCout,
                    Text = "全部",
                    Type = CpPlanVisitType.All
                },
                new CpFilterItemDto<CpPlanVisitType>()
                {
                    CustomerNumber = todayPlanVisitCount,
                    Text = "今天计划拜访",
                    Type = CpPlanVisitType.TodayPlan
                },
                new CpFilterItemDto<CpPlanVisitType>()
                {
                    CustomerNumber = tomorrowPlanVisitCount,
                    Text = "明天计划拜访",
                    Type = CpPlanVisitType.TomorrowPlan
                },
                new CpFilterItemDto<CpPlanVisitType>()
                {
                    CustomerNumber = theDayAfterTomorrowPlanVisitCount,
                    Text = "后天计划拜访",
                    Type = CpPlanVisitType.DayAfterTomorrowPlan
                },
                new CpFilterItemDto<CpPlanVisitType>()
                {
                    CustomerNumber = todayVisitCount,
                    Text = "今日已拜访",
                    Type = CpPlanVisitType.TodayVisit
                }
            };

            return result;
        }

        /// <summary>
        /// 获取客户陈排代办大写框客户数量 最近未拜访时间
        /// </summary>
        public async Task<List<CpFilterItemDto<LatelyVisitType>>> QueryCpLatelyVisitFilterAsync(
            CancellationToken cancellationToken = default)
        {
            string allCountSql = @"SELECT count(1) from customer WHERE BussLineId = ? and IsValid=1";
            // Counts valid Cp customers never visited (MyVisitDate NULL) or last visited on or
            // before the cutoff day. Without the NULL branch, never-visited customers would fall
            // out of every bucket, because Date(NULL) compared with anything matches no row.
            string visitCountSql = @"SELECT count(1) from customer WHERE (MyVisitDate IS NULL OR Date(MyVisitDate)<=Date(?)) and BussLineId = ? and IsValid=1;";
            // The cutoffs are today minus 7, 15, 30 and 90 days. With today the 31st, the 7-day
            // cutoff is the 24th, so a customer last seen on the 24th counts and one seen on the
            // 25th does not.
            var day = DateTime.Today.Date;
            // Unlike the two filter methods above, these five counts are separate awaited calls,
            // not one transaction.
            int allPlanVisitCount =
                await _dbContext.ExecuteScalarAsync<int>(allCountSql, (long)BusinessLineEnum.Cp);
            int day7PlanVisitCount =
                await _dbContext.ExecuteScalarAsync<int>(visitCountSql, day.AddDays(-7),(long)BusinessLineEnum.Cp);
            // An earlier cutoff is stricter, so each later bucket is a subset of the one before:
            // the 7-day count is at least the 15-day count, which is at least the 30-day count,
            // which is at least the 90-day count.
            int day15PlanVisitCount =
                await _dbContext.ExecuteScalarAsync<int>(visitCountSql, day.AddDays(-15),(long)BusinessLineEnum.Cp);
            int day30PlanVisitCount =
                await _dbContext.ExecuteScalarAsync<int>(visitCountSql,  day.AddDays(-30),(long)BusinessLineEnum.Cp);
            int day90PlanVisitCount =
                await _dbContext.ExecuteScalarAsync<int>(visitCountSql, day.AddDays(-90),(long)BusinessLineEnum.Cp);

            // The all entry comes first, then the buckets in increasing number of days.
            List<CpFilterItemDto<LatelyVisitType>> result = new List<CpFilterItemDto<LatelyVisitType>>
            {
                new CpFilterItemDto<LatelyVisitType>()
                {
                    CustomerNumber = allPlanVisitCount,
                    Text = "全部",
                    Type = LatelyVisitType.All
                },
                new CpFilterItemDto<LatelyVisitType>()
                {
                    CustomerNumber = day7PlanVisitCount,
                    Text = "7天未拜访",
                    Type = LatelyVisitType.SevenDays
                },
                new CpFilterItemDto<LatelyVisitType>()
                {
                    CustomerNumber = day15PlanVisitCount,
                    Text = "15天未拜访",
                    Type = LatelyVisitType.FifteenDays
                },
                new CpFilterItemDto<LatelyVisitType>()
                {
                    CustomerNumber = day30PlanVisitCount,
                    Text = "30天未拜访",
                    Type = LatelyVisitType.ThirtyDays
                },
                new CpFilterItemDto<LatelyVisitType>()
                {
                    CustomerNumber = day90PlanVisitCount,
                    Text = "90天未拜访",
                    Type = LatelyVisitType.NinetyDays
                }
            };

            return result;
        }
        /// <summary>
        /// Loads one standard customer and its linked customers into a StandardCustomerDetailDto.
        /// Every read happens on the connection of a single transaction. A CaltaRo1Exception thrown
        /// inside leaves through the awaited call, so the caller receives the exception instead of
        /// a partly filled result.
        /// </summary>
        public async Task<StandardCustomerDetailDto> GetStandardCustomerAsync(long customerId)
        {
            // This placeholder is replaced inside the transaction and is only returned after the
            // transaction finishes.
            var result=new StandardCustomerDetailDto();
            await _dbContext.RunInTransactionAsync(conn =>
            {
                // The incoming id is replaced by the value GetLatestId returns for the Customer
                // offline module. Every later lookup, including the customer_std_ext query, uses
                // that value.
                customerId = _idAppService.GetLatestId(conn, customerId, OfflineModule.Customer);
                var customerDetail =
                    conn.GetEntity<CustomerCpDetailEntity>(customerId);
                // A missing detail row aborts the whole load; the message says the customer detail
                // data has not been downloaded.
                if (customerDetail == null)
                {
                    throw new CaltaRo1Exception("客户详情数据未下载");
                }

                var customerEntity =
                    conn.GetEntity<CustomerEntity>(customerId);
                if (customerEntity == null)
                {
                    throw new CaltaRo1Exception("未找到客户");
                }

                // The type is optional: a missing row leaves the type name and code null in the
                // result, while a missing channel throws below.
                var customerTypeEntity =
                    conn.GetEntity<CustomerTypeEntity>(customerDetail.CustTypeId);
                var customerChannelEntity =
                    conn.GetEntity<CustomerChannelTypeEntity>(customerDetail.CustChannelTypeId);
                if (customerChannelEntity == null)
                {
                    throw new CaltaRo1Exception("未找到渠道类型");
                }

                // The level lookup is skipped when the id is null or not positive, which gives a
                // null level name instead of a query for id 0.
                var customerLevelEntity =
                    (customerDetail.CustomerLevelId.HasValue && customerDetail.CustomerLevelId.Value > 0L)
                        ? conn.GetEntity<CustomerLevelEntity>(customerDetail.CustomerLevelId.Value)
                        : null;

                // Photos are matched on the detail row's Id, not on the resolved customerId.
                var customerPhotos =
                    conn.GetEntities<CustomerPhotoEntity>(query => query.Where(r => r.CustId == customerDetail.Id));

                // These initial values are always overwritten, because RegionInfo must assign
                // every out parameter before it returns.
                var province = "";
                var city = "";
                var county = "";
                var community = "";
                var town = "";
                Extensions.Extensions.RegionInfo(customerDetail.RegionFullName,
                    out province, out city, out county, out community, out town);

                // The inner join on branch keeps only extension rows whose BranchId matches an
                // existing branch row. Each remaining row describes one customer linked to this
                // standard customer.
                var customerStdExts = conn.Query<CustomerStdExtEntity>(
                    "select ext.* from customer_std_ext as ext inner join branch as bch on ext.BranchId=bch.Id where ext.StdCustId= ?",
                    customerId);

                // The linked customer ids drive two batch reads, employees and contacts, instead
                // of one query per linked customer.
                var stdCustIds = customerStdExts.Select(r => r.CustomerId).ToList();
                var stdCustEmpExts =
                    conn.GetEntities<CustomerStdExtEmpEntity, long>(stdCustIds,
                        (q, ids) => q.Where(x => ids.Contains(x.CustId)));

                var customerContacts =
                    conn.GetEntities<CustomerStdContactEntity, long>(stdCustIds,
                        (q, ids) => q.Where(x => ids.Contains(x.CustId)));
                // Employees are grouped by customer id into EmpInfo lists, so each linked customer
                // finds its list with one dictionary lookup.
                var customerEmpDict = stdCustEmpExts.GroupBy(r => r.CustId).ToDictionary(r => r.Key,
                    v => v.Select(r => new EmpInfo()
                    {
                        EmpId = r.EmpId,
                        EmpName = r.EmpName,
                        EmpMobilePhone = r.EmpMobilePhone
                    }).ToList());
                // Distributor and type names are loaded in batch by id and turned into id-to-name
                // maps, which are used while shaping each row.
                var distributorNameDict = conn.GetEntitiesByIds<DistributorEntity>(
                        customerStdExts.Select(r => r.DistributorId).ToList())
                    .ToDictionary(r => r.Id,
                        r => r.Name);
                var customerTypeNameDict = conn.GetEntitiesByIds<CustomerTypeEntity>(customerStdExts.Select(r => r.CustTypeId).ToList())
                    .ToDictionary(r => r.Id,
                        r => r.Name);
                var customerlist = customerStdExts.Select(r =>
                {
                    // A distributor or type id with no loaded row gives an empty name rather than
                    // an exception.
                    string customerDistributorName =
                        distributorNameDict.ContainsKey(r.DistributorId) ? distributorNameDict[r.DistributorId] : "";
                    string customerTypeName =
                        customerTypeNameDict.ContainsKey(r.CustTypeId) ? customerTypeNameDict[r.CustTypeId] : "";
                    // A linked customer without employee rows gets a fresh empty list, never null.
                    List<EmpInfo> empInfos =
                        customerEmpDict.ContainsKey(r.CustomerId)
                            ? customerEmpDict[r.CustomerId]
                            : new List<EmpInfo>();
                    // Contacts are filtered from the preloaded list once per linked customer, so
                    // the work grows with the number of linked customers times the number of
                    // contacts.
                    List<CustomerContactDto> contacts = customerContacts.Where(t => t.CustId == r.CustomerId)
                        .Select(t =>
                            new CustomerContactDto()
                            {
                                Id = t.Id, CustId = t.CustId, Contactor = t.Contactor, Telephone = t.Telephone
                            }).ToList();
                    // Booleans become the Chinese yes/no strings used for display, and the ids are
                    // kept alongside the names.
                    return new CustomerInStandardCustomerDto()
                    {
                        CustomerCode = r.CustomerCode,
                        CustomerName = r.CustomerName,
                        CustomerDistributor = customerDistributorName,
                        CustomerDistributorId = r.DistributorId,
                        CustomerId = r.CustomerId,
                        CustomerIsValid = r.IsValid ? "是" : "否",
                        CustomerType = customerTypeName,
                        CustTypeId = r.CustTypeId,
                        IsWelnotoString = r.IsWelnoto ? "是" : "否",
                        EmpInfos = empInfos,
                        Contacts = contacts
                    };
                }).ToList();

                // The system row is optional; a missing one leaves the system name null.
                var customerSystemEntity = conn.GetEntity<CustomerSystemEntity>(customerEntity.CustomerSystemId);
                // The fields come from two rows. Address, location, photos, channel type id and
                // remark come from the detail row; names, codes, flags, level, system and region
                // id come from the customer row. StandardCustomerChannelCode reads Code without a
                // null check because a missing channel already threw. The photo path is filled
                // from PhotoKey, and both URL fields from PhotoUrl.
                result = new StandardCustomerDetailDto()
                {
                    Address = customerDetail.Address,
                    CreateTime = customerDetail.CreateTime,
                    Latitude = customerDetail.Latitude,
                    Longitude = customerDetail.Longitude,
                    ChannelTypeId = customerDetail.CustChannelTypeId,
                    IsShopTop = customerEntity.IsShopTop,
                    PhotoList = customerPhotos.Select(r => new CustomerPhotoDto()
                    {
                        Id = r.Id,
                        CustId = r.CustId,
                        KeySrcType = r.KeySrcType,
                        PhotoKey = r.PhotoKey,
                        PhotoName = r.PhotoName,
                        PhotoPath = r.PhotoKey,
                        PhotoPathUrl = r.PhotoUrl,
                        PhotoUrl = r.PhotoUrl,
                        PhotoTypeId = r.PhotoTypeId
                    }).ToList(),
                    OilShelfNum = customerDetail.OilShelfNum,
                    ModifyTime = customerDetail.ModifyTime,
                    IndependentCheckstand = customerDetail.IndependentCheckstand,
                    OilGroundPromotion = customerDetail.OilGroundPromotion,
                    TakeArea = customerDetail.TakeArea,
                    StandardCustomerName = customerEntity.Name,
                    StandardCustomerCode = customerEntity.Code,
                    Id = customerDetail.Id,
                    BussLineId = customerDetail.BussLineId,
                    StandardCustomerTypeId = customerDetail.CustTypeId,
                    StandardCustomerType = customerTypeEntity?.Name,
                    StandardCustomerTypeCode = customerTypeEntity?.Code,
                    StandardCustomerChannelId = customerEntity.CustChannelTypeId,
                    StandardCustomerChannel = customerChannelEntity?.Name,
                    StandardCustomerChannelCode = customerChannelEntity.Code,
                    StandardCustomerLevelId = customerEntity.CustomerLevelId,
                    StandardCustomerLevel = customerLevelEntity?.Name,
                    StandardCustomerSystemId = customerEntity.CustomerSystemId,
                    StandardCustomerSystem = customerSystemEntity?.Name,
                    IsBelongLocalString = customerDetail.IsBelongLocal ? "是" : "否",
                    Province = province,
                    City = city,
                    County = county,
                    Community = community,
                    Town = town,
                    Region = customerDetail.RegionFullName,
                    IsGoldString = customerEntity.IsGold ? "是" : "否",
                    IsValidString = customerEntity.IsValid ? "是" : "否",
                    CustomerList = customerlist,
                    IsGold = customerEntity.IsGold,
                    RegionId = customerEntity.RegionId,
                    Code = customerEntity.Code,
                    Name = customerEntity.Name,
                    AmapPoiId = customerDetail.AmapPoiId,
                    Remark = customerDetail.Remark,
                };
            });
            return result;
        }
    }
}
