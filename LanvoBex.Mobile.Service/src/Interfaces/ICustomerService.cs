/*
 * Declares the asynchronous contract for customer data in the mobile service layer. It covers
 * searching and paging several kinds of customer lists, reading, creating and editing customer
 * records, and recording visits and activities with replies. It also covers competitor products,
 * receivables, subsidiary customers with their distributors, and standard-customer labels. It
 * holds signatures only, so it shares no state and fixes no call order, but every default value,
 * result shape and cancellation option below binds each implementer. Paging comes as separate size
 * and number integers, as a QueryPageParams object, or not at all, and results come as a Tuple, a
 * plain List or a PagedResultDto.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using LanvoBex.Mobile.Data.Models.Customer.DalviTorTerminal;
using LanvoBex.Mobile.Data.Models.Customer.Receivable;
using LanvoBex.Mobile.Data.Models.Customer.Review;
using LanvoBex.Mobile.Data.Models.Customer.Visit;
using LanvoBex.Mobile.Data.Models.GoalAchieved;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Data.Models.VisitActive;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Customer.Common;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using LanvoBex.Mobile.Data.Request.Customer.Fb;
using LanvoBex.Mobile.Data.Request.Customer.DalviTorTerminal;
using LanvoBex.Mobile.Data.Request.Customer.Review;
using LanvoBex.Mobile.Data.Request.Customer.Subsidiary;
using LanvoBex.Mobile.Data.Request.GoalAchieved;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.VisitActive;
using LanvoBex.Mobile.Data.Shared;
using Refit;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.Common;
using LanvoBex.Mobile.Data.Models.Customer.Common;

namespace LanvoBex.Mobile.Service.Interfaces
{
    /// <summary>
    /// None of the members has a default body, so adding a member here stops every existing
    /// implementer from compiling until it supplies that member too.
    /// </summary>
    public interface ICustomerService
    {
        /// <summary>
        /// The result is a Tuple read positionally as Item1 (a long) and Item2 (the list), since
        /// Tuple has no named elements. A call that passes only the condition runs as pagesize 10,
        /// pagenum 1, sort "".
        /// </summary>
        Task<Tuple<long, List<CustomerQueryRetDto>>> SearchAsync (CustomerQueryCondition request, int pagesize = 10,
                                                                  int pagenum = 1, string sort = "", CancellationToken cancellationToken = default);

        /// <summary>
        /// Same result shape and defaults as SearchAsync, but the parameters are spelled pageSize
        /// and pageNum, so named-argument callers must match this member's casing or the call will
        /// not compile.
        /// </summary>
        Task<Tuple<long, List<CustomerQueryRetDto>>> FbCustomerSearchAsync (CustomerQueryCondition condition, int pageSize = 10, int pageNum = 1, string sort = "", CancellationToken cancellationToken = default);

        /// <summary>
        /// Unlike the two searches above, this one takes no paging or sort arguments and returns a
        /// bare list with no accompanying count.
        /// </summary>
        Task<List<CustomerQueryRetDto>> CpCustomerSearchAsync (CpCustomerQueryCondition request, CancellationToken cancellationToken = default);

        /// <summary>
        /// Neither this lookup nor GetCustomerTypesAsync accepts a CancellationToken, so a caller
        /// cannot cancel them through this interface.
        /// </summary>
        Task<List<CustomerChannelTypeLookUpDto>> GetCustomerChannelTypesAsync (CustomerChannelTypeQueryCondition request, int pagesize = 10,
                                                                               int pagenum = 1, string sort = "");

        Task<List<CustomerTypeLookUpDto>> GetCustomerTypesAsync (CustomerTypeQueryCondition request, int pagesize = 10, int pagenum = 1,
                                                                 string sort = "");

        /// <summary>
        /// These three filter lookups share the business-line id and a showCount flag defaulting to
        /// false, but their dictionaries differ in value type: CustomerLabelState here, int and
        /// string in the next two.
        /// </summary>
        Task<Dictionary<string, CustomerLabelState>> GetCustomerStatus (long bussLineId, bool showCount = false);

        Task<Dictionary<string, int>> GetCustomerNextVisitFilters (long bussLineId, bool showCount = false);

        Task<Dictionary<string, string>> GetCustomerTagFilters (long bussLineId, bool showCount = false);

        /// <summary>
        /// Paged counterpart of GetAllBusinessLinesAsync further down, which takes no condition and
        /// no paging.
        /// </summary>
        Task<List<BusinessLineLookUpDto>> GetBusinessLinesAsync (BusinessLineQueryCondition request, int pagesize = 10, int pagenum = 1,
                                                                 string sort = "");

        /// <summary>
        /// Only the page number is a parameter, starting at 1 by default; the page size is left
        /// entirely to the implementer.
        /// </summary>
        Task<List<SalesmanDto>> RequestSalesman (string searchText, long accountHeaderId, int pageNo = 1);

        /// <summary>
        /// isReview defaults to false; the same optional flag appears on EditCustomer,
        /// GetCpCustomerAsync and UpdateAsync.
        /// </summary>
        Task<CustomerDetailDto> RequestCustomerDetail(long customerId, bool isReview = false, CancellationToken cancellationToken = default);

        Task<CreateCustomerResultDto> CreateCustomer (CustomerDetailDto createDto);

        /// <summary>
        /// The DTO comes before the id here, whereas most update members in this interface put the
        /// id first.
        /// </summary>
        Task<CreateCustomerResultDto> EditCustomer (CustomerDetailDto updateDto, long id, bool isReview = false);

        Task<List<RegionDto>> GetRegionDetail ();

        Task<List<PriceSetDto>> GetPriceSetAsync (long distributorId);

        Task<CustomerCompBranchListDto> GetCompBranchListAsync ();

        /// <summary>
        /// Like the other write members declared as Task&lt;object&gt;, the result is untyped, so
        /// callers must cast it or ignore it.
        /// </summary>
        Task<object> ClearUnreadAsync (long customerId);

        Task<object> CreateCKAVisitAsync (CKACustomerVisitParam createDto);

        Task<object> CreateClientActiveAsync (CKACustomerActiveParam createDto);

        /// <summary>
        /// signinKey is optional and defaults to null; GetCKAActiveAsync below has no such
        /// parameter.
        /// </summary>
        Task<CKAVisitOrActionResultDto> GetCKAVisitAsync (long customerId, string signinKey = null,
                                                          CancellationToken cancellationToken = default);

        Task<CKAVisitOrActionResultDto> GetCKAActiveAsync (long customerId, CancellationToken cancellationToken = default);

        Task<object> UpdateCKAVisitAsync (long id, CKACustomerVisitParam updateDto);

        Task<object> UpdateClientActiveAsync (long activeId, CKACustomerActiveParam update);

        /// <summary>
        /// Takes paging as a QueryPageParams object rather than separate integers, and returns a
        /// plain list with no total count.
        /// </summary>
        Task<List<CKAVisitOrActionResultDto>> QueryCKAVisitOrActionListAsync (CKAVisitOrActiveQueryCondition queryCondition,
                                                                        QueryPageParams pageParams, CancellationToken cancellationToken = default);

        Task<VisitOrActiveReply> CreateReplyForCKAVisitOrActive (CKAVisitOrActiveReplyInfo replyInfo);

        Task<VisitOrActiveReply> CreateSubsidairyVisitReply (Data.Models.Kv.ReplyDto reply);

        /// <summary>
        /// The token here and in the next three competition queries is a nullable CancellationToken
        /// defaulting to null rather than CancellationToken.None. An implementer must unwrap it,
        /// for example with GetValueOrDefault(), before passing it to APIs that require a
        /// non-nullable token.
        /// </summary>
        Task<List<CompetionFactoryDto>> QueryCompetionFactoriesAsync (CompetionFactoryQueryCondition input, QueryPageParams pageParam, CancellationToken? cancellationToken = default);

        Task<List<CompetionProductLineDto>> QueryCompetionProductLinesAsync (BaseCompetionQueryCondition input, QueryPageParams pageParams,
                                                                     CancellationToken? cancellationToken = default);

        Task<List<CompetionBrandDto>> QueryCompetionBrandAsync (CompetionBrandQueryCondition intput, QueryPageParams pageParams, CancellationToken? cancellationToken = default);

        Task<List<CompetionSpecDto>> QueryCompetionSpecAsync (CompetionSpecQueryCondition input, QueryPageParams pageParams, CancellationToken? cancellationToken = default);

        /// <summary>
        /// Same nullable-token pattern as the queries above, and it shares
        /// BaseCompetionQueryCondition with QueryCompetionProductLinesAsync.
        /// </summary>
        Task<List<CompetionRiceCategoryDto>> QueryCompetionRiceCategoryAsync (BaseCompetionQueryCondition input, QueryPageParams pageParams, CancellationToken? cancellationToken = default);

        /// <summary>
        /// Takes only an id and no token, so the detail fetch cannot be cancelled through this
        /// interface.
        /// </summary>
        Task<CompetionProductDto> QueryCompetionProuctDetailAsync (long id);

        /// <summary>
        /// Uses a non-nullable token and returns a plain List; the subsidiary counterpart,
        /// QuerySubsidiaryCompetionPrdouctListAsync, takes the same condition but returns a
        /// PagedResultDto.
        /// </summary>
        Task<List<CompetionListItemDto>> QueryCompetionPrdouctListAsync (CompetionItemListQueryCondition input, QueryPageParams pageParams, CancellationToken cancellationToken = default);

        /// <summary>
        /// Both update and create take and return CompetionProductDto, so callers receive the
        /// product as the implementer returns it rather than keeping the DTO they sent.
        /// </summary>
        Task<CompetionProductDto> UpdateCompetionProductAsync (long id, CompetionProductDto updateDto);

        Task<CompetionProductDto> CreateCompetionProductAsync (CompetionProductDto createDto);

        /// <summary>
        /// Shares QueryReceivableCondition with QueryReceivableSummaryAsync, which takes no paging
        /// and returns a single summary.
        /// </summary>
        Task<PagedResultDto<QueryReceivableDto>> QueryReceivableListAsync (QueryReceivableCondition condition, QueryPageParams pageParams, CancellationToken cancellationToken = default);

        Task<List<ClientCustomerVisitActiveSummaryDto>> QueryCustomerVisitActivesAsync(ClientCustomerVisitActiveQueryCondition condition,
                                                                                       QueryPageParams pageParams, CancellationToken cancellationToken = default);

        Task<List<ChainStoreDto>> QueryChainStoreListAsync (ChainStoreQueryCondition condition, QueryPageParams pageParams, CancellationToken cancellationToken = default);

        Task<PagedResultDto<HighSeasCustomerItemDto>> QueryHighSeasListAsync (HighSeasCustomerListQueryCondition condition, QueryPageParams pageParams, CancellationToken cancellationToken = default);

        /// <summary>
        /// type is a plain int with no enum to constrain it; GetSubsidiaryVisitActiveDetailAsync
        /// has the same shape.
        /// </summary>
        Task<CKAVisitOrActionResultDto> GetHighSeasVisitActiveDetailAsync (long id, int type);

        Task<List<MobileVisitSignInRetDto>> QueryCustPoolVisitActivesAsync(MobileVisitSignInQueryCondition condition,
                                                                           QueryPageParams pageParams, CancellationToken cancellationToken = default);

        /// <summary>
        /// Shares its condition and paging types with QueryCustPoolVisitActivesAsync but returns a
        /// PagedResultDto of visit results instead of a list of sign-in records.
        /// </summary>
        Task<PagedResultDto<CKAVisitOrActionResultDto>> GetPagedCustPoolVisitAsync(MobileVisitSignInQueryCondition condition,
                                                                                   QueryPageParams pageParams, CancellationToken cancellationToken = default);

        Task<object> CreateHighSeasVisitActiveAsync (HighSeasVisitActiveParam visitActive);

        Task<object> UpdateHighSeasVisitActiveAsync (long id, HighSeasVisitActiveParam visitActive);

        Task<HighSeasDetailStatisticsDto> GetHighSeasDetailStatisticsAsync (long id);

        Task<HighSeasCustomerDto> GetHighSeasCustomerDetailAsync (long id);

        /// <summary>
        /// poolId and custId are both long, so swapping them in a positional call still compiles;
        /// named arguments guard against that.
        /// </summary>
        Task<object> RelateHighSeasToCustomerAsync(long poolId, long custId, CancellationToken cancellationToken = default);

        Task<PagedResultDto<WholesaleMarketDto>> QueryWholesaleListAsync (WholesaleMarketQueryCondition condition,
                                                                          QueryPageParams pageParams, CancellationToken cancellationToken = default);

        /// <summary>
        /// type is optional and null when omitted; the next member takes an array of customer ids
        /// under the same optional type.
        /// </summary>
        Task<CustomerBusinessItemCollectionDto> QueryBusinessItemListAsync(long custId, int? type = null);

        Task<CustomerBusinessItemCollectionDto> QueryCpBusinessItemListAsync(long[] custIds, int? type = null);

        /// <summary>
        /// Reuses CustomerQueryCondition from SearchAsync but takes paging as QueryPageParams and
        /// returns a PagedResultDto.
        /// </summary>
        Task<PagedResultDto<CustomerQueryRetDto>> QueryDalviTorTerminalListAsync(CustomerQueryCondition condition, QueryPageParams queryPageParams,
                                                                              CancellationToken cancellationToken = default);

        /// <summary>
        /// The subsidiary model namespace is not imported above, so its types are written with
        /// qualified names here and in several members below.
        /// </summary>
        Task<object> CreateSubsidiaryCustomerAsync(Data.Models.Customer.Subsidiary.SubsidiaryCustomerDto customer,
                                                   CancellationToken cancellationToken = default);

        Task<Data.Models.Customer.Subsidiary.SubsidiaryCustomerDto> GetSubsidiaryCustomerAsync(long id, CancellationToken cancellationToken = default);

        Task<object> UpdateSubsidiaryCustomerAsync(long id, Data.Models.Customer.Subsidiary.SubsidiaryCustomerDto customer,
                                                   CancellationToken cancellationToken = default);

        /// <summary>
        /// Both filters are nullable and default to null, which leaves each one unset rather than
        /// false or zero.
        /// </summary>
        Task<List<BusinessLineLookUpDto>> GetSubsidiaryCustomerBusinessLineTreesAsync(long? busLineId = null, bool? isWholesale = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Accepts no CancellationToken, unlike the detail query that follows.
        /// </summary>
        Task<List<SubsidiaryCustomerVisitActiveSummaryDto>> QuerySubsidiaryCustomeVisitSummaryListAsync(SubsidiaryCustomerVisitSummaryQueryCondition condition, QueryPageParams pageParams);

        Task<PagedResultDto<SubsidiaryCustomerVisitOrActiveResultDto>> QuerySubsidiryCustomerVisitActiveDetailAsync(SubsidiaryCustomerVisitActiveQueryCondition condition,
                                                                                                                    QueryPageParams pageParams, CancellationToken cancellationToken = default);

        Task<List<LanvoBex.Mobile.Data.Models.Customer.Distributor.SubsidiaryCustomerDistributorResultDto>> GetCustomerDistributorListWithIdAsync(long subsidiaryCustomerId,
                                                                                                                                               CancellationToken cancellationToken = default);

        /// <summary>
        /// The visit-active parameter type comes from Data.Request.Customer.Visit, which is also
        /// not imported, hence the qualified name.
        /// </summary>
        Task<object> CreateSubsidiaryCustomerVisitActiveAsync(Data.Request.Customer.Visit.SubsidiaryCustomerVisitActiveParam visitActive);

        Task<object> UpdateSubsidiaryCustomerVisitActiveAsync(long id, Data.Request.Customer.Visit.SubsidiaryCustomerVisitActiveParam visitActive);

        Task<PagedResultDto<CompetionListItemDto>> QuerySubsidiaryCompetionPrdouctListAsync(CompetionItemListQueryCondition input,
                                                                                            QueryPageParams pageParams, CancellationToken cancellationToken = default);

        Task<CompetionProductDto> UpdateSubsidiaryCompetionProductAsync(long id, CompetionProductDto updateDto);

        Task<CompetionProductDto> CreateSubsidiaryCompetionProductAsync(CompetionProductDto createDto);

        Task<PagedResultDto<SubsidiaryCustomerItemDto>> QuerySubsidiaryCustomerListAsync(SubsidiaryCustomerQueryCondition condition,
                                                                                         QueryPageParams pageParams, CancellationToken cancellationToken = default);

        Task<object> AddSubsidiaryDistributorAsync(AddSusidiaryDistributorParam param);

        Task<Data.Models.Customer.Subsidiary.SubsidiaryCustomerStatisticsDto> GetSubsidiaryCustomerStatisticsAsync(long custId);

        Task<object> ClearSubsidiaryVisitUnreadCommentAsync(long subsidiaryCustomerId);

        /// <summary>
        /// Returns a bare long instead of a DTO, unlike CreateSubsidiaryCustomerAsync, which
        /// returns an untyped object.
        /// </summary>
        Task<long> QuickSubsidiaryCustomerFromCustomerAsync(QuickCreateSubsidiaryCustomerParam param);

        Task<CKAVisitOrActionResultDto> GetSubsidiaryVisitActiveDetailAsync(long id, int type);

        /// <summary>
        /// Both achieved-list queries take QueryPageParams and return PagedResultDto, so each
        /// result carries its own paging wrapper.
        /// </summary>
        Task<PagedResultDto<CustomerAchievedItemDto>> QueryCustomerAchievedListAsync(CustomerAchievedQueryCondition condition,
                                                                                     QueryPageParams pageParams, CancellationToken cancellationToken = default);

        Task<PagedResultDto<AlreadyVisitCustomerItemDto>> QueryAchievedAlreadyVisitListAsync(AlreadyVisitCustomerQueryCondition condition, QueryPageParams pageParams, CancellationToken cancellationToken = default);

        Task<List<BusinessLineLookUpDto>> GetAllBusinessLinesAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// isAllowInvalid defaults to true, the reverse of the false-by-default flags elsewhere in
        /// this interface, so omitting it keeps the inclusive setting.
        /// </summary>
        Task<List<DalviTorCustomerAbstractDto>> QueryDalviTorCustomerAbstractListAsync(bool isAllowInvalid = true);

        Task<CustomerDetailDto> QueryDalviTorTerminalDetailAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// The create and update members for this terminal kind reuse the CKA visit and active
        /// parameter types, so both families share one DTO shape.
        /// </summary>
        Task<object> CreateDalviTorTerminalActiveAsync(CKACustomerActiveParam createDto);

        Task<object> CreateDalviTorTerminalVisitAsync(CKACustomerVisitParam createDto, CancellationToken cancellationToken = default);

        Task<object> UpdateDalviTorTerminalActiveAsync(long activeId, CKACustomerActiveParam update);

        Task<object> UpdateDalviTorTerminalVisitAsync(long id, CKACustomerVisitParam updateDto, CancellationToken cancellationToken = default);

        Task<CKAVisitOrActionResultDto> GetDalviTorTerminalVisitAsync(long customerId, CancellationToken cancellationToken = default);

        Task<CKAVisitOrActionResultDto> GetDalviTorTerminalActiveAsync(long customerId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Same condition and paging types as QueryCKAVisitOrActionListAsync.
        /// </summary>
        Task<List<CKAVisitOrActionResultDto>> QueryDalviTorTerminalVisitOrActionListAsync(CKAVisitOrActiveQueryCondition queryCondition,
                                                                                               QueryPageParams pageParams, CancellationToken cancellationToken = default);

        Task<List<ClientCustomerVisitActiveSummaryDto>> QueryDalviTorTerminalVisitActivesAsync(ClientCustomerVisitActiveQueryCondition condition,
                                                                                               QueryPageParams pageParams, CancellationToken cancellationToken = default);

        Task<List<DalviTorTerminalInfoDto>> QueryDalviTorTerminalInfoListAsync(DalviTorTerminalQueryCondition condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create returns CreateCustomerResultDto while the matching update returns an untyped
        /// object.
        /// </summary>
        Task<CreateCustomerResultDto> CreateDalviTorTerminalAsync(CustomerDetailDto createDto, CancellationToken cancellationToken = default);

        Task<object> UpdateDalviTorTerminalAsync(CustomerDetailDto updateDto, long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// pageNum comes before pageSize here, with defaults 1 and 30, the reverse order and a
        /// larger size than SearchAsync's pagesize 10 and pagenum 1. Positional calls copied from
        /// other members will therefore swap the values.
        /// </summary>
        Task<List<StandardCustomerLookupDto>> LookupStandardCustomerAsync(StandardCustomerQueryDto condition,
                                                                          int pageNum = 1, int pageSize = 30);

        /// <summary>
        /// Reports the outcome as a bool rather than returning the updated record.
        /// </summary>
        Task<bool> UpdateStandardCustomerAsync(UpdateMobileStdCustDto dto);
        /// <summary>
        /// No CancellationToken is accepted for this read.
        /// </summary>
        Task<StandardCustomerDetailDto> GetStandardCustomerAsync(long id);

        Task<CustomerCpDto> GetCpCustomerAsync(long id, bool isReview = false);

        /// <summary>
        /// remoteEager is optional and defaults to false.
        /// </summary>
        Task<CreateCustomerResultDto> CreateAsync(CustomerCpCreateDto dto, bool remoteEager = false);

        Task<CreateCustomerResultDto> UpdateAsync(CustomerCpUpdateDto dto, bool isReview = false);

        /// <summary>
        /// Paging is not a separate parameter here, so any page settings must travel inside
        /// ListQueryCondition.
        /// </summary>
        Task<PagedResultDto<ListItemDto>> QueryCpCustomerListAsync(ListQueryCondition condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// The three filter queries share the generic CpFilterItemDto and differ only in the enum
        /// supplied as its type argument.
        /// </summary>
        Task<List<CpFilterItemDto<CpActiveType>>> QueryCpActiveFilterAsync(CancellationToken cancellationToken = default);

        Task<List<CpFilterItemDto<CpPlanVisitType>>> QueryCpPlanVisitFilterAsync(CancellationToken cancellationToken = default);

        Task<List<CpFilterItemDto<LatelyVisitType>>> QueryCpLatelyVisitFilterAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Returns the count as a long, whereas QueryMissingControlCustomerCountAsync and
        /// QuerySubsidiaryCustomerCountAsync return int.
        /// </summary>
        Task<long> QueryAllCustomerCountAsync(CancellationToken cancellationToken = default);

        Task<CustomerForSelectDto> GetCustomerBaseInfoAsync (long id);

        Task<List<long>> GetTerminalIdsAsync (long customerId);

        Task<List<CustomerStdExtDto>> GetCustomerStdExtListAsync (long stdCustId);

        /// <summary>
        /// channelTypeCodes is a params array, so omitting it passes an empty array, but an
        /// explicit null passes null; implementers should handle both.
        /// </summary>
        Task<List<SignInQueryRetDto>> GetNotSignOutCustomersAsync (long businessLineId, params string[] channelTypeCodes);

        /// <summary>
        /// Takes the same List&lt;long&gt; as QueryCustomersByIdAsync below, but returns a list of
        /// DownloadCustomerDto rather than one DownloadCustomerItemDto.
        /// </summary>
        Task<List<DownloadCustomerDto>> FetchCustomersByIdAsync(List<long> condition, CancellationToken cancellationToken = default);

        Task<ListItemDto> QueryCpCustomerItemByIdAsync(long id, CancellationToken cancellationToken = default);

        Task<CustomerQueryRetDto> QueryFbCustomerItemByIdAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// The employee DTO namespace is not imported, so the element type is fully qualified.
        /// </summary>
        Task<List<LanvoBex.Mobile.Data.Models.Customer.Employ.EmployeeDto>> QueryEmployeesByCustomerIdAsync(long id, CancellationToken cancellationToken = default);

        Task<ReceivableSummaryDto> QueryReceivableSummaryAsync(QueryReceivableCondition condition,
                                                               CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes a list of conditions in one call and has no CancellationToken.
        /// </summary>
        Task<List<CustomerPriceSetDto>> QueryCustomerPriceSetAsync(List<CustomerPriceSetCondition> conditions);

        Task<DownloadCustomerItemDto> QueryCustomersByIdAsync(List<long> condition, CancellationToken cancellationToken = default);

        Task<List<CustomerAddressDto>> QueryCustomerContactorAddressAsync(long customerId, CancellationToken cancellationToken = default);

        Task<List<CustomerContactDto>> QueryCustomerContactAsync(long customerId, CancellationToken cancellationToken = default);

        Task<PagedResultDto<CustomerReviewDto>> QueryCustomerReviewListAsync(CustomerReviewQueryCondition condition,
                                                                             QueryPageParams pageParams, CancellationToken cancellationToken = default);

        /// <summary>
        /// These two review actions report their outcome as a bool.
        /// </summary>
        Task<bool> InvalidCustomerReviewAsync(long id, CancellationToken cancellationToken = default);

        Task<bool> ReviewRelateCustomerAsync(RelateCustomerParam param, CancellationToken cancellationToken = default);

        Task<PagedResultDto<CustomerReviewDto>> QueryReviewRelateCustomerListAsync(RelateCustomerQueryCondition condition,
                                                                                   QueryPageParams pageParams, CancellationToken cancellationToken = default);

        Task<PagedResultDto<MisControlCustomerDto>> QueryMissingControlCustomerListAsync(MisControlCustomerQueryDto condition,
                                                                                    QueryPageParams pageParams, CancellationToken cancellationToken = default);

        /// <summary>
        /// Shares MisControlCustomerQueryDto with the paged list above but returns only an int
        /// count.
        /// </summary>
        Task<int> QueryMissingControlCustomerCountAsync(MisControlCustomerQueryDto condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// Paging is not a separate parameter, yet the result is still a PagedResultDto.
        /// </summary>
        Task<PagedResultDto<MisControlCustomerDto>> QueryMissingControlCustomerInfoAsync(MisControlCustomerInfoQueryCondition condition,
                                                                                    CancellationToken cancellationToken = default);

        Task<MisControlCustomerDto> GetMissingControlCustomerAsync(long id, CancellationToken cancellationToken = default);

        Task<object> SubmitMisControlCustomerCheckingAsync(SubmitMisControlCustomerCheckDto checkDto, CancellationToken cancellationToken = default);

        /// <summary>
        /// Unlike its neighbours this member lacks the Async suffix, although it returns a Task.
        /// </summary>
        Task<CustomerSKuInfo> GetCustomerSKuInfo(long id, CancellationToken cancellationToken = default);

        Task<object> SubmitRelateMisControlCustAsync(MisControlRelateReqDto dto, CancellationToken cancellationToken = default);

        Task<object> UpdateCustomerRelateMapAsync(UpdateCustomerRelateReqDto dto, CancellationToken cancellationToken = default);

        Task<bool> CheckUncontrolledCustomerIsExistsAsync(long customerId, CancellationToken cancellationToken = default);

        Task<bool> CleanUncontrolledCustomerAsync(long customerId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Both ids are long, so swapping them in a positional call still compiles; no
        /// CancellationToken is accepted.
        /// </summary>
        Task<bool> QuerySpecialChannelDistributorAsync(long bussinessId, long branchId);

        /// <summary>
        /// terminalId and standardId are both long, so argument order matters and is not checked by
        /// the compiler.
        /// </summary>
        Task<bool> LinkAmapAsync(long terminalId, long standardId, AmapPoiAssociateDto dto, CancellationToken cancellationToken = default);

        Task<long> GetDownloadTotalCountAsync(DataTransferQueryDto queryDto, CancellationToken cancellationToken = default);

        /// <summary>
        /// The download states are passed as an array.
        /// </summary>
        Task<List<CustomerDownloadRecordDto>> GetCustomerDownloadRecordListAsync(DownloadState[] downloadStates, CancellationToken cancellationToken = default);

        /// <summary>
        /// The map identifier is passed as a string, unlike the long ids used elsewhere.
        /// </summary>
        Task<AmapBranchRelDto> CheckAmapInBranchAsync(long branchId, string amapId, CancellationToken cancellationToken = default);

        Task<List<LanvoBex.Mobile.Data.Models.Customer.Subsidiary.SubsidiayCustDistributorInfo>> GetSubsidiaryManagerDistributorsAsyncAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Reports deletion as a bool and accepts no CancellationToken.
        /// </summary>
        Task<bool> DeleteSubsidiaryManagerDistributorAsync(SubsidiaryDeleteDistributorParam param);

        /// <summary>
        /// Returns two strings as a Tuple, read positionally as Item1 and Item2.
        /// </summary>
        Task<Tuple<string, string>> CheckCustomerCompletionAsync(long customerId, CancellationToken cancellationToken = default);

        Task<List<Data.Models.Customer.Fb.BrandResDto>> QueryFbBrandsAsync(BrandQueryDto brand, CancellationToken cancellationToken = default);

        Task<Data.Models.Customer.Fb.FbStdCustDto> GetFbStdCustomerAsync(long id, CancellationToken cancellationToken = default);

        Task<object> RelateFbToAmapPoiAsync (Data.Models.Customer.Fb.FbRelateAMapReqDto body, CancellationToken cancellationToken = default);

        Task<List<IdNameDto>> QueryBusOfficeListAsync( BusOfficeRequestDto body, QueryPageParams queryPageParams, CancellationToken cancellationToken = default);

        /// <summary>
        /// Refit's [Body] attribute marks a value for the request body and [Query] flattens an
        /// object into query-string parameters; this is the only member carrying them.
        /// </summary>
        Task<List<IdNameDto>> QueryWholesaleMarketListAsync([Body] WholesaleMarketReqDto body, [Query] QueryPageParams pageParams, CancellationToken cancellationToken = default);

        /// <summary>
        /// Shares SubsidiaryCustomerQueryCondition with QuerySubsidiaryCustomerListAsync but
        /// returns an int count instead of a page.
        /// </summary>
        Task<int> QuerySubsidiaryCustomerCountAsync(SubsidiaryCustomerQueryCondition condition, CancellationToken cancellationToken = default );

        /// <summary>
        /// 商户管控-提交核实记录
        /// </summary>
        Task SubmitVerifyRecordAsync(long custId, string type, string remark, List<string> photos, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询客户的高德状态
        /// </summary>
        Task<AMapStatusDto> AmapStatusAsync(long custId, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询标准客户标签签
        /// </summary>
        Task<Dictionary<long, List<StandardCustomerLabelDto>>> GetStandardCustomerLabelAsync(List<long> ids, CancellationToken cancellationToken = default);

        /// <summary>
        /// 新增标准客户标签
        /// </summary>
        Task<bool> SetStandardCustomerLabelAsync(long custId, int type, string name, CancellationToken cancellationToken = default);

        /// <summary>
        /// Overload that takes several labels at once, keyed by int like the type parameter of the
        /// single-label overload. The compiler chooses between the two by whether a Dictionary or
        /// an int and a string follow custId.
        /// </summary>
        Task<bool> SetStandardCustomerLabelAsync(long custId, Dictionary<int, string> labels, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询客户属性
        /// </summary>
        Task<List<CustomerAttributeRetDto>> QueryCustomerAttributeAsync(long custId, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询自定义属性对应的属性标签表
        /// </summary>
        Task<List<CustomAttributeDto>> QueryCustomAttributeAsync(long distributorId, CancellationToken cancellationToken = default);

        /// <summary>
        /// 批量查询客户费比
        /// </summary>
        Task<List<CustomerRoiSummaryDto>> GetCustomerRoiAsync(IEnumerable<long> customerIds, CancellationToken cancellationToken = default);

        /// <summary>
        /// 根据终端编号获取标准客户信息
        /// </summary>
        Task<(long StdCustId, string CustName, string AmmapId)> GetStandardCustomerInfoByTerminalIdAsync(long terminalId, BusinessLineEnum businessLine, CancellationToken cancellationToken = default);

        /// <summary>
        /// 通过标准客户创建经销商客户(通过当前BL.BC.DIS.SCR顺序类型情况为保证同一标准客户同一经销商只默认选择一种渠道类型)
        /// </summary>
        Task<CreateCustomerResultDto> CreateCpCustomerByGroupUserAsync(CustomerCpCreateDto dto);

        /// <summary>
        /// 当前标准客户是否是综合网点升级转化过来的或是引流转化的
        /// </summary>
        Task<bool> IsComprehensiveFromStandardCustomerAsync(long stdCustId, CancellationToken cancellationToken = default);

        /// <summary>
        /// 销售赋能是否有值
        /// </summary>
        Task<bool> IsSalesActivationHasValueAsync(long stdCustId, CancellationToken cancellationToken = default);
    }
}
