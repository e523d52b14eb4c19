/*
 * Turns customer, terminal, competitor, visit and label operations into calls on the remote
 * customer API client that the generic base service supplies. Most methods forward their arguments
 * to that client, await the reply, pass it through the base class's HandleResponse and then return
 * the result as-is or unwrap part of it, such as Items or TotalCount. A few methods do local work
 * instead: fixed filter dictionaries, a province–city–county tree built from a flat region list,
 * and a mapping from verification reasons to numeric codes. Several virtual methods return empty
 * or default values without any request, so subclasses can override them. The methods keep no
 * state between calls and need no particular call order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using EzPinyin;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Service.Implements;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.VisitActive;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Request.Customer.Subsidiary;
using LanvoBex.Mobile.Data.Request.GoalAchieved;
using LanvoBex.Mobile.Data.Request.Customer.Review;
using LanvoBex.Mobile.Data.Request.Customer.DalviTorTerminal;
using LanvoBex.Mobile.Data.Models.Customer.DalviTorTerminal;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using Refit;
using System.ComponentModel;
using System.Threading;
using Xamarin.Forms;
using LanvoBex.Mobile.Data;
using SubsidiaryCustomerVisitSummaryQueryCondition = LanvoBex.Mobile.Data.Request.Customer.SubsidiaryCustomerVisitSummaryQueryCondition;
using SubsidiaryCustomerVisitActiveQueryCondition = LanvoBex.Mobile.Data.Request.VisitActive.SubsidiaryCustomerVisitActiveQueryCondition;
using LanvoBex.Mobile.Data.Request.Customer.Common;
using LanvoBex.Mobile.Data.Request.Customer.Fb;
using LanvoBex.Mobile.Data.Request.Customer.Visit;
using LanvoBex.Mobile.Data.Request.Visit;
using LanvoBex.Mobile.Data.Shared;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Data.Request.VisitActive;
using LanvoBex.Mobile.Data.Models.Customer.Subsidiary;
using LanvoBex.Mobile.Data.Models.Customer.Visit;
using LanvoBex.Mobile.Data.Models.Customer.Distributor;
using LanvoBex.Mobile.Data.Models.Customer.Cp;
using LanvoBex.Mobile.Data.Models.Customer.Employ;
using LanvoBex.Mobile.Data.Models.Customer.Fb;
using LanvoBex.Mobile.Data.Models.Customer.Receivable;
using LanvoBex.Mobile.Data.Models.Customer.Review;
using LanvoBex.Mobile.Data.Models.GoalAchieved;
using LanvoBex.Mobile.Data.Models.Visit;
using LanvoBex.Mobile.Data.Models.Common;
using LanvoBex.Mobile.Data.Models.Customer.Common;

namespace LanvoBex.Mobile.Service.Implements.Remote
{
    /// <summary>
    /// Client and HandleResponse come from BaseApiService&lt;ICustomerApi&gt;, so every remote call
    /// in this class goes through that single typed client. Many members are virtual, which lets a
    /// derived service replace either a remote call or a local default without touching the callers
    /// that work through ICustomerService.
    /// </summary>
    public class CustomerService : BaseApiService<ICustomerApi>, ICustomerService
    {
        /// <summary>
        /// Resolved from the Xamarin.Forms DependencyService global instance when the object is
        /// constructed, so it holds whichever ICacheService instance was registered at that moment
        /// rather than being looked up again on each call.
        /// </summary>
        private readonly ICacheService _cacheService =
            DependencyService.Resolve<ICacheService>(DependencyFetchTarget.GlobalInstance);


        /// <summary>
        /// 个人通路使用条件分页查询终端
        /// </summary>
        /// <param name="request"></param>
        /// <param name="pagesize"></param>
        /// <param name="pagenum"></param>
        /// <param name="sort"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual async Task<Tuple<long, List<CustomerQueryRetDto>>> SearchAsync(
            CustomerQueryCondition request, int pagesize = 10, int pagenum = 1, string sort = "",
            CancellationToken cancellationToken = default)
        {
            // The three paging arguments are passed straight to the client: pagesize then pagenum
            // then sort. The defaults (10, 1, empty sort) apply only when the caller leaves them
            // out.
            var response = await Client.SearchAsync(request, pagesize, pagenum, sort, cancellationToken);
            // HandleResponse turns the raw response into a paged result. Both its TotalCount and
            // its Items are read below, so that result has to carry both.
            var result = HandleResponse(response);
            // The tuple keeps the server-side total next to the current page. For example, a total
            // of 57 with pagesize 10 means page 6 holds the last 7 rows, so callers can tell when
            // to stop paging.
            return Tuple.Create(result.TotalCount, result.Items);
        }

        /// <summary>
        /// 个人通路使用条件分页查询终端
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageNum"></param>
        /// <param name="sort"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual async Task<Tuple<long, List<CustomerQueryRetDto>>> FbCustomerSearchAsync(
            CustomerQueryCondition condition, int pageSize = 10, int pageNum = 1, string sort = "",
            CancellationToken cancellationToken = default)
        {
            // Same shape as SearchAsync and the same condition type, but it uses the client's
            // separate Fb search call. Picking one of the two methods therefore picks the
            // endpoint; the query is identical.
            var response = await Client.FbCustomerSearchAsync(condition, pageSize, pageNum, sort, cancellationToken);
            var result = HandleResponse(response);
            return Tuple.Create(result.TotalCount, result.Items);
        }

        /// <summary>
        /// 组织通路使用条件分页查询终端
        /// </summary>
        /// <param name="request"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual async Task<List<CustomerQueryRetDto>> CpCustomerSearchAsync(
            CpCustomerQueryCondition request, CancellationToken cancellationToken = default)
        {
            // The organisation-channel search takes no paging arguments here, so any paging must
            // be carried inside the condition object itself.
            var response = await Client.CpCustomerSearchAsync(request, cancellationToken);
            var result = HandleResponse(response);
            // Only the items are returned and any total count is dropped, unlike the two
            // personal-channel searches above, which return a (total, items) tuple.
            return result.Items;
        }

        /// <summary>
        /// 获取业务线查询字典信息.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="pagesize">The pagesize.</param>
        /// <param name="pagenum">The pagenum.</param>
        /// <param name="sort">The sort.</param>
        /// <returns></returns>
        public async Task<List<BusinessLineLookUpDto>> GetBusinessLinesAsync(BusinessLineQueryCondition request,
            int pagesize = 10,
            int pagenum = 1, string sort = "")
        {
            try
            {
                // The paging arguments come after the condition in the same order as the other
                // lookup queries. Any exception from the client or from HandleResponse reaches the
                // caller unchanged.
                var response = await Client.GetBusinessLinesAsync(request, pagesize, pagenum, sort);
                var result = HandleResponse(response);
                return result;
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// 指定条件查询敬业米客户账户用户通路类型字典
        /// </summary>
        /// <param name="request"></param>
        /// <param name="pagesize"></param>
        /// <param name="pagenum"></param>
        /// <param name="sort"></param>
        /// <returns></returns>
        public virtual async Task<List<CustomerChannelTypeLookUpDto>> GetCustomerChannelTypesAsync(
            CustomerChannelTypeQueryCondition request, int pagesize = 10, int pagenum = 1, string sort = "")
        {
            try
            {
                // This lookup checks the status itself instead of calling HandleResponse, so the
                // returned value is the raw deserialized content of the response.
                var response = await Client.GetCustomerChannelTypesAsync(request, pagesize, pagenum, sort);

                // On a non-success HTTP status, the exception that the response already carries is
                // thrown. The caller then sees the client's own error object rather than one built
                // here.
                if (!response.IsSuccessStatusCode)
                {
                    throw response.Error;
                }

                // This point is reached only for a success status, so Content is the deserialized
                // list the server sent back. It is not post-processed.
                var result = response.Content;
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 指定条件查询敬业米客户基础信息-客户类型字典
        /// </summary>
        /// <param name="request"></param>
        /// <param name="pagesize"></param>
        /// <param name="pagenum"></param>
        /// <param name="sort"></param>
        /// <returns></returns>
        public virtual async Task<List<CustomerTypeLookUpDto>> GetCustomerTypesAsync(CustomerTypeQueryCondition request,
            int pagesize = 10, int pagenum = 1, string sort = "")
        {
            try
            {
                // Uses the same explicit status check as GetCustomerChannelTypesAsync rather than
                // HandleResponse, so a failing call throws the response's own Error.
                var response = await Client.GetCustomerTypesAsync(request, pagesize, pagenum, sort);

                if (!response.IsSuccessStatusCode)
                {
                    throw response.Error;
                }

                // Returned as deserialized, with no filtering or sorting applied locally.
                var result = response.Content;
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 获取客户状态查询条件词典
        /// </summary>
        /// <param name="bussLineId"></param>
        /// <param name="showCount"></param>
        /// <returns></returns>
        public virtual async Task<Dictionary<string, CustomerLabelState>> GetCustomerStatus(long bussLineId,
            bool showCount = false)
        {
            // No request is made: a new four-entry dictionary from Chinese display labels to
            // CustomerLabelState values is built on each call, so a caller may change its copy
            // without affecting later calls. Task.FromResult makes the awaited value available at
            // once.
            return await Task.FromResult(new Dictionary<string, CustomerLabelState>
            {
                {"活跃", CustomerLabelState.Active},
                {"流失", CustomerLabelState.Loss},
                {"合作", CustomerLabelState.Cooperation},
                {"未合作", CustomerLabelState.UnCooperation},
            });
        }

        /// <summary>
        /// 获取客户查询条件下次拜访时间段
        /// </summary>
        /// <param name="bussLineId"></param>
        /// <param name="showCount"></param>
        /// <returns></returns>
        public virtual async Task<Dictionary<string, int>> GetCustomerNextVisitFilters(long bussLineId,
            bool showCount = false)
        {
            // A fixed local filter table: the three labels map to the values 1, 2 and 3, in that
            // order. Keys are the display text and the values are what a caller passes on as the
            // filter.
            var result = new Dictionary<string, int>
            {
                {"今天", 1},
                {"明天", 2},
                {"后天", 3},
            };
            // Wrapping the dictionary in Task.FromResult keeps the method asynchronous to fit the
            // interface, although nothing here waits on I/O.
            return await Task.FromResult(result);
        }

        /// <summary>
        ///  获取客户查询条件词典
        /// </summary>
        /// <param name="bussLineId"></param>
        /// <param name="showCount"></param>
        /// <returns></returns>
        public virtual async Task<Dictionary<string, string>> GetCustomerTagFilters(long bussLineId,
            bool showCount = false)
        {
            // A local two-entry table from display labels to string codes ("image_store",
            // "IsLocation"). Callers search by label and send the code.
            var result = new Dictionary<string, string>()
            {
                {"品牌形象店", "image_store"},
                {"有定位", "IsLocation"}
            };
            return await Task.FromResult(result);
        }

        /// <summary>
        /// 查询所属业代
        /// </summary>
        /// <param name="searchText"></param>
        /// <param name="accountHeaderId"></param>
        /// <param name="pageNo"></param>
        /// <returns></returns>
        public async Task<List<SalesmanDto>> RequestSalesman(string searchText, long accountHeaderId, int pageNo = 1)
        {
            // The search text is matched as Name, the account header id is sent as
            // OrgDistributorId, and IsValid is fixed to true, so this query is always asked for
            // valid salesmen only. Page size is fixed at 20, and pageNo picks which block of 20 is
            // fetched: pageNo 3 asks for rows 41–60.
            var response = await Client.RequestSalesman(new SalesmanQueryCondition()
            {
                Name = searchText,
                OrgDistributorId = accountHeaderId,
                IsValid = true
            }, new QueryPageParams() { PageNum = pageNo, PageSize = 20 });
            return HandleResponse(response);
        }

        /// <summary>
        /// 获取终端详情
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="isReview"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual async Task<CustomerDetailDto> RequestCustomerDetail(long customerId, bool isReview = false,
            CancellationToken cancellationToken = default)
        {
            // Only the customer id and the cancellation token reach the client call; the isReview
            // argument plays no part in building this request.
            var response = await Client.GetCustomerDetail(customerId, cancellationToken);
            return HandleResponse(response);
        }

        /// <summary>
        /// 创建个人通路终端
        /// </summary>
        /// <param name="createDto"></param>
        /// <returns></returns>
        public virtual async Task<CreateCustomerResultDto> CreateCustomer(CustomerDetailDto createDto)
        {
            // The created customer is returned as a CreateCustomerResultDto rather than the detail
            // DTO that was sent, so callers get the server's result object, not an echo of their
            // input.
            var response = await Client.CreateCustomer(createDto);
            return HandleResponse(response);
        }

        /// <summary>
        /// 编辑个人通路终端
        /// </summary>
        /// <param name="updateDto"></param>
        /// <param name="id"></param>
        /// <param name="isReview"></param>
        /// <returns></returns>
        public virtual async Task<CreateCustomerResultDto> EditCustomer(CustomerDetailDto updateDto, long id,
            bool isReview = false)
        {
            // The id travels as a separate argument next to the DTO, so the target record is
            // chosen by id and not by any id field inside updateDto.
            var response = await Client.EditCustomer(updateDto, id);
            return HandleResponse(response);
        }

        /// <summary>
        /// Chains the flat region query into ConvertListToTree. A null list from the query becomes
        /// a null tree, not an empty one.
        /// </summary>
        public async Task<List<RegionDto>> GetRegionDetail()
        {
            // Because ContinueWith reads task.Result, a failed query reaches the awaiting caller
            // as an AggregateException wrapping the original error, not as the original exception
            // type.
            return await QueryRegionListAsync().ContinueWith(task => ConvertListToTree(task.Result));
        }

        /// <summary>
        /// Protected and virtual so a derived service can supply the flat region rows some other
        /// way, while GetRegionDetail keeps the tree-building step.
        /// </summary>
        protected virtual async Task<List<RegionDetailResultDto>> QueryRegionListAsync()
        {
            // An empty condition and a single page of up to 99999 rows are requested, so the whole
            // region list arrives in one call instead of through several pages.
            var r = await Client.GetRegionDetail(new RegionDetailQueryCondition(),
                new QueryPageParams
                {
                    PageNum = 1,
                    PageSize = 99999
                });
            // The null-conditional operator makes this return null, not throw, when HandleResponse
            // yields null, which ConvertListToTree then passes through.
            return HandleResponse(r)?.Items;
        }

        /// <summary>
        /// Builds a three-level tree from rows that each carry a province, city and county. Rows
        /// (P1,C1,K1), (P1,C1,K2) and (P1,C2,K3) become one province P1 with city C1 holding
        /// counties K1 and K2, and city C2 holding K3.
        /// </summary>
        private List<RegionDto> ConvertListToTree(List<RegionDetailResultDto> regionDtos)
        {
            // GroupBy keeps the order of first appearance, so provinces, cities and counties come
            // out in the order of the input rows. The keys are id+name pairs, so the same id with
            // two different names produces two separate nodes. Province nodes leave ParentId at
            // its default value, city nodes point to their province id, and county nodes point to
            // their city id.
            var resultDtos = regionDtos?.GroupBy(province => new { province.ProvinceId, province.ProvinceName }).Select(
                p => new RegionDto
                {
                    Id = p.Key.ProvinceId,
                    Name = p.Key.ProvinceName,
                    Child =  p.GroupBy(cc => new { cc.CityId, cc.CityName}).Select(city => new RegionDto
                    {
                        Id = city.Key.CityId,
                        Name = city.Key.CityName,
                        ParentId = p.Key.ProvinceId,
                        Child = city.Select(conty => new RegionDto
                        {
                            Id = conty.CountyId,
                            Name = conty.CountyName,
                            ParentId = city.Key.CityId,
                        }).ToList()
                    }).ToList()

                })?.ToList();
            return resultDtos;
        }

        /// <summary>
        /// 获取价格体系
        /// </summary>
        /// <param name="distributorId"></param>
        /// <returns></returns>
        public virtual async Task<List<PriceSetDto>> GetPriceSetAsync(long distributorId)
        {
            // The distributor id selects the price sets, and the deserialized list is returned
            // without change.
            var response = await Client.GetPriceSet(distributorId);
            return HandleResponse(response);
        }

        /// <summary>
        /// 获取当前分公司列表
        /// </summary>
        /// <returns></returns>
        public virtual async Task<CustomerCompBranchListDto> GetCompBranchListAsync()
        {
            // A parameterless call; any scoping of the branch list happens outside this method,
            // since no condition is sent.
            var response = await Client.GetCompBranchListAsync();
            return HandleResponse(response);
        }

        /// <summary>
        /// 清空终端会话消息未读数
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public async Task<object> ClearUnreadAsync(long customerId)
        {
            // The response is handled as object, so callers get no typed payload and can only
            // learn that the call finished without throwing.
            var response = await Client.ClearUnreadAsync(customerId);
            return HandleResponse<object>(response);
        }

        /// <summary>
        /// 获取试饮品监详情
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="signinKey"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CKAVisitOrActionResultDto> GetCKAVisitAsync(long customerId, string signinKey = null,
            CancellationToken cancellationToken = default)
        {
            // Delegates to the shared detail helper with type 1 and forwards signinKey, so the
            // visit variant can be narrowed to a specific sign-in.
            return await GetCKAVisitOrActiveAsync(customerId, 1, signinKey, cancellationToken);
        }

        /// <summary>
        /// 获取价格监控详情
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CKAVisitOrActionResultDto> GetCKAActiveAsync(long customerId,
            CancellationToken cancellationToken = default)
        {
            // Uses the same helper with type 2 and always sends a null signinKey, so this variant
            // never narrows by sign-in.
            return await GetCKAVisitOrActiveAsync(customerId, 2, null, cancellationToken);
        }

        /// <summary>
        /// Both CKA detail methods meet here. Only the numeric type and the optional signin key
        /// tell the two requests apart, and both go to the same client call.
        /// </summary>
        private async Task<CKAVisitOrActionResultDto> GetCKAVisitOrActiveAsync(long customerId, int type,
            string signinKey = null, CancellationToken cancellationToken = default)
        {
            // The cancellation token is forwarded, so cancelling stops the wait on the client
            // call.
            var response = await Client.GetCKAVisitOrActionDetailAsync(customerId, type, signinKey, cancellationToken);
            return HandleResponse(response);
        }

        /// <summary>
        /// 更新试饮品鉴
        /// </summary>
        /// <param name="id"></param>
        /// <param name="updateDto"></param>
        /// <returns></returns>
        public async Task<object> UpdateCKAVisitAsync(long id, CKACustomerVisitParam updateDto)
        {
            // The record id is sent separately from the DTO, matching the id-plus-body pattern
            // that the other update calls in this class use.
            var response = await Client.UpdateCKAVisitAsync(id, updateDto);
            return HandleResponse<object>(response);
        }

        /// <summary>
        /// 创建试饮品鉴
        /// </summary>
        /// <param name="createDto"></param>
        /// <returns></returns>
        public async Task<object> CreateCKAVisitAsync(CKACustomerVisitParam createDto)
        {
            // Creation takes the same parameter type as UpdateCKAVisitAsync, so one form model can
            // feed both calls.
            var response = await Client.CreateCkaVisitAsync(createDto);
            return HandleResponse<object>(response);
        }

        /// <summary>
        /// 查询试饮品鉴列表
        /// </summary>
        /// <param name="queryCondition"></param>
        /// <param name="cancellationToken"></param>
        /// <param name="pageParams"></param>
        /// <returns></returns>
        public async Task<List<CKAVisitOrActionResultDto>> QueryCKAVisitOrActionListAsync(
            CKAVisitOrActiveQueryCondition queryCondition, QueryPageParams pageParams,
            CancellationToken cancellationToken = default)
        {
            // HandleResponse works on the awaited paged response, and only its Items are kept. Any
            // total count the server sends is lost to callers of this method.
            var result = HandleResponse(
                await Client.QueryCKAVisitOrActionListAsync(queryCondition, pageParams, cancellationToken));
            return result.Items;
        }


        /// <summary>
        /// 回复试饮品鉴
        /// </summary>
        /// <param name="replyInfo"></param>
        /// <returns></returns>
        public async Task<VisitOrActiveReply> CreateReplyForCKAVisitOrActive(CKAVisitOrActiveReplyInfo replyInfo)
        {
            // The reply created on the server comes back as a VisitOrActiveReply, so a caller can
            // add it to a displayed thread without reloading the list.
            return HandleResponse(await Client.CreateReplyForCKAVisitOrActiveAsync(replyInfo));
        }

        /// <summary>
        /// 查询竞品厂商
        /// </summary>
        /// <param name="input"></param>
        /// <param name="pageParam"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<List<CompetionFactoryDto>> QueryCompetionFactoriesAsync(
            CompetionFactoryQueryCondition input, QueryPageParams pageParam, CancellationToken? cancellationToken = default)
        {
            // The paging parameters go with the condition. The nullable cancellation token is not
            // passed to this client call, so cancelling it does not stop the request.
            return HandleResponse(await Client.QueryCompetionFactoriesAsync(input, pageParam));
        }

        /// <summary>
        /// 查询竞争品线
        /// </summary>
        /// <param name="input"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<List<CompetionProductLineDto>> QueryCompetionProductLinesAsync(
            BaseCompetionQueryCondition input, QueryPageParams pageParams, CancellationToken? cancellationToken = default)
        {
            // Product lines are queried with the shared base condition type, the same type
            // QueryCompetionRiceCategoryAsync uses.
            return HandleResponse(await Client.QueryCompetionProductLinesAsync(input, pageParams));
        }

        /// <summary>
        /// 查询竞品维客
        /// </summary>
        /// <param name="input"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<List<CompetionBrandDto>> QueryCompetionBrandAsync(CompetionBrandQueryCondition input,
            QueryPageParams pageParams, CancellationToken? cancellationToken = default)
        {
            // Like the other competitor lookups, this returns the list as deserialized, with no
            // paging total.
            return HandleResponse(await Client.QueryCompetionBrandAsync(input, pageParams));
        }

        /// <summary>
        /// 查询竞品规格
        /// </summary>
        /// <param name="input"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<List<CompetionSpecDto>> QueryCompetionSpecAsync(CompetionSpecQueryCondition input,
            QueryPageParams pageParams, CancellationToken? cancellationToken = default)
        {
            // Spec lookup; the condition and page parameters are forwarded unchanged.
            return HandleResponse(await Client.QueryCompetionSpecAsync(input, pageParams));
        }


        /// <summary>
        /// 查询竞品米种列表
        /// </summary>
        /// <param name="input"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<List<CompetionRiceCategoryDto>> QueryCompetionRiceCategoryAsync(
            BaseCompetionQueryCondition input, QueryPageParams pageParams, CancellationToken? cancellationToken = default)
        {
            // Takes BaseCompetionQueryCondition, so any filter it needs must fit the shared base
            // fields.
            return HandleResponse(await Client.QueryCompetionRiceCategoryAsync(input, pageParams));
        }

        /// <summary>
        /// 查询竞品产品详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<CompetionProductDto> QueryCompetionProuctDetailAsync(long id)
        {
            // Fetches one competitor product by id; the same DTO type is accepted by the create
            // and update calls below.
            return HandleResponse(await Client.QueryCompetionProuctDetailAsync(id));
        }

        /// <summary>
        /// 如果状态=2已完成，不允许再修改竞品调研。
        /// 如果状态=0进行中，数据可修改。
        /// PunishState 是否处罚状态，0：定价核查，1：定价核查合格，2：定价核查不合格 
        /// 如果状态=0进行中，数据可修改。
        /// 如果状态=2已完成
        /// PunishState=1 如果存在2则不允许修改
        /// PunishState=2
        /// 可修改所有字段
        /// 可增加竞品
        /// 可删除竞品
        /// </summary>
        /// <returns></returns>
        public async Task<List<CompetionListItemDto>> QueryCompetionPrdouctListAsync(
            CompetionItemListQueryCondition input, QueryPageParams pageParams, CancellationToken cancellationToken = default)
        {
            // Only the list is returned. The edit rules in the summary have to be applied by
            // callers from the item fields; this method does not enforce them.
            return HandleResponse(await Client.QueryCompetionPrdouctListAsync(input, pageParams, cancellationToken));
        }

        /// <summary>
        /// 修改竞品信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="updateDto"></param>
        /// <returns></returns>
        public async Task<CompetionProductDto> UpdateCompetionProductAsync(long id, CompetionProductDto updateDto)
        {
            // Returns the updated product as the server reports it, so callers should prefer this
            // over their local copy after saving.
            return HandleResponse(await Client.UpdateCompetionProductAsync(id, updateDto));
        }

        /// <summary>
        /// 创建竞品信息
        /// </summary>
        /// <param name="createDto"></param>
        /// <returns></returns>
        public async Task<CompetionProductDto> CreateCompetionProductAsync(CompetionProductDto createDto)
        {
            // Create and update share CompetionProductDto, and the created object, including
            // whatever the server assigns, is handed back.
            return HandleResponse(await Client.CreateCompetionProductAsync(createDto));
        }

        /// <summary>
        ///     查询应收内容
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <param name="pageParams"></param>
        /// <returns></returns>
        public async Task<PagedResultDto<QueryReceivableDto>> QueryReceivableListAsync(
            QueryReceivableCondition condition, QueryPageParams pageParams, CancellationToken cancellationToken = default)
        {
            // The whole PagedResultDto is kept, so callers receive the total count together with
            // the page of receivables.
            return HandleResponse(await Client.QueryReceivableListAsync(condition, pageParams, cancellationToken));
        }

        /// <summary>
        ///     创建价格监控及陈列检查
        /// </summary>
        /// <param name="createDto"></param>
        /// <returns></returns>
        public async Task<object> CreateClientActiveAsync(CKACustomerActiveParam createDto)
        {
            // The response is passed straight to HandleResponse without an explicit type argument,
            // and the result is returned as object.
            var response = await Client.CreateClientActiveAsync(createDto);

            return HandleResponse(response);
        }

        /// <summary>
        ///     修改价格监控及陈列检查
        /// </summary>
        /// <param name="activeId"></param>
        /// <param name="update"></param>
        /// <returns></returns>
        public async Task<object> UpdateClientActiveAsync(long activeId, CKACustomerActiveParam update)
        {
            // activeId selects the record to overwrite; the DTO type is the same one used for
            // creation.
            var response = await Client.UpdateClientActiveAsync(activeId, update);

            return HandleResponse(response);
        }

        /// <summary>
        ///     查询单客户价格监控列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <param name="pageParams"></param>
        /// <returns></returns>
        public async Task<List<ClientCustomerVisitActiveSummaryDto>> QueryCustomerVisitActivesAsync(
            ClientCustomerVisitActiveQueryCondition condition, QueryPageParams pageParams,
            CancellationToken cancellationToken = default)
        {
            // Returns the summaries list directly; any paging total the server sends is not
            // exposed.
            return HandleResponse(
                await Client.QueryCustomerVisitActivesAsync(condition, pageParams, cancellationToken));
        }

        /// <summary>
        ///     查询三级客户列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <param name="pageParams"></param>
        /// <returns></returns>
        public virtual async Task<List<ChainStoreDto>> QueryChainStoreListAsync(ChainStoreQueryCondition condition,
            QueryPageParams pageParams, CancellationToken cancellationToken = default)
        {
            // Virtual, so a derived service can change how chain-store (third-level customer)
            // lists are sourced while keeping this signature.
            return HandleResponse(await Client.QueryChainStoreListAsync(condition, pageParams, cancellationToken));
        }

        /// <summary>
        /// 查询公海终端列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<PagedResultDto<HighSeasCustomerItemDto>> QueryHighSeasListAsync(
            HighSeasCustomerListQueryCondition condition, QueryPageParams pageParams,
            CancellationToken cancellationToken = default)
        {
            // Returns the paged wrapper, keeping the total count for list screens that need to
            // know when paging ends.
            return HandleResponse(await Client.QueryHighSeasListAsync(condition, pageParams, cancellationToken));
        }

        /// <summary>
        /// 查询公海终端拜访记录集合
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<List<MobileVisitSignInRetDto>> QueryCustPoolVisitActivesAsync(
            MobileVisitSignInQueryCondition condition, QueryPageParams pageParams,
            CancellationToken cancellationToken = default)
        {
            // Unlike GetPagedCustPoolVisitAsync below, which uses the same condition type against
            // a different client call, this variant returns a plain list.
            return HandleResponse(await Client.GetCustPoolVisitAsync(condition, pageParams, cancellationToken));
        }

        /// <summary>
        /// 查询公海终端拜访记录集合
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<PagedResultDto<CKAVisitOrActionResultDto>> GetPagedCustPoolVisitAsync(
            MobileVisitSignInQueryCondition condition, QueryPageParams pageParams,
            CancellationToken cancellationToken = default)
        {
            // The paged twin of QueryCustPoolVisitActivesAsync: same inputs, but the result type
            // is PagedResultDto of CKA visit/action results.
            return HandleResponse(await Client.GetPagedCustPoolVisitAsync(condition, pageParams, cancellationToken));
        }

        /// <summary>
        /// 创建公海终端拜访记录（对应表：ApplyActive）
        /// </summary>
        /// <param name="visitActive"></param>
        /// <returns></returns>
        public async Task<object> CreateHighSeasVisitActiveAsync(HighSeasVisitActiveParam visitActive)
        {
            // Create and update of high-seas visit records share HighSeasVisitActiveParam.
            return HandleResponse(await Client.CreateHighSeasVisitActiveAsync(visitActive));
        }

        /// <summary>
        /// 更新公海终端拜访记录（对应表：Applyactive）
        /// </summary>
        /// <param name="id"></param>
        /// <param name="visitActive"></param>
        /// <returns></returns>
        public async Task<object> UpdateHighSeasVisitActiveAsync(long id, HighSeasVisitActiveParam visitActive)
        {
            // The id picks the record to update; the response is surfaced as object.
            return HandleResponse(await Client.UpdateHighSeasVisitActiveAsync(id, visitActive));
        }
        
        /// <summary>
        ///     获取公海终端详情统计
        /// </summary>
        /// <returns></returns>
        public async Task<HighSeasDetailStatisticsDto> GetHighSeasDetailStatisticsAsync(long id)
        {
            // A single statistics object for the given high-seas terminal id.
            var response = await Client.GetHighSeasDetailStatisticsAsync(id);

            return HandleResponse(response);
        }

        /// <summary>
        ///     获取公海终端零售终端详情
        /// </summary>
        /// <returns></returns>
        public async Task<HighSeasCustomerDto> GetHighSeasCustomerDetailAsync(long id)
        {
            // The detail fetch is separate from the statistics fetch above; a screen that needs
            // both makes two calls.
            var response = await Client.GetHighSeasCustomerDetailAsync(id);

            return HandleResponse(response);
        }

        /// <summary>
        ///     公海终端关联现有终端
        /// </summary>
        /// <param name="poolId"></param>
        /// <param name="custId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<object> RelateHighSeasToCustomerAsync(long poolId, long custId,
            CancellationToken cancellationToken = default)
        {
            // Links pool record poolId to existing customer custId. The order of the two ids
            // matters, since both are plain longs and swapping them still compiles.
            return HandleResponse(await Client.RelateHighSeasToCustomerAsync(poolId, custId, cancellationToken));
        }

        /// <summary>
        /// 获取公海终端拜访详细信息
        /// </summary>
        /// <param name="id">activeId</param>
        /// <param name="type">1 拜访 2 陈列监控</param>
        /// <returns></returns>
        public async Task<CKAVisitOrActionResultDto> GetHighSeasVisitActiveDetailAsync(long id, int type)
        {
            // Uses the type codes from this method's parameter note (1 or 2); the value goes to
            // the server without local checking.
            var response = await Client.GetHighSeasVisitActiveDetailAsync(id, type);

            return HandleResponse(response);
        }

        /// <summary>
        /// 批发市场分页
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<PagedResultDto<WholesaleMarketDto>> QueryWholesaleListAsync(
            WholesaleMarketQueryCondition condition, QueryPageParams pageParams,
            CancellationToken cancellationToken = default)
        {
            // Returns the paged wholesale market result together with its total.
            return HandleResponse(await Client.QueryWholesaleListAsync(condition, pageParams, cancellationToken));
        }
        
        /// <summary>
        /// 创建附属经销商大客户终端(一步到位)
        /// </summary>
        /// <param name="customer"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<object> CreateSubsidiaryCustomerAsync(SubsidiaryCustomerDto customer,
            CancellationToken cancellationToken = default)
            => HandleResponse(await Client.CreateSubsidiaryCustomerAsync(customer, cancellationToken));

        /// <summary>
        /// 根据ID查询经销商附属店经销商大客户终端（够用版）
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<SubsidiaryCustomerDto> GetSubsidiaryCustomerAsync(long id,
            CancellationToken cancellationToken = default)
            => HandleResponse(await Client.GetSubsidiaryCustomerAsync(id, cancellationToken));

        /// <summary>
        /// 更新附属经销商大客户终端(一步到位)
        /// </summary>
        /// <param name="id"></param>
        /// <param name="customer"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<object> UpdateSubsidiaryCustomerAsync(long id, SubsidiaryCustomerDto customer,
            CancellationToken cancellationToken = default)
            => HandleResponse(await Client.UpdateSubsidiaryCustomerAsync(id, customer, cancellationToken));

        /// <summary>
        /// 获取附属大客户业务线树形结构
        /// </summary>
        /// <param name="busLineId">业务线Id；若最后一次选择的业务线为Cpo/Ckav,那大客户仅允许选择直系子业务线，C2则允许选择Cpo/Ckav/直系子业务线</param>
        /// <param name="isWholesale">最后一次选择的业务线是否为批发业务线</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<List<BusinessLineLookUpDto>> GetSubsidiaryCustomerBusinessLineTreesAsync(long? busLineId = null,
            bool? isWholesale = null,
            CancellationToken cancellationToken = default)
        {
            // Both filters are optional and are sent as given, including nulls. How a null is read
            // is left to the server.
            var jsonArray = await Client.GetSubsidiaryCustomerBusinessLineTreesAsync(busLineId, isWholesale, cancellationToken);
            return HandleResponse(jsonArray);
        }

        /// <summary>
        /// 获取经销商附属店大客户终端拜访签到历史记录(默认查询C1大客户签到标识)
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageParams"></param>
        /// <returns></returns>
        public async Task<List<SubsidiaryCustomerVisitActiveSummaryDto>> QuerySubsidiaryCustomeVisitSummaryListAsync(
            SubsidiaryCustomerVisitSummaryQueryCondition condition, QueryPageParams pageParams)
            => HandleResponse(await Client.QuerySubsidiaryCustomeVisitSummaryListAsync(condition, pageParams));

        /// <summary>
        /// 获取经销商附属店大客户终端拜访履历分页
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<PagedResultDto<SubsidiaryCustomerVisitOrActiveResultDto>> QuerySubsidiryCustomerVisitActiveDetailAsync(
            SubsidiaryCustomerVisitActiveQueryCondition condition, QueryPageParams pageParams,
            CancellationToken cancellationToken = default)
            => HandleResponse(await Client.QuerySubsidiryCustomerVisitActiveDetailAsync(condition, pageParams,
                cancellationToken));

        /// <summary>
        /// 附属大客户接单ID配置中获取集合（用于添加经销商选择时）
        /// </summary>
        /// <param name="subsidiaryCustomerId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<List<SubsidiaryCustomerDistributorResultDto>> GetCustomerDistributorListWithIdAsync(
            long subsidiaryCustomerId, CancellationToken cancellationToken = default)
            => HandleResponse(await Client.GetCustomerDistributorListWithIdAsync(subsidiaryCustomerId,
                cancellationToken));

        /// <summary>
        /// 新建经销商附属店大客户终端拜访登记
        /// </summary>
        /// <param name="visitActive"></param>
        /// <returns></returns>
        public async Task<object> CreateSubsidiaryCustomerVisitActiveAsync(SubsidiaryCustomerVisitActiveParam visitActive)
        {
            // Creates a subsidiary visit registration. The result is returned as object, so no
            // typed id comes back.
            return HandleResponse(await Client.CreateSubsidiaryCustomerVisitActiveAsync(visitActive));
        }

        /// <summary>
        /// 修改经销商附属店大客户终端拜访登记
        /// </summary>
        /// <param name="id"></param>
        /// <param name="visitActive"></param>
        /// <returns></returns>
        public async Task<object> UpdateSubsidiaryCustomerVisitActiveAsync(long id,
            SubsidiaryCustomerVisitActiveParam visitActive)
        {
            // The update counterpart; the id selects the registration and the same parameter type
            // is reused.
            return HandleResponse(await Client.UpdateSubsidiaryCustomerVisitActiveAsync(id, visitActive));
        }

        /// <summary>
        ///     查询竞品产品列表
        /// </summary>
        /// <returns></returns>
        public async Task<PagedResultDto<CompetionListItemDto>> QuerySubsidiaryCompetionPrdouctListAsync(
            CompetionItemListQueryCondition input, QueryPageParams pageParams,
            CancellationToken cancellationToken = default)
        {
            // Unlike QueryCompetionPrdouctListAsync, this subsidiary variant keeps the paged
            // wrapper and forwards the cancellation token.
            return HandleResponse(
                await Client.QuerySubsidiaryCompetionPrdouctListAsync(input, pageParams, cancellationToken));
        }

        /// <summary>
        ///     修改附属店竞品信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="updateDto"></param>
        /// <returns></returns>
        public async Task<CompetionProductDto> UpdateSubsidiaryCompetionProductAsync(long id,
            CompetionProductDto updateDto)
        {
            // Subsidiary-store update through its own client call; the product DTO is shared with
            // the non-subsidiary methods.
            return HandleResponse(await Client.UpdateSubsidiaryCompetionProductAsync(id, updateDto));
        }

        /// <summary>
        ///     创建附属店竞品信息
        /// </summary>
        /// <param name="createDto"></param>
        /// <returns></returns>
        public async Task<CompetionProductDto> CreateSubsidiaryCompetionProductAsync(CompetionProductDto createDto)
        {
            // Subsidiary-store creation; the created product comes back from the server.
            return HandleResponse(await Client.CreateSubsidiaryCompetionProductAsync(createDto));
        }


        /// <summary>
        ///     地图选点查询经销商附属店大客户终端
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<PagedResultDto<SubsidiaryCustomerItemDto>> QuerySubsidiaryCustomerListAsync(
            SubsidiaryCustomerQueryCondition condition, QueryPageParams pageParams,
            CancellationToken cancellationToken = default)
        {
            // Map-based query that keeps the paged result, so total and items are both available.
            return HandleResponse(
                await Client.QuerySubsidiaryCustomerListAsync(condition, pageParams, cancellationToken));
        }

        /// <summary>
        ///     根据条件查询经销商附属店大客户终端总数（用于仪表盘统计等）
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<int> QuerySubsidiaryCustomerCountAsync(SubsidiaryCustomerQueryCondition condition,
            CancellationToken cancellationToken = default)
        {
            // Uses the same condition type as QuerySubsidiaryCustomerListAsync but returns only an
            // int count, which suits dashboard totals without fetching rows.
            return HandleResponse(await Client.QuerySubsidiaryCustomerCountAsync(condition, cancellationToken));
        }

        /// <summary>
        /// 集中直系子业务线添加、修改附属店经销商
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public async Task<object> AddSubsidiaryDistributorAsync(AddSusidiaryDistributorParam param)
        {
            // Adds or changes subsidiary distributors in one call; the result is surfaced as
            // object.
            return HandleResponse(await Client.AddSubsidiaryDistributorAsync(param));
        }

        /// <summary>
        /// 统计终端周期内已拜访、已拜访未完成、未拜访情况
        /// </summary>
        /// <param name="custId"></param>
        /// <returns></returns>
        public async Task<SubsidiaryCustomerStatisticsDto> GetSubsidiaryCustomerStatisticsAsync(long custId)
        {
            // Returns the visit statistics object for the given customer id.
            return HandleResponse(await Client.GetSubsidiaryCustomerStatisticsAsync(custId));
        }
        
        /// <summary>
        /// 清空附属店大客户终端会话消息未读数
        /// </summary>
        /// <param name="subsidiaryCustomerId"></param>
        /// <returns></returns>
        public async Task<object> ClearSubsidiaryVisitUnreadCommentAsync(long subsidiaryCustomerId)
        {
            // Clears unread counts for subsidiary visit comments. The result is passed through
            // HandleResponse and returned as object.
            var response = await Client.ClearSubsidiaryVisitUnreadCommentAsync(subsidiaryCustomerId);

            return HandleResponse(response);
        }
        
        /// <summary>
        /// 快速创建附属店大客户
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public async Task<long> QuickSubsidiaryCustomerFromCustomerAsync(
            QuickCreateSubsidiaryCustomerParam param)
        {
            // Returns the long id that the server reports for the quickly created subsidiary
            // customer.
            return HandleResponse(await Client.QuickSubsidiaryCustomerFromCustomerAsync(param));
        }

        /// <summary>
        /// 终端拜访历史记录活动回复新增
        /// </summary>
        /// <param name="reply"></param>
        /// <returns></returns>
        public async Task<VisitOrActiveReply> CreateSubsidairyVisitReply(ReplyDto reply)
        {
            // Takes the generic ReplyDto rather than the CKA reply info type used by
            // CreateReplyForCKAVisitOrActive.
            return HandleResponse(await Client.CreateSubsidairyVisitReply(reply));
        }
        
        /// <summary>
        ///     获取附属店大客户拜访详细信息
        /// </summary>
        /// <param name="id">activeId</param>
        /// <param name="type">1 拜访 2 陈列监控</param>
        /// <returns></returns>
        public async Task<CKAVisitOrActionResultDto> GetSubsidiaryVisitActiveDetailAsync(long id, int type)
        {
            // Same id-plus-type pattern as GetHighSeasVisitActiveDetailAsync, aimed at the
            // subsidiary endpoint.
            var response = await Client.GetSubsidiaryVisitActiveDetailAsync(id, type);

            return HandleResponse(response);
        }

        /// <summary>
        ///     查询今日产销完成情况
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<PagedResultDto<CustomerAchievedItemDto>> QueryCustomerAchievedListAsync(
            CustomerAchievedQueryCondition condition, QueryPageParams pageParams,
            CancellationToken cancellationToken = default)
        {
            // Condition and page parameters are forwarded, and the paged result with total is
            // returned.
            return HandleResponse(
                await Client.QueryCustomerAchievedListAsync(condition, pageParams, cancellationToken));
        }

        /// <summary>
        ///     查询拜访统计明细
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<PagedResultDto<AlreadyVisitCustomerItemDto>> QueryAchievedAlreadyVisitListAsync(
            AlreadyVisitCustomerQueryCondition condition, QueryPageParams pageParams,
            CancellationToken cancellationToken = default)
        {
            // Visit statistics details come back as a paged result, so the total number of visited
            // customers stays available.
            return HandleResponse(
                await Client.QueryAchievedAlreadyVisitListAsync(condition, pageParams, cancellationToken));
        }

        /// <summary>
        /// 获取全部业务线列表
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<List<BusinessLineLookUpDto>> GetAllBusinessLinesAsync(CancellationToken cancellationToken = default)
        {
            // No filter is sent; the full business line list is returned as deserialized.
            return HandleResponse(await Client.GetAllBusinessLinesAsync(cancellationToken));
        }

        public virtual async Task<CustomerBusinessItemCollectionDto> QueryBusinessItemListAsync(
            long custId, int? type = null)
        {
            // type is nullable and is forwarded as-is, so leaving it out sends null to the client
            // rather than a default code.
            var response = await Client.QueryBusinessItemListAsync(custId, type);
            return HandleResponse(response);
        }

        public virtual async Task<CustomerBusinessItemCollectionDto> QueryCpBusinessItemListAsync(long[] custIds, int? type = null)
        {
            // The batch form takes an array of customer ids and returns one collection DTO, not
            // one result per id.
            var response = await Client.QueryCpCustomerBusinessItemListAsync(custIds, type);
            return HandleResponse(response);
        }

        /// <summary>
        /// 获取标准客户终端清单
        /// </summary>
        /// <param name="isAllowInvalid">false时只查询未作废的</param>
        /// <returns></returns>
        public async Task<List<DalviTorCustomerAbstractDto>> QueryDalviTorCustomerAbstractListAsync(bool isAllowInvalid = true)
        {
            // isAllowInvalid true sends IsValid = null, and false sends IsValid = true, which
            // narrows the query to valid records. The default (true) therefore leaves validity
            // unfiltered in the request.
            return HandleResponse(await Client.QueryDalviTorCustomerAbstractListAsync(new DalviTorCustomerAbstractQueryCondition
            {
                IsValid = isAllowInvalid ? null : true
            }));
        }

        /// <summary>
        /// 根据条件查询内部用户名下终端列表信息
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="queryPageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<PagedResultDto<CustomerQueryRetDto>> QueryDalviTorTerminalListAsync(CustomerQueryCondition condition,
            QueryPageParams queryPageParams, CancellationToken cancellationToken = default)
        {
            // Returns the paged result with total count for the internal user's terminals.
            return HandleResponse(await Client.QueryDalviTorTerminalListAsync(condition, queryPageParams,
                cancellationToken));
        }

        public async Task<CustomerDetailDto> QueryDalviTorTerminalDetailAsync(long id,
            CancellationToken cancellationToken = default)
        {
            // Terminal detail comes back as CustomerDetailDto, the same type used by the
            // personal-channel detail and edit calls.
            return HandleResponse(await Client.QueryDalviTorTerminalDetailAsync(id, cancellationToken));
        }

        /// <summary>
        ///  创建N类客户核查信息
        /// </summary>
        /// <param name="createDto"></param>
        /// <returns></returns>
        public async Task<object> CreateDalviTorTerminalActiveAsync(CKACustomerActiveParam createDto)
        {
            // Reuses CKACustomerActiveParam, so one active form model serves both the CKA and the
            // N-class endpoints.
            return HandleResponse(await Client.CreateDalviTorTerminalActiveAsync(createDto));
        }

        /// <summary>
        /// 创建N类终端价格监控及陈列检查
        /// </summary>
        /// <param name="activeId"></param>
        /// <param name="update"></param>
        /// <returns></returns>
        public async Task<object> UpdateDalviTorTerminalActiveAsync(long activeId, CKACustomerActiveParam update)
        {
            // activeId selects the record; the parameter type matches the create call above.
            return HandleResponse(await Client.UpdateDalviTorTerminalActiveAsync(activeId, update));
        }

        /// <summary>
        /// 获取N类客户试饮品鉴记录详情
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public async Task<CKAVisitOrActionResultDto> GetDalviTorTerminalVisitAsync(long customerId, CancellationToken cancellationToken = default) 
            => HandleResponse(await Client.GetDalviTorTerminalVisitOrActionDetailAsync(customerId, (int)CustomerVisitType.Visit, cancellationToken));

        /// <summary>
        /// 获取N类终端价格监控详情
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public async Task<CKAVisitOrActionResultDto> GetDalviTorTerminalActiveAsync(long customerId, CancellationToken cancellationToken = default)
            => HandleResponse(await Client.GetDalviTorTerminalVisitOrActionDetailAsync(customerId, (int)CustomerVisitType.Active, cancellationToken));

        /// <summary>
        /// N类终端试饮品鉴列表
        /// </summary>
        /// <param name="pageParams"></param>
        /// <param name="queryCondition"></param>
        /// <returns></returns>
        public async Task<List<CKAVisitOrActionResultDto>> QueryDalviTorTerminalVisitOrActionListAsync(
            CKAVisitOrActiveQueryCondition queryCondition, QueryPageParams pageParams, CancellationToken cancellationToken = default)
        {
            // The paged response is unwrapped after HandleResponse, so only the items are returned
            // and the total is dropped.
            var r = HandleResponse(await Client.QueryDalviTorTerminalVisitOrActionListAsync(queryCondition, pageParams, cancellationToken));
            return r.Items;
        }

        /// <summary>
        /// 查询N类信息检验列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<List<DalviTorTerminalInfoDto>> QueryDalviTorTerminalInfoListAsync(DalviTorTerminalQueryCondition condition, CancellationToken cancellationToken = default)
        {
            // No paging parameters; the condition alone decides the returned list.
            return HandleResponse(await Client.QueryDalviTorTerminalInfoListAsync(condition, cancellationToken));
        }

        /// <summary>
        ///     查询N类终端单客户类的价格监控及陈列检查
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <param name="pageParams"></param>
        /// <returns></returns>
        public async Task<List<ClientCustomerVisitActiveSummaryDto>> QueryDalviTorTerminalVisitActivesAsync(
            ClientCustomerVisitActiveQueryCondition condition, QueryPageParams pageParams,
            CancellationToken cancellationToken = default)
        {
            // The same condition and summary types as QueryCustomerVisitActivesAsync, sent to the
            // N-class endpoint.
            return HandleResponse(
                await Client.QueryDalviTorTerminalVisitActivesAsync(condition, pageParams, cancellationToken));
        }


        /// <summary>
        ///     创建非潜在类客户(N)基础信息括线下N/线下零/线下主/线下其/其他N)
        /// </summary>
        /// <param name="createDto"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CreateCustomerResultDto> CreateDalviTorTerminalAsync(CustomerDetailDto createDto,
            CancellationToken cancellationToken = default)
        {
            // Returns CreateCustomerResultDto, like CreateCustomer, so callers can handle both
            // creation flows the same way.
            return HandleResponse(await Client.CreateDalviTorTerminalAsync(createDto, cancellationToken));
        }

        /// <summary>
        ///     更新非潜在类客户(N)的基础信息，可以包括线下N/线下零/线下主/线下其/其他N
        /// </summary>
        /// <param name="updateDto"></param>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<object> UpdateDalviTorTerminalAsync(CustomerDetailDto updateDto, long id,
            CancellationToken cancellationToken = default)
        {
            // Unlike EditCustomer, this update returns object rather than a typed result.
            return HandleResponse(await Client.UpdateDalviTorTerminalAsync(updateDto, id, cancellationToken));
        }
        
        /// <summary>
        ///     创建非潜在类客户(N)拜访(包括线下N/线下零/线下主/线下其/其他N)
        /// </summary>
        /// <param name="createDto"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<object> CreateDalviTorTerminalVisitAsync(CKACustomerVisitParam createDto,
            CancellationToken cancellationToken = default)
        {
            // Visit creation for N-class terminals reuses the CKA visit parameter type.
            return HandleResponse(await Client.CreateDalviTorTerminalVisitAsync(createDto, cancellationToken));
        }

        /// <summary>
        ///     更新试饮品鉴(N（线下N/线下零/线下主/线下其/其他N)）
        /// </summary>
        /// <param name="id"></param>
        /// <param name="updateDto"></param>
        /// <returns></returns>
        public async Task<object> UpdateDalviTorTerminalVisitAsync(long id, CKACustomerVisitParam updateDto,
            CancellationToken cancellationToken = default)
        {
            // The id selects the visit; the cancellation token is forwarded to the client.
            return HandleResponse(await Client.UpdateDalviTorTerminalVisitAsync(id, updateDto, cancellationToken));
        }

        /// <summary>
        /// 查询满足查询条件的标准客户操作列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public virtual async Task<List<StandardCustomerLookupDto>> LookupStandardCustomerAsync(
            StandardCustomerQueryDto condition, int pageNum = 1, int pageSize = 30)
        {
            // pageNum and pageSize are packed into a QueryPageParams. With the defaults, the first
            // 30 matches are asked for.
            var response = await Client.LookupStandardCustomerAsync(condition, new QueryPageParams
            {
                PageNum = pageNum,
                PageSize = pageSize
            });
            var result = HandleResponse(response);
            // Only the items are returned; a caller that pages must stop when fewer than pageSize
            // rows arrive, since no total is exposed.
            return result.Items;
        }

        /// <summary>
        /// 更新标准品客户信息
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public virtual async Task<bool> UpdateStandardCustomerAsync(UpdateMobileStdCustDto dto)
        {
            // The bool returned by HandleResponse is passed straight through as the success flag.
            var response = await Client.UpdateStandardCustomerAsync(dto);
            return HandleResponse(response);
        }
        
        /// <summary>
        /// 获取标准标准客户的详情信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual async Task<StandardCustomerDetailDto> GetStandardCustomerAsync(long id)
        {
            // The standard customer detail for the given id.
            var response = await Client.GetStandardCustomerAsync(id);
            return HandleResponse(response);
        }
        
        /// <summary>
        /// 获取组织客户详情
        /// </summary>
        /// <param name="id"></param>
        /// <param name="isReview"></param>
        /// <returns></returns>
        public virtual async Task<CustomerCpDto> GetCpCustomerAsync(long id, bool isReview = false)
        {
            // Unlike RequestCustomerDetail, isReview is passed to the client here, so review and
            // non-review fetches can differ on the server side.
            var response = await Client.GetCpCustomerAsync(id, isReview);
            return HandleResponse(response);
        }

        /// <summary>
        /// 创建组织通路终端
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="remoteEager"></param>
        /// <returns></returns>
        public virtual async Task<CreateCustomerResultDto> CreateAsync(CustomerCpCreateDto dto, bool remoteEager = false)
        {
            // Only dto reaches the client; remoteEager plays no part in this request.
            var response = await Client.CreateAsync(dto);
            return HandleResponse(response);
        }

        /// <summary>
        /// 编辑组织通路终端
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public virtual async Task<CreateCustomerResultDto> UpdateAsync(CustomerCpUpdateDto dto, bool isReview = false)
        {
            // Only the DTO is sent, so the target record must be named inside CustomerCpUpdateDto.
            var response = await Client.UpdateAsync(dto);
            return HandleResponse(response);
        }

        /// <summary>
        /// 获取客户终端列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual async Task<PagedResultDto<ListItemDto>> QueryCpCustomerListAsync(ListQueryCondition condition, CancellationToken cancellationToken = default)
        {
            // The condition carries any paging itself, since no separate page parameters are
            // taken.
            return HandleResponse(await Client.QueryCpCustomerListAsync(condition, cancellationToken));
        }

        /// <summary>
        /// 根据客户ID查询客户基本信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual async Task<CustomerForSelectDto> GetCustomerBaseInfoAsync(long id)
        {
            // Returns the select-oriented base info DTO for one customer id.
            var response = await Client.GetCustomerBaseInfoAsync(id);
            return HandleResponse(response);
        }
        
        /// <summary>
        /// 根据客户ID查询客户标准品客户ID列表
        /// </summary>
        /// <param name="stdCustId"></param>
        /// <returns></returns>
        public virtual async Task<List<CustomerStdExtDto>> GetCustomerStdExtListAsync(long stdCustId)
        {
            // The argument named stdCustId is forwarded as the only key; GetTerminalIdsAsync calls
            // the same client method with a customer id.
            var response = await Client.GetCustomerStdExtListAsync(stdCustId);
            return HandleResponse(response);
        }

        /// <summary>
        /// 获取组织客户价格监控和陈列的筛选字典
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual async Task<List<CpFilterItemDto<CpActiveType>>> QueryCpActiveFilterAsync(
            CancellationToken cancellationToken = default)
        {
            // Resolves at once with an empty list and makes no request, so screens see no
            // active-type filters unless a subclass overrides this.
            return await Task.FromResult(new List<CpFilterItemDto<CpActiveType>>());
        }

        /// <summary>
        /// 获取组织客户拜访计划的筛选字典
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual async Task<List<CpFilterItemDto<CpPlanVisitType>>> QueryCpPlanVisitFilterAsync(
            CancellationToken cancellationToken = default)
        {
            // Same local empty default as the active filter, for plan-visit filters.
            return await Task.FromResult(new List<CpFilterItemDto<CpPlanVisitType>>());
        }

        /// <summary>
        /// 获取组织客户最近拜访的筛选字典
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual async Task<List<CpFilterItemDto<LatelyVisitType>>> QueryCpLatelyVisitFilterAsync(
            CancellationToken cancellationToken = default)
        {
            // Empty local default for recent-visit filters; overriding is the way to supply
            // entries.
            return await Task.FromResult(new List<CpFilterItemDto<LatelyVisitType>>());
        }

        /// <summary>
        /// 获取客户总数
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual async Task<long> QueryAllCustomerCountAsync(CancellationToken cancellationToken = default)
        {
            // Task.FromResult(0) produces an int that widens to the declared long, so callers get
            // 0 without any request.
            return await Task.FromResult(0);
        }

        /// <summary>
        /// 根据客户ID查询终端集合
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public virtual async Task<List<long>> GetTerminalIdsAsync(long customerId)
        {
            // Calls the same client method as GetCustomerStdExtListAsync and keeps only the CustId
            // of each entry.
            var list = HandleResponse(await Client.GetCustomerStdExtListAsync(customerId));
            // Order and duplicates follow the server list: two entries with CustId 5 give [5, 5].
            return list.Select(t => t.CustId).ToList();
        }

        /// <summary>
        /// 查询指定业务线，指定渠道下的尚未签退的拜访签到客户.
        /// </summary>
        /// <param name="businessLineId"></param>
        /// <param name="channelTypeCodes"></param>
        /// <returns></returns>
        public virtual async Task<List<SignInQueryRetDto>> GetNotSignOutCustomersAsync(long businessLineId, string[] channelTypeCodes)
        {
            // Returns an empty list without querying, whatever business line or channel codes are
            // given.
            return await Task.FromResult(new List<SignInQueryRetDto>());
        }
        
        /// <summary>
        /// 根据Id查询主要信息
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual async Task<List<DownloadCustomerDto>> FetchCustomersByIdAsync(List<long> condition, CancellationToken cancellationToken = default)
        {
            // Resolves with an empty list; the remote lookup by id is done by
            // QueryCustomersByIdAsync instead.
            return await Task.FromResult(new List<DownloadCustomerDto>());
        }
        

        /// <summary>
        /// 根据Id查询组织终端
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual async Task<ListItemDto> QueryCpCustomerItemByIdAsync(long id, CancellationToken cancellationToken = default)
        {
            // Returns a new, default-valued ListItemDto rather than null, so callers that read its
            // properties will not meet a null reference.
            return await Task.FromResult(new ListItemDto());
        }
        
        /// <summary>
        /// 根据Id查询个人通路终端
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual async Task<CustomerQueryRetDto> QueryFbCustomerItemByIdAsync(long id, CancellationToken cancellationToken = default)
        {
            // Likewise returns a fresh default CustomerQueryRetDto, not null, for any id.
            return await Task.FromResult(new CustomerQueryRetDto());
        }
        
        /// <summary>
        /// 获取指定客户该客户代表员工的集合
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual async Task<List<EmployeeDto>> QueryEmployeesByCustomerIdAsync(long id, CancellationToken cancellationToken = default)
        {
            // Empty employee list, whatever the customer id.
            return await Task.FromResult(new List<EmployeeDto>());
        }

        /// <summary>
        /// Summary counterpart to QueryReceivableListAsync: the same condition type, but a single
        /// summary object and no paging.
        /// </summary>
        public async Task<ReceivableSummaryDto> QueryReceivableSummaryAsync(QueryReceivableCondition condition,
            CancellationToken cancellationToken = default)
        {
            return HandleResponse(await Client.QueryReceivableSummaryAsync(condition, cancellationToken));
        }
        

        /// <summary>
        /// Local empty default for price sets; overriding is the way to supply real data.
        /// </summary>
        public virtual async Task<List<CustomerPriceSetDto>> QueryCustomerPriceSetAsync(
            List<CustomerPriceSetCondition> conditions)
        {
            return await Task.FromResult(new List<CustomerPriceSetDto>());
        }

        /// <summary>
        /// 根据Id查询主要信息
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<DownloadCustomerItemDto> QueryCustomersByIdAsync(List<long> condition,CancellationToken cancellationToken = default)
        {
            // Sends the id list as given and returns a single DownloadCustomerItemDto, not a list
            // of per-customer items.
            return HandleResponse(await Client.QueryCustomersByIdAsync(condition, cancellationToken));
        }

        /// <summary>
        /// Returns an empty address list without calling the server.
        /// </summary>
        public virtual async Task<List<CustomerAddressDto>> QueryCustomerContactorAddressAsync(long customerId,
            CancellationToken cancellationToken = default)
        {
            return await Task.FromResult(new List<CustomerAddressDto>());
        }

        /// <summary>
        /// Returns an empty contact list without calling the server.
        /// </summary>
        public virtual async Task<List<CustomerContactDto>> QueryCustomerContactAsync(long customerId,
            CancellationToken cancellationToken = default)
        {
            return await Task.FromResult(new List<CustomerContactDto>());
        }

        /// <summary>
        ///     查询待关联终端列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <param name="pageParams"></param>
        /// <returns></returns>
        public async Task<PagedResultDto<CustomerReviewDto>> QueryCustomerReviewListAsync(
            CustomerReviewQueryCondition condition, QueryPageParams pageParams, CancellationToken cancellationToken = default)
        {
            // Returns the paged review list with its total.
            return HandleResponse(await Client.QueryCustomerReviewListAsync(condition, pageParams, cancellationToken));
        }
        
        /// <summary>
        ///     作废终端
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<bool> InvalidCustomerReviewAsync(long id, CancellationToken cancellationToken = default) 
            => HandleResponse(await Client.InvalidCustomerReviewAsync(id, cancellationToken));

        /// <summary>
        ///     大客户审核完成，并关联已有大客户
        /// </summary>
        /// <param name="param"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual async Task<bool> ReviewRelateCustomerAsync(RelateCustomerParam param, CancellationToken cancellationToken = default) 
            => HandleResponse(await Client.ReviewRelateCustomerAsync(param, cancellationToken));

        /// <summary>
        ///     查询大客户审核待关联列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <param name="pageParams"></param>
        /// <returns></returns>
        public async Task<PagedResultDto<CustomerReviewDto>> QueryReviewRelateCustomerListAsync(
            RelateCustomerQueryCondition condition, QueryPageParams pageParams, CancellationToken cancellationToken = default) 
            => HandleResponse(await Client.QueryReviewRelateCustomerListAsync(condition, pageParams, cancellationToken));

        /// <summary>
        /// 查询非重点终端未建档列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<PagedResultDto<MisControlCustomerDto>> QueryMissingControlCustomerListAsync(
            MisControlCustomerQueryDto condition, QueryPageParams pageParams, 
            CancellationToken cancellationToken = default) 
            => HandleResponse(
                await Client.QueryMissingControlCustomerListAsync(condition, pageParams, cancellationToken));

        /// <summary>
        /// Count-only form of the missing-control list query, using the same condition type; the
        /// result is handed back as an int.
        /// </summary>
        public async Task<int> QueryMissingControlCustomerCountAsync(MisControlCustomerQueryDto condition,
            CancellationToken cancellationToken = default)
            => HandleResponse(await Client.QueryMissingControlCustomerCountAsync(condition, cancellationToken));

        /// <summary>
        /// 查询非重点普陈重点缺陈列和ＣＫＡ缺失的终端列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<PagedResultDto<MisControlCustomerDto>> QueryMissingControlCustomerInfoAsync(
            MisControlCustomerInfoQueryCondition condition, CancellationToken cancellationToken = default)
            => HandleResponse(await Client.QueryMissingControlCustomerInfoAsync(condition, cancellationToken));

        /// <summary>
        /// 获取非重点缺口终端
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<MisControlCustomerDto> GetMissingControlCustomerAsync(long id,
            CancellationToken cancellationToken = default)
            => HandleResponse(await Client.GetMissingControlCustomerAsync(id, cancellationToken));

        /// <summary>
        /// 提交非重点缺口终端调查结果
        /// </summary>
        /// <param name="checkDto"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<object> SubmitMisControlCustomerCheckingAsync(SubmitMisControlCustomerCheckDto checkDto,
            CancellationToken cancellationToken = default)
            => HandleResponse(await Client.SubmitMisControlCustomerCheckingAsync(checkDto, cancellationToken));

        /// <summary>
        /// 获取终端定价核查信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<CustomerSKuInfo> GetCustomerSKuInfo(long id, CancellationToken cancellationToken = default)
            => HandleResponse(await Client.GetCustomerSKuInfo(id));
        
        
        /// <summary>
        /// 将定价核查转成重点缺陈列
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual async Task<object> SubmitRelateMisControlCustAsync(MisControlRelateReqDto dto,
            CancellationToken cancellationToken = default)
            => HandleResponse(await Client.SubmitRelateMisControlCustAsync(dto, cancellationToken));

        /// <summary>
        /// 更新指定定价终端与标品的关联关系
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual async Task<object> UpdateCustomerRelateMapAsync(UpdateCustomerRelateReqDto dto,
            CancellationToken cancellationToken = default)
            => HandleResponse(await Client.UpdateCustomerRelateMapAsync(dto, cancellationToken));

        /// <summary>
        /// 检查终端是否存在未建档大客户
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<bool> CheckUncontrolledCustomerIsExistsAsync(long customerId,
            CancellationToken cancellationToken = default)
            => HandleResponse(await Client.ExistMisControlCustomerAsync(customerId, cancellationToken));

        /// <summary>
        /// 清除终端未建档数据
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<bool> CleanUncontrolledCustomerAsync(long customerId,
            CancellationToken cancellationToken = default)
            => HandleResponse(await Client.CleanMisControlCustomerAsync(customerId, cancellationToken));

        /// <summary>
        /// Resolves to true for any business and branch ids, without consulting the server.
        /// </summary>
        public virtual async Task<bool> QuerySpecialChannelDistributorAsync(long bussinessId, long branchId)
        {
            return await Task.FromResult(true);
        }
        
        /// <summary>
        /// 设置终端关联标准终端
        /// </summary>
        /// <param name="terminalId"></param>
        /// <param name="standardId"></param>
        /// <param name="dto"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual async Task<bool> LinkAmapAsync(long terminalId, long standardId, AmapPoiAssociateDto dto, CancellationToken cancellationToken = default) =>
            HandleResponse(await Client.LinkAmapAsync(standardId, dto, cancellationToken));
        
        /// <summary>
        /// 获取下载终端数量
        /// </summary>
        /// <param name="queryDto"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<long> GetDownloadTotalCountAsync(DataTransferQueryDto queryDto, CancellationToken cancellationToken = default)
            => HandleResponse(await Client.QueryDownloadCustomerTotalCountAsync(queryDto, cancellationToken));

        /// <summary>
        /// Returns an empty record list, whatever download states are passed.
        /// </summary>
        public virtual async Task<List<CustomerDownloadRecordDto>> GetCustomerDownloadRecordListAsync(DownloadState[] downloadStates, CancellationToken cancellationToken = default)
        {
            return await Task.FromResult(new List<CustomerDownloadRecordDto>());
        }
        
        /// <summary>
        /// Not an async method: it returns the continuation task directly. The two ids are sent as
        /// an anonymous object with properties amapId and branchId. If the token is cancelled
        /// before the continuation runs, the returned task ends as cancelled. A failed request
        /// shows up as an AggregateException when the result is read.
        /// </summary>
        public Task<AmapBranchRelDto> CheckAmapInBranchAsync(long branchId, string amapId, CancellationToken cancellationToken = default)
            => Client.GetAmapBranchRelationAsync(new { amapId, branchId }, cancellationToken)
                .ContinueWith(task => HandleResponse(task.Result), cancellationToken);

        /// <summary>
        /// Returns the distributor list for the given subsidiary id.
        /// </summary>
        public async Task<List<SubsidiayCustDistributorInfo>> GetSubsidiaryManagerDistributorsAsyncAsync(long id, CancellationToken cancellationToken = default)
        => HandleResponse(await Client.GetSubsidiaryManagerDistributorsAsync(id, cancellationToken));

        /// <summary>
        /// The bool from HandleResponse tells whether the delete succeeded.
        /// </summary>
        public async Task<bool> DeleteSubsidiaryManagerDistributorAsync(SubsidiaryDeleteDistributorParam param)
        => HandleResponse(await Client.DeleteSubsidiaryManagerDistributorAsync(param));

        /// <summary>
        /// Returns a (result, description) pair instead of throwing, so callers can always branch
        /// on the first string.
        /// </summary>
        public async Task<Tuple<string,string>> CheckCustomerCompletionAsync(long customerId, CancellationToken cancellationToken = default)
        {
            try
            {
                // A normal reply maps its Result and Description fields into the tuple in that
                // order.
                var result = HandleResponse(await Client.CheckCustomerCompletionAsync(customerId, cancellationToken));
                return Tuple.Create(result.Result, result.Description);
            }
            catch
            {
                // Any exception, including cancellation and failures inside HandleResponse,
                // collapses into the fixed "request_error" code with a fixed message, so callers
                // cannot tell a network fault from a server-side rejection.
                return Tuple.Create("request_error", "请求服务器失败");
            }
        }

        /// <summary>
        /// 查询酒店品牌
        /// </summary>
        /// <param name="brand"></param>
        /// <returns></returns>
        public async Task<List<BrandResDto>> QueryFbBrandsAsync(BrandQueryDto brand, CancellationToken cancellationToken = default)
            => HandleResponse(await Client.QueryFbBrandsAsync(brand, cancellationToken));

        /// <summary>
        /// 获取Fb个人通路基本信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<FbStdCustDto> GetFbStdCustomerAsync(long id, CancellationToken cancellationToken = default)
            => HandleResponse(await Client.GetFbStdCustomerAsync(id, cancellationToken));
        
        public async Task<object> RelateFbToAmapPoiAsync(FbRelateAMapReqDto body, CancellationToken cancellationToken = default)
            => HandleResponse(await Client.RelateFbToAmapPoiAsync(body, cancellationToken));

        /// <summary>
        /// 查询事业处
        /// </summary>
        /// <param name="body"></param>
        /// <param name="queryPageParams"></param>
        /// <returns></returns>
        public async Task<List<IdNameDto>> QueryBusOfficeListAsync(BusOfficeRequestDto body, QueryPageParams queryPageParams, CancellationToken cancellationToken = default)
            => HandleResponse(await Client.QueryBusOfficeListAsync(body, queryPageParams, cancellationToken));

        /// <summary>
        /// 查询批发市场
        /// </summary>
        /// <param name="body"></param>
        /// <param name="pageParams"></param>
        /// <returns></returns>
        public async Task<List<IdNameDto>> QueryWholesaleMarketListAsync(WholesaleMarketReqDto body, QueryPageParams pageParams, CancellationToken cancellationToken = default)
            => HandleResponse(await Client.QueryWholesaleMarketListAsync(body, pageParams, cancellationToken));

        /// <summary>
        /// 上报终端验证
        /// </summary>
        /// <param name="custId"></param>
        /// <param name="type"></param>
        /// <param name="remark"></param>
        /// <param name="photos"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        /// <exception cref="CaltaRo1Exception"></exception>
        public async Task SubmitVerifyRecordAsync(long custId, string type, string remark, List<string> photos,
            CancellationToken cancellationToken = default)
        {
            // The id and photo list are set here; DisableReason is filled in by the branch below.
            // The remark text is not copied into the DTO.
            var dto = new CustomerAmapVerifyRecordCreateDto()
            {
                CustId = custId,
                Photos = photos,
            };

            // "not_found" is matched without regard to case, so "NOT_FOUND" also gives code 101.
            // The remark is not looked at on this path.
            if (string.Equals(type, "not_found", StringComparison.OrdinalIgnoreCase))
            {
                dto.DisableReason = 101;
            }
            else if (string.Equals(type, "not_serve"))
            {
                // Only "not_serve" in exactly that case reaches this switch; "NOT_SERVE" falls
                // through to the final else and throws. The remark must equal one of five fixed
                // labels, mapped to 102–106 in the listed order, for example "其他" gives 106. Any
                // other remark throws before a request is sent.
                dto.DisableReason = remark switch {
                    "只送总仓" => 102,
                    "餐饮门店" => 103,
                    "特渠门店" => 104,
                    "现渠门店" => 105,
                    "其他" => 106,
                    _ => throw new CaltaRo1Exception("参数错误：remark")
                };
            }
            else
            {
                // Any other type, including null, is rejected before a request is made, so no
                // partial record reaches the server.
                throw new CaltaRo1Exception("参数错误");
            }
            
            // Sent only after a reason code has been chosen. The handled result is thrown away, so
            // a failure is reported only by an exception from HandleResponse.
            var response = await Client.SubmitVerifyRecordAsync(dto, cancellationToken);
            HandleResponse(response);
        }

        /// <summary>
        /// 查询终端高德核查状态
        /// </summary>
        /// <param name="custId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<AMapStatusDto> AmapStatusAsync(long custId,
            CancellationToken cancellationToken = default)
        {
            // Returns the map verification status DTO for the customer.
            var respone = await Client.AmapStatusAsync(custId, cancellationToken);
            return HandleResponse(respone);
        }
        
        /// <summary>
        /// 获取终端标签
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<Dictionary<long, List<StandardCustomerLabelDto>>> GetStandardCustomerLabelAsync(List<long> ids,
            CancellationToken cancellationToken = default)
        {
            // Failures are swallowed here and replaced by a fallback below, so label display never
            // fails because of this call.
            try
            {
                var response = await Client.GetStandardCustomerLabelAsync(ids, cancellationToken);
                return HandleResponse(response);
            }
            catch
            {
                // The fallback gives every requested id an empty label list. A null ids list, or a
                // list with repeated ids, makes ToDictionary throw from inside this catch, so that
                // exception reaches the caller.
                return ids.ToDictionary(t => t, t => new List<StandardCustomerLabelDto>());
            }
        }

        /// <summary>
        /// 设置终端标签
        /// </summary>
        /// <param name="custId"></param>
        /// <param name="type"></param>
        /// <param name="name"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<bool> SetStandardCustomerLabelAsync(long custId, int type, string name, CancellationToken cancellationToken = default)
        {
            // Wraps one type/name pair into a one-entry dictionary and defers to the multi-label
            // overload, so both overloads send the same request shape.
            return await SetStandardCustomerLabelAsync(custId, new Dictionary<int, string>
            {
                [type] = name
            }, cancellationToken);
        }
        
        /// <summary>
        /// Several labels for one customer go in a single request. The keys are label types, so
        /// each type can carry only one name.
        /// </summary>
        public async Task<bool> SetStandardCustomerLabelAsync(long custId, Dictionary<int, string> labels,
            CancellationToken cancellationToken = default)
        {
            // The dictionary is placed in StandardCustomerLabelUpdateDto.Labels without being
            // copied or validated; an empty dictionary is sent as-is.
            var response = await Client.SetStandardCustomerLabelAsync(custId, new StandardCustomerLabelUpdateDto()
            {
                Labels = labels
            }, cancellationToken);
            return HandleResponse(response);
        }
        
        /// <summary>
        ///  获取终端属性集合.
        /// </summary>
        /// <param name="custId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual async Task<List<CustomerAttributeRetDto>> QueryCustomerAttributeAsync(long custId, CancellationToken cancellationToken = default)
        {
            // Returns the attribute list for the customer id as deserialized.
            var response = await Client.QueryCustomerAttributeAsync(custId, cancellationToken);
            return HandleResponse(response);
        }
        
        /// <summary>
        /// C级经销商自定义属性分类罗列
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual async Task<List<CustomAttributeDto>> QueryCustomAttributeAsync(long distributorId, CancellationToken cancellationToken = default)
        {
            // Empty local default for distributor-defined attribute categories.
            return await Task.FromResult(new List<CustomAttributeDto>());
        }

        /// <summary>
        /// Returns an empty list, never an exception, for empty input and for request or handling
        /// failures. Callers therefore cannot tell "no ROI data" from "request failed".
        /// </summary>
        public async Task<List<CustomerRoiSummaryDto>> GetCustomerRoiAsync(IEnumerable<long> customerIds, CancellationToken cancellationToken = default)
        {
            // A null or empty sequence short-circuits before any request. Note that a non-empty
            // sequence is walked twice, once by Any and once by ToList, which matters for lazily
            // computed inputs.
            if(customerIds == null || !customerIds.Any())
            {
                return new List<CustomerRoiSummaryDto>();
            }
            try
            {
                // The target-typed new() builds the request body with the ids copied into a list.
                var response = await Client.GetCustomerRoiAsync(new()
                {
                    CustIds = customerIds.ToList()
                }, cancellationToken);
                return HandleResponse(response);
            }
            catch(Exception exception)
            {
                // The exception is logged through the application logger before the empty fallback
                // is returned, so failures are still traceable.
                LanvoBex.Mobile.Logging.Logger.Error(exception);
                return new List<CustomerRoiSummaryDto>();
            }
        }
        
        /// <summary>
        /// Resolves with the tuple (0, null, null) without a request, so callers should read a zero
        /// StdCustId as "no standard customer found".
        /// </summary>
        public virtual async Task<(long StdCustId, string CustName, string AmmapId)> GetStandardCustomerInfoByTerminalIdAsync(long terminalId, BusinessLineEnum businessLine, CancellationToken cancellationToken= default) => await Task.FromResult<(long, string, string)>((0, null, null));

        /// <summary>
        /// 集团用户创建分公司终端
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public virtual async Task<CreateCustomerResultDto> CreateCpCustomerByGroupUserAsync(CustomerCpCreateDto dto)
        {
            // Uses the same client CreateAsync call as CreateAsync above. It is a separate virtual
            // method so the group-user flow can be overridden on its own.
            var response = await Client.CreateAsync(dto);
            return HandleResponse(response);
        }
        
        /// <summary>
        /// The bool reply is passed through HandleResponse. The token is passed by name, which
        /// keeps it bound correctly whatever optional parameters the client method has before it.
        /// </summary>
        public async Task<bool> IsComprehensiveFromStandardCustomerAsync(long stdCustId, CancellationToken cancellationToken = default) =>
            HandleResponse(await Client.IsComprehensiveFromStandardCustomerAsync(stdCustId, cancellationToken: cancellationToken));

        /// <summary>
        /// Same pattern as IsComprehensiveFromStandardCustomerAsync: a bool keyed by standard
        /// customer id, with the token passed by name.
        /// </summary>
        public async Task<bool> IsSalesActivationHasValueAsync(long stdCustId, CancellationToken cancellationToken = default) =>
            HandleResponse(await Client.IsSalesActivationHasValueAsync(stdCustId, cancellationToken: cancellationToken));
    }
}
