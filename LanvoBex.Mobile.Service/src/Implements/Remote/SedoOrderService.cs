/*
 * Remote implementation of the ToB order (Sedo) service, covering lists, search, create, update,
 * cancel, drafts, printing, promotion and gift matching, coupons, price approval, purchase orders
 * and credit checks. Nearly every method sends its arguments to the matching ISedoOrderApi call on
 * the inherited Client and passes the response through HandleResponse to get the returned value. A
 * few add local steps: CancelAsync turns an unsuccessful result into a RequestFailedException,
 * GetSalesInfoAsync widens a date to a whole-day range, CheckCustomerCreditAsync builds its own
 * request from the order, and GetOrderListObservable wraps the list call in an observable. Some
 * methods return fixed values and send no request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Bill;
using LanvoBex.Mobile.Data.Models.OMS;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Models.Sedo.Bind;
using LanvoBex.Mobile.Data.Models.Sedo.Promotion;
using LanvoBex.Mobile.Data.Models.Sedo.PurchaseOrder;
using LanvoBex.Mobile.Data.Models.Sedo.SalesPriceApproval;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Data.Request.Bills.SalesPriceApproval;
using LanvoBex.Mobile.Data.Request.OMS;
using LanvoBex.Mobile.Data.Request.PersonOrder;
using LanvoBex.Mobile.Data.Request.Product;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.Sedos.Coupon;
using LanvoBex.Mobile.Data.Request.Sedos.Promotion;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores.Entity;
using Newtonsoft.Json;
using LanvoBex.Mobile.Data.Extension;
using LanvoBex.Mobile.Data.Shared;

namespace LanvoBex.Mobile.Service.Implements.Remote
{
    public class SedoOrderService : BaseApiService<ISedoOrderApi>, ISedoOrderService
    {
        #region 获取列表数据
        /// <summary>
        /// 获取ToB单据分页列表
        /// </summary>
        /// <param name="condition">查询条件（基类含状态/已审核标记）</param>
        /// <param name="cancellationToken"></param>
        /// <returns>DTO分页结果</returns>
        public virtual async Task<List<OrderRoutingDto>> GetListAsync(OrderRoutingQueryDto condition, CancellationToken cancellationToken = default)
        {

            // Although the endpoint is the paged one, the return type is a plain List, so no total
            // count or page wrapper reaches the caller.
            var response = await Client.GetPagedListAsync(condition, cancellationToken);
            return HandleResponse(response);
        }

        /// <summary>
        /// 查询ToB接口逻辑
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual async Task<List<SedoItemResult>> SearchAsync(SedoOrderQueryCondition condition, QueryPageParams queryPage = null, CancellationToken cancellationToken = default)
        {
            // queryPage defaults to null and is forwarded unchanged, so omitting it leaves page
            // selection to whatever the API does with a null page.
            var response = await Client.SearchAsync(condition, queryPage, cancellationToken);
            return HandleResponse(response);
        }
        /// <summary>
        /// 查询单据日期
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual async Task<List<OrderDateSummaryDto>> GetOrderDateAsync(SedoOrderQueryCondition condition, CancellationToken cancellationToken = default)
        {
            var response = await Client.GetOrderDateAsync(condition, cancellationToken);
            return HandleResponse(response);
        }

        /// <summary>
        /// 查询ToB单据列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual async Task<List<SedoOrderItemDto>> GetOrderListAsync(SedoOrderQueryCondition condition, QueryPageParams pageParams, CancellationToken cancellationToken = default)
        {
            var response = await Client.GetOrderListAsync(condition, pageParams, cancellationToken);

            // The unwrapped items are returned as they are. GetOrderListObservable runs through
            // this method, so anything added here also changes the observable path.
            var items = HandleResponse(response);
        
            return items;
        }
        #endregion

        /// <summary>
        /// 获取ToB详情
        /// </summary>
        /// <param name="id">ToB ID</param>
        /// <returns>ToB详细信息</returns>
        public virtual async Task<SedoDetailResult> GetSedoDetailAsync(long id)
        {
            var response = await Client.GetSedoDetailAsync(id);
            return HandleResponse(response);
        }

        /// <summary>
        /// 创建ToB
        /// </summary>
        /// <param name="dto">创建ToB的数据</param>
        /// <param name="forceRemote"></param>
        /// <returns>创建结果，成功返回ToB ID</returns>
        public virtual async Task<SeDoQueryRetDto> CreateAsync(SeDoCreateOrUpdateDto dto, bool forceRemote = false)
        {
            var response = await Client.CreateAsync(dto);
            return HandleResponse(response);
        }

        /// <summary>
        /// 更新ToB
        /// </summary>
        /// <param name="id">ToB ID</param>
        /// <param name="dto">更新ToB的数据</param>
        /// <param name="forceRemote"></param>
        /// <returns>更新结果，成功返回true</returns>
        public virtual async Task<bool> UpdateAsync(long id, SeDoCreateOrUpdateDto dto, bool forceRemote = false)
        {
            // The client takes the DTO first and the id second, which is the reverse of this
            // method's parameters; keep the two matched when either signature changes.
            var response = await Client.UpdateAsync(dto, id);
            return HandleResponse(response);
        }

        public virtual async Task<SeDoEditRetDto> GetAsync(long id)
        {
            var response = await Client.GetAsync(id);
            return HandleResponse(response);
        }

        public virtual async Task<List<SalesInfoDto>> GetSalesInfoAsync(long customerId, DateTime selectDate)
        {
            // Date drops the time of day, and end is one second before the next midnight. For
            // example, a selectDate at 15:30 gives the range 00:00:00 to 23:59:59 of that same
            // day.
            var start = selectDate.Date;
            var end = start.AddDays(1).AddSeconds(-1);
            return HandleResponse(await Client.GetSalesInfoAsync(new SalesInfoQueryCondition
            {
                CustId = customerId,
                DateFrom = start,
                DateTo = end
            }));
        }

        public virtual async Task<List<DateTime>> GetOrderRecorderDateAsync(OrderRecordsDateQueryCondition query)
        {
            return HandleResponse(await Client.GetOrderRecorderDateAsync(query));
        }

        public virtual async Task<OrderOperateResult> CancelAsync(params long[] ids)
        {
            // new List<long>(ids) copies the params array. A call with no ids still sends a
            // request, with an empty list, while an explicit null array throws
            // ArgumentNullException before any request is made.
            var param = new SedoDestoryParam
            {
                Ids = new List<long>(ids)
            };

            var result = HandleResponse(await Client.CancelAsync(param));

            // The operation result carries its own IsSuccess flag. When it is false, the failure
            // is raised as a RequestFailedException with code -1 and WarningMsg as both message
            // and details, so a result that is returned has IsSuccess set to true.
            if (!result.IsSuccess)
            {
                throw new RequestFailedException(new RequestFailedError
                {
                    Message = result.WarningMsg,
                    Details = result.WarningMsg,
                    Code = -1
                });
            }

            return result;
        }

        /// <summary>
        /// 提交ToB
        /// </summary>
        /// <param name="dto">创建ToB的数据</param>
        /// <param name="cancellationToken"></param>
        /// <returns>保单异步任务</returns>
        public virtual async Task<SedoDetailResult> SaveSeDoDraftAsync(SeDoCreateOrUpdateDto dto, CancellationToken cancellationToken = default)
        {
            // The draft endpoint takes the same DTO type as CreateAsync and UpdateAsync, and the
            // saved draft comes back as a detail result.
            var response = await Client.SaveSedosDraftAsync(dto);
            return HandleResponse(response);
        }

        /// <summary>
        /// 删除ToB草稿
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="distributorId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public virtual async Task DeleteSedoDraftAsync(long customerId, long distributorId, CancellationToken cancellationToken = default)
        {
            // Completes immediately and sends no request.
            await Task.CompletedTask;
        }

        public virtual async Task<SeDoEditRetDto> GetSeDoDraftInfo(BillDraftQueryDto dto)
        {
            // Drafts are looked up by BillDraftQueryDto and come back in the same SeDoEditRetDto
            // shape that GetAsync returns.
            var response = await Client.GetSedosDraftInfo(dto);
            return HandleResponse(response);
        }
        #region 报表打印

        /// <summary>
        /// 查询订单打印内容
        /// </summary>
        /// <param name="billId">订单ID</param>
        /// <returns>订单打印信息</returns>
        public virtual async Task<PrintBillDto?> QueryPrintDatasAsync(long billId)
        {
            // The print query takes a list of ids, so a one-element list is built for billId.
            var response = await Client.QueryPrintDatasAsync(new BillPrintDataQueryCondition
            {
                Ids = new List<long> { billId }
            });

            // ?. guards a null result from CreatePrintBill, and FirstOrDefault keeps only the
            // first entry, so the method returns null when that call gives null or an empty
            // sequence.
            return HandleResponse(response).CreatePrintBill()?.FirstOrDefault();
        }

        /// <summary>
        /// 创建打印记录
        /// </summary>
        /// <param name="dto">打印记录数据</param>
        /// <returns></returns>
        public virtual async Task CreatePrintLogAsync(BillPrintLogDto dto)
        {
            await Client.CreatePrintLogAsync(dto);
        }

        #endregion

        public virtual IObservable<List<SedoOrderItemDto>> GetOrderListObservable(SedoOrderQueryCondition condition, QueryPageParams pageParams)
        {
            // Observable.FromAsync is cold. Nothing runs until a subscription is made, each
            // subscription starts a new GetOrderListAsync call, and disposing the subscription
            // cancels the token handed to that call, which is then forwarded to the API client.
            return Observable.FromAsync((cancellationToken) =>
            {
                return GetOrderListAsync(condition, pageParams, cancellationToken);
            });
        }

        public virtual async Task<List<SsoUserEntity>> GetAuditUsersAsync(string searchText, CancellationToken cancellationToken = default)
        {
            // Completes with a new empty list and sends no request, so no audit users are found
            // for any searchText.
            return await Task.FromResult(new List<SsoUserEntity>());
        }


        #region 促销活动匹配
        public async Task<List<PromotionPlanMatchResultDto>> MatchPromotionAsync(PromotionPlanMatchRequest condition, CancellationToken cancellationToken = default)
        {
            var response = await Client.MatchPromotionAsync(condition, cancellationToken);

            return HandleResponse(response);
        }
        #endregion

        /// <summary>
        /// 价格审批单查询
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="paginate"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<List<SedoOrderSearchItemDto>> GetApprovalListAsync(SedoOrderQueryCondition condition, QueryPageParams paginate, CancellationToken cancellationToken = default)
        {
            var response = await Client.GetApprovalListAsync(condition, paginate, cancellationToken);
            return HandleResponse(response);
        }

        public async Task<List<ApprovalRecordItemDto>> QueryApprovalRecords(ApprovalRecordQueryCondition condition)
        {
            var response = await Client.QueryApprovalRecords(condition);
            return HandleResponse(response);
        }

        public async Task<bool> SubmitPriceApproval(ApprovalSubmitCondition condition)
        {
            var response = await Client.SubmitPriceApproval(condition);
            return HandleResponse(response);
        }

        public async Task<StoresInfoDto> GetShopInfoAsync(long custId)
        {
            var response = await Client.GetShopInfoAsync(custId);
            return HandleResponse(response);
        }

        public async Task<List<OmsRoutingResultDto>> GetOmsFlowStatusAsync(long id, CancellationToken cancellationToken = default)
        {
            var response = await Client.GetOmsFlowStatusAsync(id, cancellationToken);
            return HandleResponse(response);
        }
        
        public async Task<List<string>> GetOmsTobSignimagesAsync(long id, CancellationToken cancellationToken = default)
        {
            // Forwards id and token to the client's GetOmsFlowSignimagesAsync and returns the
            // unwrapped list of strings.
            var response = await Client.GetOmsFlowSignimagesAsync(id, cancellationToken);
            return HandleResponse(response);
        }
        
        #region 赠送活动相关

        public async Task<List<PurchaseGiftDto>> GetSedoPurchaseGiftActivitiesAsync(PurchaseGiftRequestDto request, CancellationToken cancellationToken = default)
        {
            var response = await Client.GetSedoPurchaseGiftActivitiesAsync(request, cancellationToken);
            return HandleResponse(response);
        }

        public async Task<FullGiftDto> ComputeFullGiftForSedoAsync(SeDoCreateOrUpdateDto sedo, CancellationToken cancellationToken = default)
        {
            var response = await Client.ComputeFullGiftForSedoAsync(sedo, cancellationToken);
            return HandleResponse(response);
        }
        #endregion

        public async Task<List<ProductCostDto>> QueryProductCostAsync(QueryProductCostDto param, CancellationToken cancellationToken = default)
        {
            var response = await Client.QueryProductCostAsync(param, cancellationToken);
            return HandleResponse(response);
        }

        public async Task<PurchaseClientDto> QueryPurchaseClientAsync(PurchaseClientQueryDto param, CancellationToken cancellationToken = default)
        {
            var response = await Client.QueryPurchaseClientAsync(param, cancellationToken);
            return HandleResponse(response);
        }


        public async Task<PurchaseOrderDto> AutoMatchPurchasePriceAsync(AutoMathPurchaseQueryDto param, CancellationToken cancellationToken = default)
        {
            var response = await Client.AutoMatchPurchasePriceAsync(param, cancellationToken);
            return HandleResponse(response);
        }

        public async Task<List<PurchaseOrderDto>> QueryPurchaseOrderListAsync(PurchaseOrderListQueryDto param, CancellationToken cancellationToken = default)
        {
            var response = await Client.QueryPurchaseOrderListAsync(param, cancellationToken);
            return HandleResponse(response);
        }

        public async Task<List<ProductBindRuleDto>> RequestBindRuleAsync(ProductBindRuleRequestDto param, CancellationToken cancellationToken = default)
        {
            var response = await Client.RequestBindRuleAsync(param, cancellationToken);
            return HandleResponse(response);
        }

        public virtual Task<List<DriverDto>> QueryDriversAsync(DriverQueryDto queryDto, CancellationToken cancellationToken = default)
        {
            // Completes with a new empty list and sends no request, for any query.
            return Task.FromResult(new List<DriverDto>());
        }

        public virtual Task<List<CarShipDto>> QueryVehiclesAsync(VehicleQueryDto queryDto, CancellationToken cancellationToken = default)
        {
            // Same as the driver query: an empty list and no request.
            return Task.FromResult(new List<CarShipDto>());
        }

        public async Task<PurchaseOrderFifoResultDto> QueryPurchaseOrderFifoAsync(long distributorId, CancellationToken cancellationToken = default)
        {
            var response = await Client.QueryPurchaseOrderFifoAsync(distributorId, cancellationToken);
            return HandleResponse(response);
        }

        public async Task<CheckSedoApprovalDto> QuerySedoApprovalAsync(SeDoCreateOrUpdateDto sedo, CancellationToken cancellationToken = default)
        {
            var response = await Client.QuerySedoApprovalAsync(sedo, cancellationToken);

            return HandleResponse(response);
        }

        public async Task<SedoSaveCheckResultDto> SedoSaveCheckAsync(SeDoCreateOrUpdateDto data, CancellationToken cancellationToken = default)
        {
            return HandleResponse(await Client.SedoSaveCheckAsync(data, cancellationToken));
        }

        public async Task<MatchCouponDto> MatchCouponAsync(MatchCouponReqDto dto, CancellationToken cancellationToken = default)
        {
            var response = await Client.MatchCouponAsync(dto, cancellationToken);
            return HandleResponse(response);
        }

        public async Task<List<MatchCouponDto>> GetCouponByIdsAsync(QueryCouponsReqDto dto, CancellationToken cancellationToken = default)
        {
            var response = await Client.GetCouponByIdsAsync(dto, cancellationToken);
            return HandleResponse(response);
        }

        public async Task<List<SedoAccountReceiptStatisticResultDto>> GetAccountReceiptStatisticAsync(List<long> ids, CancellationToken cancellationToken = default)
        {
            var response = await Client.GetAccountReceiptStatisticAsync(ids, cancellationToken);
            return this.HandleResponse(response);
        }

        public async Task<SedoCustCreditCheckResultDto> CheckCustomerCreditAsync(SeDoCreateOrUpdateDto sedo, CancellationToken cancellationToken = default)
        {
            // The request copies the identifying fields from the order and fixes BillTypeId at 7.
            // GetValueOrDefault maps a null BillTypeSubId to 0, so an order with no sub type is
            // checked as sub type 0.
            var request = new SedoCustCreditCheckRequestDto()
            {
                BillTypeId = 7,
                BillTypeSubId = sedo.BillTypeSubId.GetValueOrDefault(),
                DistributorId = sedo.DistributorId,
                CustId = sedo.CustId,
                BillNo = sedo.BillNo,
                Id = sedo.Id
            };

            var response = await Client.CheckCustCreditAsync(request, cancellationToken);
            return this.HandleResponse(response);
        }

        public virtual Task<bool> UpdateSedoDraftExtAsync(BillDraftQueryDto condition, SedoExtDto sedoExt)
        {
            // Completes with false and sends no request, whatever the condition and extension
            // data.
            return Task.FromResult(false);
        }

        public async Task<bool> IsMergeOnlinePaymentAsync(long sedoId, CancellationToken cancellationToken = default)
        {
            var response = await Client.IsMergeOnlinePaymentAsync(sedoId, cancellationToken);
            return HandleResponse(response);
        }
    }
}
