/*
 * Declares the product, warehouse, stock and pricing HTTP calls that Refit implements as a client.
 * Each method's attribute gives the verb and a path relative to the client's base address. [Body]
 * arguments become the request body and [Query] arguments go into the query string. Path
 * placeholders such as {id} or {companyId} are filled from the parameter of the same name. The
 * interface holds no state, so calls are made one by one as callers need them. An optional
 * CancellationToken is handed to the HTTP request rather than sent to the server.
 */
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Product;
using LanvoBex.Mobile.Data.Request.Bills;
using LanvoBex.Mobile.Data.Request.MoveStock;
using LanvoBex.Mobile.Data.Request.Product;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.Sedos.Batch;
using Refit;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Apis
{

    /// <summary>
    /// Some pairs differ only in endpoint. GetProductsAsync and GetVanSaleProductsAsync take the
    /// same condition and page arguments, as do GetProductLinesAsync and
    /// GetVanSaleProductLinesAsync, so a caller picks the stock-based variant by calling the other
    /// method, not by passing a flag. CreateFavoriteAsync and DeleteFavoriteAsync return a bare
    /// Task, so they yield no content, and Refit reports a failed status by throwing ApiException.
    /// GetRecentlyPurchaseAsync and DeleteFavoriteAsync post no body and carry their id in the
    /// query string as custId or prodId. GetProductVanStockObservable is subscribed to rather than
    /// awaited. GetProductManualInfoAsync is the only path here without the /mobile prefix.
    /// </summary>
    public interface IProductApi
    {
        /// <summary>
        /// 获取产品线分类列表
        /// </summary>
        [Post("/mobile/api/basedata/productcategory/_search")]
        Task<ApiResponse<PagedResultDto<ProductCategoryDto>>> GetProductCategoriesAsync([Body, AliasAs("condition")] ProductCategoryQueryCondition condition, [Query] QueryPageParams queryPage = null);

        /// <summary>
        /// 获取产品列表数量
        /// </summary>
        [Post("/mobile/api/basedata/product/mobile/_search/count")]
        Task<ApiResponse<long>> GetProductCountAsync([Body, AliasAs("condition")] ProductQueryCondition condition);

        /// <summary>
        /// 产品详情
        /// </summary>
        [Get("/mobile/api/basedata/product/{id}")]
        Task<ApiResponse<ProductDetailDto>> GetProductAsync(long id);

        /// <summary>
        /// 获取产品单位列表
        /// </summary>
        [Post("/mobile/api/basedata/product/units")]
        Task<ApiResponse<List<ProductUnitItemDto>>> GetProductUnitsAsync([Body, AliasAs("condition")] List<long> productIds, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取订货列表
        /// App端 - app 订单列表，移动端进销存页面
        /// 基础请求条件入：产品分类，产品属性，产品关键字,排序字段fieldName(name,code,field...)，排序字段描述索引sortName(0为正序、1为倒序、2默认（sort索引）)，发送请求pageNum
        /// 产品请求接口/mobile/api/basedata/product/mobile/_search
        ///  移动端进销存调用接口 (基础请求条件+is_mpdataloaded)   /mobile/api/basedata/product/mobile/stock/_search
        /// 在有经销商产品表的情况下加载数据
        /// </summary>
        /// <param name="condition">Condition</param>
        /// <param name="query">QueryPage</param>
        [Post("/mobile/api/basedata/product/mobile/_search")]
        Task<ApiResponse<PagedResultDto<ProductDto>>> GetProductsAsync([Body, AliasAs("condition")] ProductQueryCondition condition, [Query] QueryPageParams query, CancellationToken cancellationToken = default);

        /// <summary>
        /// 移动端进销存调用接口 (基础请求条件+is_mpdataloaded)
        /// 在没有经销商产品表、先结合产品表和产品库存表生成经销商产品表，然后加载数据
        /// </summary>
        [Post("/mobile/api/basedata/product/mobile/stock/_search")]
        Task<ApiResponse<PagedResultDto<ProductDto>>> GetVanSaleProductsAsync([Body, AliasAs("condition")] ProductQueryCondition condition, [Query] QueryPageParams query, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取订货子库列表
        /// 列表查询基础条件入参：搜索关键词，起始记录，每页显示数量
        /// </summary>
        [Post("/mobile/api/basedata/warehouses/_search")]
        Task<ApiResponse<PagedResultDto<WareHouseDto>>> GetWarehousesAsync([Body, AliasAs("conditon")] WareHouseQueryCondition condition, [Query] QueryPageParams query);

        /// <summary>
        /// 获取订货子库详情
        /// 详情查询基础条件： 订货子库表主键
        /// </summary>
        [Get("/mobile/api/basedata/warehouses/{id}")]
        Task<ApiResponse<WareHouseDto>> GetWarehouseAsync(long id);

        /// <summary>
        /// 根据产品获取库存信息列表
        /// 列表基础查询条件
        /// ic_stock_bal/_mobile/_search，返回真实库存拆分数据
        /// is_fetchsub        是否四级经销商
        /// stockquerymode   0--总仓库存   1--子仓库存
        /// is_search_total     是否精确统计数量
        /// </summary>
        [Post("/mobile/api/inventory/icstockbal/_mobile/_search")]
        Task<ApiResponse<PagedResultDto<ICStockBalTruthDto>>> GetProductStockAsync([Body, AliasAs("conditon")] ICStockBalQueryCondition condition, [Query] QueryPageParams query);

        /// <summary>
        /// 获取客户最近订货产品列表接口
        /// 入参：客户id
        /// </summary>
        [Post("/mobile/api/sale/sedos/mobile/search/recentlprodlist")]
        Task<ApiResponse<List<ProductDto>>> GetRecentlyPurchaseAsync([Query, AliasAs("custId")] long customerId);

        /// <summary>
        /// 获取客户最近订货产品列表接口
        /// </summary>
        [Post("/mobile/api/inventory/movestock/search/recentlprodlist")]
        Task<ApiResponse<List<ProductDto>>> GetRecentlyPurchaseOfVanTransferAsync([Body] ICStockQueryCondition condition);

        /// <summary>
        /// 添加我的产品
        /// 入参：产品id
        /// </summary>
        [Post("/mobile/api/basedata/product/_mobile/createfavorites")]
        Task CreateFavoriteAsync(UserProductFavoritesCreateOrUpdateDto dto);

        /// <summary>
        /// 删除我的产品
        /// 入参：产品id
        /// </summary>
        [Post("/mobile/api/basedata/product/_mobile/deletefavorites")]
        Task DeleteFavoriteAsync([Query, AliasAs("prodId")] long productId);

        /// <summary>
        /// 订货品牌初始化
        /// </summary>
        [Post("/mobile/api/basedata/product/mobile/_search/extlist")]
        Task<ApiResponse<List<ProductExtLineRetDto>>> GetProductLinesAsync([Body] ProductLineQueryCondition condition);

        /// <summary>
        /// 移动端进销存品牌初始化
        /// </summary>
        [Post("/mobile/api/basedata/product/mobile/_search/stock/extlist")]
        Task<ApiResponse<List<ProductExtLineRetDto>>> GetVanSaleProductLinesAsync([Body] ProductLineQueryCondition condition);

        /// <summary>
        /// 查询产品在经销商下的售卖价
        /// params dynamic param = new
        /// {
        /// 	cust_id = 104940,             //零售户id
        /// 	sched_id = 0,                     //行程id(订单列表传0)
        ///     product=[{ prod_id = 1213, qty = 15},{prod_id = 1214,qty=10}]
        /// };
        /// </summary>
        [Post("/mobile/api/sale/other/product/price")]
        Task<ApiResponse<List<ProductPriceApplyItem>>> GetProductPriceAsync([Body, AliasAs("condition")] ProductPriceApplyCondition condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 查询产品在经销商下的售卖价对应得最后一单价格
        /// </summary>
        [Post("/mobile/api/sale/companyprodsalepricelogs/_search/_lastlog")]
        Task<ApiResponse<List<CompanyProdSalePriceLogQueryRetDto>>> GetLastPriceAsync([Body, AliasAs("conditon")] CompanyProdSalePriceLogQueryCondition condition);

        /// <summary>
        /// 根据产品查询客户车辆绑定的自营库存
        /// ic_stock_bal/_mobile/vansale/_search，返回车销真实库存拆分数据
        /// is_search_total 为1且   search_fieldname 为 is_sub=1 AND root_id=? 才能搜索到下层可使用库存
        /// </summary>
        [Post("/mobile/api/inventory/icstockbal/vansale/_mobile/_search")]
        IObservable<ApiResponse<PagedResultDto<ICStockBalTruthDto>>> GetProductVanStockObservable([Body, AliasAs("conditon")] ICStockBalQueryCondition condition, [Query] QueryPageParams query);

        /// <summary>
        /// 订货产品线列表
        /// </summary>
        [Get("/mobile/api/basedata/product/prodline/{companyId}")]
        Task<ApiResponse<List<ProductLineDto>>> GetProductLinesOfCompanyAsync(long companyId, CancellationToken cancellationToken = default);

        /// <summary>
        /// 订货产品品牌列表
        /// </summary>
        [Get("/mobile/api/basedata/product/prodbrand/{companyId}")]
        Task<ApiResponse<List<ProductBrandRetDto>>> GetProductBrandOfCompanyAsync(long companyId, [Query] long? prodLineId, CancellationToken cancellationToken = default);

        /// <summary>
        ///  获取产品属性列表
        /// </summary>
        [Post("/mobile/api/basedata/product/attribute")]
        Task<ApiResponse<List<BaseLookUpDto>>> GetProductAttributesAsync([Body] ProductAttributeQueryDto condition,
            [Query] QueryPageParams paginate, CancellationToken cancellationToken = default);


        /// <summary>
        /// 获取产品手册信息
        /// </summary>
        [Get("/api/basedata/productmall/mall/{id}")]
        Task<ApiResponse<ProductManualInfo>> GetProductManualInfoAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// 根据子仓id判断该子仓是否商品部仓库
        /// </summary>
        [Get("/mobile/api/basedata/warehouses/{id}/istob")]
        Task<ApiResponse<bool>> GetIsWarehouseTobAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取产品库存
        /// </summary>
        [Post("/mobile/api/inventory/icstockbal/oms/search")]
        Task<ApiResponse<List<Data.Models.Sedo.ProductBatchResultDto>>> QueryProductBatchesAsync(ProductBatchRequestDto request, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取客户铺货状态
        /// </summary>
        [Post("/mobile/api/analysis/standardmarket/stastics/prod/{custId}")]
        Task<ApiResponse<List<ProductDistributedItemDto>>> GetDistributedStatusAsync([Query] long custId, [Body] List<long> productIds, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取客户偏好商品
        /// </summary>
        [Post("/mobile/api/basedata/customers/usefrequency/search")]
        Task<ApiResponse<List<ProductCustomerUseFrequencyDto>>> GetProductCustomerUseFrequencyAsync([Body] CustomerUseFrequencyQueryDto ids, [Query] QueryPageParams pageParams, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取提货产品
        /// </summary>
        [Post("/mobile/api/mobile/activitymotivation/GetFetchSkuByCustIdAsync")]
        Task<ApiResponse<List<MotivationProdsResDto>>> GetFetchSkuByCustIdAsync([Body] MotivationProdsReqDto reqDto,CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取产品目录
        /// </summary>
        [Get("/mobile/api/basedata/product/catalog")]
        Task<ApiResponse<List<ProductCatalogResDto>>> GetProductCatalogAsync([Query("companyId")] long companyId,CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取热销产品推荐
        /// </summary>
        [Post("/mobile/api/shop/coupon/hotproduct")]
        Task<ApiResponse<List<HotSellingProdResDto>>> GetHotSellingProductsAsync([Body] HotSellingProdReqDto dto, CancellationToken cancellationToken = default);
    }
}
