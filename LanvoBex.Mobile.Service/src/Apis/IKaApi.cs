using LanvoBex.Mobile.Common.Consts;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer.Visit;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Models.Kv.OriginalResult;
using LanvoBex.Mobile.Data.Models.KeyAccount.Consumption;
using LanvoBex.Mobile.Data.Models.KeyAccount.Potential;
using LanvoBex.Mobile.Data.Models.VisitActive;
using LanvoBex.Mobile.Data.Request.Kv;
using LanvoBex.Mobile.Data.Request.Kv.Consumption;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.VisitActive;
using LanvoBex.Mobile.Data.Models.KeyAccount.KaCondiment;
using LanvoBex.Mobile.Data.Models.KeyAccount;
using LanvoBex.Mobile.Data.Request.Kv.Commerce;
using LanvoBex.Mobile.Data.Request.Personnel;
using LanvoBex.Mobile.Data.Models.Personnel;
using LanvoBex.Mobile.Data.Models.KeyAccount.Commerce;
using LanvoBex.Mobile.Service.RefitInternalGenerated;
using Refit;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Apis
{
    /// <summary>
    /// KA 接口 源请求 Api
    /// 仅含有 请求与返回结果格式，保留 <see cref="ApiResponse{T}"/> 格式
    /// <remarks>第一层解析，解决头部请求格式问题，不做任何处理</remarks>
    /// <remarks>
    /// 接口统一错误处理格式
    /// var result = await CallApiAsync(api => api.<see cref="QueryKvCustomerListAsync"/>(...)),
    /// if (result.Failed) {错误信息处理,显示ApiResult.Error}
    /// else { 结果处理 ApiResult.Result }
    /// </remarks>
    /// </summary>
    [EnsureJsonResult]
    [Preserve(AllMembers = true)]
    public interface IKaApi
    {
        #region Kv

            /// <summary>
            /// 获取酒店销量填写字段
            /// </summary>
            /// <param name="id"></param>
            /// <returns></returns>
            [Get("/KvSalesInfo/GetHotelSaleInfoWriteFields")]
            Task<ApiResponse<OriginalSaleWriteFieldDto>> GetHotelSaleInfoWriteFieldsAsync(
                [AliasAs(StringFormat.Id)] long id);

            /// <summary>
            /// 填写酒店销量
            /// </summary>
            /// <param name="info"></param>
            /// <param name="id"></param>
            /// <returns></returns>
            [Post("/KvSalesInfo/AddHotelSalesWrite/{id}")]
            Task<ApiResponse<bool>> AddHotelSalesWriteAsync([Body] SaleInfoDto info, long id);

            /// <summary>
            /// 获取销量填写字段
            /// </summary>
            /// <param name="id"></param>
            /// <returns></returns>
            [Get("/KvSalesInfo/GetSaleInfoWriteFields")]
            Task<ApiResponse<OriginalSaleWriteFieldDto>> GetSaleInfoWriteFieldsAsync(
                [AliasAs(StringFormat.Id)] long id);

            /// <summary>
            /// 填写销量
            /// </summary>
            /// <param name="info"></param>
            /// <param name="id"></param>
            /// <returns></returns>
            [Post("/KvSalesInfo/AddSalesWrite/{id}")]
            Task<ApiResponse<bool>> AddSalesWriteAsync([Body] SaleInfoDto info, long id);

            /// <summary>
            /// 查询拜访或活动信息
            /// </summary>
            /// <param name="id"></param>
            /// <param name="type"></param>
            /// <returns></returns>
            [Get("/KvVisitOrAction/GetVisitInfo")]
            Task<ApiResponse<VisitOrActionResult>> GetVisitInfoAsync([AliasAs(StringFormat.Id)] long id, int type);

            /// <summary>
            /// 新增拜访或活动信息
            /// </summary>
            /// <param name="createDto"></param>
            /// <returns></returns>
            [Post("/KvVisitOrAction/AddVisitOrActionInfo")]
            Task<ApiResponse<IdModel>> AddVisitOrActionInfoAsync([Body] VisitOrActionBase createDto);

            /// <summary>
            /// 修改拜访或活动信息
            /// </summary>
            /// <param name="updateDto"></param>
            /// <param name="id"></param>
            /// <returns></returns>
            [Put("/KvVisitOrAction/UpdateVisitOrActionInfo/{id}")]
            Task<ApiResponse<bool>> UpdateVisitOrActionInfoAsync([Body] VisitOrActionBase updateDto, long id);

            /// <summary>
            /// 查询拜访或活动列表
            /// </summary>
            /// <param name="input"></param>
            /// <param name="queryPage"></param>
            /// <returns></returns>
            [Get("/KvVisitOrAction/GetVisitOrActionList")]
            Task<ApiResponse<PagedResultDto<VisitOrActionResult>>> GetVisitOrActionListAsync(
                [Query] VisitOrActionQueryDto input, [Query] QueryPageParams queryPage);

            /// <summary>
            /// 新增回复
            /// </summary>
            /// <param name="createDto"></param>
            /// <returns></returns>
            [Post("/KvVisitOrAction/AddReply")]
            Task<ApiResponse<VisitOrActiveReply>> AddReplyAsync([Body] ReplyDto createDto);

            /// <summary>
            /// 创建 KV客户
            /// </summary>
            /// <param name="createDto"></param>
            /// <returns></returns>
            [Post("/KvCustomer/CreateKvCustomer")]
            Task<ApiResponse<CustomerKvDto>> CreateKvCustomerAsync([Body] CustomerKvDto createDto);

            /// <summary>
            /// 修改 KV客户
            /// </summary>
            /// <param name="updateDto"></param>
            /// <param name="id"></param>
            /// <returns></returns>
            [Put("/KvCustomer/UpdateKvCustomer/{id}")]
            Task<ApiResponse<CustomerKvDto>> UpdateKvCustomerAsync([Body] CustomerKvDto updateDto, long id);

            /// <summary>
            /// 查询 KV客户
            /// </summary>
            /// <param name="id"></param>
            /// <returns></returns>
            [Get("/KvCustomer/GetKvCustomer")]
            Task<ApiResponse<CustomerKvDto>> GetKvCustomerAsync([AliasAs(StringFormat.Id)] long id);

            /// <summary>
            /// 查询 KV客户列表
            /// </summary>
            /// <param name="input"></param>
            /// <param name="pageParams"></param>
            /// <param name="cancellationToken"></param>
            /// <returns></returns>
            [Get("/KvCustomer/QueryKvCustomerList")]
            Task<ApiResponse<PagedResultDto<CustomerKvListItemDto>>> QueryKvCustomerListAsync(
                [Query] KvCustomerListQueryCondition input, [Query] QueryPageParams pageParams,
                CancellationToken cancellationToken = default);

            /// <summary>
            /// 查询 KV拜访列表
            /// </summary>
            /// <param name="input"></param>
            /// <param name="pageParams"></param>
            /// <returns></returns>
            [Get("/KvVisit/GetKvVisitList")]
            Task<ApiResponse<PagedResultDto<KvVisitListDto>>> GetKvVisitListDtoAsync(
                [Query] KvVisitListQueryCondition input, [Query] QueryPageParams pageParams);

            /// <summary>
            /// 查询 值列表
            /// </summary>
            /// <param name="input"></param>
            /// <returns></returns>
            [Get("/Lov/QueryLovValues")]
            Task<ApiResponse<LovTypeResultDto>> QueryLovValuesAsync([Query] LovValuesQueryCondition input);

            /// <summary>
            /// 查询 业务员列表
            /// </summary>
            /// <param name="condition"></param>
            /// <param name="pageParams"></param>
            /// <returns></returns>
            [Get("/KaEmployee/QueryEmployees")]
            Task<ApiResponse<List<KaSalesmanDto>>> QueryEmployeesAsync(
                [Query] KaEmployeeQueryCondition condition, [Query] QueryPageParams pageParams);

            /// <summary>
            /// 查询是否已填写销量
            /// </summary>
            /// <param name="id"></param>
            /// <returns></returns>
            [Get("/KvSalesInfo/GetHasFilledSalesInfo")]
            Task<ApiResponse<bool>> GetHasFilledSalesInfoAsync([AliasAs(StringFormat.Id)] long id);

            /// <summary>
            /// 清除客户的回复
            /// </summary>
            /// <param name="id"></param>
            /// <returns></returns>
            [Delete("/KvVisitOrAction/ClearReplyWithCustomerId/{id}")]
            Task<ApiResponse<object>> ClearReplyWithCustomerIdAsync(long id);

        #endregion

        #region KeyAccount

            #region 潜客开发

                /// <summary>
                /// 创建潜客
                /// </summary>
                /// <param name="createDto"></param>
                /// <returns></returns>
                [Post("/PotentialCustomer/CreatePotentialCustomer")]
                Task<ApiResponse<PotentialCustomerDto>> CreatePotentialCustomerAsync(
                    PotentialCustomerDto createDto);

                /// <summary>
                /// 查询潜客信息
                /// </summary>
                /// <param name="id">潜客ID（所有人信息ID）</param>
                /// <returns></returns>
                [Get("/PotentialCustomer/GetPotentialCustomer")]
                Task<ApiResponse<PotentialCustomerUpdateDto>> GetPotentialCustomerAsync(
                    [AliasAs(StringFormat.Id)] long id);

            #endregion

            #region KA调味品

                /// <summary>
                /// 创建 KA调味品
                /// </summary>
                /// <param name="createDto"></param>
                /// <returns></returns>
                [Post("/KaCondiment/CreateKaCondiment")]
                Task<ApiResponse<KaCondimentDto>> CreateKaCondimentAsync([Body] KaCondimentDto createDto);

                /// <summary>
                /// 查询 KA调味品
                /// </summary>
                /// <param name="id"></param>
                /// <returns></returns>
                [Get("/KaCondiment/GetKaCondiment")]
                Task<ApiResponse<KaCondimentDto>> GetKaCondimentAsync([AliasAs(StringFormat.Id)] long id);

                /// <summary>
                /// 修改 KA调味品
                /// </summary>
                /// <param name="id"></param>
                /// <param name="updateDto"></param>
                /// <returns></returns>
                [Put("/KaCondiment/UpdateKaCondiment/{id}")]
                Task<ApiResponse<KaCondimentDto>> UpdateKaCondimentAsync([AliasAs(StringFormat.Id)] long id,
                    [Body] KaCondimentDto updateDto);

            #endregion

            #region 合作产品类别


                /// <summary>
                /// 查询合作产品列表
                /// </summary>
                /// <param name="input"></param>
                /// <param name="pageParam"></param>
                /// <param name="cancellationToken"></param>
                /// <returns></returns>
                [Get("/CooperationProductType/QueryCooperationProducts")]
                Task<ApiResponse<PagedResultDto<CooperationProductTypeDto>>> QueryCooperationProductsAsync(
                    [Query] CooperationProductQueryCondition input, [Query] QueryPageParams pageParam,
                    CancellationToken cancellationToken = default);
            #endregion

            #region KA卖场

            /// <summary>
            /// 查询 Ka卖场销量
            /// </summary>
            /// <param name="id"></param>
            /// <returns></returns>
            [Get("/KaMarket/GetAllSalesVolumeAndPhotos")]
            Task<ApiResponse<SalesStoreVolumeAndPhotosDto>> GetAllSalesVolumeAndPhotosAsync(
                [AliasAs(StringFormat.CustomerId)] long id);

            /// <summary>
            /// 新增或编辑 Ka卖场销量
            /// </summary>
            /// <param name="id"></param>
            /// <param name="info"></param>
            /// <returns></returns>
            [Post("/KaMarket/CreateOrUpdateAllSalesVolumeAndPhotos")]
            Task<ApiResponse<object>> CreateOrUpdateAllSalesVolumeAndPhotosAsync(
                [AliasAs(StringFormat.Id)] long id, [Body] SalesStoreVolumeAndPhotosDto info);

            #endregion

            #region KA卖场列表

            /// <summary>
            /// 查询 Ka卖场列表
            /// </summary>
            /// <param name="input"></param>
            /// <param name="pageParams"></param>
            /// <param name="cancellationToken"></param>
            /// <returns></returns>
            [Post("/KaMarket/QuerySalesStoreList")]
            Task<ApiResponse<PagedResultDto<SalesStoreListDto>>> QuerySalesStoreListAsync(
                [Body] SalesStoreQueryCondition input, [Query] QueryPageParams pageParams,
                CancellationToken cancellationToken = default);

            #endregion

            #region 会话进展

            /// <summary>
            /// 查询KA客户会话进展汇总列表
            /// </summary>
            /// <param name="condition"></param>
            /// <param name="pageParams"></param>
            /// <param name="cancellationToken"></param>
            /// <returns></returns>
            [Post("/KaCustomerVisitActive/QueryCustomerVisitActives")]
            Task<ApiResponse<PagedResultDto<KaCustomerVisitActiveSummaryDto>>> QueryCustomerVisitActivesAsync(
                [Body] KaCustomerVisitActiveQueryCondition condition, [Query] QueryPageParams pageParams,
                CancellationToken cancellationToken = default);

            #endregion

            #region Ka员工信息

            /// <summary>
            /// 查询负责人员列表
            /// </summary>
            /// <param name="condition"></param>
            /// <param name="queryPageParams"></param>
            /// <param name="cancellationToken"></param>
            /// <returns></returns>
            [Get("/EmployeePersonnelInfo/QueryEmployeePersonnelInfoList")]
            Task<ApiResponse<PagedResultDto<PersonnelListItemDto>>> QueryEmployeePersonnelInfoListAsync(
                [Query] PersonnelListQueryCondition condition, [Query] QueryPageParams queryPageParams,
                CancellationToken cancellationToken = default);

            #endregion

            #region KA酒店

            /// <summary>
            /// 创建 KA酒店
            /// </summary>
            /// <param name="createDto"></param>
            /// <returns></returns>
            [Post("/KaHotel/CreateKaHotel")]
            Task<ApiResponse<KaCondimentDto>> CreateKaHotelAsync([Body] KaCondimentDto createDto);

            /// <summary>
            /// 查询 KA酒店
            /// </summary>
            /// <param name="id"></param>
            /// <returns></returns>
            [Get("/KaHotel/GetKaHotel")]
            Task<ApiResponse<KaCondimentDto>> GetKaHotelAsync([AliasAs(StringFormat.Id)] long id);

            /// <summary>
            /// 修改 KA酒店
            /// </summary>
            /// <param name="id"></param>
            /// <param name="updateDto"></param>
            /// <returns></returns>
            [Put("/KaHotel/UpdateKaHotel/{id}")]
            Task<ApiResponse<KaCondimentDto>> UpdateKaHotelAsync([AliasAs(StringFormat.Id)]long id,
                [Body] KaCondimentDto updateDto);
            #endregion

            #region KA消费渠道

                /// <summary>
                /// 创建 KA消费渠道
                /// </summary>
                /// <param name="param"></param>
                /// <returns></returns>
                [Post("/KaConsumption/CreateConsumption")]
                Task<ApiResponse<object>> CreateConsumptionAsync([Body] ConsumptionParam param);

                /// <summary>
                /// 修改 KA消费渠道
                /// </summary>
                /// <param name="id"></param>
                /// <param name="param"></param>
                /// <returns></returns>
                [Put("/KaConsumption/UpdateConsumption/{id}")]
                Task<ApiResponse<object>> UpdateConsumptionAsync([AliasAs(StringFormat.Id)] long id,
                    [Body] ConsumptionParam param);

                /// <summary>
                /// KA消费渠道详情
                /// </summary>
                /// <param name="id"></param>
                /// <returns></returns>
                [Get("/KaConsumption/GetConsumption")]
                Task<ApiResponse<ConsumptionInfoDto>> GetConsumptionAsync(
                    [AliasAs(StringFormat.Id)] long id);

                /// <summary>
                /// 查询 KA消费渠道列表
                /// </summary>
                /// <param name="condition"></param>
                /// <param name="pageParams"></param>
                /// <param name="cancellationToken"></param>
                /// <returns></returns>
                [Post("/KaConsumption/QueryConsumptionList")]
                Task<ApiResponse<PagedResultDto<ConsumptionInfoDto>>> QueryConsumptionListAsync(
                    [Body] ConsumptionListQueryCondition condition,
                    [Query] QueryPageParams pageParams, CancellationToken cancellationToken = default);

                /// <summary>
                /// 查询 KA消费渠道一级列表
                /// </summary>
                /// <param name="condition"></param>
                /// <param name="queryPageParams"></param>
                /// <param name="cancellationToken"></param>
                /// <returns></returns>
                [Post("/KaConsumption/QueryConsumptionSummary")]

                Task<ApiResponse<List<ConsumptionGroupInfoDto>>> QueryConsumptionSummaryAsync(
                    [Body] ConsumptionSummaryQueryCondition condition,
                    [Query] QueryPageParams queryPageParams, CancellationToken cancellationToken = default);

                /// <summary>
                /// 查询 消费渠道产品类别
                /// </summary>
                /// <param name="condtion"></param>
                /// <param name="pageParams"></param>
                /// <param name="cancellationToken"></param>
                /// <returns></returns>
                [Get("/ConsumptionCategory/QueryConsumptionCategoryList")]
                Task<ApiResponse<PagedResultDto<ConsumptionCategoryDto>>> QueryConsumptionCategoryListAsync(
                    [Query] ConsumptionCategoryQueryCondition condtion, [Query]  QueryPageParams pageParams,
                    CancellationToken cancellationToken = default);

                /// <summary>
                /// 查询  渠道细分项 列表
                /// </summary>
                /// <param name="condition"></param>
                /// <param name="cancellationToken"></param>
                /// <returns></returns>
                [Get("/ConsumptionSelectItem/QueryConsumptionSelectItem")]
                Task<ApiResponse<ConsumptionSelectItemDto>> QueryConsumptionSelectItemAsync(
                    [Query] ConsumptionSelectItemParam condition, CancellationToken cancellationToken = default);
            #endregion

            #region Ka商业客户

            /// <summary>
            /// 查询 Ka商业合作类型
            /// </summary>
            /// <param name="custId"></param>
            /// <returns></returns>
            [Get("/KaCommerceCustomer/QueryCommerceCustomerCooperations")]
            Task<ApiResponse<List<Kacustomerconsprod>>> QueryCommerceCustomerCooperationsAsync(long custId);

            /// <summary>
            /// 新增Ka商业客户
            /// </summary>
            /// <param name="param"></param>
            /// <returns></returns>
            [Post("/KaCommerceCustomer/CreateCommerceCustomer")]
            Task<ApiResponse<object>> CreateCommerceCustomerAsync([Body] CommerceCustomerDto param);

            /// <summary>
            /// 修改 KA商业客户
            /// </summary>
            /// <param name="customerId"></param>
            /// <param name="param"></param>
            /// <returns></returns>
            [Put("/KaCommerceCustomer/{customerId}/UpdateCommerceCustomer")]
            Task<ApiResponse<object>> UpdateCommerceCustomerAsync(long customerId, [Body] CommerceCustomerDto param);

            /// <summary>
            /// 查询 KA商业客户
            /// </summary>
            [Get("/KaCommerceCustomer/GetCommerceCustomer")]
            Task<ApiResponse<CommerceCustomerDto>> GetCommerceCustomerAsync(long customerId);
            #endregion
        #endregion
    }
}
