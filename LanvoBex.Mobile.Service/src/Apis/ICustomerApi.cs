/*
 * Declares the Refit contract for the app's customer-related HTTP calls: Refit builds the
 * implementation at runtime, turning each method's verb and route attribute, path placeholders,
 * [Body] and [Query] parameters into a request and wrapping the reply in ApiResponse<T>. Calls are
 * independent and share no client-side state, so no call order is required. Several routes are
 * deliberately declared more than once, with a different body or result type for each purpose.
 * Success or failure is read from the returned ApiResponse rather than from a thrown exception.
 */
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.BaseData;
using VisitActive = LanvoBex.Mobile.Data.Models.VisitActive;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using LanvoBex.Mobile.Data.Request.Customer.Fb;
using LanvoBex.Mobile.Data.Request.Customer.Review;
using LanvoBex.Mobile.Data.Request.Customer.Subsidiary;
using LanvoBex.Mobile.Data.Request.GoalAchieved;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.VisitActive;
using Refit;
using LanvoBex.Mobile.Data.Models.Customer.DalviTorTerminal;
using LanvoBex.Mobile.Data.Request.Customer.DalviTorTerminal;
using LanvoBex.Mobile.Data.Request.Kv;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Models.Customer.Visit;
using LanvoBex.Mobile.Data.Models.GoalAchieved;
using LanvoBex.Mobile.Data.Models.Customer.Subsidiary;
using LanvoBex.Mobile.Data.Models.Customer.Fb;
using LanvoBex.Mobile.Data.Models.Customer.Distributor;
using LanvoBex.Mobile.Data.Request.Customer.Visit;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using LanvoBex.Mobile.Data.Models.Customer.Receivable;
using LanvoBex.Mobile.Data.Models.Customer.Review;
using LanvoBex.Mobile.Data.Shared;
using LanvoBex.Mobile.Data.Models.Common;
using LanvoBex.Mobile.Data.Models.Customer.Common;

namespace LanvoBex.Mobile.Service.Apis
{
    /// <summary>
    /// Refit's ApiResponse&lt;T&gt; does not throw on an HTTP error status; it exposes the status,
    /// the deserialized Content and any Error. Each caller therefore has to check success before
    /// reading Content. Methods that return ApiResponse&lt;object&gt; give no typed payload, so for
    /// those the status is the only useful result. Route placeholders bind to parameters by name or
    /// by AliasAs. Renaming a parameter whose name appears in braces in a route therefore breaks
    /// the URL.
    /// </summary>
    public interface ICustomerApi
    {
        /// <summary>
        /// 列表
        /// </summary>
        /// <returns></returns>
        [Post("/mobile/api/basedata/customers/_mobile/search?pagesize={pagesize}&pagenum={pagenum}&sort={sort}")]
        Task<ApiResponse<PagedResultDto<CustomerQueryRetDto>>> SearchAsync(
            [Body, AliasAs("input")] CustomerQueryCondition request,
            int pagesize = 10, int pagenum = 1, string sort = "",
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 福报客户列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pagesize"></param>
        /// <param name="pagenum"></param>
        /// <param name="sort"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/customers/mobile/fbsearch?pagesize={pagesize}&pagenum={pagenum}&sort={sort}")]
        Task<ApiResponse<PagedResultDto<CustomerQueryRetDto>>> FbCustomerSearchAsync(
            [Body]CustomerQueryCondition condition,
            [Query] int pagesize = 10, [Query] int pagenum = 1,
            [Query] string sort = "",
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 高贴客户列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/customers/list")]
        Task<ApiResponse<PagedResultDto<CustomerQueryRetDto>>> CpCustomerSearchAsync(
            [Body, AliasAs("input")] CpCustomerQueryCondition request,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Paging values are written straight into the query template, so a call with no arguments
        /// sends pagesize=10&amp;pagenum=1&amp;sort= with an empty sort. The result is a plain List
        /// rather than a PagedResultDto, so the caller gets no total count and cannot tell whether
        /// more pages exist. There is no CancellationToken parameter, so the call cannot be
        /// cancelled once started.
        /// </summary>
        [Post("/mobile/api/basedata/customerchanneltype/lookup?pagesize={pagesize}&pagenum={pagenum}&sort={sort}")]
        Task<ApiResponse<List<CustomerChannelTypeLookUpDto>>> GetCustomerChannelTypesAsync(
            [Body, AliasAs("input")] CustomerChannelTypeQueryCondition request,
            int pagesize = 10, int pagenum = 1, string sort = "");

        /// <summary>
        /// Follows the same pattern as GetCustomerChannelTypesAsync. The condition goes in the
        /// body, and the page number, size and sort are filled into the query template with
        /// defaults of 10, 1 and an empty string. It returns an unpaged List and takes no
        /// cancellation token, so a caller that needs every type must raise pagesize itself.
        /// </summary>
        [Post("/mobile/api/basedata/customertype/lookup?pagesize={pagesize}&pagenum={pagenum}&sort={sort}")]
        Task<ApiResponse<List<CustomerTypeLookUpDto>>> GetCustomerTypesAsync(
            [Body, AliasAs("input")] CustomerTypeQueryCondition request,
            int pagesize = 10, int pagenum = 1, string sort = "");

        /// <summary>
        /// Looks up business lines under the org/distributor contract relation route, with body
        /// condition and templated paging as in the other lookups. The same BusinessLineLookUpDto
        /// list is also returned by GetAllBusinessLinesAsync and
        /// GetSubsidiaryCustomerBusinessLineTreesAsync. Those take no condition body and hit
        /// different routes, so the three sources are not interchangeable.
        /// </summary>
        [Post("/mobile/api/basedata/orgdistributorcontractrel/bussline/lookup?pagesize={pagesize}&pagenum={pagenum}&sort={sort}")]
        Task<ApiResponse<List<BusinessLineLookUpDto>>> GetBusinessLinesAsync(
            [Body, AliasAs("input")] BusinessLineQueryCondition request,
            int pagesize = 10, int pagenum = 1, string sort = "");

        /// <summary>
        /// Here the paging is not in the route. The QueryPageParams object is marked [Query], so
        /// Refit flattens its public properties into query-string pairs and the condition travels
        /// as the JSON body. No cancellation token is accepted. The result is a List with no total,
        /// so the caller pages by asking again until fewer items than the page size come back.
        /// </summary>
        [Post("/mobile/api/basedata/employees/lookup")]
        Task<ApiResponse<List<SalesmanDto>>> RequestSalesman(
            [Body] SalesmanQueryCondition conditon,
            [Query] QueryPageParams pageParams);


        /// <summary>
        /// 获取Id获取
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/customers/_mobile/{id}")]
        Task<ApiResponse<CustomerDetailDto>> GetCustomerDetail(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取高贴客户详情
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/customers/cp/{id}")]
        Task<ApiResponse<CustomerFbDetailDto>> GetCustomerFbDetail(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Uses the same route as the HttpContent overload of CreateCustomer in the Post
        /// HttpContent region. This version lets Refit serialize the CustomerDetailDto. The other
        /// sends content the caller has already built, which Refit passes through without
        /// serializing. Both return CreateCustomerResultDto, so a caller can switch between them
        /// without changing result handling.
        /// </summary>
        [Post("/mobile/api/basedata/customers/_mobile/create")]
        Task<ApiResponse<CreateCustomerResultDto>> CreateCustomer([Body]CustomerDetailDto createDto);

        /// <summary>
        /// The id fills {id} in the route and the DTO is the body, even though the id comes second
        /// in the parameter list. The HttpContent overload of EditCustomer hits the same PUT route
        /// but returns ApiResponse&lt;object&gt;. Only this typed version gives back a
        /// CreateCustomerResultDto.
        /// </summary>
        [Put("/mobile/api/basedata/customers/{id}")]
        Task<ApiResponse<CreateCustomerResultDto>> EditCustomer([Body] CustomerDetailDto updateDto, long id);

        /// <summary>
        /// Unlike most list calls here, this returns a PagedResultDto, so the caller gets a page of
        /// region rows together with whatever paging totals that DTO carries. Paging comes from the
        /// QueryPageParams properties flattened into the query string, and the condition is the
        /// body.
        /// </summary>
        [Post("/mobile/api/basedata/companyregionrel/_mobile/_search")]
        Task<ApiResponse<PagedResultDto<RegionDetailResultDto>>> GetRegionDetail([Body] RegionDetailQueryCondition regionDetailQuery, [Query] QueryPageParams pageParams);

        /// <summary>
        /// A POST with no body: the only input is distributorId, bound into the route. The response
        /// is the full list of price sets for that distributor, and there is no paging or
        /// cancellation.
        /// </summary>
        [Post("/mobile/api/basedata/priceset/lookup/{distributorId}")]
        Task<ApiResponse<List<PriceSetDto>>> GetPriceSet(long distributorId);

        /// <summary>
        /// Parameterless GET with no cancellation token. The server decides which company/branch
        /// relations to return, presumably from the authenticated caller, since the request carries
        /// nothing else. The result is one CustomerCompBranchListDto, not a list.
        /// </summary>
        [Get("/mobile/api/basedata/customers/_mobile/GetMobileCompBranchRels")]
        Task<ApiResponse<CustomerCompBranchListDto>> GetCompBranchListAsync();

        /// <summary>
        /// Although it is a GET, this call changes server state: it marks the replies for the
        /// customer in {id} as read. The response body is untyped, so callers can only check the
        /// status. ClearSubsidiaryVisitUnreadCommentAsync is the matching call for subsidiary
        /// customers.
        /// </summary>
        [Get("/mobile/api/basedata/mobilevisitreply/readcust/{id}")]
        Task<ApiResponse<object>> ClearUnreadAsync(long id);

        /// <summary>
        /// Has no [Body] attribute. Because this is a POST and the DTO is the only parameter that
        /// is neither in the route nor a simple type, Refit sends it as the JSON body.
        /// CreateClientActiveAsync posts to the same route with a CKACustomerActiveParam, so the
        /// body's shape is all that distinguishes a visit from an active here.
        /// </summary>
        [Post("/mobile/api/basedata/mobilevisit/visit")]
        Task<ApiResponse<object>> CreateCkaVisitAsync(CKACustomerVisitParam createDto);

        /// <summary>
        /// Shares the POST route with CreateCkaVisitAsync. Only the serialized
        /// CKACustomerActiveParam differs, so a change to that DTO's fields changes what the server
        /// receives on this shared endpoint. Neither create call takes a cancellation token, and
        /// both return an untyped response.
        /// </summary>
        [Post("/mobile/api/basedata/mobilevisit/visit")]
        Task<ApiResponse<object>> CreateClientActiveAsync(CKACustomerActiveParam createDto);

        /// <summary>
        /// Both id and type fill path segments. signinKey is not in the route, so Refit sends it as
        /// a query parameter on the GET. The same {id}/{type} detail shape is repeated for the
        /// pool, subsidiary and ncustomer routes, but only this variant carries signinKey.
        /// </summary>
        [Get("/mobile/api/basedata/mobilevisit/visitcust/{id}/{type}")]
        Task<ApiResponse<CKAVisitOrActionResultDto>> GetCKAVisitOrActionDetailAsync(long id, int type, string signinKey = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Updates a visit by PUT to {id}. UpdateClientActiveAsync uses the same route but names
        /// the placeholder {activeId}. Each method's parameter name must keep matching its own
        /// placeholder, or Refit cannot fill the path.
        /// </summary>
        [Put("/mobile/api/basedata/mobilevisit/visit/{id}")]
        Task<ApiResponse<object>> UpdateCKAVisitAsync(long id, [Body] CKACustomerVisitParam updateDto);

        /// <summary>
        /// Same PUT route as UpdateCKAVisitAsync, distinguished only by the CKACustomerActiveParam
        /// body. The route placeholder here is {activeId}, which is why the parameter carries that
        /// name.
        /// </summary>
        [Put("/mobile/api/basedata/mobilevisit/visit/{activeId}")]
        Task<ApiResponse<object>> UpdateClientActiveAsync(long activeId, [Body]CKACustomerActiveParam updateDto);

        /// <summary>
        /// Returns a paged list of the same CKAVisitOrActionResultDto that
        /// GetCKAVisitOrActionDetailAsync returns for one item. List rows and detail views can
        /// therefore share one model. The condition is the body and the paging object is flattened
        /// into the query string.
        /// </summary>
        [Post("/mobile/api/basedata/mobilevisit/visit/_search")]
        Task<ApiResponse<PagedResultDto<CKAVisitOrActionResultDto>>> QueryCKAVisitOrActionListAsync([Body]CKAVisitOrActiveQueryCondition input, [Query] QueryPageParams pageParams, CancellationToken cancellationToken = default);

        /// <summary>
        /// Posts a reply to a visit or active, sending the DTO as the implicit body. It returns the
        /// created VisitOrActiveReply, so the caller can show the new reply without fetching it
        /// again. CreateSubsidairyVisitReply is the subsidiary counterpart and takes a ReplyDto
        /// instead.
        /// </summary>
        [Post("/mobile/api/basedata/mobilevisitreply")]
        Task<ApiResponse<VisitOrActiveReply>> CreateReplyForCKAVisitOrActiveAsync(CKAVisitOrActiveReplyInfo createDto);

        /// <summary>
        /// First of five competitor lookups (factory, product line, brand, spec, rice category)
        /// that share one pattern. The condition goes in the body, QueryPageParams is flattened
        /// into the query, and an unpaged List comes back. Each lookup has its own condition type,
        /// apart from product line and rice category, which share one.
        /// </summary>
        [Post("/mobile/api/basedata/competitivefactory/lookup")]
        Task<ApiResponse<List<CompetionFactoryDto>>> QueryCompetionFactoriesAsync(
            [Body]CompetionFactoryQueryCondition input,
            [Query]QueryPageParams pageParam,
            CancellationToken? cancellationToken = default);

        /// <summary>
        /// Takes BaseCompetionQueryCondition, the same condition type used by
        /// QueryCompetionRiceCategoryAsync, so a single condition object can drive both lookups.
        /// Paging travels as query pairs, and the result is a plain List without totals.
        /// </summary>
        [Post("/mobile/api/basedata/competitiveproductline/lookup")]
        Task<ApiResponse<List<CompetionProductLineDto>>> QueryCompetionProductLinesAsync(
            [Body]BaseCompetionQueryCondition input,
            [Query]QueryPageParams pageParams,
            CancellationToken? cancellationToken = default);

        /// <summary>
        /// Brand lookup with its own CompetionBrandQueryCondition body, sent under the parameter
        /// name intput. That name matters only to Refit's parameter handling and does not appear in
        /// the route, so it has no effect on the request URL.
        /// </summary>
        [Post("/mobile/api/basedata/competitivebrand/lookup")]
        Task<ApiResponse<List<CompetionBrandDto>>> QueryCompetionBrandAsync(
            [Body]CompetionBrandQueryCondition intput,
            [Query]QueryPageParams pageParams,
            CancellationToken? cancellationToken = default);

        /// <summary>
        /// Spec lookup, following the same body-plus-query-paging shape as the other competitor
        /// lookups, with its own CompetionSpecQueryCondition. It returns a List of CompetionSpecDto
        /// with no paging totals.
        /// </summary>
        [Post("/mobile/api/basedata/competitivespec/lookup")]
        Task<ApiResponse<List<CompetionSpecDto>>> QueryCompetionSpecAsync(
            [Body]CompetionSpecQueryCondition input,
            [Query]QueryPageParams pageParams,
            CancellationToken? cancellationToken = default);

        /// <summary>
        /// Rice-category lookup that reuses BaseCompetionQueryCondition, as the product-line lookup
        /// does. Its route segment is spelled competitivericecategory, and that spelling is part of
        /// the URL the server must match.
        /// </summary>
        [Post("/mobile/api/basedata/competitivericecategory/lookup")]
        Task<ApiResponse<List<CompetionRiceCategoryDto>>> QueryCompetionRiceCategoryAsync(
            [Body]BaseCompetionQueryCondition input,
            [Query]QueryPageParams pageParams,
            CancellationToken? cancellationToken = default);

        /// <summary>
        /// 获取详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/competitivematerial/mobile/{id}")]
        Task<ApiResponse<CompetionProductDto>> QueryCompetionProuctDetailAsync(
            long id);

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="input"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/competitivematerial/mobile/_search")]
        Task<ApiResponse<List<CompetionListItemDto>>> QueryCompetionPrdouctListAsync(
            [Body] CompetionItemListQueryCondition input,
            [Query]QueryPageParams pageParams,
            CancellationToken cancellationToken = default);
        /// <summary>
        /// 更新产品
        /// </summary>
        /// <returns></returns>
        [Put("/mobile/api/basedata/competitivematerial/mobile/{id}")]
        Task<ApiResponse<CompetionProductDto>> UpdateCompetionProductAsync(long id, CompetionProductDto updateDto);

        /// <summary>
        /// Creation counterpart of UpdateCompetionProductAsync. It POSTs to the base mobile route,
        /// while update PUTs to {id} under it. CompetionProductDto is both the request and the
        /// response type, so the server's saved copy, including any id it assigns, comes back in
        /// the same shape. CreateSubsidiaryCompetionProductAsync mirrors this under the subsidiary
        /// route.
        /// </summary>
        [Post("/mobile/api/basedata/competitivematerial/mobile")]
        Task<ApiResponse<CompetionProductDto>> CreateCompetionProductAsync(CompetionProductDto createDto);

        /// <summary>
        /// 查询客户拜访计划
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/mobilevisit/_mobile/_search/signin")]
        Task<ApiResponse<List<VisitActive.ClientCustomerVisitActiveSummaryDto>>> QueryCustomerVisitActivesAsync(
            [Body] ClientCustomerVisitActiveQueryCondition condition,
            [Query] QueryPageParams pageParams,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询系统
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/chainsystems/lookup")]
        Task<ApiResponse<List<ChainStoreDto>>> QueryChainStoreListAsync(
           [Body]ChainStoreQueryCondition condition,
           [Query]QueryPageParams pageParams,
           CancellationToken cancellationToken
            );

        /// <summary>
        /// 批发市场
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/wholesalemarket/_search")]
        Task<ApiResponse<PagedResultDto<WholesaleMarketDto>>> QueryWholesaleListAsync(
            [Body]WholesaleMarketQueryCondition condition,
            [Query]QueryPageParams pageParams,
            CancellationToken cancellationToken
            );

        /// <summary>
        /// 业务范围列表
        /// </summary>
        /// <param name="custId"></param>
        /// <param name="type">0->全量业务范围 1->卖场 2->商超 3->渠道 4->批发市场 5->公司个性化 6->公司</param>
        /// <returns></returns>
        [Post("/mobile/api/sale/sedos/mobile/search/tradeitemlist")]
        Task<ApiResponse<CustomerBusinessItemCollectionDto>> QueryBusinessItemListAsync(
            [Query]long custId,
            [Query]int? type);

        /// <summary>
        /// 批量查询高贴客户业务范围
        /// </summary>
        /// <param name="custIds"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        [Post("/mobile/api/sale/sedos/search/tradeitemlist")]
        Task<ApiResponse<CustomerBusinessItemCollectionDto>> QueryCpCustomerBusinessItemListAsync(
            [Query(CollectionFormat.Multi)]long[] custIds,
            [Query]int? type);

        /// <summary>
        /// 公海列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/customerpools/_mobile/search")]
        Task<ApiResponse<PagedResultDto<HighSeasCustomerItemDto>>> QueryHighSeasListAsync(
            [Body] HighSeasCustomerListQueryCondition condition,
            [Query] QueryPageParams pageParams,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询拜访记录
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/custpoolvisit/_mobile/_search/signin")]
        Task<ApiResponse<List<VisitActive.MobileVisitSignInRetDto>>> GetCustPoolVisitAsync(
            [Body] VisitActive.MobileVisitSignInQueryCondition condition,
            [Query] QueryPageParams pageParams,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Uses the same MobileVisitSignInQueryCondition as GetCustPoolVisitAsync but a different
        /// route. It returns a PagedResultDto of CKAVisitOrActionResultDto rather than a plain List
        /// of sign-in rows. Callers pick the method by whether they need paged visit or action
        /// records or sign-in summaries.
        /// </summary>
        [Post("/mobile/api/basedata/custpoolvisit/visit/_search")]
        Task<ApiResponse<PagedResultDto<CKAVisitOrActionResultDto>>> GetPagedCustPoolVisitAsync(
            [Body] VisitActive.MobileVisitSignInQueryCondition condition,
            [Query] QueryPageParams pageParams,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 创建拜访记录
        /// </summary>
        /// <param name="visitActive"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/custpoolvisit/visit")]
        Task<ApiResponse<object>> CreateHighSeasVisitActiveAsync(
            [Body] HighSeasVisitActiveParam visitActive);
        /// <summary>
        /// 编辑拜访记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [Put("/mobile/api/basedata/custpoolvisit/visit/{id}")]
        Task<ApiResponse<object>> UpdateHighSeasVisitActiveAsync(
            long id,
            [Body]HighSeasVisitActiveParam visitActive
            );


        /// <summary>
        /// 拜访/活动详情
        /// </summary>
        /// <param name="id"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/custpoolvisit/visitcust/{id}/{type}")]
        Task<ApiResponse<CKAVisitOrActionResultDto>> GetHighSeasVisitActiveDetailAsync(
            long id,
            int type);

        /// <summary>
        /// 公海详情统计
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [Get("/mobile/api/sale/sedos/custpool/{id}")]
        Task<ApiResponse<HighSeasDetailStatisticsDto>> GetHighSeasDetailStatisticsAsync(long id);

        /// <summary>
        /// 公海客户详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/customerpools/{id}")]
        Task<ApiResponse<HighSeasCustomerDto>> GetHighSeasCustomerDetailAsync(long id);

        /// <summary>
        /// 公海转客户
        /// </summary>
        /// <param name="poolId"></param>
        /// <param name="custId"></param>
        /// <returns></returns>
        [Put("/mobile/api/basedata/customerpoolcustrels/relate/{poolId}/{custId}")]
        Task<ApiResponse<object>> RelateHighSeasToCustomerAsync(
            long poolId,
            long custId,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取业务范围
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/customers/_mobile/businesslinerels")]
        Task<ApiResponse<List<BusinessLineLookUpDto>>> GetAllBusinessLinesAsync(
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 常规客户 - 创建子客户
        /// </summary>
        /// <param name="customer"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/subsidiarycustomers/_mobile/create")]
        Task<ApiResponse<object>> CreateSubsidiaryCustomerAsync(
            [Body] SubsidiaryCustomerDto customer,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 常规客户 - 获取子客户详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/subsidiarycustomers/{id}")]
        Task<ApiResponse<SubsidiaryCustomerDto>> GetSubsidiaryCustomerAsync(
            long id,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Hits the same GET route as GetSubsidiaryCustomerAsync but deserializes the reply into
        /// FbStdCustDto. The two methods read the same server response through different models,
        /// and any field missing from a model is simply left unset.
        /// </summary>
        [Get("/mobile/api/basedata/subsidiarycustomers/{id}")]
        Task<ApiResponse<FbStdCustDto>> GetFbStdCustomerAsync(long id,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 常规客户 - 获取指定客户的分销商列表
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/subsidiarycustomercustrels/distributors/{id}")]
        Task<ApiResponse<List<SubsidiayCustDistributorInfo>>> GetSubsidiaryManagerDistributorsAsync(
            long id,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 常规客户 - 更新子客户
        /// </summary>
        /// <param name="id"></param>
        /// <param name="customer"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Put("/mobile/api/basedata/subsidiarycustomers/{id}")]
        Task<ApiResponse<object>> UpdateSubsidiaryCustomerAsync(
            long id,
            [Body] SubsidiaryCustomerDto customer,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// The nullable busLineId and isWholesale are written into the query template by name.
        /// Renaming either parameter breaks the binding. Both values are nullable, so callers can
        /// leave either one unset.
        /// </summary>
        [Get("/mobile/api/basedata/subsidiarycustomers/_mobile/businesslinerels?busLineId={busLineId}&isWholesale={isWholesale}")]
        Task<ApiResponse<List<BusinessLineLookUpDto>>> GetSubsidiaryCustomerBusinessLineTreesAsync(
            long? busLineId,
            bool? isWholesale,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 常规客户 - 客户列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageParams"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/subsidiaryvisit/_mobile/_search/signin")]
        Task<ApiResponse<List<VisitActive.SubsidiaryCustomerVisitActiveSummaryDto>>> QuerySubsidiaryCustomeVisitSummaryListAsync(
            [Body] SubsidiaryCustomerVisitSummaryQueryCondition condition,
            [Query] QueryPageParams pageParams);

        /// <summary>
        /// 常规客户 - 终端拜访 - 解除分销商合作关系
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/subsidiarycustomercustrels/cancel")]
        Task<ApiResponse<bool>> DeleteSubsidiaryManagerDistributorAsync([Body] SubsidiaryDeleteDistributorParam condition);

        /// <summary>
        /// 常规客户 - 终端拜访 - 终端拜访记录
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageParams"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/subsidiaryvisit/visit/_search")]
        Task<ApiResponse<PagedResultDto<SubsidiaryCustomerVisitOrActiveResultDto>>> QuerySubsidiryCustomerVisitActiveDetailAsync(
            [Body] SubsidiaryCustomerVisitActiveQueryCondition condition,
            [Query] QueryPageParams pageParams,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 常规客户 - 终端拜访 - 分销商列表
        /// </summary>
        /// <param name="subsidiaryCustomerId"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/subsidiarycustomercustrels/subsidiarycust/{id}")]
        Task<ApiResponse<List<SubsidiaryCustomerDistributorResultDto>>> GetCustomerDistributorListWithIdAsync([AliasAs("id")] long subsidiaryCustomerId, CancellationToken cancellationToken = default);

        /// <summary>
        /// 常规客户 - 终端拜访 - 创建终端拜访
        /// </summary>
        /// <param name="visitActive"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/subsidiaryvisit/visit")]
        Task<ApiResponse<object>> CreateSubsidiaryCustomerVisitActiveAsync(
            [Body] SubsidiaryCustomerVisitActiveParam visitActive);
        /// <summary>
        /// 常规客户 - 终端拜访 - 更新终端拜访
        /// </summary>
        /// <param name="id"></param>
        /// <param name="visitActive"></param>
        /// <returns></returns>
        [Put("/mobile/api/basedata/subsidiaryvisit/visit/{id}")]
        Task<ApiResponse<object>> UpdateSubsidiaryCustomerVisitActiveAsync(
            long id,
            [Body] SubsidiaryCustomerVisitActiveParam visitActive);

        /// <summary>
        /// 获取子客户竞品列表
        /// </summary>
        /// <param name="input"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/subsidiary/competitivematerial/_search")]
        Task<ApiResponse<PagedResultDto<CompetionListItemDto>>> QuerySubsidiaryCompetionPrdouctListAsync(
            [Body] CompetionItemListQueryCondition input,
            [Query] QueryPageParams pageParams,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 更新子客户竞品产品
        /// </summary>
        /// <returns></returns>
        [Put("/mobile/api/basedata/subsidiary/competitivematerial/mobile/{id}")]
        Task<ApiResponse<CompetionProductDto>> UpdateSubsidiaryCompetionProductAsync(long id, CompetionProductDto updateDto);

        /// <summary>
        /// Subsidiary-side twin of CreateCompetionProductAsync. The DTO is sent as the implicit
        /// POST body, and the saved product returns as the same CompetionProductDto. Updates go
        /// through UpdateSubsidiaryCompetionProductAsync with a PUT to {id} under this route.
        /// </summary>
        [Post("/mobile/api/basedata/subsidiary/competitivematerial/mobile")]
        Task<ApiResponse<CompetionProductDto>> CreateSubsidiaryCompetionProductAsync(CompetionProductDto createDto);

        /// <summary>
        /// Paged subsidiary-customer list. QuerySubsidiaryCustomerCountAsync posts the same
        /// condition type to the searchcount route. The same condition object can therefore feed
        /// both the list and a count without paging, for example to show a total before any page
        /// loads.
        /// </summary>
        [Post("/mobile/api/basedata/subsidiarycustomers/_mobile/search")]
        Task<ApiResponse<PagedResultDto<SubsidiaryCustomerItemDto>>> QuerySubsidiaryCustomerListAsync(
            [Body] SubsidiaryCustomerQueryCondition condition,
            [Query] QueryPageParams pageParams,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Returns only the number of matches for the condition, with no page parameters. It pairs
        /// with QuerySubsidiaryCustomerListAsync, and passing the same condition instance keeps the
        /// count and the list in step.
        /// </summary>
        [Post("/mobile/api/basedata/subsidiarycustomers/_mobile/searchcount")]
        Task<ApiResponse<int>> QuerySubsidiaryCustomerCountAsync(
            [Body] SubsidiaryCustomerQueryCondition condition,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 子客户 - 添加分销商
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        [Put("/mobile/api/basedata/subsidiarycustomers/_mobile/distribution")]
        Task<ApiResponse<object>> AddSubsidiaryDistributorAsync(
            [Body] AddSusidiaryDistributorParam param);

        /// <summary>
        /// A GET whose only input is custId, sent as a query parameter through [Query]. The route
        /// sits under the sale service path rather than basedata. The result is a single statistics
        /// DTO, and no cancellation token is accepted.
        /// </summary>
        [Get("/mobile/api/sale/sedos/subsidiary/mobile/sedostatic")]
        Task<ApiResponse<SubsidiaryCustomerStatisticsDto>> GetSubsidiaryCustomerStatisticsAsync([Query] long custId);

        /// <summary>
        /// 清除子客户拜访评论
        /// </summary>
        /// <param name="subsidiaryCustomerId"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/subsidiaryvisitreply/readcust/{id}")]
        Task<ApiResponse<object>> ClearSubsidiaryVisitUnreadCommentAsync([AliasAs("id")] long subsidiaryCustomerId);

        /// <summary>
        /// 通过客户创建子客户
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/customers/quickcreate")]
        Task<ApiResponse<long>> QuickSubsidiaryCustomerFromCustomerAsync([Body] QuickCreateSubsidiaryCustomerParam param);

        /// <summary>
        /// 创建评论信息
        /// </summary>
        /// <param name="reply"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/subsidiaryvisitreply")]
        Task<ApiResponse<VisitOrActiveReply>> CreateSubsidairyVisitReply([Body] ReplyDto reply);

        /// <summary>
        /// 常规客户 - 终端拜访 - 详情
        /// </summary>
        /// <param name="id"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/subsidiaryvisit/visitcust/{id}/{type}")]
        Task<ApiResponse<CKAVisitOrActionResultDto>> GetSubsidiaryVisitActiveDetailAsync(
            long id,
            int type);

        /// <summary>
        /// Paged list from the customer-statistic target-customer route. The condition is the body,
        /// and paging is flattened from QueryPageParams into the query string.
        /// QueryAchievedAlreadyVisitListAsync below queries the visited subset under the same route
        /// prefix, with its own condition and item types.
        /// </summary>
        [Post("/mobile/api/basedata/customerstatistic/targetcust/_search")]
        Task<ApiResponse<PagedResultDto<CustomerAchievedItemDto>>> QueryCustomerAchievedListAsync(
            [Body] CustomerAchievedQueryCondition condition,
            [Query] QueryPageParams pageParams,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Lists customers already visited under the target-customer statistics route. The result
        /// is a paged AlreadyVisitCustomerItemDto list, with the condition in the body and paging
        /// in the query.
        /// </summary>
        [Post("/mobile/api/basedata/customerstatistic/targetcust/visitcust/_search")]
        Task<ApiResponse<PagedResultDto<AlreadyVisitCustomerItemDto>>> QueryAchievedAlreadyVisitListAsync(
            [Body] AlreadyVisitCustomerQueryCondition condition,
            [Query] QueryPageParams pageParams,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Customer lookup with only a body condition. It takes no paging and no cancellation
        /// token, so the server decides how many DalviTorCustomerAbstractDto rows come back in a
        /// single unpaged List.
        /// </summary>
        [Post("/mobile/api/basedata/customers/lookup")]
        Task<ApiResponse<List<DalviTorCustomerAbstractDto>>> QueryDalviTorCustomerAbstractListAsync(
            [Body] DalviTorCustomerAbstractQueryCondition condition);

        /// <summary>
        /// 列表
        /// </summary>
        /// <returns></returns>
        [Post("/mobile/api/basedata/ncustomers/_mobile/search")]
        Task<ApiResponse<PagedResultDto<CustomerQueryRetDto>>> QueryDalviTorTerminalListAsync(
            [Body] CustomerQueryCondition condition,
            QueryPageParams queryPageParams,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// N渠道 - 终端详情
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/ncustomers/_mobile/{id}")]
        Task<ApiResponse<CustomerDetailDto>> QueryDalviTorTerminalDetailAsync(
            long id,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// N渠道 - 创建终端拜访
        /// </summary>
        /// <param name="createDto"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/ncustomermobilevisit/visit")]
        Task<ApiResponse<object>> CreateDalviTorTerminalVisitAsync(
            CKACustomerVisitParam createDto,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// This is the N-channel counterpart of CreateClientActiveAsync. It shares its route with
        /// CreateDalviTorTerminalVisitAsync, and the body type decides whether a visit or an active is
        /// created.
        /// </summary>
        [Post("/mobile/api/basedata/ncustomermobilevisit/visit")]
        Task<ApiResponse<object>> CreateDalviTorTerminalActiveAsync(
            CKACustomerActiveParam createDto,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Detail fetch on the ncustomermobilevisit route, with id and type bound into the path as
        /// in the other visitcust details. Unlike GetCKAVisitOrActionDetailAsync, it sends no
        /// signinKey query value.
        /// </summary>
        [Get("/mobile/api/basedata/ncustomermobilevisit/visitcust/{id}/{type}")]
        Task<ApiResponse<CKAVisitOrActionResultDto>> GetDalviTorTerminalVisitOrActionDetailAsync(
            long id,
            int type,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Refit binds the id into {id} by name. The body is a visit parameter, and the same route
        /// also takes active parameters through UpdateDalviTorTerminalActiveAsync.
        /// </summary>
        [Put("/mobile/api/basedata/ncustomermobilevisit/visit/{id}")]
        Task<ApiResponse<object>> UpdateDalviTorTerminalVisitAsync(
            long id,
            [Body] CKACustomerVisitParam updateDto,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// This shares the PUT route with UpdateDalviTorTerminalVisitAsync. The placeholder is
        /// {activeId}, so renaming the parameter breaks the URL binding.
        /// </summary>
        [Put("/mobile/api/basedata/ncustomermobilevisit/visit/{activeId}")]
        Task<ApiResponse<object>> UpdateDalviTorTerminalActiveAsync(
            long activeId,
            [Body] CKACustomerActiveParam updateDto,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Paged visit/action search on the ncustomermobilevisit route. It reuses
        /// CKAVisitOrActiveQueryCondition and CKAVisitOrActionResultDto from
        /// QueryCKAVisitOrActionListAsync, so one condition builder and row model serve both the
        /// regular and ncustomer lists.
        /// </summary>
        [Post("/mobile/api/basedata/ncustomermobilevisit/visit/_search")]
        Task<ApiResponse<PagedResultDto<CKAVisitOrActionResultDto>>> QueryDalviTorTerminalVisitOrActionListAsync(
            [Body] CKAVisitOrActiveQueryCondition input,
            [Query] QueryPageParams pageParams,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// N渠道 - 终端 - 获取终端签到列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/ncustomermobilevisit/_mobile/_search/signin")]
        Task<ApiResponse<List<VisitActive.ClientCustomerVisitActiveSummaryDto>>> QueryDalviTorTerminalVisitActivesAsync(
            [Body] ClientCustomerVisitActiveQueryCondition condition,
            [Query] QueryPageParams pageParams,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// N渠道 - 选择终端列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/ncustomers/lookup")]
        Task<ApiResponse<List<DalviTorTerminalInfoDto>>> QueryDalviTorTerminalInfoListAsync(
            [Body] DalviTorTerminalQueryCondition condition,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// N渠道 - 创建终端
        /// </summary>
        /// <param name="createDto"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/ncustomers/_mobile/create")]
        Task<ApiResponse<CreateCustomerResultDto>> CreateDalviTorTerminalAsync(
            [Body] CustomerDetailDto createDto,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// N渠道 - 终端修改
        /// </summary>
        /// <param name="updateDto"></param>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Put("/mobile/api/basedata/ncustomers/{id}")]
        Task<ApiResponse<object>> UpdateDalviTorTerminalAsync(
            [Body] CustomerDetailDto updateDto,
            long id,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 标准客户列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/standardcustomer/list")]
        Task<ApiResponse<PagedResultDto<StandardCustomerLookupDto>>> LookupStandardCustomerAsync([Body] StandardCustomerQueryDto condition, [Query] QueryPageParams param = default);

        /// <summary>
        /// 编辑标准客户
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/standardcustomer/updatemobilestdcust")]
        Task<ApiResponse<bool>> UpdateStandardCustomerAsync([Body] UpdateMobileStdCustDto dto);

        /// <summary>
        /// 专属客户详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/customers/cp/{id}")]
        Task<ApiResponse<CustomerCpDto>> GetCpCustomerAsync(long id, bool isReview = false);

        /// <summary>
        /// 标准客户详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/standardcustomer/{id}")]
        Task<ApiResponse<StandardCustomerDetailDto>> GetStandardCustomerAsync(long id);

        /// <summary>
        /// 新增专属客户
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/customers/cp/create")]
        Task<ApiResponse<CreateCustomerResultDto>> CreateAsync([Body] CustomerCpCreateDto dto);

        /// <summary>
        /// 更新专属客户
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/customers/cp/update")]
        Task<ApiResponse<CreateCustomerResultDto>> UpdateAsync([Body] CustomerCpUpdateDto dto);

        /// <summary>
        /// 专属客户职场列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/customers/cp/search")]
        Task<ApiResponse<PagedResultDto<ListItemDto>>> QueryCpCustomerListAsync([Body] ListQueryCondition condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取客户基本信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/customers/{id}/baseinfo")]
        Task<ApiResponse<CustomerForSelectDto>> GetCustomerBaseInfoAsync(long id);

        /// <summary>
        /// Returns every CustomerStdExtDto for the standard customer id bound into the path. The
        /// list is unpaged, and the call takes no cancellation token.
        /// </summary>
        [Get("/mobile/api/basedata/customers/customerstdextlist/{stdCustId}")]
        Task<ApiResponse<List<CustomerStdExtDto>>> GetCustomerStdExtListAsync(long stdCustId);

        #region Post HttpContent

        /// <summary>
        /// 创建终端-直销
        /// </summary>
        /// <param name="createDto"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/customers/_mobile/create")]
        Task<ApiResponse<CreateCustomerResultDto>> CreateCustomer(
            [Body] HttpContent createDto,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="updateDto"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        [Put("/mobile/api/basedata/customers/{id}")]
        Task<ApiResponse<object>> EditCustomer(
            [Body] HttpContent updateDto,
            long id,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Same route as CreateAsync, but the body is HttpContent the caller has built, which Refit
        /// passes through without serializing a DTO. The result is still deserialized as
        /// CreateCustomerResultDto. Note that this create goes to the cp/create path with POST, not
        /// PUT.
        /// </summary>
        [Post("/mobile/api/basedata/customers/cp/create")]
        Task<ApiResponse<CreateCustomerResultDto>> CreateCpAsync(
            [Body] HttpContent dto,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// HttpContent counterpart of UpdateAsync on the cp/update route. The update is sent as a
        /// POST, and the reply is read as CreateCustomerResultDto just as for creation, so callers
        /// can share result handling between the create and update paths.
        /// </summary>
        [Post("/mobile/api/basedata/customers/cp/update")]
        Task<ApiResponse<CreateCustomerResultDto>> UpdateCpAsync(
            [Body] HttpContent dto,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 编辑标准
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/standardcustomer/updatemobilestdcust")]
        Task<ApiResponse<bool>> UpdateStandardCustomerAsync([Body] HttpContent dto, CancellationToken cancellationToken = default);

        #endregion Post HttpContent

        /// <summary>
        /// 查询客户应收列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sale/account/customercredits/_mobile/_search")]
        Task<ApiResponse<PagedResultDto<QueryReceivableDto>>> QueryReceivableListAsync(
            [Body] QueryReceivableCondition condition,
            [Query] QueryPageParams pageParams,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询客户应收统计
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sale/account/customercredits/_mobile/_summary")]
        Task<ApiResponse<ReceivableSummaryDto>> QueryReceivableSummaryAsync(
            [Body] QueryReceivableCondition condition,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 按Id查找客户
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/mobile/DataTransfer/customerlist/getbyids")]
        Task<ApiResponse<DownloadCustomerItemDto>> QueryCustomersByIdAsync([Body] List<long> condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 1.1 审核终端列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/customers/shop/search")]
        Task<ApiResponse<PagedResultDto<CustomerReviewDto>>> QueryCustomerReviewListAsync(
            [Body] CustomerReviewQueryCondition condition,
            [Query] QueryPageParams pageParams,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 作废终端
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/customers/shop/delete/{id}")]
        Task<ApiResponse<bool>> InvalidCustomerReviewAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// 审核终端
        /// </summary>
        /// <param name="param"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/customers/shop/review")]
        Task<ApiResponse<bool>> ReviewRelateCustomerAsync([Body] RelateCustomerParam param, CancellationToken cancellationToken = default);

        /// <summary>
        /// 可关联终端列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/customers/shop/search")]
        Task<ApiResponse<PagedResultDto<CustomerReviewDto>>> QueryReviewRelateCustomerListAsync(
            [Body] RelateCustomerQueryCondition condition,
            [Query] QueryPageParams pageParams,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询缺失管控客户列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sfa/amapcustomer/search")]
        Task<ApiResponse<PagedResultDto<MisControlCustomerDto>>> QueryMissingControlCustomerListAsync(
            [Body] MisControlCustomerQueryDto condition,
            [Query] QueryPageParams pageParams,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询缺失管控客户数量
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sfa/amapcustomer/search/count")]
        Task<ApiResponse<int>> QueryMissingControlCustomerCountAsync([Body] MisControlCustomerQueryDto condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 缺失管控客户详情
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sfa/amapcustomer/search")]
        Task<ApiResponse<PagedResultDto<MisControlCustomerDto>>> QueryMissingControlCustomerInfoAsync([Body] MisControlCustomerInfoQueryCondition condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// Fetches one MisControlCustomerDto by the id in the path. The list and info searches
        /// instead both post to the amapcustomer/search route, the info variant without page
        /// parameters. A caller holding an id can use this GET rather than a one-item search.
        /// </summary>
        [Get("/mobile/api/sfa/amapcustomer/{id}")]
        Task<ApiResponse<MisControlCustomerDto>> GetMissingControlCustomerAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// 提交核查结果
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sfa/amapcustomer/check")]
        Task<ApiResponse<object>> SubmitMisControlCustomerCheckingAsync([Body] SubmitMisControlCustomerCheckDto dto, CancellationToken cancellationToken = default);

        /// <summary>
        /// 关联客户信息
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        [Post("/mobile/api/sfa/amapcustomer/relation")]
        Task<ApiResponse<object>> SubmitRelateMisControlCustAsync([Body] MisControlRelateReqDto dto, CancellationToken cancellationToken = default);

        /// <summary>
        /// 更新客户关联地图信息
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/customers/amapautocreate/updatestd")]
        Task<ApiResponse<object>> UpdateCustomerRelateMapAsync([Body] UpdateCustomerRelateReqDto dto, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取当前标准客户的编码
        /// </summary>
        /// <param name="custId"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/customers/standardmarket/rate")]
        Task<ApiResponse<CustomerSKuInfo>> GetCustomerSKuInfo([Query] long custId, CancellationToken cancellationToken = default);

        /// <summary>
        /// 判断管控客户是否存在
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [Get("/mobile/api/sfa/amapcustomer/exist/{id}")]
        Task<ApiResponse<bool>> ExistMisControlCustomerAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// 缺失管控客户清洗
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [Post("/mobile/api/sfa/amapcustomer/clean/{id}")]
        Task<ApiResponse<bool>> CleanMisControlCustomerAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// 标准客户 -> 客户 End-发起领取标准客户审核
        /// </summary>
        /// <param name="id"></param>
        /// <param name="dto"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/standardcustomer/{id}/linkamap")]
        Task<ApiResponse<bool>> LinkAmapAsync(long id, [Body] AmapPoiAssociateDto dto, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询下载客户总数
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/mobile/DataTransfer/customercount")]
        Task<ApiResponse<long>> QueryDownloadCustomerTotalCountAsync([Body] DataTransferQueryDto dto, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询关联过指定高德id的标准客户
        /// </summary>
        /// <param name="amapId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/standardcustomer/amap/{amapId}")]
        Task<ApiResponse<List<StandardCustomerDto>>> GetStandardCustomerByAmapIdAsync(string amapId, CancellationToken cancellationToken = default);

        /// <summary>
        /// 客户管控 - 查询客户的归属
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sfa/amapcustomer/branchrel")]
        Task<ApiResponse<AmapBranchRelDto>> GetAmapBranchRelationAsync([Body] object condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 检查客户完整性
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/customers/{id}/completion/check")]
        Task<ApiResponse<CustomerCompletionCheckResultDto>> CheckCustomerCompletionAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// 福贴客户 - 品牌选择列表
        /// </summary>
        /// <param name="brand"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sfa/CompassCustomerPoolBrand/lookup")]
        Task<ApiResponse<List<BrandResDto>>> QueryFbBrandsAsync([Body] BrandQueryDto brand, CancellationToken cancellationToken = default);

        /// <summary>
        /// 福报客户关联amap poi
        /// </summary>
        /// <param name="body"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/subsidiarycustomers/poirel/create")]
        Task<ApiResponse<object>> RelateFbToAmapPoiAsync([Body] FbRelateAMapReqDto body, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询事业部列表
        /// </summary>
        /// <param name="body"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/subsidiarycustomers/busoffice/lookup")]
        Task<ApiResponse<List<IdNameDto>>> QueryBusOfficeListAsync(
            [Body] BusOfficeRequestDto body,
            [Query] QueryPageParams pageParams,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 福贴客户 - 批发市场列表
        /// </summary>
        /// <param name="body"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/wholesalemarket/lookup")]
        Task<ApiResponse<List<IdNameDto>>> QueryWholesaleMarketListAsync(
            [Body] WholesaleMarketReqDto body,
            [Query] QueryPageParams pageParams,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 提交客户核查记录
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/customers/verify/submit")]
        Task<ApiResponse<object>> SubmitVerifyRecordAsync(CustomerAmapVerifyRecordCreateDto dto, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取当前客户的认领状态
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/customers/{id}/amappoi/status/check")]
        Task<ApiResponse<AMapStatusDto>> AmapStatusAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取标准客户标签信息
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/customers/standardcustomerlabel/list")]
        Task<ApiResponse<Dictionary<long, List<StandardCustomerLabelDto>>>> GetStandardCustomerLabelAsync([Body] List<long> ids, CancellationToken cancellationToken = default);

        /// <summary>
        /// 设置标准客户标签
        /// </summary>
        /// <param name="custId"></param>
        /// <param name="data"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/customers/standardcustomerlabel/update")]
        Task<ApiResponse<bool>> SetStandardCustomerLabelAsync(long custId, [Body] StandardCustomerLabelUpdateDto data, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询自定义属性
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/customers/{id}/definedattribute?applyTo=1")] // applayTo 1-称呼;2-陈列设备属性;3-启动设备属性
        Task<ApiResponse<List<CustomerAttributeRetDto>>> QueryCustomerAttributeAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// 客户销量摘要信息
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sfa/rennorix/roi/summary")]
        Task<ApiResponse<CustomerRoiSummaryDto>> GetCustomerRoiSummaryAsync([Body] CustomerRoiQueryDto condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 客户销量详情
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sfa/rennorix/roi/summary/detail")]
        Task<ApiResponse<List<CustomerRoiDetailDto>>> GetCustomerRoiDetailAsync([Body] CustomerRoiQueryDto condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 多客户销量
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sfa/rennorix/roi/summaries")]
        Task<ApiResponse<List<CustomerRoiSummaryDto>>> GetCustomerRoiAsync([Body] CustomerRoiQueryDto condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 综合渠道判断客户是否已开通销量激活
        /// </summary>
        /// <param name="stdCustId">标准客户ID</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/standardcustomer/iscomprehensive/{stdCustId}")]
        Task<ApiResponse<bool>> IsComprehensiveFromStandardCustomerAsync(long stdCustId, CancellationToken cancellationToken = default);

        /// <summary>
        /// 客户销量激活是否有值
        /// </summary>
        /// <param name="stdCustId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Get("/mobile/api/sfa/cpmsmovingsell/existrecord/{stdCustId}")]
        Task<ApiResponse<bool>> IsSalesActivationHasValueAsync(long stdCustId, CancellationToken cancellationToken = default);
    }
}
