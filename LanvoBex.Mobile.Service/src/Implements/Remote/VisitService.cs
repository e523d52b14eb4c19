/*
 * Sends visit-related requests through the inherited IVisitApi client: sign-in and sign-out,
 * last-visit and record searches, visit dates, timelines, statistics, sample fills, visit plans
 * and attendance punches. Separate methods cover standard, CP-standard, high-seas, subsidiary and
 * DalviTor terminal customers. Most methods either pass a caller-built condition straight on or
 * build one from ids and a date. Each then makes one Client call and returns what HandleResponse
 * gives for the response. Single-day filters all use the same window, from midnight of the day to
 * one second before the next midnight. A few members answer locally without calling Client, and
 * the customer/employee/date upload check chains through GetLastVisitInfoAsync and the id-based
 * check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using LanvoBex.Mobile.Data.Models.SampleFill;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Data.Models.VisitActive;
using LanvoBex.Mobile.Data.Models.VisitPlan;
using LanvoBex.Mobile.Data.Request.CheckAttendance;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.Visit;
using LanvoBex.Mobile.Data.Request.VisitActive;
using LanvoBex.Mobile.Data.Request.VisitPlan;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;
using Refit;
using LanvoBex.Mobile.Data.Models.CheckAttendance;

namespace LanvoBex.Mobile.Service.Implements.Remote
{
    /// <summary>
    /// Holds no fields of its own; every remote call goes through the base class's Client, and each
    /// response is unwrapped by the base class's HandleResponse. Many members are virtual, so a
    /// subclass can replace single calls.
    /// </summary>
    public class VisitService : BaseApiService<IVisitApi>, IVisitService
    {
        public virtual async Task<CustomerStatisticsDto> GetCustomerStatisticsInfoAsync(long customerId)
        {
            // The customer id goes to the API as is; there is no check for zero or negative ids
            // here.
            var response = await Client.GetCustomerStatisticsInfo(customerId);

            // HandleResponse turns the raw Refit response into the DTO that is returned, so any
            // handling of a failed response happens there and not in this method.
            var retDto = HandleResponse(response);
            return retDto;
        }


        /// <summary>
        /// 根据客户id 以及 拜访员工 获取最近的一次拜访记录
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="empId"></param>
        /// <returns></returns>
        public virtual async Task<SignInQueryRetDto> GetLastVisitInfoAsync(long empId, long? customerId = null, DateTime? selectDate = null, 
            BusinessLineEnum? businessLine = null, bool? isQueryNotSignOut = null, CancellationToken cancellationToken = default)
        {
            MobileVisitSignInQueryDto queryParam;
            // Without a date, the query has no time bounds, so the server picks the latest record
            // over all time for this employee, optional customer and optional business line.
            if (!selectDate.HasValue)
            {
                // When customerId is null, CustIds is sent as an empty list here, while the dated
                // branch below sends null instead. Callers that rely on how the server reads the
                // two should keep this difference.
                queryParam = new MobileVisitSignInQueryDto
                {
                    EmpIds = new List<long> { empId },
                    CustIds = customerId.HasValue ? new List<long> { customerId.Value } : new List<long>(),
                    BussLineId = businessLine.HasValue ? (int)businessLine : (int?)null,
                };
            }
            else
            {
                // Truncates to the calendar day, so a selectDate at 15:30 gives start 00:00:00 and
                // end 23:59:59 of that same day.
                var start = selectDate?.Date;
                var end = start?.AddDays(1).AddSeconds(-1);

                // Both sign-in and sign-out bounds get the same one-day window. So for a chosen
                // date the query looks at records that signed in and signed out within that day.
                queryParam = new MobileVisitSignInQueryDto
                {
                    SignInTimeBegin = start,
                    SignInTimeTo = end,
                    SignOutTimeBegin = start,
                    SignOutTimeTo = end,
                    EmpIds = new List<long> { empId },
                    CustIds = customerId.HasValue ? new List<long> { customerId.Value } : null,
                    BussLineId = businessLine.HasValue ? (int)businessLine : (int?)null
                };
            }

            // The flag is copied only when the caller supplied it, so a null keeps whatever
            // default MobileVisitSignInQueryDto gives IsQueryNotSignOut.
            if (isQueryNotSignOut.HasValue)
            {
                queryParam.IsQueryNotSignOut = isQueryNotSignOut.Value;
            }

            // The cancellation token goes to the client, so cancelling the caller's token can end
            // the request.
            var response = await Client.GetLastVisitInfoAsync(queryParam, cancellationToken);

            var retDto = HandleResponse(response);
            return retDto;
        }

        /// <summary>
        /// Overload for callers that build their own condition; it adds no defaults or date window.
        /// IsSignInUploadedAsync(customer, employee, date) uses it.
        /// </summary>
        public virtual async Task<SignInQueryRetDto> GetLastVisitInfoAsync(MobileVisitSignInQueryDto condition,
            CancellationToken cancellationToken = default)
        {
            var response = await Client.GetLastVisitInfoAsync(condition, cancellationToken);
            var retDto = HandleResponse(response);
            return retDto;
        }


        /// <summary>
        /// Finds today's most recent sign-out by asking for page 1 with a page size of 1, sorted
        /// "Desc". The first element of that page is the answer.
        /// </summary>
        public async Task<SignOutQueryRetDto> GetToadyLastSignOutAsync()
        {
            var today = DateTime.Today;
            // Today's window ends one second before the next midnight, at 23:59:59.
            var todayLast = today.AddDays(1d).AddSeconds(-1);
            var queryParam = new SignOutRecordsQueryCondition
            {
                SignOutTimeBegin = today,
                SignOutTimeTo = todayLast,
            };

            // Argument order matches SearchSignOutAsync: condition, page size 1, page number 1,
            // then the sort string.
            var response = await Client.SearchSignOutsAsync(queryParam, 1, 1, "Desc");

            var result = HandleResponse(response);

            // A null result from HandleResponse gives null, and an empty list also gives null
            // through FirstOrDefault. Callers must be ready for null either way.
            if (result != null)
            {
                return result.FirstOrDefault();
            }

            return null;
        }

        /// <summary>
        /// The same one-item, descending query as GetToadyLastSignOutAsync, but over today's
        /// sign-ins. It returns null when nothing is found.
        /// </summary>
        public async Task<SignInQueryRetDto> GetTodayLastSignInAsync()
        {
            var today = DateTime.Today;
            var todayLast = today.AddDays(1d).AddSeconds(-1);
            var queryParam = new SignInRecordsQueryCondition
            {
                SignInTimeBegin = today,
                SignInTimeTo = todayLast,
            };

            var response = await Client.SearchSignInsAsync(queryParam, 1, 1, "Desc");

            var result = HandleResponse(response);

            if (result != null)
            {
                return result.FirstOrDefault();
            }

            return null;
        }

        /// <summary>
        /// 获取拜访日期
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="startTime"></param>
        /// <param name="toTime"></param>
        /// <returns></returns>
        public virtual async Task<List<DateTime>> GetVisitDateAsync(long customerId, long empId, DateTime startTime, DateTime toTime)
        {
            // The customer filter always holds exactly customerId. EmpIds starts empty and gains
            // the employee only when empId is positive, so 0 or a negative id asks for visit dates
            // by any employee.
            var condition = new MobileVisitSignInQueryDto
            {
                CustIds = new List<long>() { customerId },
                EmpIds = new List<long>(),
                SignInTimeBegin = startTime,
                SignInTimeTo = toTime
            };
            if (empId > 0)
            {
                condition.EmpIds.Add(empId);
            }

            var response = await Client.GetVisitDateAsync(condition);
            return HandleResponse(response);
        }

        /// <summary>
        /// A thin pass-through. Note that this method's parameter order is page size first, then
        /// page number, with defaults of 10 and 1.
        /// </summary>
        public async Task<List<SignOutQueryRetDto>> SearchSignOutAsync(SignOutRecordsQueryCondition request, int pagesize = 10, int pagenum = 1, string sort = "")
        {
            var response = await Client.SearchSignOutsAsync(request, pagesize, pagenum, sort);
            return HandleResponse(response);
        }

        /// <summary>
        /// Fetches sign-ins for one calendar day. pagesize defaults to int.MaxValue, so by default
        /// all matching records are asked for in a single page.
        /// </summary>
        public virtual async Task<List<SignInQueryRetDto>> SearchSignInAsync(long empId, long customerId, DateTime selectDate, int pagesize = int.MaxValue, int pagenum = 1, string sort = "")
        {
            // An empId of 0 or less gives an empty employee list instead of a list holding that
            // id.
            var empIds = empId <= 0 ? new List<long>(0) : new List<long>
            {
                empId
            };
            var startTime = selectDate.Date;
            var endTime = startTime.AddDays(1).AddSeconds(-1);
            var condition = new SignInRecordsQueryCondition()
            {
                SignInTimeBegin = startTime,
                SignInTimeTo = endTime,
                EmpIds = empIds
            };
            // Map data is asked for only when customerId is exactly 0. For example, 0 gives
            // IsQueryMapData true with no customer filter. A negative id gives false, also with no
            // customer filter. A positive id gives false with CustIds set to that single id.
            condition.IsQueryMapData = customerId == 0;
            if (customerId > 0)
            {
                condition.CustIds = new List<long> { customerId };
            }

            var response = await Client.SearchSignInsAsync(condition, pagesize, pagenum, sort);
            return HandleResponse(response);
        }

        /// <summary>
        /// 签到
        /// </summary>
        /// <param name="signInDto"></param>
        /// <param name="waitingRemote"></param>
        /// <returns></returns>
        public virtual async Task<SignInResultDto> SignInAsync(SignInDto signInDto, bool waitingRemote = false)
        {
            var response = await Client.SignInAsync(signInDto);

            return HandleResponse(response);
        }

        /// <summary>
        /// 签退
        /// </summary>
        /// <param name="signOutDto"></param>
        /// <param name="waitingRemote"></param>
        /// <returns></returns>
        public virtual async Task<SignOutResultDto> SignOutAsync(SignOutDto signOutDto, bool waitingRemote = false, CancellationToken cancellationToken = default)
        {
            var response = await Client.SignOutAsync(signOutDto);

            return HandleResponse(response);
        }

        /// <summary>
        /// CP-standard customers use their own sign-in endpoint, but the request DTO is the same
        /// SignInDto.
        /// </summary>
        public virtual async Task<SignInResultDto> CpStandardSignInAsync(SignInDto signInDto)
        {
            var response = await Client.CPStandardCustomerSignInAsync(signInDto);

            return HandleResponse(response);
        }

        /// <summary>
        /// The cancellation token is accepted but not passed to CPStandardCustomerSignOutAsync.
        /// </summary>
        public virtual async Task<SignOutResultDto> CpStandardSignOutAsync(
            SignOutDto signOutDto,
            CancellationToken cancellationToken = default)
        {
            var response = await Client.CPStandardCustomerSignOutAsync(signOutDto);

            return HandleResponse(response);
        }

        #region 公海客户

        /// <summary>
        /// High-seas customers use separate sign-in and sign-out endpoints that take the same DTOs
        /// as the standard ones.
        /// </summary>
        public async Task<SignInResultDto> SignInHighSeasCustomerAsync(SignInDto signDto)
        {
            var ret = await Client.SignInHighSeasCustomerAsync(signDto);
            return HandleResponse(ret);
        }

        public async Task<SignOutResultDto> SignOutHighSeasCustomerAsync(SignOutDto signOutDto)
        {
            var ret = await Client.SignOutHighSeasCustomerAsync(signOutDto);
            return HandleResponse(ret);
        }

        /// <summary>
        /// The caller builds the whole condition; unlike GetLastVisitInfoAsync, no date window or
        /// defaults are added here.
        /// </summary>
        public async Task<SignInQueryRetDto> QueryHighSeasLastSignAsync(MobileVisitSignInQueryDto condition, CancellationToken cancellationToken = default)
        {
            var ret = await Client.QueryHighSeasLastSignAsync(condition, cancellationToken);
            return HandleResponse(ret);
        }

        /// <summary>
        /// Paging comes as a QueryPageParams object instead of separate size and number arguments
        /// like the standard search methods.
        /// </summary>
        public async Task<List<SignInQueryRetDto>> QueryHighSeasSignInRecordAsync(SignInRecordsQueryCondition condition,
            QueryPageParams pageParams, CancellationToken cancellationToken = default)
        {
            var ret = await Client.QueryHighSeasSignInRecordAsync(condition, pageParams, cancellationToken);
            return HandleResponse(ret);
        }

        public async Task<List<SignOutQueryRetDto>> QueryHighSeasSignOutRecordAsync(
            SignOutRecordsQueryCondition condition, QueryPageParams pageParam,
            CancellationToken cancellationToken = default)
        {
            var ret = await Client.QueryHighSeasSignOutRecordAsync(condition, pageParam, cancellationToken);
            return HandleResponse(ret);
        }

        public async Task<List<DateTime>> GetHighSeasVisitDateAsync(long[] custIds, long[] empIds,
            DateTime signInTimeBegin,
            DateTime signInTimeTo, CancellationToken cancellationToken = default)
        {
            // Null id arrays become empty arrays so that ToList below cannot throw. An empty list
            // is then sent for that filter.
            custIds ??= Array.Empty<long>();
            empIds ??= Array.Empty<long>();
            var condition = new MobileVisitSignInQueryDto
            {
                CustIds = custIds.ToList(),
                EmpIds = empIds.ToList(),
                SignInTimeBegin = signInTimeBegin,
                SignInTimeTo = signInTimeTo
            };
            var ret = await Client.GetHighSeasVisitDateAsync(condition, cancellationToken);
            return HandleResponse(ret);
        }

        #endregion

        #region 附属客户

        public async Task<SignInResultDto> SignInSubsidiaryCustomerAsync(SignInDto signDto)
        {
            var ret = await Client.SignInSubsidiaryCustomerAsync(signDto);
            return HandleResponse(ret);
        }

        public async Task<SignOutResultDto> SignOutSubsidiaryCustomerAsync(SignOutDto signOutDto)
        {
            var ret = await Client.SignOutSubsidiaryCustomerAsync(signOutDto);
            return HandleResponse(ret);
        }

        public async Task<SignInQueryRetDto> QuerySubsidiaryCustomerLastSignAsync(MobileVisitSignInQueryDto condition,
            CancellationToken cancellationToken = default)
        {
            var ret = await Client.QuerySubsidiaryCustomerLastSignAsync(condition, cancellationToken);
            return HandleResponse(ret);
        }

        /// <summary>
        /// Builds the condition from plain ids. A null date becomes DateTime.Today.
        /// </summary>
        public async Task<SignInQueryRetDto> QuerySubsidiaryCustomerLastSignAsync(long custId, long employeeId,
            DateTime? date = null, CancellationToken cancellationToken = default)
        {
            // The supplied date is used as given, not truncated. A date at midnight gives a window
            // that ends at 23:59:59 the same day, while a date with a time part starts the window
            // at that time.
            date ??= DateTime.Today;

            var condition = new MobileVisitSignInQueryDto
            {
                EmpIds = new List<long> { employeeId }
            };
            // With a positive customer id, only sign-in time is bounded and the customer filter is
            // set. With 0 or less, there is no customer filter, and both sign-in and sign-out must
            // fall in the window.
            if (custId > 0)
            {
                condition.CustIds = new List<long>() { custId };
                condition.SignInTimeBegin = date.Value;
                condition.SignInTimeTo = date.Value.AddDays(1).AddSeconds(-1);
            }
            else
            {
                condition.SignInTimeBegin = date.Value;
                condition.SignInTimeTo = date.Value.AddDays(1).AddSeconds(-1);
                condition.SignOutTimeBegin = date.Value;
                condition.SignOutTimeTo = date.Value.AddDays(1).AddSeconds(-1);
            }

            var ret = await Client.QuerySubsidiaryCustomerLastSignAsync(condition, cancellationToken);
            return HandleResponse(ret);
        }

        public async Task<List<SignInQueryRetDto>> QuerySubsidiaryCustomerSignInRecordAsync(
            SignInRecordsQueryCondition condition,
            QueryPageParams pageParams, CancellationToken cancellationToken = default)
        {
            var ret = await Client.QuerySubsidiaryCustomerSignInRecordAsync(condition, pageParams, cancellationToken);
            return HandleResponse(ret);
        }

        public async Task<List<SignOutQueryRetDto>> QuerySubsidiaryCustomerSignOutRecordAsync(
            SignOutRecordsQueryCondition condition, QueryPageParams pageParam,
            CancellationToken cancellationToken = default)
        {
            var ret = await Client.QuerySubsidiaryCustomerSignOutRecordAsync(condition, pageParam, cancellationToken);
            return HandleResponse(ret);
        }

        /// <summary>
        /// Mirrors GetHighSeasVisitDateAsync, including turning null arrays into empty filters, but
        /// calls the subsidiary endpoint.
        /// </summary>
        public async Task<List<DateTime>> GetSubsidiaryCustomerVisitDateAsync(long[] custIds, long[] empIds,
            DateTime signInTimeBegin,
            DateTime signInTimeTo, CancellationToken cancellationToken = default)
        {
            custIds ??= Array.Empty<long>();
            empIds ??= Array.Empty<long>();
            var condition = new MobileVisitSignInQueryDto
            {
                CustIds = custIds.ToList(),
                EmpIds = empIds.ToList(),
                SignInTimeBegin = signInTimeBegin,
                SignInTimeTo = signInTimeTo
            };
            var ret = await Client.GetSubsidiaryCustomerVisitDateAsync(condition, cancellationToken);
            return HandleResponse(ret);
        }

        #endregion

        #region 陈列签到

        /// <summary>
        /// 查询终端陈列工具
        /// </summary>
        /// <param name="param"></param>
        /// <param name="queryPageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<List<ActiveTypeDto>> QueryTerminalActiveTypesAsync(ActiveTypeQueryCondition param,
            QueryPageParams queryPageParams, CancellationToken cancellationToken = default)
        {
            // Both the query condition and the paging go to the client unchanged.
            var ret = await Client.QueryTerminalActiveTypesAsync(param, queryPageParams, cancellationToken);
            return HandleResponse(ret);
        }
        #endregion


        /// <summary>
        /// 获取终端拜访日期
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="startTime"></param>
        /// <param name="toTime"></param>
        /// <returns></returns>
        public async Task<List<DateTime>> GetDalviTorTerminalVisitDateAsync(long customerId, long empId, DateTime startTime,
            DateTime toTime)
        {
            // A positive empId becomes a one-item filter, while 0 or less means no employee
            // filter. The customer id is always included.
            var empIds = empId > 0 ? new long[] { empId } : Array.Empty<long>();
            var condition = new MobileVisitSignInQueryDto
            {
                CustIds = new List<long>() { customerId },
                EmpIds = empIds.ToList(),
                SignInTimeBegin = startTime,
                SignInTimeTo = toTime
            };

            // No cancellation token is passed here, so this request cannot be cancelled by the
            // caller.
            var response = await Client.GetDalviTorTerminalVisitDateAsync(condition);
            return HandleResponse(response);
        }

        /// <summary>
        /// Terminal version of SearchSignInAsync for one calendar day. The customer filter is
        /// always set, even for customerId 0, and it has no map-data flag or sort argument.
        /// </summary>
        public async Task<List<SignInQueryRetDto>> SearchDalviTorTerminalSignInsAsync(long empId, long customerId,
            DateTime selectDate, int pagesize = 10, int pagenum = 1, CancellationToken cancellationToken = default)
        {
            var empIds = empId <= 0 ? new List<long>(0) : new List<long>()
            {
                empId
            };

            // selectDate is truncated to midnight, and the end is one second before the next
            // midnight.
            var startTime = selectDate.Date;
            var endTime = startTime.AddDays(1).AddSeconds(-1);

            var condition = new SignInRecordsQueryCondition
            {
                CustIds = new List<long>() { customerId },
                SignInTimeBegin = startTime,
                SignInTimeTo = endTime,
                EmpIds = empIds
            };

            // The client gets the page size before the page number, the same order as the method's
            // own parameters.
            var response = await Client.SearchDalviTorTerminalSignInsAsync(condition, pagesize, pagenum,
                cancellationToken);
            return HandleResponse(response);
        }

        /// <summary>
        /// 根据终端客户id 以及 拜访员工 获取最近的一次拜访记录
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="empId"></param>
        /// <param name="selectDate"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<SignInQueryRetDto> GetDalviTorTerminalLastVisitInfoAsync(long empId, long? customerId = null,
            DateTime? selectDate = null,
            CancellationToken cancellationToken = default)
        {
            MobileVisitSignInQueryDto queryParam;
            // Without a date there are no time bounds. A null customerId sends CustIds as null,
            // not as an empty list.
            if (!selectDate.HasValue)
            {
                queryParam = new MobileVisitSignInQueryDto
                {
                    EmpIds = new List<long> { empId },
                    CustIds = customerId.HasValue ? new List<long> { customerId.Value } : null
                };
            }
            else
            {
                // With a date, both the sign-in and sign-out bounds cover that whole calendar day.
                DateTime? start = selectDate?.Date;
                DateTime? end = start?.AddDays(1).AddSeconds(-1);

                queryParam = new MobileVisitSignInQueryDto
                {
                    SignInTimeBegin = start,
                    SignInTimeTo = end,
                    SignOutTimeBegin = start,
                    SignOutTimeTo = end,
                    EmpIds = new List<long> { empId },
                    CustIds = customerId.HasValue ? new List<long> { customerId.Value } : null
                };
            }

            // The cancellationToken parameter is not passed on to this client call.
            var response = await Client.GetDalviTorTerminalLastVisitInfoAsync(queryParam);

            var retDto = HandleResponse(response);
            return retDto;
        }

        public async Task<SignInResultDto> SignInDalviTorTerminalAsync(SignInDto signInDto)
        {
            var response = await Client.SignInDalviTorTerminalAsync(signInDto);

            return HandleResponse(response);
        }

        public async Task<SignOutResultDto> SignOutDalviTorTerminalAsync(SignOutDto signOutDto)
        {
            var response = await Client.SignOutDalviTorTerminalAsync(signOutDto);

            return HandleResponse(response);
        }

        /// <summary>
        /// A null custIds becomes a null CustIds list, because the ?. skips ToList. The standard
        /// customer id and date range are always set.
        /// </summary>
        public virtual async Task<List<TimeLineRetDto>> CustomersTimeLineAsync(long stdCustId, IEnumerable<long> custIds,
            DateTime startTime, DateTime toTime)
        {
            var condition = new TimeLineCondition
            {
                StdCustId = stdCustId,
                CustIds = custIds?.ToList(),
                BeginDate = startTime,
                EndDate = toTime
            };

            var response = await Client.GetCustomerTimelineAsync(condition);
            return HandleResponse(response);
        }


        /// <summary>
        /// The id array and standard customer id go to the client unchanged; there is no
        /// null-to-empty step here.
        /// </summary>
        public virtual async Task<CustomerStatisticsDto> GetCpStandardCustomerStatisticsInfoAsync(long[] CustIds, long stdCustId)
        {
            var response = await Client.GetCpStandardCustomerStatisticsInfo(CustIds, stdCustId);
            var retDto = HandleResponse(response);
            return retDto;
        }

        /// <summary>
        /// Gives an empty list for any business line and channel codes without calling the server.
        /// </summary>
        public virtual async Task<List<SignInQueryRetDto>> GetNotSignOutRecordsAsync(long businessLineId,
            params string[] channelTypeCodes)
        {
            return new List<SignInQueryRetDto>();
        }

        /// <summary>
        /// The response is returned as object, so callers get no typed result from the sample fill.
        /// </summary>
        public async Task<object> SampleFillAsync(SampleFillParam param)
        {
            var response = await Client.SampleFillAsync(param);

            return HandleResponse(response);
        }

        public async Task<object> SampleFillSubsidiaryAsync(SampleFillParam param)
        {
            var response = await Client.SampleFillSubsidiaryAsync(param);

            return HandleResponse(response);
        }

        /// <summary>
        /// Treats any positive id as uploaded. For example, an id of 5 gives true, and 0 or -1
        /// gives false.
        /// </summary>
        public virtual async Task<bool> IsSignInUploadedAsync(long id)
        {
            return await Task.FromResult(id > 0);
        }

        public virtual Task<List<SignInInfoDto>> QuerySignInInfoAsync(SignInfoQueryCondition condition)
        {
            return Task.FromResult(new List<SignInInfoDto>());
        }

        /// <summary>
        /// Looks up the last visit for this customer and employee on the date, with
        /// IsQueryNotSignOut set. The id of that record decides the answer.
        /// </summary>
        public virtual async Task<bool> IsSignInUploadedAsync(long customerId, long employeeId, DateTime date)
        {
            var condition = new MobileVisitSignInQueryDto
            {
                CustIds = new List<long>() { customerId },
                EmpIds = new List<long>() { employeeId },
                IsQueryNotSignOut = true,
                VisitDate = date
            };

            var result = await GetLastVisitInfoAsync(condition);

            // When there is no matching visit, the result is true. The check is then applied to
            // the returned record's id through the id-based overload.
            if (result == null)
            {
                return true;
            }

            var ret = await IsSignInUploadedAsync(result.Id);
            return ret;
        }

        /// <summary>
        /// The cancellation token is not passed to VisitPlanListAsync.
        /// </summary>
        public async Task<List<VisitPlanItemDto>> VisitPlanListAsync(VisitPlanCondition planCondition, CancellationToken cancellationToken = default)
        {
            var response = await Client.VisitPlanListAsync(planCondition);

            return HandleResponse(response);
        }

        /// <summary>
        /// Sends the attendance punch and returns the bool that HandleResponse takes from the
        /// response.
        /// </summary>
        public async Task<bool> PunchTimeAsync(CheckAttendanceRequestDto signInDto)
        {
            var response = await Client.PunchTimeAsync(signInDto);

            return HandleResponse(response);
        }

        /// <summary>
        /// The split flag goes to the server unchanged; it decides how the attendance details come
        /// back.
        /// </summary>
        public async Task<List<CheckAttendanceDetailDto>> GetCheckAttendanceInfoAsync(bool split = false)
        {
            var response = await Client.GetCheckAttendanceInfoAsync(split);

            return HandleResponse(response);
        }

        /// <summary>
        /// Gives false for every customer without calling the server.
        /// </summary>
        public virtual Task<bool> IsVisitDataUploadSuccessAsync(long customerId)
        {
            return Task.FromResult(false);
        }
    }
}
