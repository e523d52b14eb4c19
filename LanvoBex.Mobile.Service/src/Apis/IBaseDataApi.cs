/*
 * Declares the mobile client's HTTP contract for reference and master data. It covers visit and
 * sale types, system parameters, sales organisations, branches, regions, employees, customer
 * classifications, distributors, banks, incentive contracts and payment settings. Refit builds the
 * implementation at runtime: it turns each method's attributes into a request against the
 * configured base address and deserialises the reply into the declared type. All methods but one
 * return an ApiResponse wrapper, so the HTTP status and any error come back to the caller instead
 * of being thrown. The interface holds no state and sets no call order; every method is an
 * independent request.
 */
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Employ;
using LanvoBex.Mobile.Data.Models.EmployeesIncentiveActives;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Models.Receive;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Data.Request.Cook;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using LanvoBex.Mobile.Data.Request.EmployeesIncentiveActives;
using LanvoBex.Mobile.Data.Request.Kv;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.Sfa;
using Newtonsoft.Json.Linq;
using Refit;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.Cook;

namespace LanvoBex.Mobile.Service.Apis
{
    /// <summary>
    /// Route placeholders such as {id}, {level} and {branchId} are filled from parameters of the
    /// same name. Simple parameters not used in the route go to the query string, and null values
    /// are left out. For example, GetRegionsAsync(2, 10) requests
    /// /mobile/api/basedata/region/level/2?parentId=10, while GetRegionsAsync(2) requests only
    /// /region/level/2. Likewise, SearchBankAsync("x", 20, 1) sends keyword, pageSize and pageNum
    /// as query keys. A [Query] object parameter is flattened into one key per property. A
    /// CancellationToken is never sent; it is passed to the underlying HttpClient call, so
    /// cancelling it aborts the request.
    /// </summary>
    public interface IBaseDataApi
    {
        ///<summary>
        ///拜访类型
        /// <para>
        ///businessId：（客户经理范围）当前用户Id
        ///</para>
        /// <para>
        ///activityTypeList：（活动类型）KA拜访; ARM拜访;一般拜访;连锁拜访;价格核查;竞品拜访;竞品价格速递;其它
        ///</para>
        /// </summary>
        [Post("/mobile/api/basedata/billtype/lookup")]
        Task<ApiResponse<List<BaseLookUpDto>>> GetBillTypeAsync([Body, AliasAs("conditon")] BillTypeQueryCondition condition, [Query] QueryPageParams param = null);

        /// <summary>
        /// 拜访子类型
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="params"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/billtypesub/list")]
        Task<ApiResponse<List<BillTypeSubDto>>> GetBillSubTypeAsync([Body, AliasAs("conditon")] BillTypeSubQueryCondition condition, [Query] QueryPageParams @params = null);

        /// <summary>
        /// This method has no [Body] attribute. Refit treats the single complex, non-route
        /// parameter of a POST as the implied JSON body, so billTypeQuery is serialised just as an
        /// explicit [Body] argument would be. QueryLovValuesAsync, LookupProdLineAsync,
        /// QuerySaleTypesAsync, GetIncentiveContractContentAsync,
        /// AddOrUpdateIncentiveBankCardInfoAsync and QueryCustTypeItemsAsync rely on the same rule.
        /// GetBillSubTypeAsync calls the list route with optional paging. This method instead calls
        /// the lookup route and sends no paging query, so any limit on how many bill types come
        /// back must come from the condition object or the server.
        /// </summary>
        [Post("/mobile/api/basedata/billtypesub/lookup")]
        Task<ApiResponse<List<BillTypeDto>>> QueryBillTypesAsync(BillTypeCondition billTypeQuery, CancellationToken cancellationToken = default);

        /// <summary>当日重点工作》销售支持》销售类型</summary>
        [Post("/mobile/api/sys/lovvalues/lookup")]
        Task<ApiResponse<LovTypeResultDto>> QueryLovValuesAsync(LovValuesQueryCondition input, CancellationToken cancellationToken = default);

        /// <summary>
        /// This method returns a bare Task rather than an ApiResponse. Refit therefore throws an
        /// ApiException when the server answers with a non-success status, and on success the reply
        /// body is discarded. A caller learns of failure only through that exception, so the await
        /// needs exception handling. The other methods in this interface report failure through
        /// ApiResponse instead.
        /// </summary>
        [Post("/mobile/api/basedata/uservisitcity/mobile/create")]
        Task CreateUserVisitCityAsync([Body, AliasAs("createDto")] UserVisitCityCreateOrUpdateDto dto);

        /// <summary>
        /// This is a POST with no body parameter: userId is appended as ?userId=... and the request
        /// carries no content. The server must take everything it needs from the query string.
        /// Failures come back inside ApiResponse rather than as an exception. Callers should check
        /// IsSuccessStatusCode before reading Content, because Content holds no list when the call
        /// fails.
        /// </summary>
        [Post("/mobile/api/basedata/uservisitcity/mobile/search")]
        Task<ApiResponse<List<UserVisitCityQueryRetDto>>> GetUserVisitCityAsync([Query] long userId);

        /// <summary>
        /// This method and GetSystemParametersJsonAsync post the same SysParamQueryCondition to the
        /// same /sysparam/query route. They differ only in how each returned entry is deserialised.
        /// Here each entry becomes a string-to-string dictionary, which suits flat key/value
        /// records. The JSON variant yields a JObject, which keeps nested or non-string values
        /// intact. GetSystemParametersCustomerSharingAsync uses the separate /sysparam/_search
        /// route and maps entries onto SystemRetDto. Of the three, only the JSON variant takes a
        /// CancellationToken, so the other two cannot be cancelled by the caller once sent.
        /// </summary>
        [Post("/mobile/api/basedata/sysparam/query")]
        Task<ApiResponse<List<Dictionary<string, string>>>> GetSystemParametersAsync([Body, AliasAs("input")] SysParamQueryCondition condition);

        /// <summary>
        /// 系统参数
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/sysparam/query")]
        Task<ApiResponse<List<JObject>>> GetSystemParametersJsonAsync([Body, AliasAs("input")] SysParamQueryCondition condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 系统参数
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/sysparam/_search")]
        Task<ApiResponse<List<SystemRetDto>>> GetSystemParametersCustomerSharingAsync([Body, AliasAs("input")] SysParamQueryCondition condition);
        /// <summary>
        /// 销售组织
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageParams"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/org/lookup")]
        Task<ApiResponse<List<OrgDto>>> LookupOrgAsync([Body] OrgQueryCondition condition, [Query] QueryPageParams pageParams);

        /// <summary>
        /// 客户行业查询
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/customerindustry/lookup")]
        Task<ApiResponse<List<BaseLookUpDto>>> LookupCustomerIndustryAsync([Body] CustomerIndustryQueryDto condition, [Query] QueryPageParams param = null);

        /// <summary>
        /// 办事处
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/branch/lookup")]
        Task<ApiResponse<List<BranchLookupDto>>> LookupBranchAsync([Body] BranchQueryDto condition, [Query] QueryPageParams param = null);

        /// <summary>查询用户办事处(有大米/面粉权限的)</summary>
        [Post("/mobile/api/basedata/branch/getriceorflourbranchbyauth")]
        Task<ApiResponse<List<RiceFlourBranchDto>>> LookupRiceFlourBranchAsync([Body] RiceFlourBranchQueryDto condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 客户行业分类
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/businessline/lookup")]
        Task<ApiResponse<List<CustomerBusinessLineDto>>> LookupBusinessLineAsync([Body] BusinessLineQueryCondition condition, [Query] QueryPageParams param = null);

        /// <summary>
        /// 地址管理(区域范围)
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageParams"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/region/filterlist")]
        Task<ApiResponse<List<RegionLevelDto>>> LookupRegionsAsync([Body] RegionQueryDto condition, [Query] QueryPageParams pageParams);

        /// <summary>
        /// 地址管理(办事处范围)
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/branch/region")]
        Task<ApiResponse<List<RegionLevelDto>>> LookupBranchRegionsAsync([Body] BranchRegionQueryDto condition);

        /// <summary>
        /// 客户经理
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/employees/lookup")]
        Task<ApiResponse<List<EmployeeLookupDto>>> LookupEmployeeAsync([Body] EmployeeQueryDto condition, [Query] QueryPageParams param = null);

        /// <summary>
        /// 客户类型
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/customertype/lookup")]
        Task<ApiResponse<List<CustomerTypeLookupDto>>> LookupCustomerTypeAsync([Body] CustomerTypeQueryDto condition, [Query] QueryPageParams param = null);

        /// <summary>
        /// 客户体系
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/customersystem/lookup")]
        Task<ApiResponse<List<BaseLookUpDto>>> LookupCustomerSystemAsync([Body] CustomerSystemQueryDto condition, [Query] QueryPageParams param = null);

        /// <summary>
        /// This method follows the lookup pattern shared by most customer-classification methods:
        /// the filter object goes in the JSON body, and the optional QueryPageParams is flattened
        /// into the query string. The page argument defaults to null, and Refit omits null query
        /// values. So calling with only a condition sends no paging keys at all, leaving page size
        /// and page number to the server. Passing a QueryPageParams instance adds one query key per
        /// non-null property. The result is the generic BaseLookUpDto list, the same shape returned
        /// by several neighbouring lookups.
        /// </summary>
        [Post("/mobile/api/basedata/customerdefinedtype/lookup")]
        Task<ApiResponse<List<BaseLookUpDto>>> LookupCustomerDefinedTypeAsync([Body] CustomerDefinedTypeQueryDto condition, [Query] QueryPageParams param = null);

        /// <summary>
        /// 特通经销商
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/SpecialChannelDistributor/lookup")]
        Task<ApiResponse<List<BaseLookUpDto>>> LookupSpecialChannelDistributorAsync([Body] SpecialChannelDistributorQueryDto condition, [Query] QueryPageParams param = null);

        /// <summary>
        /// 代收客户
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/ProxyDeliveryCustomer/lookup")]
        Task<ApiResponse<List<BaseLookUpDto>>> LookupProxyDeliveryCustomerAsync([Body] ProxyDeliveryCustomerQueryDto condition, [Query] QueryPageParams param = null);

        ///<summary>
        ///查询客户可用渠道类型
        ///</summary>
        [Get("/mobile/api/basedata/customerchanneltype/workabletag")]
        Task<ApiResponse<List<CustomerChannelTypeLookupDto>>> LookupCustomerChannelTypeAsync([Query] long custMdpId);

        /// <summary>
        /// 查询客户可用渠道类型
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/customerchanneltype/workablelookup")]
        Task<ApiResponse<List<CustomerChannelTypeLookupDto>>> LookupPhotoChuckCustomerChannelTypeAsync([Body] CustomerChannelTypeQueryDto condition);

        /// <summary>
        /// 查询客户可用行业类型
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/customerindustrytype/lookup")]
        Task<ApiResponse<List<BaseLookUpDto>>> LookupCustomerIndustryTypeAsync([Body] CustomerIndustryTypeQueryDto condition, [Query] QueryPageParams param = null);

        ///<summary>
        /// 查询产品线
        ///</summary>
        [Post("/mobile/api/mobile/kmisactivity/prodline/lookup")]
        Task<ApiResponse<List<BaseLookUpDto>>> LookupProdLineAsync(ProdlineQueryDto status);

        /// <summary>
        /// 城市
        /// </summary>
        /// <returns></returns>
        [Get("/mobile/api/basedata/region/city")]
        Task<ApiResponse<List<RegionLevelDto>>> GetCitiesAsync();

        /// <summary>
        /// 查询收款二维码
        /// </summary>
        /// <param name="branchId"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/distributorcollectioncodes/code/{branchId}")]
        Task<ApiResponse<ReceivedQRCodeDto>> QueryReceivedQRCodeAsync(long branchId);

        /// <summary>
        /// 查询交付类型
        /// </summary>
        /// <returns></returns>
        [Get("/mobile/api/basedata/DeliveryType/lookup")]
        Task<ApiResponse<List<Data.Models.Delivery.DeliveryTypeDto>>> GetDeliveryTypesAsync();

        /// <summary>
        /// 查询销售类型
        /// </summary>
        /// <returns></returns>
        [Post("/mobile/api/sys/lovvalues/lookup")]
        Task<ApiResponse<SaleTypeRetDto>> QuerySaleTypesAsync(SaleTypeCondition saleQuery, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询区域详细
        /// </summary>
        /// <param name="regionDetailQuery"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/companyregionrel/_mobile/_search")]
        Task<ApiResponse<PagedResultDto<RegionDetailResultDto>>> GetRegionDetail([Body] RegionDetailQueryCondition regionDetailQuery, [Query] QueryPageParams pageParams);

        /// <summary>
        /// 查询区域列表（匹配省市区）
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/region/match")]
        Task<ApiResponse<List<RegionDto>>> MatchRegionAsync([Body] RegionMatchDto condition);

        /// <summary>
        /// 按区域级别查询区域列表
        /// </summary>
        /// <param name="level">区域级别</param>
        /// <param name="parentId">父级Id</param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/region/level/{level}")]
        Task<ApiResponse<List<RegionDto>>> GetRegionsAsync(int level, long? parentId = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询区域
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/region/{id}")]
        Task<ApiResponse<RegionDto>> GetRegionAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询经销商列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="paginate"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/register/distributor/lookup")]
        Task<ApiResponse<List<DistributorDto>>> LookupDistributorsAsync([Body] DistributorQueryDto condition, [Query] QueryPageParams paginate, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询部门列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="paginate"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/register/department/lookup")]
        Task<ApiResponse<List<DepartmentLookupDto>>> LookupDepartmentsAsync([Body] DepartmentQueryDto condition, [Query] QueryPageParams paginate, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询LOV值s
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/register/lovvalue/lookup")]
        Task<ApiResponse<PagedResultDto<LovValueLookupDto>>> LookupLovValuesAsync([Body] LovValueQueryDto condition, CancellationToken cancellationToken = default);


        /// <summary>
        /// 获取经销商员工
        /// </summary>
        /// <param name="companyId">经销商ID</param>
        /// <param name="phone">员工手机号</param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/employees/find")]
        Task<ApiResponse<List<Data.Models.Customer.Employ.EmployeeDto>>> FindDistributorEmployeesAsync(long companyId, string phone);

        /// <summary>
        /// 经销商合同
        /// </summary>
        /// <returns></returns>
        [Post("/mobile/api/basedata/distributorcontract/lookup")]
        Task<ApiResponse<List<BaseLookUpDto>>> LookupDistributorContractAsync([Body] DistributorContractQueryDto condition, [Query] QueryPageParams paginate, CancellationToken cancellationToken = default);
        /// <summary>
        /// 经销商列表
        /// </summary>
        /// <returns></returns>
        [Post("/mobile/api/basedata/distributor/list")]
        Task<ApiResponse<List<DistributorDto>>> GetDistributorsAsync([Body] DistributorQueryDto condition, QueryPageParams queryPageParams, CancellationToken cancellationToken = default);


        /// <summary>
        /// 客户体系
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/customersystem/lookup")]
        Task<ApiResponse<List<CustomerSystemItemDto>>> SearchCustomerSystemAsync([Body] CustomerSystemQueryDto condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 客户体系
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/customersystem/rel/list")]
        Task<ApiResponse<List<CustomerSystemRelItemDto>>> SearchCustomerSystemRelationsAsync([Body] CustomerSystemRelQueryDto condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 检查经销商复合配置
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/company/checkcomposite")]
        Task<ApiResponse<Dictionary<long, bool>>> CheckCompanyCompositeAsync([Body] CheckCompositeRequestDto condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// This method posts to the same /customertype/lookup route as LookupCustomerTypeAsync. It
        /// sends its own condition type as the implied body, adds no paging query and reads results
        /// as CustTypeItemDto. Several routes in this interface are bound more than once in this
        /// way. /sys/lovvalues/lookup backs both QueryLovValuesAsync and QuerySaleTypesAsync,
        /// /customersystem/lookup backs both LookupCustomerSystemAsync and
        /// SearchCustomerSystemAsync, and /sysparam/query backs two system-parameter methods. A
        /// change to one of these server routes therefore affects every method bound to it, and
        /// each result type must keep matching the fields that route returns.
        /// </summary>
        [Post("/mobile/api/basedata/customertype/lookup")]
        Task<ApiResponse<List<CustTypeItemDto>>> QueryCustTypeItemsAsync(CustTypeItemQueryDto condition, CancellationToken cancellationToken = default);
        /// <summary>
        /// 查询员工详情
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/employees/{id}")]
        Task<ApiResponse<Data.Models.EmployeesIncentiveActives.EmployeeDto>> GetEmployeeDetailAsync(long id, CancellationToken cancellationToken = default);

        #region 经理经销商佣金合同
        /// <summary>
        /// 获取经销商员工佣金合同信息
        /// </summary>
        /// <returns></returns>
        [Get("/mobile/api/basedata/employees/IncentiveContract")]
        Task<ApiResponse<EmployeeIncentiveContractDto>> GetEmployeeIncentiveContractAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取经销商佣金协议内容文本
        /// </summary>
        /// <param name="previewDto"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/employees/IncentiveContract/term/preview")]
        Task<ApiResponse<string>> GetIncentiveContractContentAsync(IncentiveContractPreviewDto previewDto, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取经销商员工佣金费用报销
        /// </summary>
        /// <returns></returns>
        [Get("/mobile/api/mobile/activitycheck/settlement/getExIncentiveFeeInfo")]
        Task<ApiResponse<List<ReimbursementDto>>> GetReimbursementInfoAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// 更新经销商员工佣金银行卡信息
        /// </summary>
        /// <param name="info"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/employees/IncentiveContract")]
        Task<ApiResponse<bool>> AddOrUpdateIncentiveBankCardInfoAsync(EmployeeIncentiveContractSaveDto info, CancellationToken cancellationToken = default);

        /// <summary>
        /// 经销商员工签署佣金协议
        /// </summary>
        /// <returns></returns>
        [Post("/mobile/api/basedata/employees/IncentiveContract/sign")]
        Task<ApiResponse<bool>> SignIncentiveProtcolAsync(CancellationToken cancellationToken = default);
        #endregion


        #region 银行相关接口
        /// <summary>
        /// 银行搜索
        /// </summary>
        /// <returns></returns>
        [Get("/mobile/api/basedata/bank")]
        Task<ApiResponse<List<BankDto>>> SearchBankAsync(string keyword, int pageSize, int pageNum, CancellationToken cancellationToken = default);
        /// <summary>
        /// 支行搜索
        /// </summary>
        /// <returns></returns>
        [Get("/mobile/api/basedata/bank/branch")]
        Task<ApiResponse<List<BankDto>>> SearchBranchBankAsync(string name, string branch, int pageSize, int pageNum, CancellationToken cancellationToken = default);
        #endregion


        #region 分销客码
        /// <summary>
        /// 根据分销客codeId获取经销商信息
        /// </summary>
        /// <param name="id">分销客ID</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/subsidiarycustomercustrels/subsidiarycust/{id}")]
        Task<ApiResponse<List<SubsidiaryCustDistributorDto>>> QuerySubCustDistributorsAsync(long id, CancellationToken cancellationToken = default);
        #endregion

        /// <summary>
        /// 获取存储方式
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/sysparam/configuration/FileStorageProvider")]
        Task<ApiResponse<string>> GetFileStorageProviderAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// 销售路线
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/SaleRoute/lookup")]
        Task<ApiResponse<List<SalesRouteResDto>>> QuerySalesRouteAsync([Body] SalesRouteQueryDto condition, [Query] QueryPageParams pageParams, CancellationToken cancellationToken = default);

        /// <summary>
        /// （经销商下单）根据经销商ID获取部门的付款相关设置
        /// </summary>
        /// <returns></returns>
        [Get("/mobile/api/basedata/distributor/{id}/paymentconfig")]
        Task<ApiResponse<DistributorPaymentConfigDto>> GetDistributorPaymentConfigAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// （首页-特通客户工作）根据经销商ID获取部门的付款相关设置
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/distributor/paymentconfig")]
        Task<ApiResponse<List<DistributorPaymentConfigDto>>> GetDistributorPaymentConfigByCompanyIdAsync(long companyId, CancellationToken cancellationToken = default);

        /// <summary>
        /// 判断获取是打开销售渠道还是销售类型列表（提交订单）1-销售渠道2销售类型
        /// </summary>
        /// <param name="distributorId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/sysparam/saletype/lookup")]
        Task<ApiResponse<List<SaleTypeDto>>> QuerySaleTypesWithSysParamAsyncAsync([Query("distributorId")] long distributorId, CancellationToken cancellationToken = default);
    }
}
