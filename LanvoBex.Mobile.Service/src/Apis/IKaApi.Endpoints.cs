/*
 * Declares the Refit endpoints for key-account customers. They cover sales-volume forms for hotel
 * and regular customers, visits or actions with their replies, and customer records for general,
 * potential, condiment-channel, hotel and e-commerce customers. They also cover competitor
 * consumption surveys with their groups, categories and selection data, plus lookups for list
 * values, employees, cooperation product types and stores. Each sales-volume form uses one
 * cust/{id} route, read with GET and written with POST. Ids travel in the path, filters in JSON
 * bodies, and paging in QueryPageParams query strings.
 */
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer.Visit;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Models.KeyAccount.KaCondiment;
using LanvoBex.Mobile.Data.Models.KeyAccount.Potential;
using LanvoBex.Mobile.Data.Request.Kv;
using LanvoBex.Mobile.Data.Request.Query;
using Refit;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.KeyAccount;
using LanvoBex.Mobile.Data.Models.KeyAccount.Consumption;
using LanvoBex.Mobile.Data.Models.KeyAccount.Commerce;
using LanvoBex.Mobile.Data.Models.Personnel;
using LanvoBex.Mobile.Data.Models.VisitActive;
using LanvoBex.Mobile.Data.Request.Kv.Consumption;
using LanvoBex.Mobile.Data.Request.Personnel;
using LanvoBex.Mobile.Data.Request.VisitActive;
using LanvoBex.Mobile.Data.Models.Kv.OriginalResult;

namespace LanvoBex.Mobile.Service.Apis
{
    /// <summary>
    /// GetVisitOrActionListAsync and GetKvVisitListDtoAsync both post to kacustvisit/_search and
    /// differ only in the query and result types they bind. UpdateCommerceCustomerAsync and
    /// GetCommerceCustomerAsync use AliasAs so their customerId parameter fills the {id} segment.
    /// QueryCommerceCustomerCooperationsAsync puts custId in its path, so calling it with no
    /// argument requests customer 0. Many methods, such as the sales-volume, visit and
    /// customer-record ones, take no cancellation token and cannot be cancelled by the caller.
    /// </summary>
    public interface IKaApi
    {
        #region 酒店类客户-销量信息
        /// <summary>
        /// 获取客户销量相关填充字段列表
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/kahotelcustsalesvolume/cust/{id}")]
        Task<ApiResponse<OriginalSaleWriteFieldDto>> GetHotelSaleInfoWriteFieldsAsync(long id);

        /// <summary>
        /// 添加客户销量信息
        /// </summary>
        /// <param name="info"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/kahotelcustsalesvolume/cust/{id}")]
        Task<ApiResponse<bool>> AddHotelSalesWriteAsync([Body] SaleInfoDto info, [Query] long id);
        #endregion

        #region 销量信息
        /// <summary>
        /// 获取客户销量相关填充字段列表
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/kacustsalesvolume/cust/{id}")]
        Task<ApiResponse<OriginalSaleWriteFieldDto>> GetSaleInfoWriteFieldsAsync(long id);

        /// <summary>
        /// 添加客户销量信息
        /// </summary>
        /// <param name="info"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/kacustsalesvolume/cust/{id}")]
        Task<ApiResponse<bool>> AddSalesWriteAsync([Body] SaleInfoDto info, [Query] long id);
        #endregion

        #region 拜访或行动
        /// <summary>
        /// 获取指定类型的最新拜访/行动，如果没有，调用此api会返回默认的空白数据
        /// </summary>
        /// <param name="id"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/kacustvisit/cust/{id}/{type}")]
        Task<ApiResponse<VisitOrActionResult>> GetVisitInfoAsync(long id, int type);

        /// <summary>
        /// 新增拜访/行动
        /// </summary>
        /// <param name="createDto"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/kacustvisit")]
        Task<ApiResponse<IdModel>> AddVisitOrActionInfoAsync([Body] VisitOrActionBase createDto);

        /// <summary>
        /// 更新拜访/行动
        /// </summary>
        /// <param name="updateDto"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        [Put("/mobile/api/basedata/kacustvisit/{id}")]
        Task<ApiResponse<bool>> UpdateVisitOrActionInfoAsync([Body] VisitOrActionBase updateDto, long id);

        /// <summary>
        /// 获取拜访/行动列表
        /// </summary>
        /// <param name="input"></param>
        /// <param name="queryPage"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/kacustvisit/_search")]
        Task<ApiResponse<PagedResultDto<VisitOrActionResult>>> GetVisitOrActionListAsync(
            [Body] VisitOrActionQueryDto input,
            [Query] QueryPageParams queryPage = null);

        /// <summary>
        /// 新增拜访/行动反馈
        /// </summary>
        /// <param name="createDto"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/kacustvisitreply")]
        Task<ApiResponse<VisitOrActiveReply>> AddReplyAsync([Body] ReplyDto createDto);
        #endregion
        #region 客户信息
        /// <summary>
        /// 新增客户
        /// </summary>
        [Post("/mobile/api/basedata/kacustomers/_mobile")]
        Task<ApiResponse<CustomerKvDto>> CreateKvCustomerAsync([Body] CustomerKvDto createDto);

        /// <summary>
        /// 修改客户
        /// </summary>
        [Put("/mobile/api/basedata/kacustomers/_mobile/{id}")]
        Task<ApiResponse<CustomerKvDto>> UpdateKvCustomerAsync([Body] CustomerKvDto updateDto, long id);

        /// <summary>
        /// 获取单个客户详情
        /// </summary>
        [Get("/mobile/api/basedata/kacustomers/_mobile/{id}")]
        Task<ApiResponse<CustomerKvDto>> GetKvCustomerAsync(long id);

        /// <summary>
        /// 查询客户信息列表
        /// </summary>
        /// <param name="input"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/kacustomers/_mobile/_search")]
        Task<ApiResponse<PagedResultDto<CustomerKvListItemDto>>> QueryKvCustomerListAsync([Body] KvCustomerListQueryCondition input, [Query] QueryPageParams pageParams, CancellationToken cancellationToken = default(CancellationToken));
        #endregion

        #region 拜访
        /// <summary>
        /// 查询客户拜访列表
        /// </summary>
        /// <param name="input"></param>
        /// <param name="pageParams"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/kacustvisit/_search")]
        Task<ApiResponse<PagedResultDto<KvVisitListDto>>> GetKvVisitListDtoAsync([Body] KvVisitListQueryCondition input, [Query] QueryPageParams pageParams);
        #endregion

        #region 辅助数据
        /// <summary>
        /// 获取类型值SKU集合
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Post("/mobile/api/sys/lovvalues/lookup")]
        Task<ApiResponse<LovTypeResultDto>> QueryLovValuesAsync(LovValuesQueryCondition input);

        /// <summary>
        /// 关键客户-查询业务员数据
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/groupemployees/lookup")]
        Task<ApiResponse<List<KaSalesmanDto>>> QueryEmployeesAsync([Body] KaEmployeeQueryCondition condition, [Query] QueryPageParams pageParams);
        #endregion

        #region 销量填报信息
        /// <summary>
        /// 查询客户是否已填写销量信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/kacustsalesvolume/iscust/{id}")]
        Task<ApiResponse<bool>> GetHasFilledSalesInfoAsync(long id);
        #endregion
        #region 拜访-反馈
        /// <summary>
        /// 清空反馈
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/kacustvisitreply/readcust/{id}")]
        Task<ApiResponse<object>> ClearReplyWithCustomerIdAsync(long id);

        #endregion
        #region 销售-潜在客户
        /// <summary>
        /// 新增潜在客户
        /// </summary>
        [Post("/mobile/api/basedata/kacustvisit/potential")]
        Task<ApiResponse<PotentialCustomerDto>> CreatePotentialCustomerAsync(PotentialCustomerDto createDto);

        /// <summary>
        /// 获取潜在客户
        /// </summary>
        [Get("/mobile/api/basedata/kacustvisit/potential/{id}")]
        Task<ApiResponse<PotentialCustomerUpdateDto>> GetPotentialCustomerAsync(long id);
        #endregion

        #region 渠道-进销存客户
        /// <summary>
        /// 新增进销存客户
        /// </summary>
        [Post("/mobile/api/basedata/kacondimentcustomers/_mobile")]
        Task<ApiResponse<KaCondimentDto>> CreateKaCondimentAsync(KaCondimentDto createDto);

        /// <summary>
        /// 获取进销存客户
        /// </summary>
        [Get("/mobile/api/basedata/kacondimentcustomers/_mobile/{id}")]
        Task<ApiResponse<KaCondimentDto>> GetKaCondimentAsync(long id);

        /// <summary>
        /// 修改进销存客户
        /// </summary>
        [Put("/mobile/api/basedata/kacondimentcustomers/_mobile/{id}")]
        Task<ApiResponse<KaCondimentDto>> UpdateKaCondimentAsync(long id, KaCondimentDto updateDto);

        #endregion

        #region cooperation-product-type
        /// <summary>
        /// 查询合作及经营产品类型列表
        /// </summary>
        /// <param name="input"></param>
        /// <param name="pageParam"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/consproduct/_search")]
        Task<ApiResponse<PagedResultDto<CooperationProductTypeDto>>> QueryCooperationProductsAsync([Body] CooperationProductQueryCondition input, [Query] QueryPageParams pageParam, CancellationToken cancellationToken = default(CancellationToken));
        #endregion

        #region 销量信息和图片
        /// <summary>
        /// 查询客户销量信息相关数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/kacondimentcustsalesvolume/cust/{id}")]
        Task<ApiResponse<SalesStoreVolumeAndPhotosDto>> GetAllSalesVolumeAndPhotosAsync(long id);

        /// <summary>
        /// 新增或者更新客户销量信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/kacondimentcustsalesvolume/cust/{id}")]
        Task<ApiResponse<object>> CreateOrUpdateAllSalesVolumeAndPhotosAsync(long id, [Body] SalesStoreVolumeAndPhotosDto info);
        #endregion

        #region 门店
        /// <summary>
        /// 查询门店列表
        /// </summary>
        /// <param name="input"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/condimentproduct/_search")]
        Task<ApiResponse<PagedResultDto<SalesStoreListDto>>> QuerySalesStoreListAsync([Body] SalesStoreQueryCondition input, [Query] QueryPageParams pageParams, CancellationToken cancellationToken = default(CancellationToken));

        #endregion
        #region  活动拜访
        /// <summary>
        /// 查询活动拜访列表
        /// </summary>
        [Post("/mobile/api/basedata/kacustvisit/_mobile/_search")]
        Task<ApiResponse<PagedResultDto<KaCustomerVisitActiveSummaryDto>>> QueryCustomerVisitActivesAsync(
            [Body] KaCustomerVisitActiveQueryCondition condition, [Query] QueryPageParams pageParams, CancellationToken cancellationToken = default(CancellationToken));
        #endregion
        #region 员工管理
        /// <summary>
        /// 查询员工列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="queryPageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/groupemployees/talent/_search")]
        Task<ApiResponse<PagedResultDto<PersonnelListItemDto>>> QueryEmployeePersonnelInfoListAsync(
            [Body] PersonnelListQueryCondition condition, [Query] QueryPageParams queryPageParams, CancellationToken cancellationToken = default(CancellationToken));
        #endregion

        #region 增值-酒店
        /// <summary>
        /// 新增酒店
        /// </summary>
        [Post("/mobile/api/basedata/kahotelcustomers/_mobile")]
        Task<ApiResponse<KaCondimentDto>> CreateKaHotelAsync([Body] KaCondimentDto createDto);

        /// <summary>
        /// 获取酒店
        /// </summary>
        [Get("/mobile/api/basedata/kahotelcustomers/_mobile/{id}")]
        Task<ApiResponse<KaCondimentDto>> GetKaHotelAsync(long id);

        /// <summary>
        /// 修改酒店
        /// </summary>
        [Put("/mobile/api/basedata/kahotelcustomers/_mobile/{id}")]
        Task<ApiResponse<KaCondimentDto>> UpdateKaHotelAsync(long id, [Body] KaCondimentDto updateDto);
        #endregion

        #region 竞品消耗
        /// <summary>
        /// 新增竞品消耗
        /// </summary>
        [Post("/mobile/api/basedata/KaCompetitive/survey/_mobile")]
        Task<ApiResponse<object>> CreateConsumptionAsync([Body] ConsumptionParam param);

        /// <summary>
        /// 修改竞品消耗
        /// </summary>
        [Put("/mobile/api/basedata/KaCompetitive/survey/_mobile/{id}")]
        Task<ApiResponse<object>> UpdateConsumptionAsync(long id, [Body] ConsumptionParam param);

        /// <summary>
        /// 获取竞品消耗
        /// </summary>
        [Get("/mobile/api/basedata/KaCompetitive/survey/{id}")]
        Task<ApiResponse<ConsumptionInfoDto>> GetConsumptionAsync(long id);

        /// <summary>
        /// 查询客户竞品消耗列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/KaCompetitive/survey/_mobile/_search")]
        Task<ApiResponse<PagedResultDto<ConsumptionInfoDto>>> QueryConsumptionListAsync(
            [Body] ConsumptionListQueryCondition condition, [Query] QueryPageParams pageParams, CancellationToken cancellationToken = default(CancellationToken));
        #endregion

        #region 竞品消耗分组
        /// <summary>
        /// 查询分组数据
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="queryPageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/KaCompetitive/survey/_mobile/getlist")]
        Task<ApiResponse<List<ConsumptionGroupInfoDto>>> QueryConsumptionSummaryAsync(
            [Body] ConsumptionSummaryQueryCondition condition, [Query] QueryPageParams queryPageParams, CancellationToken cancellationToken = default(CancellationToken));
        #endregion

        #region 竞品消耗品类
        /// <summary>
        /// 查询品类列表
        /// </summary>
        /// <param name="condtion"></param>
        /// <param name="pageParams"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/KaCompetitive/category/_mobile/_search")]
        Task<ApiResponse<PagedResultDto<ConsumptionCategoryDto>>> QueryConsumptionCategoryListAsync(
            [Body] ConsumptionCategoryQueryCondition condtion, [Query] QueryPageParams pageParams, CancellationToken cancellationToken = default(CancellationToken));
        #endregion

        #region 竞品消耗 辅助数据
        /// <summary>
        /// 查询SKU数据集
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/KaCompetitive/category/_mobile/selects/query")]
        Task<ApiResponse<ConsumptionSelectItemDto>> QueryConsumptionSelectItemAsync(
            [Body] ConsumptionSelectItemParam condition, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// 查询合作服务和产品
        /// </summary>
        /// <param name="custId"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/kaonlinecustomers/_search/consprod/{custId}")]
        Task<ApiResponse<List<Kacustomerconsprod>>> QueryCommerceCustomerCooperationsAsync(long custId = 0);
        #endregion

        #region 电商客户
        /// <summary>
        /// 新增电商客户
        /// </summary>
        [Post("/mobile/api/basedata/kaonlinecustomers/_mobile")]
        Task<ApiResponse<object>> CreateCommerceCustomerAsync([Body] CommerceCustomerDto param);

        /// <summary>
        /// 修改电商客户
        /// </summary>
        [Put("/mobile/api/basedata/kaonlinecustomers/_mobile/{id}")]
        Task<ApiResponse<object>> UpdateCommerceCustomerAsync([AliasAs("id")] long customerId, [Body] CommerceCustomerDto param);

        /// <summary>
        /// 获取电商客户详情
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        [Get("/mobile/api/basedata/kaonlinecustomers/_mobile/{id}")]
        Task<ApiResponse<CommerceCustomerDto>> GetCommerceCustomerAsync([AliasAs("id")] long customerId);
        #endregion
    }
}
