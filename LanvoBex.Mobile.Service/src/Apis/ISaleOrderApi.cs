/*
 * Declares the sale-order HTTP calls Refit implements. They cover reading, creating, updating,
 * cancelling, drafting, listing, printing and bulk conversion of orders, plus gift computation,
 * receipt statistics, payment QR codes and price-change approval. Paths are relative to the
 * client's base address, and placeholders such as {id}, {pagenum}, {pagesize} and {sort} are
 * filled from the matching parameters. The interface holds no state, and every method wraps its
 * result in ApiResponse. SaleOrderSaveCheckAsync, QueryApprovalCheckAsync and
 * SaveSaleOrderDraftAsync take the same SaleOrderCreateOrUpdateDto that CreateAsync and
 * UpdateAsync send.
 */
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Data.Request.Bills.Order;
using LanvoBex.Mobile.Data.Request.Query;
using Refit;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Models.PriceAudit;
using LanvoBex.Mobile.Data.Request.PriceAudit;

namespace LanvoBex.Mobile.Service.Apis
{
    /// <summary>
    /// BulkSaveAsync has two overloads on the same endpoint. One lets Refit serialize a list of
    /// SaleOrderCreateOrUpdateDto; the other sends a caller-built HttpContent as it is, so the
    /// caller controls how the body is encoded. SelectAsync and SearchAsync post the same
    /// SaleOrderQueryCondition with paging in the URL, but the first returns a PagedResultDto and
    /// the second a plain list. GetOrderListAsync instead takes optional QueryPageParams.
    /// GetOrderDateAsync returns per-date summaries for that condition. GetAsync and
    /// GetEffectiveAsync read by id and return SaleOrderEditRetDto, as GetSaleOrderDraftInfo does
    /// from a BillDraftQueryDto.
    /// </summary>
    public interface ISaleOrderApi
    {
        /// <summary>
        /// 获取单条销售订单
        /// </summary>
        [Get("/mobile/api/sale/saleorder/{id}")]
        Task<ApiResponse<SaleOrderEditRetDto>> GetAsync(long id);

        /// <summary>
        /// 获取单条销售订单详情--mobile
        /// </summary>
        [Post("/mobile/api/sale/saleorder/mobile/getdetl?id={id}")]
        Task<ApiResponse<SaleOrderMobileRetDto>>GetDetailAsync([Query]long id);

        /// <summary>
        /// 获取有效的销售订单
        /// </summary>
        [Get("/mobile/api/sale/saleorder/{id}/effective")]
        Task<ApiResponse<SaleOrderEditRetDto>> GetEffectiveAsync(long id);

        /// <summary>
        /// 创建销售订单
        /// </summary>
        [Post("/mobile/api/sale/saleorder/mobile/create")]
        Task<ApiResponse<SaleOrderQueryRetDto>> CreateAsync([Body] SaleOrderCreateOrUpdateDto inputDto);

        /// <summary>
        /// 更新销售订单
        /// </summary>
        [Put("/mobile/api/sale/saleorder/{id}")]
        Task<ApiResponse<bool>> UpdateAsync(long id, [Body] SaleOrderCreateOrUpdateDto inputDto);

        /// <summary>
        /// 取消销售订单
        /// </summary>
        [Put("/mobile/api/sale/saleorder/cancel")]
        Task<ApiResponse<OrderOperateResult>> CancelAsync(SaleOrderBatchUpdateDto condition);

        /// <summary>
        /// 条件查询销售订单列表
        /// </summary>
        [Post("/mobile/api/sale/saleorder/mobile/_search/select?pagesize={pagesize}&pagenum={pagenum}&sort={sort}")]
        Task<ApiResponse<PagedResultDto<SaleOrderMobileRetDto>>> SelectAsync([Body] SaleOrderQueryCondition condition, [Query] int pagenum, [Query] int pagesize, [Query] string sort);

        /// <summary>
        /// 条件查询销售订单列表
        /// </summary>
        [Post("/mobile/api/sale/saleorder/mobile/getlist?pagesize={pagesize}&pagenum={pagenum}&sort={sort}")]
        Task<ApiResponse<List<SaleOrderMobileQueryRetDto>>> SearchAsync([Body] SaleOrderQueryCondition condition, [Query] int pagenum, [Query] int pagesize, [Query] string sort);

        /// <summary>
        /// 保存销售订单草稿
        /// </summary>
        [Post("/mobile/api/sale/saleorder/draft")]
        Task<ApiResponse<SaleOrderQueryRetDto>> SaveSaleOrderDraftAsync(SaleOrderCreateOrUpdateDto dto);

        /// <summary>
        /// 修改时根据原订单生成草稿
        /// </summary>
        [Post("/mobile/api/sale/saleorder/draft/info")]
        Task<ApiResponse<SaleOrderEditRetDto>> GetSaleOrderDraftInfo(BillDraftQueryDto dto);

        /// <summary>
        /// 获取销售订单打印数据
        /// </summary>
        [Post("/mobile/api/sale/saleorder/search/print")]
        Task<ApiResponse<List<PrintSaleOrderProductDto>>> QueryPrintDatasAsync([Body] BillPrintDataQueryCondition condition);

        /// <summary>
        /// 销售订单打印信息
        /// </summary>
        [Post("/mobile/api/sale/saleorder/printlog/create")]
        Task<ApiResponse<object>> CreatePrintLogAsync([Body] BillPrintLogDto dto);

        /// <summary>
        /// 一键转单--mobile
        /// </summary>
        [Post("/mobile/api/sale/saleorder/bulk")]
        Task<ApiResponse<List<SaleOrderQueryRetDto>>> BulkSaveAsync([Body] List<SaleOrderCreateOrUpdateDto> items, CancellationToken cancellationToken = default);

        /// <summary>
        ///一键转单性能优化--mobile
        /// </summary>
        [Post("/mobile/api/sale/saleorder/bulk")]
        Task<ApiResponse<List<SaleOrderQueryRetDto>>> BulkSaveAsync([Body] HttpContent items, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询销售订单
        /// </summary>
        [Post("/mobile/api/sale/saleorder/mobile/getlist/date")]
        Task<ApiResponse<List<OrderDateSummaryDto>>> GetOrderDateAsync(SaleOrderQueryCondition condition,CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询销售订单
        /// </summary>
        [Post("/mobile/api/sale/saleorder/mobile/getlist/list")]
        Task<ApiResponse<List<SaleOrderMobileQueryRetDto>>> GetOrderListAsync(SaleOrderQueryCondition condition, [Query] QueryPageParams queryPage = null,CancellationToken cancellationToken = default);

        /// <summary>
        /// 销售订单赠品计算
        /// </summary>
        [Post("/mobile/api/shop/promotion/saleordergift")]
        Task<ApiResponse<Data.Models.Sedo.FullGiftDto>> ComputeFullGiftForSaleAsync(Data.Models.Bill.FullGiftReqDto sedo, CancellationToken cancellationToken = default);
        /// <summary>
        /// 获取订单账户收据统计
        /// </summary>
        [Post("/mobile/api/sale/saleorder/account/receipt")]
        Task<ApiResponse<List<Data.Models.Sedo.SedoAccountReceiptStatisticResultDto>>> GetAccountReceiptStatisticAsync([Body] List<long> ids, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取现金收款二维码信息
        /// </summary>
        [Post("/mobile/api/sale/saleorder/qrcodepayinfo")]
        Task<ApiResponse<Data.Models.Sedo.SedoPayQrCodeInfoDto>> GetPayQrCodeAsync([Body] Data.Models.Sedo.SedoPayQrCodeRequestDto dto, CancellationToken cancellationToken = default);

        /// <summary>
        /// 订货改价审批列表
        /// </summary>
        [Post("/mobile/api/sale/saleorder/approvallist")]
        Task<ApiResponse<List<SaleOrderPriceAuditItemDto>>> GetPriceApprovalListAsync([Body] OrderPriceAuditCondition condition, [Query] QueryPageParams queryPage, CancellationToken cancellationToken = default);

        /// <summary>
        /// 订货改价审批提交
        /// </summary>
        [Post("/mobile/api/sale/saleorder/priceapproval")]
        Task<ApiResponse<bool>> SubmitPriceApproval([Body] SubmitPriceApprovalDto condition);

        /// <summary>
        /// 改价审批记录
        /// </summary>
        [Post("/mobile/api/sale/saleorder/priceapproval/list")]
        Task<ApiResponse<List<Data.Models.Sedo.SalesPriceApproval.ApprovalRecordItemDto>>> QueryApprovalRecordsAsync([Body] OrderApprovalRecordQueryCondition condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 订货改价审批规则校验
        /// </summary>
        [Post("/mobile/api/sale/saleorder/priceapproval/check")]
        Task<ApiResponse<Data.Models.Sedo.CheckSedoApprovalDto>> QueryApprovalCheckAsync([Body] SaleOrderCreateOrUpdateDto dto, CancellationToken cancellationToken = default);

        /// <summary>
        /// 订货数据提交服务端保存前校验
        /// </summary>
        [Post("/mobile/api/sale/saleorder/before/save")]
        Task<ApiResponse<Data.Models.Sedo.SedoSaveCheckResultDto>> SaleOrderSaveCheckAsync(SaleOrderCreateOrUpdateDto data, CancellationToken cancellationToken = default);
    }
}
