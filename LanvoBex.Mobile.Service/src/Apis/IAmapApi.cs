using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Fb;
using LanvoBex.Mobile.Data.Shared;

using Refit;

namespace LanvoBex.Mobile.Service.Apis
{
    /// <summary>
    /// 高德API服务接口
    /// </summary>
    public interface IAmapApi
    {
        /// <summary>
        /// POI 检索
        /// </summary>
        /// <param name="request">检索条件</param>
        /// <param name="pageNum">当前页码</param>
        /// <param name="pageSize">每页任务数</param>
        /// <param name="intent">功能类型</param>
        [Get("/mobile/api/basedata/amap/search/around")]
        Task<ApiResponse<List<AmapPoiCustomerDto>>> SearchAroundAsync([Query] AmapPoiSearchRequest request, int pageNum, int pageSize, [Query("intent")]string intent = "fb", CancellationToken cancellationToken = default);
        /// <summary>
        /// 高德客户与客户网点关联关系
        /// </summary>
        /// <param name="condition">请求参数</param>
        /// <returns>返回结果</returns>
        [Post("/mobile/api/sfa/amapcustomer/branchrel/batch")]
        Task<ApiResponse<List<AmapBranchRelDto>>> GetAmapBranchRelationAsync([Body] object condition, CancellationToken cancellationToken = default);
        /// <summary>
        /// 高德客户与客户网点关联关系
        /// </summary>
        /// <param name="condition">请求参数</param>
        /// <returns>返回结果</returns>
        [Post("/mobile/api/basedata/subsidiarycustomers/poirel/search")]
        Task<ApiResponse<List<FbAmapBranchRelDto>>> GetAmapBranchRelationFbAsync([Body] object condition, CancellationToken cancellationToken = default);
    }
}
