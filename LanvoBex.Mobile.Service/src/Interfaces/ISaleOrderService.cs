using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Bill;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Models.Sedo.SalesPriceApproval;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Data.Request.Bills.Order;
using LanvoBex.Mobile.Data.Request.PriceAudit;
using LanvoBex.Mobile.Data.Request.Sedos.Promotion;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Interfaces
{
    /// <summary>
    /// 销售单
    /// </summary>
    public interface ISaleOrderService
    {
        /// <summary>
        /// 根据Id查询订单详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<SaleOrderEditRetDto> GetAsync(long id);

        /// <summary>
        /// 根据Id查询订单详情带Photo
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<SaleOrderMobileRetDto> GetDetailAsync(long id);

        /// <summary>
        /// 根据Id查询订单详情带Photo
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<SaleOrderEditRetDto> GetEffectiveAsync(long id);

        /// <summary>
        /// 创建销售单，若未超余量，检测标杆客户是否满足促销
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="forceRemote">强制掉后台创建单,依赖Service中ClearStockCache实现，该方法未被调用</param>
        /// <returns></returns>
        Task<SaleOrderQueryRetDto> CreateAsync(SaleOrderCreateOrUpdateDto dto, bool forceRemote);

        /// <summary>
        /// 修改销售单
        /// </summary>
        /// <param name="id"></param>
        /// <param name="dto"></param>
        /// <returns></returns>
        Task<bool> UpdateAsync(long id, SaleOrderCreateOrUpdateDto dto);

        /// <summary>
        /// 取消销售单
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        Task<OrderOperateResult> CancelAsync(params long[] ids);

        /// <summary>
        /// 分页查询销售单
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pagenum"></param>
        /// <param name="pagesize"></param>
        /// <param name="sort"></param>
        /// <returns></returns>
        Task<PagedResultDto<SaleOrderMobileRetDto>> SelectAsync(SaleOrderQueryCondition condition, int pagenum, int pagesize = 10, string sort = "");

        /// <summary>
        /// 销售单列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pagenum"></param>
        /// <param name="pagesize"></param>
        /// <param name="sort"></param>
        /// <returns></returns>
        Task<List<SaleOrderMobileQueryRetDto>> SearchAsync(SaleOrderQueryCondition condition, int pagenum, int pagesize = 10, string sort = "");

        /// <summary>
        /// 获取录单日期汇总信息
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<List<OrderDateSummaryDto>> GetOrderDateAsync(SaleOrderQueryCondition condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询销售单
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pagenum"></param>
        /// <param name="pagesize"></param>
        /// <param name="sort"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<List<SaleOrderMobileHeaderRetDto>> GetOrderListAsync(SaleOrderQueryCondition condition, int pagenum, int pagesize = 10, string sort = "", CancellationToken cancellationToken = default);

        /// <summary>
        /// 保存销售单草稿
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<SaleOrderQueryRetDto> SaveSaleOrderDraftAsync(SaleOrderCreateOrUpdateDto dto, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取销售单草稿
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        Task<SaleOrderEditRetDto> GetSaleOrderDraftInfo(BillDraftQueryDto dto);

        /// <summary>
        /// 查询打印下单数据（销售单、退换货单通用）
        /// </summary>
        /// <param name="billId"></param>
        /// <returns></returns>
        Task<PrintBillDto> QueryPrintDatasAsync(long billId);

        /// <summary>
        /// 新增打印日志（销售单、退换货单通用）
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        Task CreatePrintLogAsync(BillPrintLogDto dto);

        /// <summary>
        /// 计算满赠
        /// </summary>
        /// <param name="sedo"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<FullGiftDto> ComputeFullGiftForSaleAsync(FullGiftReqDto sedo, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取销售单收款统计信息
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<List<SedoAccountReceiptStatisticResultDto>> GetAccountReceiptStatisticAsync(List<long> ids, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取销售卖价申请审批状态
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<List<ApprovalRecordItemDto>> QueryApprovalRecordsAsync(OrderApprovalRecordQueryCondition condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 检测订单是否需要销售卖价申请审批
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<CheckSedoApprovalDto> QueryApprovalCheckAsync(SaleOrderCreateOrUpdateDto dto, CancellationToken cancellationToken = default);

        /// <summary>
        /// 订单保存检查
        /// 正价商品申请审批是否都通过，是否有客户申请的未审批和已审批被拒绝的单据
        /// 是否可以单独销售
        /// </summary>
        /// <param name="data"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<SedoSaveCheckResultDto> SaleOrderSaveCheckAsync(SaleOrderCreateOrUpdateDto data, CancellationToken cancellationToken = default);
    }
}
