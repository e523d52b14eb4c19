/*
 * Declares the Refit contract for visit calls. Refit builds the implementation, sending each
 * method with the verb and route in its attribute, putting [Body] parameters in the request body
 * and [Query] ones in the query string, and returning ApiResponse<T> so callers read status and
 * content from the wrapper. Route families under basedata (mobilevisit, custpoolvisit,
 * subsidiaryvisit, ncustomermobilevisit, standardcustomervisit) each have their own sign-in,
 * sign-out and search calls, so callers must pick the method for the customer kind. Paging is
 * passed two ways. Some routes put pagesize, pagenum and sort in the URL template, with defaults
 * 10, 1 and empty. Others expand a QueryPageParams object into the query.
 */
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using LanvoBex.Mobile.Data.Models.SampleFill;
using LanvoBex.Mobile.Data.Models.Salary;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Data.Models.VisitActive;
using LanvoBex.Mobile.Data.Models.VisitPlan;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.Visit;
using LanvoBex.Mobile.Data.Request.VisitActive;
using LanvoBex.Mobile.Data.Request.VisitPlan;
using Refit;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Apis
{

    /// <summary>
    /// 拜访接口 
    /// </summary>
    public interface IVisitApi
    {
        /// <summary>
        /// 签到
        /// </summary>
        /// <param name="signInDto"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/mobilevisit/_create/signin")]
        Task<ApiResponse<SignInResultDto>> SignInAsync([Body][AliasAs("createDto")] SignInDto signInDto);

        /// <summary>
        /// 签退
        /// </summary>
        /// <param name="signOutDto"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/mobilevisit/_create/signout")]
        Task<ApiResponse<SignOutResultDto>> SignOutAsync([Body][AliasAs("createDto")] SignOutDto signOutDto);

        /// <summary>
        /// 查询签到记录
        /// </summary>
        /// <param name="request"></param>
        /// <param name="pagesize">分页大小</param>
        /// <param name="pagenum">页码</param>
        /// <param name="sort">排序</param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/mobilevisit/_search/signin?pagesize={pagesize}&pagenum={pagenum}&sort={sort}")]
        Task<ApiResponse<List<SignInQueryRetDto>>> SearchSignInsAsync([Body][AliasAs("input")] SignInRecordsQueryCondition request, int pagesize = 10, int pagenum = 1, string sort = "");

        /// <summary>
        /// 查询签退记录
        /// </summary>
        /// <param name="request"></param>
        /// <param name="pagesize">分页大小</param>
        /// <param name="pagenum">页码</param>
        /// <param name="sort">排序</param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/mobilevisit/_search/signout?pagesize={pagesize}&pagenum={pagenum}&sort={sort}")]
        Task<ApiResponse<List<SignOutQueryRetDto>>> SearchSignOutsAsync([Body][AliasAs("input")] SignOutRecordsQueryCondition request, int pagesize = 10, int pagenum = 1, string sort = "");

        /// <summary>
        /// 某终端上次签到信息
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/mobilevisit/_search/lastsignin/terminal")]
        Task<ApiResponse<SignInQueryRetDto>> GetLastVisitInfoAsync(MobileVisitSignInQueryDto input, CancellationToken cancellationToken = default);

        /// <summary>
        /// 终端客户月统计总结(包含价格带占比、当月销量、近8天销量)
        /// </summary>
        [Get("/mobile/api/sale/sedos/mobile/sedostatic")]
        Task<ApiResponse<CustomerStatisticsDto>> GetCustomerStatisticsInfo([Query] long custId);

        /// <summary>
        /// 获取有签到数据的日期列表 取当前时间之前的20天
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/mobilevisit/get/visitdate")]
        Task<ApiResponse<List<DateTime>>> GetVisitDateAsync([Body] MobileVisitSignInQueryDto condition);

        #region 公海客户
        /// <summary>
        /// 公海客户签到
        /// </summary>
        /// <param name="signDto"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/custpoolvisit/_create/signin")]
        Task<ApiResponse<SignInResultDto>> SignInHighSeasCustomerAsync([Body] SignInDto signDto);

        /// <summary>
        /// 公海客户签退
        /// </summary>
        /// <param name="signOutDto"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/custpoolvisit/_create/signout")]
        Task<ApiResponse<SignOutResultDto>> SignOutHighSeasCustomerAsync([Body] SignOutDto signOutDto);

        /// <summary>
        /// 查询公海客户上次签到信息
        /// </summary>
        /// <returns></returns>
        [Post("/mobile/api/basedata/custpoolvisit/_search/lastsignin")]
        Task<ApiResponse<SignInQueryRetDto>> QueryHighSeasLastSignAsync([Body] MobileVisitSignInQueryDto condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询公海客户拜访记录(签到)
        /// </summary>
        /// <returns></returns>
        [Post("/mobile/api/basedata/custpoolvisit/_search/signin")]
        Task<ApiResponse<List<SignInQueryRetDto>>> QueryHighSeasSignInRecordAsync([Body] SignInRecordsQueryCondition condition, [Query] QueryPageParams pageParams, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询公海客户拜访记录(签退)
        /// </summary>
        /// <returns></returns>
        [Post("/mobile/api/basedata/custpoolvisit/_search/signout")]
        Task<ApiResponse<List<SignOutQueryRetDto>>> QueryHighSeasSignOutRecordAsync([Body] SignOutRecordsQueryCondition condition, [Query] QueryPageParams pageParam, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取有签到数据的日期列表 取当前时间之前的20天
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/custpoolvisit/get/visitdate")]
        Task<ApiResponse<List<DateTime>>> GetHighSeasVisitDateAsync([Body] MobileVisitSignInQueryDto condition, CancellationToken cancellationToken = default);
        #endregion

        #region 旗舰店客户

        /// <summary>
        /// 旗舰店客户签到
        /// </summary>
        /// <param name="signDto"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/subsidiaryvisit/_create/signin")]
        Task<ApiResponse<SignInResultDto>> SignInSubsidiaryCustomerAsync([Body] SignInDto signDto);

        /// <summary>
        /// 旗舰店客户签退
        /// </summary>
        /// <param name="signOutDto"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/subsidiaryvisit/_create/signout")]
        Task<ApiResponse<SignOutResultDto>> SignOutSubsidiaryCustomerAsync([Body] SignOutDto signOutDto);

        /// <summary>
        /// 查询旗舰店客户上次签到信息
        /// </summary>
        /// <returns></returns>
        [Post("/mobile/api/basedata/subsidiaryvisit/_search/lastsignin")]
        Task<ApiResponse<SignInQueryRetDto>> QuerySubsidiaryCustomerLastSignAsync([Body] MobileVisitSignInQueryDto condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询旗舰店客户拜访记录(签到)
        /// </summary>
        /// <returns></returns>
        [Post("/mobile/api/basedata/subsidiaryvisit/_search/signin")]
        Task<ApiResponse<List<SignInQueryRetDto>>> QuerySubsidiaryCustomerSignInRecordAsync([Body] SignInRecordsQueryCondition condition, [Query] QueryPageParams pageParams, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询旗舰店拜访记录(签退)
        /// </summary>
        /// <returns></returns>
        [Post("/mobile/api/basedata/subsidiaryvisit/_search/signout")]
        Task<ApiResponse<List<SignOutQueryRetDto>>> QuerySubsidiaryCustomerSignOutRecordAsync([Body] SignOutRecordsQueryCondition condition, [Query] QueryPageParams pageParam, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取有签到数据的日期列表 取当前时间之前的20天
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/subsidiaryvisit/get/visitdate")]
        Task<ApiResponse<List<DateTime>>> GetSubsidiaryCustomerVisitDateAsync([Body] MobileVisitSignInQueryDto condition, CancellationToken cancellationToken = default);
        #endregion

        /*拜访活动*/
        /// <summary>
        /// 获取终端拜访活动
        /// </summary>
        /// <returns></returns>
        [Post("/mobile/api/basedata/activetypeconfig/lookup")]
        Task<ApiResponse<List<ActiveTypeDto>>> QueryTerminalActiveTypesAsync([Body] ActiveTypeQueryCondition param, [Query] QueryPageParams queryPageParams, CancellationToken cancellationToken = default);

        #region N类拜访
        /// <summary>
        /// 获取有签到数据的日期列表 取当前时间之前的20天
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/ncustomermobilevisit/get/visitdate")]
        Task<ApiResponse<List<DateTime>>> GetDalviTorTerminalVisitDateAsync([Body] MobileVisitSignInQueryDto condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询签到记录
        /// </summary>
        /// <param name="request"></param>
        /// <param name="pagesize">分页大小</param>
        /// <param name="pagenum">页码</param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/ncustomermobilevisit/_search/signin?pagesize={pagesize}&pagenum={pagenum}")]
        Task<ApiResponse<List<SignInQueryRetDto>>> SearchDalviTorTerminalSignInsAsync([Body][AliasAs("input")] SignInRecordsQueryCondition request, int pagesize = 10, int pagenum = 1, CancellationToken cancellationToken = default);

        /// <summary>
        /// 某终端上次签到信息
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/ncustomermobilevisit/_search/lastsignin")]
        Task<ApiResponse<SignInQueryRetDto>> GetDalviTorTerminalLastVisitInfoAsync(MobileVisitSignInQueryDto input, CancellationToken cancellationToken = default);

        /// <summary>
        /// 签到
        /// </summary>
        /// <param name="signInDto"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/ncustomermobilevisit/_create/signin")]
        Task<ApiResponse<SignInResultDto>> SignInDalviTorTerminalAsync([Body][AliasAs("createDto")] SignInDto signInDto);

        /// <summary>
        /// 签退
        /// </summary>
        /// <param name="signOutDto"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/ncustomermobilevisit/_create/signout")]
        Task<ApiResponse<SignOutResultDto>> SignOutDalviTorTerminalAsync([Body][AliasAs("createDto")] SignOutDto signOutDto);
        #endregion

        #region CprBase

        /// <summary>
        /// 查询客户经营历程
        /// </summary>
        /// <returns></returns>
        [Post("/mobile/api/basedata/customers/timeline")]
        Task<ApiResponse<List<TimeLineRetDto>>> GetCustomerTimelineAsync([Body][AliasAs("input")] TimeLineCondition condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 标准客户签到
        /// </summary>
        /// <param name="signInDto"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/standardcustomervisit/_create/signin")]
        Task<ApiResponse<SignInResultDto>> CPStandardCustomerSignInAsync([Body][AliasAs("createDto")] SignInDto signInDto);

        /// <summary>
        /// 标准客户签退
        /// </summary>
        /// <param name="signOutDto"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/standardcustomervisit/_create/signout")]
        Task<ApiResponse<SignOutResultDto>> CPStandardCustomerSignOutAsync([Body][AliasAs("createDto")] SignOutDto signOutDto);

        /// <summary>
        /// 标准客户月统计信息
        /// </summary>
        [Get("/mobile/api/sale/sedos/mobile/stdcust/sedostatic")]
        Task<ApiResponse<CustomerStatisticsDto>> GetCpStandardCustomerStatisticsInfo([Query(CollectionFormat.Multi)] long[] custIds, [Query] long stdCustId);

        /// <summary>
        /// 查询该客户最后一次签到方法
        /// </summary>
        /// <param name="queryDto"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/standardcustomervisit/_search/lastsignin")]
        Task<ApiResponse<MobileVisitSignInDto>> GetStandardLastSignInAsync(MobileVisitSignInQueryDto queryDto);

        /// <summary>
        /// 某终端上次签到信息
        /// </summary>
        /// <param name="queryDto"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/mobilevisit/_search/lastsignin")]
        Task<ApiResponse<MobileVisitSignInDto>> GetTerminalLastSignInAsync(MobileVisitSignInQueryDto queryDto);

        /// <summary>
        /// 样品填报
        /// </summary>
        /// <param name="param"></param>
        [Post("/mobile/api/mobile/mobilesample/_create")]
        Task<ApiResponse<object>> SampleFillAsync([Body] SampleFillParam param);

        /// <summary>
        /// 旗舰店样品填报
        /// </summary>
        /// <param name="param"></param>
        [Post("/mobile/api/mobile/mobilesample/_create/subsidiary")]
        Task<ApiResponse<object>> SampleFillSubsidiaryAsync([Body] SampleFillParam param);

        #region 公用接口
        /// <summary>
        /// 上传签到离数据
        /// </summary>
        /// <param name="uploadStream"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/mobilevisit/_create/offline")]
        Task<ApiResponse<List<SignInResultDto>>> UploadVisitDataAsync([Body] HttpContent uploadStream, CancellationToken cancellationToken = default);

        /// <summary>
        /// Overload on the same offline route as the method above; C# accepts it because the body
        /// types differ. The overload above sends a prebuilt HttpContent as it is. This one has
        /// Refit serialize a SignDto with its configured content serializer. Its response is typed
        /// as object rather than a list of SignInResultDto, so callers get no typed sign-in results
        /// from this path.
        /// </summary>
        [Post("/mobile/api/basedata/mobilevisit/_create/offline")]
        Task<ApiResponse<object>> UploadVisitDataAsync([Body] SignDto uploadStream, CancellationToken cancellationToken = default);
        #endregion
        #endregion


        #region 路线规划

        /// <summary>
        /// Unlike most POST methods here, planCondition has no [Body] or [Query] attribute, so how
        /// it reaches the request follows Refit's default for an unannotated parameter on a POST.
        /// The cancellation token is handed to Refit and can abort the request while it is in
        /// flight.
        /// </summary>
        [Post("/mobile/api/mobile/visitplan/preview")]
        Task<ApiResponse<List<VisitPlanItemDto>>> VisitPlanListAsync(VisitPlanCondition planCondition, CancellationToken cancellationToken = default);
        #endregion


        #region 办公考勤

        /// <summary>
        /// 办公打卡
        /// </summary>
        /// <param name="requestDto">参数</param>
        /// <returns></returns>
        [Post("/mobile/api/sfa/checkin")]
        Task<ApiResponse<bool>> PunchTimeAsync([Body] Data.Request.CheckAttendance.CheckAttendanceRequestDto requestDto);

        /// <summary>
        /// 查询今日考勤记录
        /// </summary>
        /// <param name="split">是否拆分上下班记录成两条记录</param>
        /// <returns></returns>
        [Get("/mobile/api/sfa/checkin/todaylist")]
        Task<ApiResponse<List<LanvoBex.Mobile.Data.Models.CheckAttendance.CheckAttendanceDetailDto>>> GetCheckAttendanceInfoAsync(bool split = false);

        #endregion
    }
}
