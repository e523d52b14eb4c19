/*
 * Serves visit sign-in, sign-out, last-visit lookups, timelines and statistics from the on-device
 * store, overriding the remote VisitService so callers keep one API when offline. Sign-in,
 * sign-out and statistics calls pass straight to VisitAppService. Query methods build condition
 * objects and hand them to the store's VisitService or the timeline service, and
 * GetNotSignOutRecordsAsync reads the SQLite context directly inside a transaction. All helper
 * services are resolved once in the constructor and shared by every method. Only the condition
 * overload of GetLastVisitInfoAsync can fall back to the base remote call, and only when QueryMode
 * is "remote".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Data.Request.Visit;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.AppService;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using SQLite;

namespace LanvoBex.Mobile.Service.Implements.Local
{
    /// <summary>
    /// Overrides the remote visit API with lookups against the local store.
    /// </summary>
    public class LocalVisitService : Remote.VisitService
    {
        readonly Stores.Service.VisitService _visitService;
        protected readonly VisitAppService _visitAppService;
        readonly CustomerTimelineService _timelineService;
        readonly CustomerService _customerService;
        readonly CustomerChannelTypeService _customerChannelTypeService;

        /// <summary>
        /// Each service is fetched from StoreRoom.Default once, so every call on this instance uses
        /// the same service objects.
        /// </summary>
        public LocalVisitService() : base()
        {
            _visitService = StoreRoom.Default.GetService<Stores.Service.VisitService>();
            _timelineService = StoreRoom.Default.GetService<CustomerTimelineService>();
            _visitAppService = StoreRoom.Default.GetService<VisitAppService>();
            _customerService = StoreRoom.Default.GetService<CustomerService>();
            _customerChannelTypeService = StoreRoom.Default.GetService<CustomerChannelTypeService>();
        }

        /// <summary>
        /// Delegates to VisitAppService and returns its result unchanged.
        /// </summary>
        public override async Task<SignInResultDto> SignInAsync(SignInDto signInDto, bool waitingRemote = false)
        {
            var result = await _visitAppService.SignInAsync(signInDto);
            return result;
        }

        public override async Task<SignOutResultDto> SignOutAsync(SignOutDto signOutDto, bool waitingRemote = false, CancellationToken cancellationToken = default)
        {
            var result = await _visitAppService.SignOutAsync(signOutDto, cancellationToken);
            return result;
        }

        public override async Task<SignInResultDto> CpStandardSignInAsync(SignInDto signInDto)
        {
            var result = await _visitAppService.CpStandardSignInAsync(signInDto);
            return result;
        }

        public override async Task<SignOutResultDto> CpStandardSignOutAsync(SignOutDto signOutDto, CancellationToken cancellationToken = default)
        {
            var result = await _visitAppService.SignOutAsync(signOutDto, cancellationToken);
            return result;
        }

        public override async Task<SignInQueryRetDto> GetLastVisitInfoAsync(long empId, long? customerId = null, DateTime? selectDate = null, BusinessLineEnum? businessLine = null, bool? isQueryNotSignOut = null, CancellationToken cancellationToken = default)
        {
            // One employee id is always set; a missing customerId gives an empty CustIds list, and
            // a businessLine is cast to its numeric id.
            var condition = new MobileVisitSignInQueryDto
            {
                EmpIds = new List<long> { empId },
                CustIds = customerId.HasValue ? new List<long> { customerId.Value } : new List<long>(),
                BussLineId = businessLine == null ? null : (long?)businessLine,
            };

            // 离线首页查询指定日期的拜访时，需要查询指定日期+进行中的拜访（离开时间为空）
            if (selectDate != null)
            {
                // A selectDate of 15:30 on some day gives a window from midnight to 23:59:59 of
                // that day.
                var start = selectDate?.Date;
                var end = start?.AddDays(1).AddSeconds(-1);
                condition.SignInTimeBegin = start;
                condition.SignInTimeTo = end;
                // Any sign-out bounds are dropped, so only the sign-in time limits the date.
                condition.SignOutTimeBegin = null;
                condition.SignOutTimeTo = null;
                start = null;
                end = null;
            }

            // Goes through the condition overload, which decides between the local store and the
            // remote base call.
            var result = await GetLastVisitInfoAsync(condition, cancellationToken);
            return result;
        }

        public override async Task<SignInQueryRetDto> GetLastVisitInfoAsync(MobileVisitSignInQueryDto condition, CancellationToken cancellationToken = default)
        {
            // The comparison is ordinal and case-sensitive, so a null or differently cased
            // QueryMode stays local.
            if (string.Equals(condition.QueryMode, "remote"))
            {
                return await base.GetLastVisitInfoAsync(condition, cancellationToken);
            }

            var response = await _visitService.GetLastVisitInfoAsync(condition);

            if (response != null)
            {
                // Customer code and name come from the local customer table; if that customer is
                // missing, both end up null.
                var customer = await _customerService.GetEntityAsync(response.CustId);
                response.CustCode = customer?.Code;
                response.CustName = customer?.Name;
            }

            return response;
        }

        public override async Task<List<TimeLineRetDto>> CustomersTimeLineAsync(long stdCustId, IEnumerable<long> custIds, DateTime startTime, DateTime toTime)
        {
            // A null custIds passes through as a null CustIds list rather than an empty one.
            var condition = new TimeLineCondition
            {
                StdCustId = stdCustId,
                CustIds = custIds?.ToList(),
                BeginDate = startTime,
                EndDate = toTime
            };
            return await _timelineService.SearchAsync(condition);
        }

        public override async Task<CustomerStatisticsDto> GetCustomerStatisticsInfoAsync(long customerId)
        {
            return await _visitAppService.GetCustomerStatisticsInfoAsync(customerId);
        }

        public override async Task<CustomerStatisticsDto> GetCpStandardCustomerStatisticsInfoAsync(long[] custIds, long stdCustId)
        {
            return await _visitAppService.GetCPStandardCustomerStatisticsInfoAsync(custIds, stdCustId);
        }

        public override async Task<List<DateTime>> GetVisitDateAsync(long customerId, long empId, DateTime startTime, DateTime toTime)
        {
            var empIds = new List<long>();
            // A non-positive empId leaves EmpIds empty instead of adding that id.
            if (empId > 0) empIds.Add(empId);
            var condition = new SignInRecordsQueryCondition
            {
                CustIds = new List<long> { customerId },
                SignInTimeBegin = startTime,
                SignInTimeTo = toTime,
                EmpIds = empIds
            };
            // The OnlyMyVisit enum value is passed to the store as a one-element id list.
            var onlyMyVisit = new List<long> { (long)OnlyMyVisitEnum.OnlyMyVisit };
            return await _visitService.GetVisitDateAsync(condition, onlyMyVisit);
        }

        public override async Task<List<SignInQueryRetDto>> SearchSignInAsync(long empId, long customerId, DateTime selectDate, int pagesize = int.MaxValue, int pagenum = 1, string sort = "")
        {
            var empIds = new List<long>();
            if (empId > 0) empIds.Add(empId);
            // The same whole-day window as above: midnight of selectDate through 23:59:59.
            var startTime = selectDate.Date;
            var endTime = startTime.AddDays(1).AddSeconds(-1);
            var condition = new SignInRecordsQueryCondition
            {
                CustIds = new List<long> { customerId },
                SignInTimeBegin = startTime,
                SignInTimeTo = endTime,
                EmpIds = empIds
            };
            var onlyMyVisit = new List<long> { (long)OnlyMyVisitEnum.OnlyMyVisit };
            var data = await _visitService.SearchSignInAsync(condition, onlyMyVisit);
            return data;
        }

        public override async Task<List<SignInQueryRetDto>> GetNotSignOutRecordsAsync(long businessLineId, params string[] channelTypeCodes)
        {
            List<SignInQueryRetDto> result = new List<SignInQueryRetDto>();

            // Every read happens inside one transaction, and the result list is filled inside the
            // callback.
            await StoreRoom.Default.DbContext.RunInTransactionAsync(connnect =>
            {
                var visits = connnect.GetEntities<VisitEntity>(query => query.Where(t => t.VisitDate == DateTime.Today));
                // Keeps, for each customer, only today's visit with the highest Id, then drops it
                // unless its SignOutTime is earlier than midnight today. For example, visits 10
                // and 12 for one customer leave only visit 12 to test.
                visits = visits.GroupBy(r => r.CustId).Select(r => r.OrderByDescending(p => p.Id).First()).Where(t => t.SignOutTime < DateTime.Today).ToList();
                var custIds = visits.Select(t => t.CustId).Distinct();
                var channelTypeIds = new List<long>();
                // With no codes, or codes that match no channel type, channelTypeIds stays empty
                // and the channel filter further down is skipped.
                if (channelTypeCodes.Any())
                {
                    var channelTypes = connnect.GetEntities<CustomerChannelTypeEntity>(query => query
                    .Where(t => channelTypeCodes.Contains(t.Code)));
                    channelTypeIds = channelTypes.Select(s => s.Id).ToList();
                }

                var customers = connnect.GetEntities<CustomerEntity>(query =>
                {
                    // Limits customers to the requested business line and to those that still have
                    // a visit after the grouping step.
                    query = query.Where(t => t.BussLineId == businessLineId)
                   .Where(t => custIds.Contains(t.Id));
                    if (channelTypeIds?.Count > 0)
                    {
                        query = query.Where(t => channelTypeIds.Contains(t.CustChannelTypeId));
                    }
                    return query;
                });

                foreach (var customer in customers)
                {
                    // Customers were drawn only from the visits' ids, and visits holds one entry
                    // per customer, so this finds exactly that entry.
                    var visit = visits.Where(t => t.CustId == customer.Id).OrderByDescending(t => t.SignOutTime).ThenByDescending(t => t.SignInTime).FirstOrDefault();
                    var item = new SignInQueryRetDto
                    {
                        CustId = customer.Id,
                        CustName = customer.Name,
                        SignInTime = visit.SignInTime
                    };
                    result.Add(item);
                }
            });
            // The transaction is awaited first, so the list is complete when returned.
            return result;
        }

        public override Task<List<SignInInfoDto>> QuerySignInInfoAsync(SignInfoQueryCondition condition)
        {
            return _visitAppService.QuerySignInResultAsync(condition);
        }

        public override async Task<bool> IsSignInUploadedAsync(long id)
        {
            var entity = await _visitService.GetEntityAsync(id);
            // A missing record counts as not uploaded. A record counts as uploaded once its state
            // is anything other than Added, or once its Id no longer matches its LocalId.
            return entity != null && (entity.State != EntityState.Added || entity.LocalId != entity.Id);
        }

        public override async Task<bool> IsVisitDataUploadSuccessAsync(long customerId)
        {
            DateTime today = DateTime.Today;
            // Today's window runs from midnight through 23:59:59.
            DateTime todayEnd = today.AddDays(1).AddSeconds(-1);
            var lastVisitEntity = await _visitService.GetEntitiesAsync(query => query.Where(v => v.CustId == customerId && v.VisitDate >= today && v.VisitDate <= todayEnd).OrderByDescending(v => v.SignInTime));
            if (lastVisitEntity == null || !lastVisitEntity.Any())
            {
                return false;
            }

            // Only the newest visit by SignInTime is checked, so an older unuploaded visit from
            // the same day does not change the result.
            var lastVisit = lastVisitEntity.First();
            return lastVisit.UploadState == UploadedState.Uploaded;
        }
    }
}
