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
using LanvoBex.Mobile.Stores.Entity;
using System;
using System.Collections.Generic;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Interfaces
{
    /// <summary>
    /// 销售订单业务接口
    /// </summary>
    public interface ISedoOrderService
    {
        /// <summary>
        /// 订单流转接口
        /// </summary>
        /// <param name="condition">订单查询条件</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>订单流转列表</returns>
        Task<List<OrderRoutingDto>> GetListAsync(OrderRoutingQueryDto condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 销售单查询接口
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="queryPage">分页参数</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>销售单搜索结果</returns>
        Task<List<SedoItemResult>> SearchAsync(SedoOrderQueryCondition condition, QueryPageParams queryPage = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// 下单日期下拉接口
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>订单日期汇总列表</returns>
        Task<List<OrderDateSummaryDto>> GetOrderDateAsync(SedoOrderQueryCondition condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 销售单搜索
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="pageParams">分页参数</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>销售单列表</returns>
        Task<List<SedoOrderItemDto>> GetOrderListAsync(SedoOrderQueryCondition condition, QueryPageParams pageParams, CancellationToken cancellationToken = default);

        /// <summary>
        /// 销售单详情接口
        /// </summary>
        /// <param name="id">单据id</param>
        /// <returns>销售单详情</returns>
        Task<SedoDetailResult> GetSedoDetailAsync(long id);

        /// <summary>
        /// 销售单新增接口
        /// </summary>
        /// <param name="dto">订单模型</param>
        /// <param name="forceRemote">是否强制远程，默认false。使用缓存</param>
        /// <returns>单据id</returns>
        Task<SeDoQueryRetDto> CreateAsync(SeDoCreateOrUpdateDto dto, bool forceRemote = false);

        /// <summary>
        /// 销售单修改接口
        /// </summary>
        /// <param name="id">单据id</param>
        /// <param name="dto">订单模型</param>
        /// <param name="forceRemote">是否强制远程，默认false。使用缓存</param>
        /// <returns>操作结果</returns>
        Task<bool> UpdateAsync(long id, SeDoCreateOrUpdateDto dto, bool forceRemote = false);

        /// <summary>
        /// 销售单编辑接口
        /// </summary>
        /// <param name="id">单据id</param>
        /// <returns>订单编辑模型</returns>
        Task<SeDoEditRetDto> GetAsync(long id);

        /// <summary>
        /// 订单相关联的销售订单接口
        /// </summary>
        /// <param name="customerId">客户id</param>
        /// <param name="selectDate">选择的日期</param>
        /// <returns>销售信息列表</returns>
        Task<List<SalesInfoDto>> GetSalesInfoAsync(long customerId, DateTime selectDate);

        /// <summary>
        /// 记录日期
        /// </summary>
        /// <param name="query">查询条件</param>
        /// <returns>记录日期列表</returns>
        Task<List<DateTime>> GetOrderRecorderDateAsync(OrderRecordsDateQueryCondition query);

        /// <summary>
        /// 销售单取消接口
        /// </summary>
        /// <param name="ids">单据id</param>
        /// <returns>取消结果</returns>
        Task<OrderOperateResult> CancelAsync(params long[] ids);

        /// <summary>
        /// 销售端保存预览
        /// </summary>
        /// <param name="dto">保存预览模型</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>销售单详情</returns>
        Task<SedoDetailResult> SaveSeDoDraftAsync(SeDoCreateOrUpdateDto dto, CancellationToken cancellationToken = default);

        /// <summary>
        /// 删除草稿
        /// </summary>
        /// <param name="customerId">门店id</param>
        /// <param name="distributorId">经销商id</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>任务</returns>
        Task DeleteSedoDraftAsync(long customerId, long distributorId, CancellationToken cancellationToken = default);

        /// <summary>
        /// 根据草稿查询条件查询销售单实体
        /// </summary>
        /// <param name="dto">查询条件实体</param>
        /// <returns>销售单实体</returns>
        Task<SeDoEditRetDto> GetSeDoDraftInfo(BillDraftQueryDto dto);

        /// <summary>
        /// 查询打印数据
        /// </summary>
        /// <param name="billId">单据id</param>
        /// <returns>打印数据</returns>
        Task<PrintBillDto> QueryPrintDatasAsync(long billId);

        /// <summary>
        /// 创建打印日志
        /// </summary>
        /// <param name="dto">打印日志参数</param>
        /// <returns>任务</returns>
        Task CreatePrintLogAsync(BillPrintLogDto dto);

        /// <summary>
        /// 销售单查询(可观察者)
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="pageParams">分页参数</param>
        /// <returns>可观察者</returns>
        IObservable<List<SedoOrderItemDto>> GetOrderListObservable(SedoOrderQueryCondition condition, QueryPageParams pageParams);

        /// <summary>
        /// 可审批用户搜索接口
        /// </summary>
        /// <param name="searchText">查询条件</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>用户列表</returns>
        Task<List<SsoUserEntity>> GetAuditUsersAsync(string searchText, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取销售单优惠政策(异步)
        /// </summary>
        /// <param name="condition">优惠条件</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>优惠政策结果</returns>
        Task<List<PromotionPlanMatchResultDto>> MatchPromotionAsync(PromotionPlanMatchRequest condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 价格审批列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        Task<List<SedoOrderSearchItemDto>> GetApprovalListAsync(SedoOrderQueryCondition condition, QueryPageParams paginate, CancellationToken cancellationToken = default);

        /// <summary>
        /// 提交销售单审批
        /// </summary>
        /// <param name="condition">提交条件</param>
        Task<bool> SubmitPriceApproval(ApprovalSubmitCondition condition);

        /// <summary>
        /// 查询销售单审批记录
        /// </summary>
        /// <param name="condition">查询条件</param>
        Task<List<ApprovalRecordItemDto>> QueryApprovalRecords(ApprovalRecordQueryCondition condition);

        /// <summary>
        /// 查询门店的定期权益
        /// </summary>
        /// <param name="custId">门店id</param>
        /// <returns>门店定期权益</returns>
        Task<StoresInfoDto> GetShopInfoAsync(long custId);

        /// <summary>
        /// 查询OMS流转状态
        /// </summary>
        /// <param name="id">单据id</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>OMS流转状态</returns>
        Task<List<OmsRoutingResultDto>> GetOmsFlowStatusAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询签收图片列表
        /// </summary>
        /// <param name="id">单据id</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>图片路径列表</returns>
        Task<List<string>> GetOmsTobSignimagesAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// 销售单赠品活动查询
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>赠品活动列表</returns>
        Task<List<PurchaseGiftDto>> GetSedoPurchaseGiftActivitiesAsync(PurchaseGiftRequestDto request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 销售单满赠计算
        /// </summary>
        /// <param name="sedo">销售单数据</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>满赠结果</returns>
        Task<FullGiftDto> ComputeFullGiftForSedoAsync(SeDoCreateOrUpdateDto sedo, CancellationToken cancellationToken = default);

        /// <summary>
        /// 运费计算
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>商品运费信息列表</returns>
        Task<List<ProductCostDto>> QueryProductCostAsync(QueryProductCostDto param, CancellationToken cancellationToken = default);

        /// <summary>
        /// 前段选择采购客编
        /// </summary>
        /// <param name="param">采购客编参数</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>采购客编</returns>
        Task<PurchaseClientDto> QueryPurchaseClientAsync(PurchaseClientQueryDto param, CancellationToken cancellationToken = default);

        /// <summary>
        /// 匹配采购定价(最佳匹配)
        /// </summary>
        /// <param name="param">参数</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>采购单定价</returns>
        Task<PurchaseOrderDto> AutoMatchPurchasePriceAsync(AutoMathPurchaseQueryDto param, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取采购单明细接口
        /// </summary>
        /// <param name="param">请求参数</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>采购单列表</returns>
        Task<List<PurchaseOrderDto>> QueryPurchaseOrderListAsync(PurchaseOrderListQueryDto param, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询销售单附属关联绑定规则
        /// </summary>
        /// <param name="param">查询条件</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>绑定商品内容</returns>
        Task<List<ProductBindRuleDto>> RequestBindRuleAsync(ProductBindRuleRequestDto param, CancellationToken cancellationToken = default);

        /// <summary>
        /// 车次-司机 查询
        /// </summary>
        /// <param name="queryDto">查询条件</param>
        /// <returns>司机</returns>
        Task<List<Data.Models.Bill.DriverDto>> QueryDriversAsync(DriverQueryDto queryDto, CancellationToken cancellationToken = default);

        /// <summary>
        /// 车次-车牌 查询
        /// </summary>
        /// <param name="queryDto">查询条件</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>车牌</returns>
        Task<List<Data.Models.Bill.CarShipDto>> QueryVehiclesAsync(VehicleQueryDto queryDto, CancellationToken cancellationToken = default);

        /// <summary>
        /// 先进先出询价采购支持检测
        /// </summary>
        /// <param name="distributorId">供应商ID</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>询价采购支持检测结果</returns>
        Task<PurchaseOrderFifoResultDto> QueryPurchaseOrderFifoAsync(long distributorId, CancellationToken cancellationToken = default);

        /// <summary>
        /// 保存销售订单校验是否审批和审批标识
        /// </summary>
        /// <param name="sedo">销售订单数据</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>校验结果</returns>
        Task<CheckSedoApprovalDto> QuerySedoApprovalAsync(SeDoCreateOrUpdateDto sedo, CancellationToken cancellationToken = default);

        /// <summary>
        /// 销售订单保存前检查
        /// </summary>
        /// <param name="data">销售订单数据</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>保存检查结果</returns>
        Task<SedoSaveCheckResultDto> SedoSaveCheckAsync(SeDoCreateOrUpdateDto data, CancellationToken cancellationToken = default);

        /// <summary>
        /// 优惠券匹配规则查询接口
        /// </summary>
        /// <param name="dto">优惠券匹配请求参数</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>匹配的优惠券信息</returns>
        Task<MatchCouponDto> MatchCouponAsync(MatchCouponReqDto dto, CancellationToken cancellationToken = default);

        /// <summary>
        /// 根据优惠券Id获取详情列表
        /// </summary>
        /// <param name="dto">优惠券Id列表查询参数</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>优惠券详情列表</returns>
        Task<List<MatchCouponDto>> GetCouponByIdsAsync(QueryCouponsReqDto dto, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询销售单收款统计信息
        /// </summary>
        /// <param name="ids">销售单ID列表</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>销售单收款统计结果</returns>
        Task<List<SedoAccountReceiptStatisticResultDto>> GetAccountReceiptStatisticAsync(List<long> ids, CancellationToken cancellationToken = default);

        /// <summary>
        /// 检查客户信用额度
        /// </summary>
        /// <param name="sedo">销售/油到订单实体</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>客户信用额度检查结果</returns>
        Task<SedoCustCreditCheckResultDto> CheckCustomerCreditAsync(SeDoCreateOrUpdateDto sedo, CancellationToken cancellationToken = default);

        /// <summary>
        /// 修改销售单草稿扩展数据
        /// </summary>
        /// <param name="condition">草稿查询条件</param>
        /// <param name="sedoExt">销售单扩展数据</param>
        /// <returns>修改结果</returns>
        Task<bool> UpdateSedoDraftExtAsync(BillDraftQueryDto condition, SedoExtDto sedoExt);

        /// <summary>
        /// 查询是否合并在线支付
        /// </summary>
        /// <param name="sedoId">销售单</param>
        /// <param name="cancellationToken">取消令牌</param>
        /// <returns>true 已合并 false 未合并</returns>
        Task<bool> IsMergeOnlinePaymentAsync(long sedoId, CancellationToken cancellationToken = default);
    }
}
