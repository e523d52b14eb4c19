/*
 * Declares a Refit HTTP client for sale orders, called sedos in the routes. It covers search,
 * detail, create and update, drafts, cancel and recall, audit, printing, price approval, promotion
 * and coupon matching, delivery, payment QR codes and credit checks. Each call puts an id or
 * request object into the route, the query string or the body, and returns the reply wrapped in
 * ApiResponse, which exposes status and error alongside the content. SeDoCreateOrUpdateDto is the
 * shared payload: CreateAsync, UpdateAsync, the draft and bulk saves, the whole-order gift
 * computation, the approval check and the pre-save check all accept it, so one order object built
 * on the device can pass through each check and then be saved.
 */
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
using Refit;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Apis
{
    /// <summary>
    /// Refit builds the implementation, and each attribute pairs an HTTP verb with a route that is
    /// resolved against the HttpClient base address. Placeholders such as {id} or {custId} are
    /// filled from the parameter with the same name, [Query] values go on the query string, and
    /// [Body] values are serialized as the request body. Order ids travel differently per endpoint:
    /// in the path for GetAsync, CheckHasDeliveryAsync and GetOmsFlowStatusAsync, and in the query
    /// for GetSedoDetailAsync, GetOmsFlowSignimagesAsync and IsMergeOnlinePaymentAsync. Changing
    /// one attribute therefore changes the request the server receives. Most routes start with
    /// /mobile/api, but the purchase-price and lock-price lookups start with /api/sale/sedo/tob.
    /// </summary>
    public interface ISedoOrderApi
    {
        /// <summary>
        /// 订单路由数据
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [Post("/mobile/api/sale/sedos/orderrouting/search")]
        Task<ApiResponse<List<OrderRoutingDto>>> GetPagedListAsync([Body] OrderRoutingQueryDto condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 发起下单/獨立下單（list查詢）
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [Post("/mobile/api/sale/sedos/mobile/getsedolist")]
        Task<ApiResponse<List<SedoItemResult>>> SearchAsync([Body] SedoOrderQueryCondition condition, [Query] QueryPageParams queryPage = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// 銷售單詳情 id為ID
        /// </summary>
        /// <param name="id">id</param>
        /// <returns></returns>
        [Post("/mobile/api/sale/sedos/mobile/getsedodetl")]
        Task<ApiResponse<SedoDetailResult>> GetSedoDetailAsync([Query] long id);


        /// <summary>
        /// 新增銷售單(編輯銷售單)
        /// </summary>
        [Post("/mobile/api/sale/sedos")]
        Task<ApiResponse<SeDoQueryRetDto>> CreateAsync([Body][AliasAs("inputDto")] SeDoCreateOrUpdateDto order);

        /// <summary>
        /// 修改銷售單(編輯銷售單)
        /// </summary>
        [Put("/mobile/api/sale/sedos/{id}")]
        Task<ApiResponse<bool>> UpdateAsync([Body][AliasAs("inputDto")] SeDoCreateOrUpdateDto order, [Query] long id);

        /// <summary>
        /// Fetches one order by id for editing, with the id filling the {id} route segment. The
        /// route template is the same as the one on UpdateAsync, so only the verb tells the two
        /// apart: GET here and PUT there. SeDoEditRetDto is also the type GetSedosDraftInfo
        /// returns, so a saved order and a stored draft load into the same edit model.
        /// GetSedoDetailAsync returns the separate SedoDetailResult. This call takes no
        /// CancellationToken, unlike many others on the interface.
        /// </summary>
        [Get("/mobile/api/sale/sedos/{id}")]
        Task<ApiResponse<SeDoEditRetDto>> GetAsync(long id);


        /// <summary>
        /// 獲取門店業務信息
        /// </summary>
        [Post("/mobile/api/sale/sedos/_search/_custsaleinfo")]
        Task<ApiResponse<List<SalesInfoDto>>> GetSalesInfoAsync(SalesInfoQueryCondition condition);

        /// <summary>
        /// 本月订单记录 日期列表
        /// </summary>
        [Post("/mobile/api/sale/sedos/mobile/search/currentmonthbilldatelist")]
        Task<ApiResponse<List<DateTime>>> GetOrderRecorderDateAsync([Body] OrderRecordsDateQueryCondition input);


        /// <summary>
        /// 銷售單作廢
        /// </summary>
        [Put("/mobile/api/sale/sedos/cancel")]
        Task<ApiResponse<OrderOperateResult>> CancelAsync([Body] SedoDestoryParam param);

        /// <summary>
        /// 撤回订单(订单详情界面点击撤回按钮)   id为订单Id
        /// </summary>
        [Post("/mobile/api/sale/sedos/cancelaudit")]
        Task<ApiResponse<bool>> RecallAsync([Body] SedoCancelAuditRequest param);

        /// <summary>
        /// Stores the order as a draft instead of creating it. It uses the same
        /// SeDoCreateOrUpdateDto that CreateAsync sends, so a half-filled order needs no separate
        /// draft model. The reply is a SedoDetailResult, the type GetSedoDetailAsync returns, not
        /// the SeDoQueryRetDto that CreateAsync returns. The draft is read back through
        /// GetSedosDraftInfo using a BillDraftQueryDto, which yields the same SeDoEditRetDto as
        /// GetAsync, so the editor can reopen a draft or a saved order in one shape.
        /// </summary>
        [Post("/mobile/api/sale/sedos/draft")]
        Task<ApiResponse<SedoDetailResult>> SaveSedosDraftAsync(SeDoCreateOrUpdateDto dto);

        /// <summary>
        /// 查询订单暂存信息
        /// </summary>
        [Post("/mobile/api/sale/sedos/draft/info")]
        Task<ApiResponse<SeDoEditRetDto>> GetSedosDraftInfo(BillDraftQueryDto dto);

        /// <summary>
        /// 订单打印数据
        /// </summary>
        [Post("/mobile/api/sale/sedos/search/print")]
        Task<ApiResponse<List<PrintSedoProductDto>>> QueryPrintDatasAsync([Body] BillPrintDataQueryCondition condition);

        /// <summary>
        /// Records a print in the server's print log. It sits beside QueryPrintDatasAsync, which
        /// supplies the product lines to print. The result type is object, so the reply content has
        /// no typed fields, and the status and error on ApiResponse are what a caller can check.
        /// </summary>
        [Post("/mobile/api/sale/sedos/printlog/create")]
        Task<ApiResponse<object>> CreatePrintLogAsync([Body] BillPrintLogDto dto);

        /// <summary>
        /// Saves several orders in one request and returns a list of the SeDoQueryRetDto that
        /// CreateAsync returns for a single order. The overload below posts to the same route but
        /// takes HttpContent, which Refit sends as given instead of serializing; its comment says
        /// it carries attachments, so the caller builds that content itself. C# overload resolution
        /// picks this version for a List&lt;SeDoCreateOrUpdateDto&gt; and the other for an
        /// HttpContent, so the argument type decides whether the orders go out as a serialized list
        /// or as prebuilt content.
        /// </summary>
        [Post("/mobile/api/sale/sedos/bulk")]
        Task<ApiResponse<List<SeDoQueryRetDto>>> BulkSaveAsync([Body] List<SeDoCreateOrUpdateDto> items, CancellationToken cancellationToken = default);

        /// <summary>
        /// 批量订单的附件长传 接口
        /// </summary>
        [Post("/mobile/api/sale/sedos/bulk")]
        Task<ApiResponse<List<SeDoQueryRetDto>>> BulkSaveAsync([Body] HttpContent items, CancellationToken cancellationToken = default);


        /// <summary>
        ///  发起下单/獨立下單（根据订单日期汇总查询）
        /// </summary>
        [Post("/mobile/api/sale/sedos/mobile/getsedolist/date")]
        Task<ApiResponse<List<OrderDateSummaryDto>>> GetOrderDateAsync(SedoOrderQueryCondition condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 订单查询
        /// </summary>
        [Post("/mobile/api/sale/sedos/pagelist")]
        Task<ApiResponse<List<SedoOrderItemDto>>> GetOrderListAsync(SedoOrderQueryCondition condition, [Query] QueryPageParams queryPage = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// 库存预警校验接口（非hold单商品）
        /// </summary>
        [Post("/mobile/api/sale/sedos/stockwarning")]
        Task<ApiResponse<CheckSedoOrderStockResult>> CheckSedoOrderStockAsync([Body] CheckSedoOrderStockRequest condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 订单 发起审核
        /// </summary>
        [Post("/mobile/api/sale/sedos/audit")]
        Task<ApiResponse<bool>> AuditAsync([Body] SaleChangeStatusDto condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 匹配促销方案
        /// </summary>
        [Post("/mobile/api/basedata/PromotionPlan/match")]
        Task<ApiResponse<List<PromotionPlanMatchResultDto>>> MatchPromotionAsync([Body] PromotionPlanMatchRequest condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 價格審批列表
        /// </summary>
        [Post("/mobile/api/sale/sedos/approvallist")]
        Task<ApiResponse<List<SedoOrderSearchItemDto>>> GetApprovalListAsync([Body] SedoOrderQueryCondition condition, [Query] QueryPageParams paginate = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// 订单停价(订单价格调整) 申请
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [Post("/mobile/api/sale/sedos/priceapproval")]
        Task<ApiResponse<bool>> SubmitPriceApproval([Body] ApprovalSubmitCondition condition);

        /// <summary>
        /// 查询订单停价记录
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [Post("/mobile/api/sale/sedos/priceapproval/list")]
        Task<ApiResponse<List<ApprovalRecordItemDto>>> QueryApprovalRecords([Body] ApprovalRecordQueryCondition condition);

        /// <summary>
        ///门店信息
        /// </summary>
        [Get("/mobile/api/sale/sedostatistic/cust/{custId}")]
        Task<ApiResponse<StoresInfoDto>> GetShopInfoAsync(long custId);

        /// <summary>
        /// 查询配送信息
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="queryPage"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sale/delivery/search")]
        Task<ApiResponse<PagedResultDto<SedoDeliveryDto>>> GetSedoDeliveryAsync([Body] SedoDeliveryQueryDto condition, [Query] QueryPageParams queryPage = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// 订单详情 调用该接口查询是否配送
        /// </summary>
        /// <returns></returns>
        [Get("/mobile/api/sale/delivery/check/{sedoId}")]
        Task<ApiResponse<bool>> CheckHasDeliveryAsync(long sedoId, CancellationToken cancellationToken = default);

        /// <summary>
        /// 根据订单id获取流程图
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [Get("/mobile/api/sale/sedos/omsnode/{id} ")]
        Task<ApiResponse<List<OmsRoutingResultDto>>> GetOmsFlowStatusAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取签名图片
        /// </summary>
        /// <param name="sedoId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Get("/mobile/api/sale/sedos/tob/signimages")]
        Task<ApiResponse<List<string>>> GetOmsFlowSignimagesAsync([Query] long sedoId, CancellationToken cancellationToken = default);

        /// <summary>
        /// 销售单商品查询成本
        /// </summary>
        [Post("/mobile/api/sale/other/product/cost")]
        Task<ApiResponse<List<ProductCostDto>>> QueryProductCostAsync([Body] QueryProductCostDto param, CancellationToken cancellationToken = default);

        /// <summary>
        /// 购销单商品明细->查询供货商采购价格
        /// </summary>
        [Post("/api/sale/sedo/tob/getpurchaseprice")]
        Task<ApiResponse<PurchaseClientDto>> QueryPurchaseClientAsync([Body] PurchaseClientQueryDto param, CancellationToken cancellationToken = default);

        /// <summary>
        /// 匹配可锁定采购价格
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        [Post("/api/sale/sedo/tob/lockprice/automatch")]
        Task<ApiResponse<PurchaseOrderDto>> AutoMatchPurchasePriceAsync([Body] AutoMathPurchaseQueryDto param, CancellationToken cancellationToken = default);

        /// <summary>
        /// 可锁定采购价格列表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        [Post("/api/sale/sedo/tob/lockprice/list")]
        Task<ApiResponse<List<PurchaseOrderDto>>> QueryPurchaseOrderListAsync([Body] PurchaseOrderListQueryDto param, CancellationToken cancellationToken = default);

        /// <summary>
        /// 购销单，捆绑规则查询接口
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/product/grouprule/list")]
        Task<ApiResponse<List<ProductBindRuleDto>>> RequestBindRuleAsync([Body] ProductBindRuleRequestDto param, CancellationToken cancellationToken = default);


        /// <summary>
        /// 订单-查询购赠活动
        /// </summary>
        /// <param name="request"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/Shop/promotion/simple")]
        Task<ApiResponse<List<PurchaseGiftDto>>> GetSedoPurchaseGiftActivitiesAsync(PurchaseGiftRequestDto request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 订单-整单赠
        /// </summary>
        /// <param name="sedo"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/shop/promotion/gift")]
        Task<ApiResponse<FullGiftDto>> ComputeFullGiftForSedoAsync(SeDoCreateOrUpdateDto sedo, CancellationToken cancellationToken = default);

        /// <summary>
        /// 批量获取配货单
        /// </summary>
        [Get("/mobile/api/sale/sedos/tob/configv2/{distributorId}")]
        Task<ApiResponse<PurchaseOrderFifoResultDto>> QueryPurchaseOrderFifoAsync(long distributorId, CancellationToken cancellationToken = default);

        /// <summary>
        /// 订单审批发起检测
        /// </summary>
        /// <param name="sedo"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sale/sedos/priceapproval/check")]
        Task<ApiResponse<CheckSedoApprovalDto>> QuerySedoApprovalAsync(SeDoCreateOrUpdateDto sedo, CancellationToken cancellationToken = default);

        /// <summary>
        /// 销售单保存前校验
        /// </summary>
        /// <param name="data"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sale/sedos/before/sfasave")]
        Task<ApiResponse<SedoSaveCheckResultDto>> SedoSaveCheckAsync(SeDoCreateOrUpdateDto data, CancellationToken cancellationToken = default);

        /// <summary>
        /// 订单匹配券活动接口
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/shop/coupon/match/kmisactcoupon")]
        Task<ApiResponse<MatchCouponDto>> MatchCouponAsync([Body] MatchCouponReqDto dto, CancellationToken cancellationToken = default);


        /// <summary>
        /// 获取优惠券
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/shop/coupon/getcouponbyids")]
        Task<ApiResponse<List<MatchCouponDto>>> GetCouponByIdsAsync([Body] QueryCouponsReqDto dto, CancellationToken cancellationToken = default);

        /// <summary>
        /// 线上支付---获取订单支付二维码
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sale/sedos/qrcodepayinfo")]
        Task<ApiResponse<SedoPayQrCodeInfoDto>> GetPayQrCodeAsync([Body] SedoPayQrCodeRequestDto dto, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取订单的对账统计结果
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sale/sedos/account/receipt")]
        Task<ApiResponse<List<SedoAccountReceiptStatisticResultDto>>> GetAccountReceiptStatisticAsync([Body] List<long> ids, CancellationToken cancellationToken = default);


        /// <summary>
        /// 客户信用额检测
        /// </summary>
        /// <param name="request"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sale/sedos/checkcustcredit")]
        Task<ApiResponse<SedoCustCreditCheckResultDto>> CheckCustCreditAsync([Body] SedoCustCreditCheckRequestDto request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 是否将线上付款合并对账
        /// </summary>
        /// <param name="sedoId">销售单Id</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Get("/mobile/api/sale/sedos/ismergeonlinepayment")]
        Task<ApiResponse<bool>> IsMergeOnlinePaymentAsync([Query("sedoId")] long sedoId, CancellationToken cancellationToken = default);
    }
}
