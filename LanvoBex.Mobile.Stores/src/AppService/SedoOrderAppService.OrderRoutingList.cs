/*
 * Looks up the logistics routing nodes recorded for orders through the injected OMS order routing
 * service and returns them as DTOs. The query filters are built from whichever condition fields
 * are set, sorted with the newest node first, then copied field by field into OrderRoutingDto
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.OMS;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Data.Request.OMS;
using LanvoBex.Mobile.Data.Request.PersonOrder;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Stores.Common;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Service;
using LanvoBex.Mobile.Stores.ORM;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Stores.AppService;

public partial class SedoOrderAppService
{
    #region private

    #endregion


    /// <summary>
    /// 获取订单的物流节点信息
    /// </summary>
    /// <param name="condition"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    public async Task<List<OrderRoutingDto>> GetPagedListAsync(OrderRoutingQueryDto condition,
        CancellationToken cancellationToken = default)
    {
        // The lambda shapes the query passed to the service, so filtering and sorting are defined
        // here before the entities are fetched and mapped below.
        return (await _omsOrderRoutingService.GetEntitiesAsync(query =>
            {
                // With a null Ids list, `?.Count > 0` is null, which compares as false, so null
                // and empty lists both skip this filter.
                query = query.WhereIf(condition.Ids?.Count > 0, r => condition.Ids.Contains(r.Id));
                // Each filter applies only when its field is set, and the set filters combine with
                // AND. For example, BillId 5 and CompanyId 3 match only routes with both values.
                query = query.WhereIf(condition.BillId != null, r => r.BillId == condition.BillId.Value);
                query = query.WhereIf(!condition.BillNo.IsNull(), r => r.BillNo == condition.BillNo);
                query = query.WhereIf(condition.CompanyId != null, r => r.CompanyId == condition.CompanyId.Value);

                // Newest node operation time comes first, so the first item is the latest routing
                // step.
                return query.OrderByDescending(r => r.NodeOperationTime);
            }))
            .Select(r =>
            {
                // Fields are copied one to one; a new entity column needs adding here to reach the
                // DTO.
                return new OrderRoutingDto
                {
                    BillId = r.BillId,
                    NodeOperationTime = r.NodeOperationTime,
                    BillNo = r.BillNo,
                    BillTypeSubId = r.BillTypeSubId,
                    CompanyId = r.CompanyId,
                    DriverName = r.DriverName,
                    DriverPhone = r.DriverPhone,
                    Id = r.Id,
                    NodeDesc = r.NodeDesc,
                    NodeOperator = r.NodeOperator,
                    NodeStatus = r.NodeStatus,
                    OcId = r.OcId,
                    RouteNo = r.RouteNo,
                    TruckPlate = r.TruckPlate,
                    VehicleModel = r.VehicleModel
                };
            }).ToList();
    }
}
