/*
 * Declares the visit service contract used by the mobile app: signing in and out of customer
 * visits, reading back sign-in and sign-out records, last visits, visit dates and statistics, and
 * a few related tasks such as sample fill, upload checks, visit plans and attendance punching.
 * Operations are grouped by customer kind: regular, HighSeas, Subsidiary, DalviTor terminal and CP
 * standard. Every sign-in in the contract takes a SignInDto and every sign-out takes a SignOutDto,
 * so one request model serves all customer kinds. Every method is asynchronous, but only some
 * accept a CancellationToken.
 */
namespace LanvoBex.Mobile.Service.Interfaces
{
    using LanvoBex.Mobile.Data.Enums;
    using LanvoBex.Mobile.Data.Models.Customer;
    using LanvoBex.Mobile.Data.Models.Customer.Cp;
    using LanvoBex.Mobile.Data.Models.VisitPlan;
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using LanvoBex.Mobile.Data.Models.SampleFill;
    using LanvoBex.Mobile.Data.Models.Visit;
    using LanvoBex.Mobile.Data.Models.VisitActive;
    using LanvoBex.Mobile.Data.Request.Query;
    using LanvoBex.Mobile.Data.Request.VisitPlan;
    using LanvoBex.Mobile.Data.Request.VisitActive;
    using LanvoBex.Mobile.Data.Request.Visit;
    using LanvoBex.Mobile.Data.Request.CheckAttendance;
using LanvoBex.Mobile.Data.Models.CheckAttendance;

    /// <summary>
    /// Callers pick the method that matches the customer kind being visited; the shared DTOs mean a
    /// result from one group has the same shape as a result from another.
    /// </summary>
    public interface IVisitService
    {
        /// <summary>
        /// waitingRemote is an opt-in flag that stays off unless the caller passes true; unlike the
        /// sign-out below, this sign-in takes no cancellation token.
        /// </summary>
        Task<SignInResultDto> SignInAsync(SignInDto signInDto, bool waitingRemote = false);

        /// <summary>
        /// Takes the same opt-in waitingRemote flag as SignInAsync and also accepts a cancellation
        /// token.
        /// </summary>
        Task<SignOutResultDto> SignOutAsync(SignOutDto signOutDto, bool waitingRemote = false, CancellationToken cancellationToken = default);

        /// <summary>
        /// Filters by one employee, one customer and a single day, and pages with loose integers:
        /// the defaults ask for page 1 with 10 rows, and sort is passed through as a string.
        /// </summary>
        Task<List<SignInQueryRetDto>> SearchSignInAsync(long empId, long customerId, DateTime selectDate, int pagesize = 10, int pagenum = 1, string sort = "");

        /// <summary>
        /// Uses the same paging defaults as SearchSignInAsync, but the filters come bundled in a
        /// condition object rather than as separate ids.
        /// </summary>
        Task<List<SignOutQueryRetDto>> SearchSignOutAsync(SignOutRecordsQueryCondition request, int pagesize = 10, int pagenum = 1, string sort = "");

        /// <summary>
        /// Only empId is required; the other filters are nullable with null defaults, so callers
        /// can leave out customer, date, business line or the not-signed-out filter.
        /// </summary>
        Task<SignInQueryRetDto> GetLastVisitInfoAsync(long empId, long? customerId = null, DateTime? selectDate = null, BusinessLineEnum? businessLine = null, bool? isQueryNotSignOut = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Overload that takes the last-visit filters bundled in one query DTO instead of loose
        /// parameters.
        /// </summary>
        Task<SignInQueryRetDto> GetLastVisitInfoAsync(MobileVisitSignInQueryDto condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// Statistics for a single customer id; the CP standard variant further down takes several
        /// ids.
        /// </summary>
        Task<CustomerStatisticsDto> GetCustomerStatisticsInfoAsync(long customerId);

        /// <summary>
        /// Returns a list of dates for one customer and employee pair within the window from
        /// startTime to toTime.
        /// </summary>
        Task<List<DateTime>> GetVisitDateAsync(long customerId, long empId, DateTime startTime, DateTime toTime);

        /// <summary>
        /// HighSeas sign-in reuses SignInDto but has neither the waitingRemote flag nor a
        /// cancellation token.
        /// </summary>
        Task<SignInResultDto> SignInHighSeasCustomerAsync(SignInDto signDto);

        /// <summary>
        /// HighSeas counterpart of SignOutAsync, again without waitingRemote or a token.
        /// </summary>
        Task<SignOutResultDto> SignOutHighSeasCustomerAsync(SignOutDto signOutDto);

        /// <summary>
        /// HighSeas last-sign lookup takes only the bundled condition, with no loose-parameter
        /// overload.
        /// </summary>
        Task<SignInQueryRetDto> QueryHighSeasLastSignAsync(MobileVisitSignInQueryDto condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// HighSeas queries page through a QueryPageParams object instead of the pagesize and
        /// pagenum integers used by the regular searches.
        /// </summary>
        Task<List<SignInQueryRetDto>> QueryHighSeasSignInRecordAsync(SignInRecordsQueryCondition condition, QueryPageParams pageParams, CancellationToken cancellationToken = default);

        /// <summary>
        /// Same paging object as the sign-in record query, paired with a sign-out condition.
        /// </summary>
        Task<List<SignOutQueryRetDto>> QueryHighSeasSignOutRecordAsync(SignOutRecordsQueryCondition condition, QueryPageParams pageParam, CancellationToken cancellationToken = default);

        /// <summary>
        /// Accepts arrays of customer and employee ids, so one call can cover several of each.
        /// </summary>
        Task<List<DateTime>> GetHighSeasVisitDateAsync(long[] custIds, long[] empIds, DateTime signInTimeBegin, DateTime signInTimeTo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Subsidiary operations mirror the HighSeas group signature for signature.
        /// </summary>
        Task<SignInResultDto> SignInSubsidiaryCustomerAsync(SignInDto signDto);

        Task<SignOutResultDto> SignOutSubsidiaryCustomerAsync(SignOutDto signOutDto);

        /// <summary>
        /// Condition-object form of the Subsidiary last-sign lookup.
        /// </summary>
        Task<SignInQueryRetDto> QuerySubsidiaryCustomerLastSignAsync(MobileVisitSignInQueryDto condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// Loose-parameter overload; date is nullable, so it can be omitted.
        /// </summary>
        Task<SignInQueryRetDto> QuerySubsidiaryCustomerLastSignAsync(long custId, long employeeId, DateTime? date, CancellationToken cancellationToken = default);

        Task<List<SignInQueryRetDto>> QuerySubsidiaryCustomerSignInRecordAsync(SignInRecordsQueryCondition condition, QueryPageParams pageParams, CancellationToken cancellationToken = default);

        /// <summary>
        /// Pages through QueryPageParams, as the HighSeas sign-out query does.
        /// </summary>
        Task<List<SignOutQueryRetDto>> QuerySubsidiaryCustomerSignOutRecordAsync(SignOutRecordsQueryCondition condition, QueryPageParams pageParam, CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes id arrays and a begin/end window, like GetHighSeasVisitDateAsync.
        /// </summary>
        Task<List<DateTime>> GetSubsidiaryCustomerVisitDateAsync(long[] custIds, long[] empIds, DateTime signInTimeBegin, DateTime signInTimeTo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Filtering comes from ActiveTypeQueryCondition and paging from QueryPageParams.
        /// </summary>
        Task<List<ActiveTypeDto>> QueryTerminalActiveTypesAsync(ActiveTypeQueryCondition param, QueryPageParams queryPageParams, CancellationToken cancellationToken = default);

        /// <summary>
        /// DalviTor terminal visit dates use the same single-customer, single-employee parameters
        /// as GetVisitDateAsync.
        /// </summary>
        Task<List<DateTime>> GetDalviTorTerminalVisitDateAsync(long customerId, long empId, DateTime startTime, DateTime toTime);

        /// <summary>
        /// Unlike SearchSignInAsync, this search has no sort parameter but does accept a
        /// cancellation token.
        /// </summary>
        Task<List<SignInQueryRetDto>> SearchDalviTorTerminalSignInsAsync(long empId, long customerId, DateTime selectDate, int pagesize = 10, int pagenum = 1, CancellationToken cancellationToken = default);

        /// <summary>
        /// A reduced form of GetLastVisitInfoAsync that has no business-line or not-signed-out
        /// filters.
        /// </summary>
        Task<SignInQueryRetDto> GetDalviTorTerminalLastVisitInfoAsync(long empId, long? customerId = null, DateTime? selectDate = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// N类终端拜访  签到
        /// </summary>
        /// <param name="signInDto"></param>
        /// <returns></returns>
        Task<SignInResultDto> SignInDalviTorTerminalAsync(SignInDto signInDto);

        /// <summary>
        /// N类终端拜访 签出
        /// </summary>
        /// <param name="signOutDto"></param>
        /// <returns></returns>
        Task<SignOutResultDto> SignOutDalviTorTerminalAsync(SignOutDto signOutDto);


        #region 客户协同

        /// <summary>
        /// 获取CP标准品客户时间轴
        /// </summary>
        /// <param name="stdCustId"></param>
        /// <param name="custIds"></param>
        /// <param name="startTime"></param>
        /// <param name="toTime"></param>
        /// <returns></returns>
        Task<List<TimeLineRetDto>> CustomersTimeLineAsync(long stdCustId, IEnumerable<long> custIds, DateTime startTime, DateTime toTime);

        /// <summary>
        /// CP标准品客户拜访 签到
        /// </summary>
        /// <param name="signInDto"></param>
        /// <returns></returns>
        Task<SignInResultDto> CpStandardSignInAsync(SignInDto signInDto);

        /// <summary>
        /// CP标准品客户拜访 签出
        /// </summary>
        /// <param name="signOutDto"></param>
        /// <returns></returns>
        Task<SignOutResultDto> CpStandardSignOutAsync(SignOutDto signOutDto, CancellationToken cancellationToken = default);

        /// <summary>
        /// Aggregates over an array of customer ids together with a standard customer id, rather
        /// than the single id taken by GetCustomerStatisticsInfoAsync.
        /// </summary>
        Task<CustomerStatisticsDto> GetCpStandardCustomerStatisticsInfoAsync(long[] custIds, long stdCustId);
        #endregion


        #region External Application

        /// <summary>
        /// Because the parameter is params, callers can list zero or more channel codes inline;
        /// with none, the implementation receives an empty array.
        /// </summary>
        Task<List<SignInQueryRetDto>> GetNotSignOutRecordsAsync(long businessLineId, params string[] channelTypeCodes);

        #endregion

        /// <summary>
        /// 兑奖提交信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        Task<Object> SampleFillAsync(SampleFillParam param);
        /// <summary>
        /// 兑奖提交信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        Task<Object> SampleFillSubsidiaryAsync(SampleFillParam param);
        
        /// <summary>
        /// 根据拜访上传本地id获取拜访记录判断此拜访记录是否上传
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<bool> IsSignInUploadedAsync(long id);

        /// <summary>
        /// 根据条件查询拜访信息
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        Task<List<SignInInfoDto>> QuerySignInInfoAsync(SignInfoQueryCondition condition);

        /// <summary>
        /// 判断某天某客户的拜访记录是否上传
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="employeeId"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        Task<bool> IsSignInUploadedAsync(long customerId, long employeeId, DateTime date);

        /// <summary>
        /// 获取拜访计划列表
        /// </summary>
        /// <param name="planCondition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<List<VisitPlanItemDto>> VisitPlanListAsync(VisitPlanCondition planCondition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 打卡
        /// </summary>
        /// <param name="signInDto"></param>
        /// <returns></returns>
        Task<bool> PunchTimeAsync(CheckAttendanceRequestDto signInDto);

        /// <summary>
        /// 获取打卡信息
        /// </summary>
        /// <param name="split">是否需要整理成用于绑定的数据</param>
        /// <returns></returns>
        Task<List<CheckAttendanceDetailDto>> GetCheckAttendanceInfoAsync(bool split = false);
        
        /// <summary>
        /// 当日拜访数据是否全部上传
        /// </summary>
        /// <param name="customerId">客户ID</param>
        /// <returns></returns>
        Task<bool> IsVisitDataUploadSuccessAsync(long customerId);
    }
}
