/*
 * Wraps the remote key-account API client so that each method awaits one request and passes the
 * raw response through HandleResponse before returning its payload. Most methods are one-to-one
 * pass-throughs. They cover customer records, potential customers, catering and hotel terminals,
 * store sales volumes, visits and activities, plan and expense records, supermarket and wholesale
 * customers, and personnel lists. A few methods do extra work on the client: the visit/activity
 * list splits each server record into separate activity and visit entries filtered by reply state,
 * the employee-id and lookup-value queries fill in defaults, and the cooperation-product query
 * builds its own condition and page. The class declares no fields of its own, and every call goes
 * through the inherited Client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer.Visit;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Models.KeyAccount;
using LanvoBex.Mobile.Data.Models.KeyAccount.Commerce;
using LanvoBex.Mobile.Data.Models.KeyAccount.Consumption;
using LanvoBex.Mobile.Data.Models.KeyAccount.KaCondiment;
using LanvoBex.Mobile.Data.Models.KeyAccount.Potential;
using LanvoBex.Mobile.Data.Models.Personnel;
using LanvoBex.Mobile.Data.Models.VisitActive;
using LanvoBex.Mobile.Data.Request.Kv;
using LanvoBex.Mobile.Data.Request.Kv.Consumption;
using LanvoBex.Mobile.Data.Request.Personnel;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.VisitActive;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Data.Models.Kv.OriginalResult;

namespace LanvoBex.Mobile.Service.Implements.Remote
{
    /// <summary>
    /// Implements IKaService on top of BaseApiService&lt;IKaApi&gt;, which supplies Client and
    /// HandleResponse. Each method here pairs one Client call with one HandleResponse call, so
    /// whatever HandleResponse does with a response applies the same way to every method.
    /// </summary>
    public class KaService : BaseApiService<IKaApi>, IKaService
    {
        /// <summary>
        /// 新增销售示数
        /// </summary>
        /// <param name="model"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public async Task<bool> AddSalesWriteAsync(SaleInfoDto model, long customerId)
        {
            // The customer id is passed separately from the payload, and the bool returned is
            // whatever HandleResponse unwraps from the response.
            var response = await Client.AddSalesWriteAsync(model, customerId);
            return HandleResponse(response);
        }
        /// <summary>
        /// 获取拜访/活动列表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="queryPage"></param>
        /// <returns></returns>
        public async Task<List<VisitOrActionResult>> GetVisitOrActionListAsync(VisitOrActionQueryDto model, QueryPageParams queryPage)
        {
            // Fetches one page. The page parameters apply to server records, not to the entries
            // built below, so a page of N records yields anywhere from 0 to 2N entries.
            var response = await Client.GetVisitOrActionListAsync(model, queryPage);
            // Only Items is kept and the paging totals are dropped, so the returned list alone
            // cannot show whether more pages exist.
            var listResult = HandleResponse(response).Items;
            var list = new List<VisitOrActionResult>();
            // A server record can carry both an activity description and a visit description. They
            // become separate entries, activity first, and server order is kept.
            foreach (var item in listResult)
            {
                // An activity entry needs a non-blank ActivityDescribe, a requested DetailType
                // other than UserVisit, and a passing reply filter. Default accepts every record,
                // NoReply needs a null or empty activity reply list, HadReply needs a non-empty
                // one, and any other ReplyStatus rejects the entry. For example, NoReply with two
                // activity replies skips the activity entry, but the visit entry may still be
                // added because its replies are checked separately.
                if (!string.IsNullOrWhiteSpace(item.ActivityDescribe) && model.DetailType != CustomerVisitType.UserVisit
                    && (model.ReplyStatus == VisitReplyStatus.Default || (model.ReplyStatus == VisitReplyStatus.NoReply && (item.KACustActivityReplys == null || !item.KACustActivityReplys.Any()))
                        || (model.ReplyStatus == VisitReplyStatus.HadReply && item.KACustActivityReplys != null && item.KACustActivityReplys.Any())))
                {
                    // The entry is tagged AccountManagerVisit and carries only the activity
                    // replies. Id, CreateDate, CreateUserId, Photos and WriterName are copied from
                    // the shared record.
                    var action = new VisitOrActionResult
                    {
                        Content = item.ActivityDescribe,
                        CreateDate = item.CreateDate,
                        CreateUserId = item.CreateUserId,
                        DetailType = CustomerVisitType.AccountManagerVisit,
                        Id = item.Id,
                        Photos = item.Photos,
                        Replys = item.KACustActivityReplys,
                        WriterName = item.WriterName
                    };
                    list.Add(action);
                }

                // Mirrors the activity check for the visit side. It needs a non-blank
                // VisitDescribe and a DetailType other than AccountManagerVisit, and it applies
                // the same reply filter to KACustVisitReplys.
                if (!string.IsNullOrWhiteSpace(item.VisitDescribe) && model.DetailType != CustomerVisitType.AccountManagerVisit
                    && (model.ReplyStatus == VisitReplyStatus.Default || (model.ReplyStatus == VisitReplyStatus.NoReply && (item.KACustVisitReplys == null || !item.KACustVisitReplys.Any()))
                        || (model.ReplyStatus == VisitReplyStatus.HadReply && item.KACustVisitReplys != null && item.KACustVisitReplys.Any())))
                {
                    // The entry is tagged UserVisit and carries the visit replies. It shares Id
                    // and Photos with any activity entry from the same record, so DetailType is
                    // needed to tell the two apart.
                    var visit = new VisitOrActionResult
                    {
                        Content = item.VisitDescribe,
                        CreateDate = item.CreateDate,
                        CreateUserId = item.CreateUserId,
                        DetailType = CustomerVisitType.UserVisit,
                        Id = item.Id,
                        Photos = item.Photos,
                        Replys = item.KACustVisitReplys,
                        WriterName = item.WriterName
                    };
                    list.Add(visit);
                }
            }
            // Example: take ReplyStatus Default and a DetailType that is neither excluded value.
            // Three records, one with both descriptions and two with only a visit description,
            // give four entries: activity then visit for the first, then one visit each for the
            // others.
            return list;
        }

        /// <summary>
        ///  获取销售示数信息
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>

        public async Task<OriginalSaleWriteFieldDto> GetSaleInfoWriteFieldsAsync(long customerId)
        {
            // Fetches the field definitions for one customer's sales-reading form.
            // GetHotelSaleInfoWriteFieldsAsync returns the same type from a hotel endpoint.
            var response = await Client.GetSaleInfoWriteFieldsAsync(customerId);
            return HandleResponse(response);
        }

        /// <summary>
        ///  新增回复信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public async Task<VisitOrActiveReply> AddReplyAsync(ReplyDto model)
        {
            // Returns the reply record sent back by the server, typed VisitOrActiveReply, rather
            // than a success flag.
            var response = await Client.AddReplyAsync(model);
            return HandleResponse(response);
        }

        /// <summary>
        /// 判断是否存在拜访或者活动
        /// </summary>
        /// <param name="customerId">客户id</param>
        /// <param name="detailType">类型 拜访 活动</param>
        /// <returns></returns>
        public async Task<bool> ExistsVisitOrActionAsync(long customerId, DetailType detailType)
        {
            // Only the integer value of the enum is sent. The same endpoint also serves
            // GetVisitOrActionAsync, which casts a CustomerVisitType instead of a DetailType.
            var response = await Client.GetVisitInfoAsync(customerId, (int)detailType);

            var model = HandleResponse(response);

            // A null payload and an Id of zero or less both count as absent. For example, a
            // returned record with Id 0 gives false.
            return model != null && model.Id > 0;
        }

        /// <summary>
        ///  获取客户拜访或活动详情
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="detailType"></param>
        /// <returns></returns>
        public async Task<VisitOrActionResult> GetVisitOrActionAsync(long customerId, CustomerVisitType detailType)
        {
            var response = await Client.GetVisitInfoAsync(customerId, (int)detailType);

            // No Id check is made here, unlike ExistsVisitOrActionAsync, so callers that need to
            // know whether the record exists must check Id themselves.
            return HandleResponse(response);
        }

        /// <summary>
        ///  新增客户拜访或者活动的信息
        /// </summary>
        /// <param name="createDto"></param>
        /// <returns></returns>
        public async Task<IdModel> AddVisitOrActionInfoAsync(VisitOrActionBase createDto)
        {
            // Creation returns an IdModel while UpdateVisitOrActionInfoAsync returns only a bool,
            // so a caller that needs the identifier must take it from this call.
            var response = await Client.AddVisitOrActionInfoAsync(createDto);
            return HandleResponse(response);
        }

        /// <summary>
        ///  修改客户拜访或者活动的信息
        /// </summary>
        /// <param name="updateDto"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<bool> UpdateVisitOrActionInfoAsync(VisitOrActionBase updateDto, long id)
        {
            // The id travels separately from the body, and the body uses the same base type as
            // creation.
            var response = await Client.UpdateVisitOrActionInfoAsync(updateDto, id);
            return HandleResponse(response);
        }

        /// <summary>
        ///  创建客户
        /// </summary>
        /// <param name="createDto"></param>
        /// <returns></returns>
        public async Task<CustomerKvDto> CreateKvCustomerAsync(CustomerKvDto createDto)
        {
            // Returns the customer record sent back by the server, not the input object.
            var response = await Client.CreateKvCustomerAsync(createDto);
            return HandleResponse(response);
        }

        /// <summary>
        ///  修改客户
        /// </summary>
        /// <param name="updateDto"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<CustomerKvDto> UpdateKvCustomerAsync(CustomerKvDto updateDto, long id)
        {
            // As with creation, the server's copy of the customer is returned rather than
            // updateDto.
            var response = await Client.UpdateKvCustomerAsync(updateDto, id);
            return HandleResponse(response);
        }

        /// <summary>
        ///  获取客户详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<CustomerKvDto> GetKvCustomerAsync(long id)
        {
            // Fetches a single customer by id. The list query below returns lighter
            // CustomerKvListItemDto rows instead.
            var response = await Client.GetKvCustomerAsync(id);
            return HandleResponse(response);
        }

        /// <summary>
        ///  根据条件分页查询客户列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<PagedResultDto<CustomerKvListItemDto>> QueryKvCustomerListAsync(KvCustomerListQueryCondition condition, QueryPageParams pageParams, CancellationToken cancellationToken = default)
        {
            // The cancellation token is forwarded to the client, and the paged result, including
            // totals, is returned unchanged.
            var response = await Client.QueryKvCustomerListAsync(condition, pageParams, cancellationToken);
            return HandleResponse(response);
        }

        /// <summary>
        ///  获取拜访列表
        /// </summary>
        /// <param name="empId">员工id</param>
        /// <param name="custId">客户id</param>
        /// <param name="selectDate">选中时间</param>
        /// <param name="pageParams">分页参数</param>
        /// <returns></returns>
        public async Task<PagedResultDto<VisitOrActionResult>> GetKvVisitListDtoAsync(long empId, long custId, DateTime selectDate, QueryPageParams pageParams)
        {
            // Widened to nullable so that the zero check below can turn it into null.
            var queryEmpId = (long?)empId;

            // The query is built here. An employee id of 0 leaves EmpId null, so empId 0 gives
            // EmpId null while empId 42 gives 42. Visit-time bounds are left null, photos are
            // requested and replies are not.
            var response = await Client.GetVisitOrActionListAsync(new VisitOrActionQueryDto
            {
                EmpId = queryEmpId is 0 ? null : queryEmpId,
                CustomerId = custId,
                CreateDate = selectDate,
                VisitTimeBegin = null,
                VisitTimeEnd = null,
                IsSelectPhoto = true,
                IsSelectReply = false
            }, pageParams);

            // Returns the server page unchanged. Unlike GetVisitOrActionListAsync, which uses the
            // same endpoint, no activity/visit split or reply filter is applied.
            return HandleResponse(response);
        }
        /// <summary>
        /// 获取lov 类型值
        /// </summary>
        /// <param name="lovValuesQueryCondition"></param>
        /// <returns></returns>
        public async Task<LovTypeResultDto> QueryLovValuesAsync(LovValuesQueryCondition lovValuesQueryCondition = null)
        {
            // ??= substitutes the five default lookup type codes only when the argument is null. A
            // caller-supplied condition, even one with an empty code list, is sent unchanged.
            lovValuesQueryCondition ??= new LovValuesQueryCondition
            {
                LovTypeCodes = new List<string> { "KACustType",
                    "Affiliation",
                    "CooperationType", "KAHotelCooperationType", "KAHotelCustType" }
            };
            var response = await Client.QueryLovValuesAsync(lovValuesQueryCondition);
            return HandleResponse(response);
        }
        /// <summary>
        /// 获取业务员
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageNo"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public async Task<List<KaSalesmanDto>> QueryEmployeesAsync(KaEmployeeQueryCondition condition, int pageNo, int pageSize)
        {
            // pageNo and pageSize are copied into a new QueryPageParams without checks, so zero or
            // negative values go to the server as given.
            var response =
                await Client.QueryEmployeesAsync(condition, new QueryPageParams { PageNum = pageNo, PageSize = pageSize });
            return HandleResponse(response);
        }
        /// <summary>
        /// 判断是否已填写核算
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public async Task<bool> GetHasFilledSalesInfoAsync(long customerId)
        {
            // The bool indicating whether accounting has been filled in comes straight from
            // HandleResponse, with no client-side logic.
            return HandleResponse(await Client.GetHasFilledSalesInfoAsync(customerId));
        }
        /// <summary>
        ///  清除客户未读的拜访和活动回复
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public async Task<object> ClearReplyWithCustomerIdAsync(long customerId)
        {
            // Returns untyped object, so callers get no typed confirmation of which replies were
            // cleared for the customer.
            return HandleResponse(await Client.ClearReplyWithCustomerIdAsync(customerId));
        }
        #region 潜在客户
        /// <summary>
        /// 创建潜在客户
        /// </summary>
        /// <param name="createDto"></param>
        /// <returns></returns>
        public async Task<PotentialCustomerDto> CreatePotentialCustomerAsync(PotentialCustomerDto createDto)
        {
            // Creation is typed PotentialCustomerDto, while the fetch below is typed
            // PotentialCustomerUpdateDto.
            return HandleResponse(await Client.CreatePotentialCustomerAsync(createDto));
        }
        /// <summary>
        /// 获取潜在客户
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<PotentialCustomerUpdateDto> GetPotentialCustomerAsync(long id)
        {
            return HandleResponse(await Client.GetPotentialCustomerAsync(id));
        }
        #endregion
        #region 餐饮终端信息
        /// <summary>
        /// 创建餐饮信息
        /// </summary>
        /// <param name="createDto"></param>
        /// <returns></returns>
        public async Task<KaCondimentDto> CreateKaCondimentAsync(KaCondimentDto createDto)
        {
            // Catering and hotel terminals both use KaCondimentDto for create, get and update.
            // Only the Client endpoint differs.
            return HandleResponse(await Client.CreateKaCondimentAsync(createDto));
        }
        /// <summary>
        /// 获取餐饮信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<KaCondimentDto> GetKaCondimentAsync(long id)
        {
            return HandleResponse(await Client.GetKaCondimentAsync(id));
        }
        /// <summary>
        /// 更新餐饮客户信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="updateDto"></param>
        /// <returns></returns>
        public async Task<KaCondimentDto> UpdateKaCondimentAsync(long id, KaCondimentDto updateDto)
        {
            // The id comes before the body here, the reverse of UpdateKvCustomerAsync and
            // UpdateVisitOrActionInfoAsync.
            return HandleResponse(await Client.UpdateKaCondimentAsync(id, updateDto));
        }
        /// <summary>
        /// 创建酒店信息
        /// </summary>
        /// <param name="createDto"></param>
        /// <returns></returns>
        public async Task<KaCondimentDto> CreateKaHotelAsync(KaCondimentDto createDto)
        {
            // Hotel creation reuses KaCondimentDto and sends it to a hotel endpoint.
            return HandleResponse(await Client.CreateKaHotelAsync(createDto));
        }
        /// <summary>
        /// 获取酒店信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<KaCondimentDto> GetKaHotelAsync(long id)
        {
            return HandleResponse(await Client.GetKaHotelAsync(id));
        }
        /// <summary>
        /// 更新酒店用户信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="updateDto"></param>
        /// <returns></returns>
        public async Task<KaCondimentDto> UpdateKaHotelAsync(long id, KaCondimentDto updateDto)
        {
            // Same argument order as UpdateKaCondimentAsync: id first, then the body.
            return HandleResponse(await Client.UpdateKaHotelAsync(id, updateDto));
        }
        #endregion
        /// <summary>
        /// 获取合作产品类型
        /// </summary>
        /// <param name="type"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<List<CooperationProductTypeDto>> QueryCooperationProductsAsync(KaCustomerType type, CancellationToken cancellationToken = default)
        {
            // The customer type enum is sent as its integer value in BusinessDept.
            // QueryPageParams.SingleonePage is used as the paging argument instead of a page
            // chosen by the caller.
            var result = HandleResponse(await Client.QueryCooperationProductsAsync(new CooperationProductQueryCondition
            {
                BusinessDept = (int)type
            }, QueryPageParams.SingleonePage, cancellationToken));
            // Only Items is returned, and any paging totals in the result are dropped.
            return result.Items;
        }
        #region 门店数据信息
        /// <summary>
        /// 获取所有销售量和照片
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<SalesStoreVolumeAndPhotosDto> GetAllSalesVolumeAndPhotosAsync(long id)
        {
            // Volume and photo data for the given id come back together in one object.
            return HandleResponse(await Client.GetAllSalesVolumeAndPhotosAsync(id));
        }
        /// <summary>
        /// 创建或更新销售量信息以及门截图
        /// </summary>
        /// <param name="id"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public async Task<object> CreateOrUpdateAllSalesVolumeAndPhotosAsync(long id, SalesStoreVolumeAndPhotosDto info)
        {
            // The whole SalesStoreVolumeAndPhotosDto is sent with the id, and the result is
            // returned as untyped object.
            return HandleResponse(await Client.CreateOrUpdateAllSalesVolumeAndPhotosAsync(id, info));
        }
        #region 分销门店
        /// <summary>
        /// 查询分销门店列表
        /// </summary>
        /// <param name="input"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<PagedResultDto<SalesStoreListDto>> QuerySalesStoreListAsync(SalesStoreQueryCondition input, QueryPageParams pageParams, CancellationToken cancellationToken = default)
        {
            // A paged, cancellable query whose result is returned with its totals.
            return HandleResponse(await Client.QuerySalesStoreListAsync(input, pageParams, cancellationToken));
        }
        #endregion
        #endregion

        #region 拜访
        /// <summary>
        /// 分页查询客户拜访及活动的摘要信息
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<PagedResultDto<KaCustomerVisitActiveSummaryDto>> QueryCustomerVisitActivesAsync(KaCustomerVisitActiveQueryCondition condition, QueryPageParams pageParams, CancellationToken cancellationToken = default)
        {
            // Returns summary rows for visits and activities rather than full entries, and the
            // token is forwarded.
            return HandleResponse(await Client.QueryCustomerVisitActivesAsync(condition, pageParams, cancellationToken));
        }
        /// <summary>
        /// 获取活动列表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="queryPage"></param>
        /// <returns></returns>
        public async Task<List<VisitOrActionResult>> QueryVisitActiveListAsync(VisitOrActionQueryDto model, QueryPageParams queryPage)
        {
            var response = await Client.GetVisitOrActionListAsync(model, queryPage);
            // Uses the same endpoint as GetVisitOrActionListAsync, but the items are returned as
            // the server sent them, with no split or reply filter.
            return HandleResponse(response).Items;
        }
        /// <summary>
        ///  获取KA售量示数维护字段
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public async Task<OriginalSaleWriteFieldDto> GetHotelSaleInfoWriteFieldsAsync(long customerId)
        {
            // Hotel version of GetSaleInfoWriteFieldsAsync: a separate endpoint with the same
            // result type.
            var response = await Client.GetHotelSaleInfoWriteFieldsAsync(customerId);
            return HandleResponse(response);
        }
        /// <summary>
        /// 新增销售示数
        /// </summary>
        /// <param name="model"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public async Task<bool> AddHotelSalesWriteAsync(SaleInfoDto model, long customerId)
        {
            // Hotel version of AddSalesWriteAsync, with the same argument order: model first, then
            // customer id.
            var response = await Client.AddHotelSalesWriteAsync(model, customerId);
            return HandleResponse(response);
        }

        #endregion

        #region 计划/费用管理
        /// <summary>
        /// 新建计划
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public async Task<object> CreateConsumptionAsync(ConsumptionParam param)
        {
            // Creation returns untyped object rather than the created record, so reading it back
            // takes GetConsumptionAsync.
            return HandleResponse(await Client.CreateConsumptionAsync(param));
        }
        /// <summary>
        /// 更新计划
        /// </summary>
        /// <param name="id"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public async Task<object> UpdateConsumptionAsync(long id, ConsumptionParam param)
        {
            // The id goes first, then the parameters, as in the catering and hotel updates.
            return HandleResponse(await Client.UpdateConsumptionAsync(id, param));
        }
        /// <summary>
        /// 获取计划费用
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<ConsumptionInfoDto> GetConsumptionAsync(long id)
        {
            // Returns the typed plan/expense record that the create and update calls do not give
            // back.
            return HandleResponse(await Client.GetConsumptionAsync(id));
        }
        /// <summary>
        /// 查询计划/费用列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<PagedResultDto<ConsumptionInfoDto>> QueryConsumptionListAsync(ConsumptionListQueryCondition condition, QueryPageParams pageParams, CancellationToken cancellationToken = default)
        {
            // A paged, cancellable list whose totals are kept in the returned result.
            return HandleResponse(await Client.QueryConsumptionListAsync(condition, pageParams, cancellationToken));
        }
        /// <summary>
        /// 查询计划/费用季度汇总
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<List<ConsumptionGroupInfoDto>> QueryConsumptionSummaryAsync(ConsumptionSummaryQueryCondition condition, QueryPageParams pageParams, CancellationToken cancellationToken = default)
        {
            // Returns a plain list of groups, even though page parameters are sent with the
            // request.
            return HandleResponse(await Client.QueryConsumptionSummaryAsync(condition, pageParams, cancellationToken));
        }
        /// <summary>
        /// 查询计划/费用种类列表
        /// </summary>
        /// <param name="condtion"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<PagedResultDto<ConsumptionCategoryDto>> QueryConsumptionCategoryListAsync(ConsumptionCategoryQueryCondition condtion, QueryPageParams pageParams, CancellationToken cancellationToken = default)
        {
            // The condition parameter name is passed through unchanged to the client, along with
            // paging and the token.
            return HandleResponse(await Client.QueryConsumptionCategoryListAsync(condtion, pageParams, cancellationToken));
        }
        /// <summary>
        /// 获取计划/费用种类下拉框数据
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<ConsumptionSelectItemDto> QueryConsumptionSelectItemAsync(ConsumptionSelectItemParam condition, CancellationToken cancellationToken = default)
        {
            // No page parameters are sent, so a single call returns the whole picker data object.
            return HandleResponse(await Client.QueryConsumptionSelectItemAsync(condition, cancellationToken));
        }
        #endregion
        #region 商超、批发
        /// <summary>
        /// 合作产品类型查询
        /// </summary>
        /// <param name="custId"></param>
        /// <returns></returns>
        public async Task<List<Kacustomerconsprod>> QueryCommerceCustomerCooperationsAsync(long custId = 0)
        {
            // custId defaults to 0 and is forwarded as is. Unlike the employee id in
            // GetKvVisitListDtoAsync, no conversion to null is made.
            return HandleResponse(await Client.QueryCommerceCustomerCooperationsAsync(custId));
        }
        /// <summary>
        /// 创建商超批发客户
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public async Task<object> CreateCommerceCustomerAsync(CommerceCustomerDto param)
        {
            // Creation and update both return untyped object, and GetCommerceCustomerAsync is the
            // typed read.
            return HandleResponse(await Client.CreateCommerceCustomerAsync(param));
        }
        /// <summary>
        /// 更新商超批发客户
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public async Task<object> UpdateCommerceCustomerAsync(long customerId, CommerceCustomerDto param)
        {
            // The customer id comes before the body, matching the other id-first update methods.
            return HandleResponse(await Client.UpdateCommerceCustomerAsync(customerId, param));
        }
        /// <summary>
        /// 获取商超批发客户信息
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public async Task<CommerceCustomerDto> GetCommerceCustomerAsync(long customerId)
        {
            // Typed read of a supermarket or wholesale customer, returning the same
            // CommerceCustomerDto shape used for create and update.
            return HandleResponse(await Client.GetCommerceCustomerAsync(customerId));
        }
        #endregion
        #region 人员信息维护
        /// <summary>
        /// 分页查询人员信息列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="queryPageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<PagedResultDto<PersonnelListItemDto>> QueryEmployeePersonnelInfoListAsync(PersonnelListQueryCondition condition, QueryPageParams queryPageParams, CancellationToken cancellationToken = default)
        {
            // A paged, cancellable personnel query whose result is returned with its totals.
            return HandleResponse(await Client.QueryEmployeePersonnelInfoListAsync(condition, queryPageParams, cancellationToken));
        }
        #endregion
    }
}
