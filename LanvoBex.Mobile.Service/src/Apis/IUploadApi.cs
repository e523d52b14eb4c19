/*
 * Declares the Refit upload calls that push locally prepared data to the server. These cover
 * customer and terminal create and edit, standard-customer save, company transfer orders and sales
 * orders in bulk, offline visits, offline check-ins and sale-standard batches. Most members take a
 * ready-made HttpContent, which Refit sends unchanged, so the caller decides the encoding. The
 * sedo and sale-order uploads also have overloads taking typed lists that Refit serializes itself.
 * Results come back inside ApiResponse, for example as UploadResultDto lists for the bulk saves.
 */
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Sedo;
using SaleOrderModel = LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Models.Visit;
using Refit;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.Activities;
using LanvoBex.Mobile.Data.Models.SaleStandards;
using LanvoBex.Mobile.Data.Request.Activities;

namespace LanvoBex.Mobile.Service.Apis
{
    /// <summary>
    /// Several members share a route and differ only by parameter type. BulkSavesedosAsync and
    /// BulkSaveSedosAsync both post to the sedos bulk route, and BulkSaveOrdersAsync is overloaded
    /// for a list or HttpContent. UploadVisitDataAsync takes HttpContent and returns
    /// SignInResultDto items, or takes a SignDto and returns dynamic content the caller must
    /// inspect itself. C# chooses the overload from the argument's static type, which decides
    /// whether Refit serializes the body. EditCustomer fills {id} from its id parameter and uses
    /// PUT, whereas the terminal update is a POST.
    /// </summary>
    public interface IUploadApi
    {

        #region 客户档案

        /// <summary>
        /// 移动端新增客户
        /// </summary>
        /// <param name="createDto"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/customers/_mobile/create")]
        Task<ApiResponse<CreateCustomerResultDto>> CreateCustomer([Body] HttpContent createDto,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 编辑客户
        /// </summary>
        /// <param name="updateDto"></param>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Put("/mobile/api/basedata/customers/{id}")]
        Task<ApiResponse<CreateCustomerResultDto>> EditCustomer([Body] HttpContent updateDto,
            long id,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 终端新增
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/customers/cp/create")]
        Task<ApiResponse<CreateCustomerResultDto>> CreateCpAsync([Body] HttpContent dto,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 终端编辑
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/customers/cp/update")]
        Task<ApiResponse<CreateCustomerResultDto>> UpdateCpAsync([Body] HttpContent dto,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 标准客户保存
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/standardcustomer/updatemobilestdcust")]
        Task<ApiResponse<bool>> UpdateStandardCustomerAsync([Body] HttpContent dto,
            CancellationToken cancellationToken = default);

        #endregion

        /// <summary>
        /// 公司转单批量上传
        /// </summary>
        /// <param name="items"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sale/sedos/bulk")]
        Task<ApiResponse<List<SaleOrderModel.UploadResultDto>>> BulkSavesedosAsync([Body] List<SeDoCreateOrUpdateDto> items,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 公司转单批量上传
        /// </summary>
        /// <param name="items"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sale/sedos/bulk")]
        Task<ApiResponse<List<SaleOrderModel.UploadResultDto>>> BulkSaveSedosAsync([Body] HttpContent items,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 订单上传
        /// </summary>
        /// <param name="items"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sale/saleorder/bulk")]
        Task<ApiResponse<List<SaleOrderModel.UploadResultDto>>> BulkSaveOrdersAsync([Body] List<SaleOrderModel.SaleOrderCreateOrUpdateDto> items,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 订单上传
        /// </summary>
        /// <param name="items"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/sale/saleorder/bulk")]
        Task<ApiResponse<List<SaleOrderModel.UploadResultDto>>> BulkSaveOrdersAsync([Body] HttpContent items,
            CancellationToken cancellationToken = default);

        #region 离线拜访

        /// <summary>
        /// 离线上传数据
        /// </summary>
        /// <param name="uploadStream"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/mobilevisit/_create/offline")]
        Task<ApiResponse<List<SignInResultDto>>> UploadVisitDataAsync([Body] HttpContent uploadStream,
            CancellationToken cancellationToken=default);

        /// <summary>
        /// 离线拜访上传（兼容人脸）
        /// </summary>
        /// <param name="uploadStream"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/mobilevisit/_create/offline")]
        Task<ApiResponse<dynamic>> UploadVisitDataAsync([Body] SignDto uploadStream,
            CancellationToken cancellationToken = default);

        #endregion

        #region 离线打点

        /// <summary>
        /// 批量打点
        /// </summary>
        /// <param name="data"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/mobile/activitycheck/bulk")]
        Task<ApiResponse<bool>> CreateActivityCheckAsync([Body] HttpContent data,
            CancellationToken cancellationToken = default);

        #endregion

        #region 终端新政

        /// <summary>
        /// 批量创建卖场管控数据，移动端提交后直接审批
        /// </summary>
        /// <param name="data"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [Post("/mobile/api/mobile/salestandard/batch")]
        //批量上传：按卖场管控进行上传；将当前客户下需上传卖场管控的数据一次性上传即可；
        //你的这个接口上传直接审批通过，参数按离线打点的格式上传。
        Task<ApiResponse<List<UploadResult>>> CreateSaleStandardAsync([Body] HttpContent data,
            CancellationToken cancellationToken = default);

        #endregion
    }
}
