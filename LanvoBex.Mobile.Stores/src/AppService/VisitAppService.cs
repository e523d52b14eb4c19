using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Data.Request.Visit;
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Enums;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.AppService
{
    /// <summary>
    /// Records visit check-ins and check-outs and writes the matching customer timeline entries and
    /// customer flags. Every write step runs inside one database transaction, so a failure part-way
    /// leaves nothing half-written.
    /// </summary>
    public class VisitAppService
    {
        private readonly VisitService _visitService;
        private readonly SedoOrderService _sedoOrderService;
        private readonly CustomerCpDetailService _custCpDetlService;
        private readonly CustomerTimelineService _timelineService;
        private readonly CustomerService _custService;
        private readonly DbContextBase _dbContext;
        /// <summary>
        /// This is static, so every instance shares the one gate. Only SignInAsync waits on it. A
        /// repeated SignInKey is then answered from the first result and does not create a second
        /// visit.
        /// </summary>
        private static readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1, 1);

        public VisitAppService(DbContextBase dbContext)
        {
            _dbContext = dbContext;
            _visitService = new VisitService(dbContext);
            _sedoOrderService = new SedoOrderService(dbContext);
            _custCpDetlService = new CustomerCpDetailService(dbContext);
            _timelineService = new CustomerTimelineService(dbContext);
            _custService = new CustomerService(dbContext);
        }

        /// <summary>
        /// 拜访签到
        /// </summary>
        /// <param name="signInDto"></param>
        /// <returns></returns>
        public async Task<SignInResultDto> SignInAsync(SignInDto signInDto)
        {
            await _semaphoreSlim.WaitAsync();
            try
            {
                // An earlier call with the same key returns its stored result unchanged. This is
                // why SignInAsync can be retried without effect.
                SignInResultDto dto = await _visitService.GetByKeyAsync(signInDto.SignInKey);
                if (dto != null)
                {
                    return dto;
                }

                //每个客户每天只能签到一次
                await _dbContext.RunInTransactionAsync(connnect =>
                {
                    // The lookup and the insert share one transaction. This keeps the "one open
                    // visit per day" check from racing with the insert.
                    dto = _visitService.GetLastSign(signInDto, VisitCustTypeEnum.Terminal, connnect);

                    // A new visit is allowed when there is no earlier visit or the last one is
                    // dated before today. A visit dated today blocks the sign-in and throws.
                    if (dto == null || dto.VisitDate < DateTime.Today)
                    {
                        var custEntity = connnect.GetEntity<CustomerEntity>(signInDto.CustId);
                        // The customer's channel type is copied onto the visit, so the visit keeps
                        // the value it had at sign-in. If the customer row is missing, this line
                        // throws and the transaction rolls back.
                        signInDto.CustChannelTypeId = custEntity.CustChannelTypeId;

                        dto = _visitService.SignIn(signInDto, VisitCustTypeEnum.Terminal, connnect);

                        // The timeline and customer updates follow SignIn because they read
                        // SignInTime and VisitDate from the dto it returns.
                        CreateTimeline(dto, connnect);
                        UpdateCustomer(dto, connnect);
                    }
                    else
                    {
                        throw new CaltaRo1Exception($"存在未签退的数据，签到时间{dto.SignInTime}");
                    }
                });
                return dto;
            }
            finally
            {
                // The release is in finally, so an exception inside the transaction still frees
                // the gate for later sign-ins.
                _semaphoreSlim.Release();
            }
        }

        /// <summary>
        /// 拜访签退
        /// </summary>
        /// <param name="signOutDto"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<SignOutResultDto> SignOutAsync(SignOutDto signOutDto, CancellationToken cancellationToken = default)
        {
            SignOutResultDto dto = null;
            // The semaphore is not used here. Sign-out, timeline and customer update still commit
            // or roll back together.
            await _dbContext.RunInTransactionAsync(connnect =>
            {
                dto = _visitService.SignOut(signOutDto, connnect);

                CreateTimeline(dto, connnect);
                UpdateCustomer(dto, connnect);
            });
            return dto;
        }

        /// <summary>
        /// CP标准客户拜访签到
        /// </summary>
        /// <param name="signInDto"></param>
        /// <returns></returns>
        public async Task<SignInResultDto> CpStandardSignInAsync(SignInDto signInDto)
        {
            // Same rule as SignInAsync, but for StandardCustomer visits, with no semaphore and no
            // SignInKey replay check.
            SignInResultDto dto = null;
            //每个客户每天只能签到一次
            await _dbContext.RunInTransactionAsync(connnect =>
            {
                dto = _visitService.GetLastSign(signInDto, VisitCustTypeEnum.StandardCustomer, connnect);

                if (dto == null || dto.VisitDate < DateTime.Today)
                {
                    var custEntity = connnect.GetEntity<CustomerEntity>(signInDto.CustId);
                    signInDto.CustChannelTypeId = custEntity.CustChannelTypeId;

                    dto = _visitService.SignIn(signInDto, VisitCustTypeEnum.StandardCustomer, connnect);

                    CreateTimeline(dto, connnect);
                    UpdateCustomer(dto, connnect);
                }
                else
                {
                    throw new CaltaRo1Exception($"存在未签退的数据，签到时间{dto.SignInTime}");
                }
            });

            return dto;
        }

        /// <summary>
        /// CP标准客户拜访签退
        /// </summary>
        /// <param name="signOutDto"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<SignOutResultDto> CpStandardSignOutAsync(SignOutDto signOutDto, CancellationToken cancellationToken = default)
        {
            SignOutResultDto dto = null;
            await _dbContext.RunInTransactionAsync(connnect =>
            {
                dto = _visitService.SignOut(signOutDto, connnect);

                CreateTimeline(dto, connnect);
                UpdateCustomer(dto, connnect);
            });
            return dto;
        }

        public async Task<CustomerStatisticsDto> GetCustomerStatisticsInfoAsync(long customerId)
        {
            // A stdCustId of 0 is added to the visit filter by the Union. It matches only a visit
            // whose CustId is 0.
            return await GetCustomerStatisticsInfoAsync(new List<long> { customerId }, 0);
        }

        public async Task<CustomerStatisticsDto> GetCPStandardCustomerStatisticsInfoAsync(long[] custIds, long stdCustId)
        {
            // If custIds has more than one id, ReceivableAmount stays at its default. Receivables
            // are only computed for a single customer.
            return await GetCustomerStatisticsInfoAsync(custIds.ToList(), stdCustId);
        }

        /// <summary>
        /// 获取客户统计信息
        /// </summary>
        /// <param name="custIds"></param>
        /// <returns></returns>
        private async Task<CustomerStatisticsDto> GetCustomerStatisticsInfoAsync(List<long> custIds, long stdCustId)
        {
            var result = new CustomerStatisticsDto();
            var now = DateTime.Now;
            // This gives the first day of the month with the current time of day, for example 17th
            // 14:30 becomes 1st 14:30. Comparisons use .Date to drop the time.
            DateTime currentMonth = now.AddDays(-now.Day + 1);

            // Union removes duplicates, so a stdCustId that also appears in custIds is counted
            // once.
            var visitCustIds = new List<long> { stdCustId }.Union(custIds).ToList();

            var visitTypes = new List<long> { (long)VisitCustTypeEnum.Terminal, (long)VisitCustTypeEnum.StandardCustomer };
            //计算月拜访次数
            var visits = await _visitService.GetEntitiesAsync(query => query.Where(x => x.SignInTime >= currentMonth.Date && visitTypes.Contains(x.CustType) && visitCustIds.Contains(x.CustId)));
            result.VisitTimes = visits.Count;

            // Status 7 is the only one counted.
            var sedoStatus = new List<int> { 7 };//已完结的单据
            var dateStart = currentMonth.Date;
            // The end bound is exclusive, at midnight on the first of the next month. For March it
            // covers 1 March 00:00 up to but not including 1 April 00:00.
            var dateEnd = currentMonth.AddMonths(1).Date;
            //计算月销售额
            var orders = await _sedoOrderService.GetEntitiesAsync(query =>
            {
                // Sales use custIds only. The standard customer's own id is not included, unlike
                // the visit count.
                query = query.Where(x => custIds.Contains(x.CustId) && x.DoBillDate >= dateStart && x.DoBillDate < dateEnd && sedoStatus.Contains(x.StatusId));
                return query;
            });
            // SedoReturn orders subtract from the total. Return (19) is not negated here.
            result.CurrentMonthAmount = (double)orders.Sum(x => x.BillTypeSubId == (int)OrderSubTypeEnum.SedoReturn ? -x.TotalAmount : x.TotalAmount);

            //计算最近一单
            var latestOne = orders.OrderByDescending(r => r.Id).FirstOrDefault();
            if (latestOne != null)
            {
                result.LastOrderAmount = latestOne.BillTypeSubId == (int)OrderSubTypeEnum.SedoReturn ? (double)-latestOne.TotalAmount : (double)latestOne.TotalAmount;
            }

            //计算应收账款
            if (custIds.Count == 1)
            {
                var id = custIds.FirstOrDefault();
                // The detail row is looked up by customer id. When there is no row, the receivable
                // becomes 0.
                var receive = await _custCpDetlService.GetEntityAsync(query => query.Where(x => x.Id == id));
                result.ReceivableAmount = (double)(receive?.ReceivableAmount ?? 0);
            }

            return result;
        }

        //创建客户拜访时间轴
        private void CreateTimeline(SignInResultDto signInDto, SQLite.SQLiteConnection connection)
        {
            _timelineService.CreateTimeline(connection, new CustomerTimelineCreateDto()
            {
                ActionName = "开始拜访",
                ActionTime = signInDto.SignInTime,
                CustId = signInDto.CustId
            });
        }

        //创建客户拜访时间轴
        private void CreateTimeline(SignOutResultDto signOutDto, SQLite.SQLiteConnection connection)
        {
            _timelineService.CreateTimeline(connection, new CustomerTimelineCreateDto()
            {
                ActionName = "结束拜访",
                ActionTime = signOutDto.SignOutTime,
                CustId = signOutDto.CustId
            });
        }

        /// <summary>
        /// 更新客户
        /// </summary>
        /// <param name="signInDto"></param>
        /// <param name="connection"></param>
        private void UpdateCustomer(SignInResultDto signInDto, SQLite.SQLiteConnection connection)
        {
            var custEntity = connection.GetEntity<CustomerEntity>(signInDto.CustId);
            if (custEntity != null)
            {
                custEntity.VisitDate = signInDto.VisitDate;
                custEntity.MyVisitDate = signInDto.VisitDate;
                custEntity.HasVisit = true;
                // The second argument is passed as false, which is the same changeState parameter
                // that IBaseService.UpdateAsync exposes.
                connection.Update(custEntity, false);
            }
        }

        /// <summary>
        /// 查询打卡记录
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public async Task<List<SignInInfoDto>> QuerySignInResultAsync(SignInfoQueryCondition condition)
        {
            var alias_cp = "cp";
            var alias_vi = "vi";

            List<string> columns = new List<string>
            {
                $"{alias_cp}.Code as CustomerCode",
                $"{alias_cp}.Name as CustomerName",
                $"{alias_cp}.Address as CustomerAddress",
                $"{alias_cp}.Latitude as CustomerLatitude",
                $"{alias_cp}.Longitude as CustomerLongitude",
                $"{alias_vi}.SignInLatitude as SignInLatitude",
                $"{alias_vi}.CustChannelTypeId as CpChannelType",
                $"{alias_vi}.BussLineId as BusinessLine",
                $"{alias_vi}.CustId as CustomerId",
                $"{alias_vi}.Id as Id",
                $"{alias_vi}.SignInTime as SignInTime",
                $"{alias_vi}.SignInLongitude as SignInLongitude",
                $"{alias_vi}.SignInAddr as SignInAddress",
                $"{alias_vi}.SignOutLatitude as SignOutLatitude",
                $"{alias_vi}.SignOutLongitude as SignOutLongitude",
                $"{alias_vi}.SignOutAddr as SignOutAddress",
            };

            var args = new List<object>();

            // The filter starts with IsValid = ? so later clauses can always begin with " and ".
            // Values go in as ? parameters, in the same order as args.
            var join_condition = new System.Text.StringBuilder($"where {alias_cp}.IsValid = ? ");
            args.Add(1);

            if (condition.BusinessLine != null)
            {
                join_condition.Append($" and {alias_cp}.BussLineId=?");
                args.Add((long)condition.BusinessLine.Value);
            }

            if (condition.CpChannelType != null)
            {
                join_condition.Append($" and {alias_cp}.CustChannelTypeId=?");
                args.Add((long)condition.CpChannelType.Value);
            }

            // Both branches restrict to customers whose MyVisitDate is today. Visiting also
            // requires HasVisit, meaning a customer signed in and not yet signed out.
            if (condition.Visiting)
            {
                join_condition.Append($" and {alias_cp}.HasVisit=?");
                args.Add(1);

                // SQLite Date() compares by day only, so the time in MyVisitDate and in the
                // argument is ignored.
                join_condition.Append($" and Date({alias_cp}.MyVisitDate)=Date(?)");
                args.Add(DateTime.Today);
            }
            else
            {
                join_condition.Append($" and Date({alias_cp}.MyVisitDate)=Date(?)");
                args.Add(DateTime.Today);
            }

            var sql = $"select {string.Join(",", columns)} " +
                $"from customer as {alias_cp} " +
                $" join visit as {alias_vi} on {alias_cp}.{nameof(CustomerEntity.Id)}={alias_vi}.{nameof(VisitEntity.CustId)} {join_condition}";

            var result = await _visitService.QueryAsync<SignInInfoDto>(sql, args.ToArray());
            return result;
        }

        /// <summary>
        /// 更新客户
        /// </summary>
        /// <param name="signInDto"></param>
        /// <param name="connection"></param>
        private void UpdateCustomer(SignOutResultDto signInDto, SQLite.SQLiteConnection connection)
        {
            var custEntity = connection.GetEntity<CustomerEntity>(signInDto.CustId);
            if (custEntity != null)
            {
                // Sign-out only clears HasVisit. VisitDate and MyVisitDate keep the sign-in day,
                // so that customer still matches the non-Visiting query.
                custEntity.HasVisit = false;
                connection.Update(custEntity, false);
            }
        }
    }
}
