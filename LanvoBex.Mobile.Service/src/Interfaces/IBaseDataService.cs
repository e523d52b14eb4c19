using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Customer.Employ;
using LanvoBex.Mobile.Data.Models.Delivery;
using LanvoBex.Mobile.Data.Models.EmployeesIncentiveActives;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Models.Receive;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using LanvoBex.Mobile.Data.Request.EmployeesIncentiveActives;
using LanvoBex.Mobile.Data.Request.Kv;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.Sfa;
using Newtonsoft.Json.Linq;
using Refit;
using LanvoBex.Mobile.Data.Models.Cook;

namespace LanvoBex.Mobile.Service.Interfaces
{
    /// <summary>
    /// 基础数据服务
    /// </summary>
    public interface IBaseDataService : IScope<IBaseDataService>
    {
        /// <summary>
        /// 单据类型子类查询
        /// </summary>
        /// <returns></returns>
        Task<List<BillTypeSubDto>> GetBillTypeSubsAsync(string code);

        /// <summary>
        /// 区域下拉列表
        /// </summary>
        /// <returns></returns>
        Task<List<RegionDto>> GetRegionsAsync();

        /// <summary>
        /// 查询lov值
        /// </summary>
        /// <param name="codes">Code 数组</param>
        [System.Obsolete("请使用 #QueryLovValuesAsync 方法")]
        Task<List<LovValueDto>> GetLovValuesAsync(params string[] codes);

        /// <summary>
        /// 查询lov值
        /// </summary>
        /// <param name="input"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<LovTypeResultDto> QueryLovValuesAsync(LovValuesQueryCondition input, CancellationToken cancellationToken = default);

        /// <summary>
        /// 最近访问城市
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        Task<List<RegionDto>> GetRecentlyVisitedCitiesAsync(long userId);

        /// <summary>
        /// 保存最近访问城市
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="userId"></param>
        /// <param name="cityId"></param>
        /// <returns></returns>
        Task CreateUserVisitCityAsync(long companyId, long userId, long cityId);

        /// <summary>
        /// 获取系统参数
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        Task<List<Dictionary<string, object>>> GetSystemParametersAsync(SysParamQueryCondition condition);

        /// <summary>
        /// 获取系统参数(json)
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<List<JObject>> GetSystemParametersJsonAsync(SysParamQueryCondition condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 当前组织
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageParams"></param>
        /// <returns></returns>
        Task<List<OrgDto>> LookupOrgAsync(OrgQueryCondition condition, QueryPageParams pageParams);

        /// <summary>
        /// 查询客户行业
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        Task<List<BaseLookUpDto>> LookupCustomerIndustryAsync(CustomerIndustryQueryDto condition, int pageNum = 1, int pageSize = 30);

        /// <summary>
        /// 授权渠道  查询所有
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageNum"></param>
        /// <param name="paging"></param>
        Task<List<BranchLookupDto>> LookupBranchAsync(BranchQueryDto condition, int pageNum = 1, int pageSize = 30, bool paging = false);

        /// <summary>
        /// 查询渠道粮油
        /// </summary>
        /// <param name="CodeName"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageNum"></param>
        /// <returns></returns>
        Task<List<RiceFlourBranchDto>> LookupRiceFlourBranchAsync(string CodeName, int pageNum = 1, int pageSize = 30, CancellationToken cancellationToken = default);

        /// <summary>
        /// 业务线查询
        /// </summary>
        /// <param name="condition"></param>
        Task<List<CustomerBusinessLineDto>> LookupBusinessLineAsync(BusinessLineQueryCondition condition, int pageNum = 1, int pageSize = 30);

        /// <summary>
        /// 区域查询
        /// </summary>
        /// <param name="condition"></param>
        Task<List<RegionLevelDto>> LookupRegionsAsync(RegionQueryDto condition, int pageSize = 100, int pageNum = 1);

        /// <summary>
        /// 雇员查询 -- 分发员
        /// </summary>
        /// <param name="condition"></param>
        Task<List<EmployeeLookupDto>> LookupEmployeeAsync(EmployeeQueryDto condition, int pageNum = 1, int pageSize = 30);

        /// <summary>
        /// 查询客户类型
        /// </summary>
        /// <param name="condition"></param>
        Task<List<CustomerTypeLookupDto>> LookupCustomerTypeAsync(CustomerTypeQueryDto condition, int pageNum = 1, int pageSize = 30);

        /// <summary>
        /// 查询客户制度
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        Task<List<BaseLookUpDto>> LookupCustomerSystemAsync(CustomerSystemQueryDto condition, int pageNum = 1, int pageSize = 30);

        /// <summary>
        /// 自定义客户类型
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        Task<List<BaseLookUpDto>> LookupCustomerDefinedTypeAsync(CustomerDefinedTypeQueryDto condition, int pageNum = 1, int pageSize = 30);

        /// <summary>
        /// 查询特通渠道经销商
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        Task<List<BaseLookUpDto>> LookupSpecialChannelDistributorAsync(SpecialChannelDistributorQueryDto condition, int pageNum = 1, int pageSize = 30);

        /// <summary>
        /// 查询代投客户
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        Task<List<BaseLookUpDto>> LookupProxyDeliveryCustomerAsync(ProxyDeliveryCustomerQueryDto condition, int pageNum = 1, int pageSize = 30);

        /// <summary>
        /// 根据客户类型Id查询渠道类型
        /// </summary>
        /// <param name="custMdpId"></param>
        Task<List<CustomerChannelTypeLookupDto>> LookupCustomerChannelTypeAsync(long custMdpId);

        /// <summary>
        /// 根据客户类型Id查询渠道类型
        /// </summary>
        /// <param name="bussLineId">业务线Id</param>
        Task<List<CustomerChannelTypeLookupDto>> LookupPhotoChuckCustomerChannelTypeAsync(long bussLineId);

        /// <summary>
        /// 获取管理经销商设置内容
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        Task<List<SystemRetDto>> GetSystemParametersCustomerSharingAsync(SysParamQueryCondition condition);

        /// <summary>
        /// 查询部门/服务区域(0510 -- 从区域来分)
        /// </summary>
        /// <param name="condition"></param>
        Task<List<RegionLevelDto>> LookupBranchRegionsAsync(BranchRegionQueryDto condition);

        /// <summary>
        /// 单据类型查询
        /// </summary>
        /// <param name="billTypeQuery"></param>
        /// <param name="cancellationToken"></param>
        Task<List<BillTypeDto>> QueryBillTypesAsync(BillTypeCondition billTypeQuery, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询客户行业类型
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        Task<List<BaseLookUpDto>> LookupCustomerIndustryTypeAsync(CustomerIndustryTypeQueryDto condition, int pageNum = 1, int pageSize = 30);

        /// <summary>
        /// 产品线查询
        /// </summary>
        /// <param name="status"></param>
        Task<List<BaseLookUpDto>> LookupProductLineAsync(ProdlineQueryDto status);

        /// <summary>
        /// 城市
        /// </summary>
        /// <returns></returns>
        Task<List<RegionLevelDto>> GetCitiesAsync();

        /// <summary>
        /// 通过省市县名称查询区域信息
        /// </summary>
        /// <param name="provinceName"></param>
        /// <param name="cityName"></param>
        /// <param name="countyName"></param>
        /// <returns></returns>
        Task<RegionLevelDto> QueryByRegionByNameAsync(string provinceName, string cityName = null, string countyName = null);


        /// <summary>
        /// 查询收货库详情
        /// </summary>
        /// <param name="branchId"></param>
        Task<ReceivedQRCodeDto> QueryReceivedQRCodeAsync(long branchId);

        /// <summary>
        /// 查询配送单类型
        /// </summary>
        /// <returns></returns>
        Task<List<DeliveryTypeDto>> GetDeliveryTypesAsync();

        /// <summary>
        /// 销售类型查询
        /// </summary>
        /// <param name="typeQuery"></param>
        Task<SaleTypeRetDto> QuerySaleTypesAsync(SaleTypeCondition typeQuery);

        /// <summary>
        /// 释放可用销售类型
        /// </summary>
        /// <returns></returns>
        Task<List<SaleTypeDto>> QuerySaleTypesWithSysParamAsyncAsync(SaleTypeWithSysParamReqDto dto, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询经销商
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        Task<List<DistributorDto>> GetDistributorsAsync(DistributorQueryDto condition, int pageNum = 1, int pageSize = 30);

        /// <summary>
        /// 区域下的经销商查询
        /// </summary>
        /// <param name="regionId"></param>
        /// <param name="keyword"></param>
        /// <param name="cancellationToken"></param>
        Task<List<DistributorDto>> GetDistributorsOfRegionAsync(long regionId, string keyword, CancellationToken cancellationToken = default);

        /// <summary>
        /// 经销商查询
        /// </summary>
        /// <param name="distributorId"></param>
        /// <param name="cancellationToken"></param>
        Task<DistributorDto> QueryDistributorAsync(long distributorId, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询经销商分发员
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="phone"></param>
        Task<List<LanvoBex.Mobile.Data.Models.Customer.Employ.EmployeeDto>> FindDistributorEmployeesAsync(long companyId, string phone);

        /// <summary>
        /// 查询经销商合同
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="paginate"></param>
        Task<List<BaseLookUpDto>> LookupDistributorContractAsync(DistributorContractQueryDto condition, QueryPageParams paginate, CancellationToken cancellationToken = default);

        /// <summary>
        /// 客户类型业务线查询
        /// </summary>
        /// <param name="mdpId"></param>
        /// <param name="cancellationToken"></param>
        Task<List<CustomerBusinessLineDto>> QueryBusinessLineByMdpIdAsync(long mdpId, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询渠道及后面的授权渠道
        /// </summary>
        /// <param name="mdpId"></param>
        /// <param name="businessLineId"></param>
        /// <param name="cancellationToken"></param>
        Task<List<CustomerChannelTypeLookupDto>> QueryChannelTypeByBusinessLineIdAsync(long mdpId, long businessLineId, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询网点是否多业务
        /// </summary>
        /// <param name="branchId"></param>
        /// <param name="cancellationToken"></param>
        Task<bool> CheckBranchIsCompositeAsync(long branchId, CancellationToken cancellationToken = default);

        /// <summary>
        /// 根据区域Id查询下面的网点的并且多业务的经销商
        /// </summary>
        /// <param name="distributionIds"></param>
        /// <param name="cancellationToken"></param>
        Task<bool> CheckIsCompositeByDistributorIdsAsync(IEnumerable<long> distributionIds, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询客户类型所有的属性
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        Task<List<CustTypeItemDto>> QueryCustTypeItemsAsync(CustTypeItemQueryDto condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 分发员激励详情
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        Task<LanvoBex.Mobile.Data.Models.EmployeesIncentiveActives.EmployeeDto> GetEmployeeDetailAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取激励协议
        /// </summary>
        /// <param name="cancellationToken"></param>
        Task<EmployeeIncentiveContractDto> GetEmployeeIncentiveContractAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取激励协议预览内容
        /// </summary>
        /// <param name="previewDto"></param>
        /// <param name="cancellationToken"></param>
        Task<string> GetIncentiveContractContentAsync(IncentiveContractPreviewDto previewDto, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取报销信息
        /// </summary>
        /// <param name="cancellationToken"></param>
        Task<List<ReimbursementDto>> GetReimbursementInfoAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// 保存/更新银行卡信息
        /// </summary>
        /// <param name="info"></param>
        /// <param name="cancellationToken"></param>
        Task<bool> AddOrUpdateIncentiveBankCardInfoAsync(EmployeeIncentiveContractSaveDto info, CancellationToken cancellationToken = default);

        /// <summary>
        /// 签署激励协议
        /// </summary>
        /// <param name="cancellationToken"></param>
        Task<bool> SignIncentiveProtcolAsync(CancellationToken cancellationToken = default);
        /// <summary>
        /// 总行查询
        /// </summary>
        /// <param name="keyword">关键词</param>
        /// <param name="pageSize">每页条数</param>
        /// <param name="pageNum">页码</param>
        /// <param name="cancellationToken"></param>
        Task<List<BankDto>> SearchBankAsync(string keyword, int pageSize, int pageNum, CancellationToken cancellationToken = default);
        /// <summary>
        /// 支行查询
        /// </summary>
        /// <param name="name">总行名称</param>
        /// <param name="branch">支行行名</param>
        /// <param name="pageSize"></param>
        /// <param name="pageNum"></param>
        /// <param name="cancellationToken"></param>
        Task<List<BankDto>> SearchBranchBankAsync(string name, string branch, int pageSize, int pageNum, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询下级客户经营经销商
        /// </summary>
        /// <param name="subsidiaryCustId"></param>
        /// <param name="cancellationToken"></param>
        Task<List<SubsidiaryCustDistributorDto>> QuerySubCustDistributorsAsync(long subsidiaryCustId, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询路线
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        Task<List<SalesRouteResDto>> QuerySalesRouteAsync(SalesRouteQueryDto condition, QueryPageParams pageParams, CancellationToken cancellationToken = default);
        /// <summary>
        /// 当前网点（经销商）是否使用共享制度
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        Task<bool> CheckCustomerSharingAsync(long companyId);

        /// <summary>
        /// 查询区域
        /// </summary>
        /// <param name="condition"></param>
        Task<List<RegionDto>> MatchRegionAsync([Body] RegionMatchDto condition);

        /// <summary>
        /// 检查经销商客户类型设置开关
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="distributorId"></param>
        /// <param name="cancellationToken"></param>
        Task<bool> IsCustomizedSaleTypeOpenAsync(long companyId, long distributorId, CancellationToken cancellationToken = default);
    }
}
