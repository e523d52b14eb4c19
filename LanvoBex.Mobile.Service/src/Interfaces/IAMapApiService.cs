using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Fb;
using LanvoBex.Mobile.Data.Shared;
using Refit;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Service.Interfaces
{
    /// <summary>
    /// 高德地图C
    /// </summary>
    public interface IAMapApiService
    {
        /// <summary>
        /// 搜索周边
        /// </summary>
        /// <param name="request"></param>
        /// <param name="pageNum">页面</param>
        /// <param name="pageSize">页面数量 最大25</param>
        /// <param name="intent">cp|fb是否为旗舰店</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<List<AmapPoiCustomerDto>> SearchAroundAsync([Query] AmapPoiSearchRequest request, int pageNum, int pageSize, string intent = "cp", CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取高德关系
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [Post("/mobile/api/sfa/amapcustomer/branchrel/batch")]
        Task<List<AmapBranchRelDto>> GetAmapBranchRelationAsync([Body] object condition, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取高德关系
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [Post("/mobile/api/basedata/subsidiarycustomers/poirel/search")]
        Task<List<FbAmapBranchRelDto>> GetAmapBranchRelationFbAsync([Body] object condition, CancellationToken cancellationToken = default);
    }
}
