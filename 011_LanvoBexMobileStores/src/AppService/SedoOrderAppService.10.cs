using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Common.Data.Models.Table;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Common;
using LanvoBex.Mobile.Data.Models.OMS;
using LanvoBex.Mobile.Data.Models.PersonOrder;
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

    private readonly Service.SedoOrderService _sedoOrderService;
    private readonly Service.SedoOrderDetailService _sedoOrderDetailService;
    private readonly Service.SedoOrderStatusLogService _sedoLogService;
    private readonly CustomerEmployeeRelService _custEmpRelService;
    private readonly CustomerAddressService _custAddressService;
    private readonly CustomerTimelineService _timelineService;
    private readonly Service.EmployeeService _empService;
    private readonly Service.SedoOrderDraftService _sedoOrderDraftService;
    private readonly Service.SedoOrderDraftDetailService _sedoOrderDraftDetlService;
    private readonly Service.CustomerService _customerService;
    private readonly Service.BranchService _branchService;
    private readonly Service.LovValueService _lovValueService;
    private readonly Service.WarehouseService _warehouseService;
    private readonly Service.OmsOrderRoutingService _omsOrderRoutingService;
    private readonly IdAppService _idAppService;
    private readonly Service.ICStockBalService _icStockBalService;
    /// <summary>
    /// This property builds a new ProductService on each access, separate from the _productService
    /// field created in the constructor.
    /// </summary>
    private Service.ProductService ProductService => new Service.ProductService(_context);
    private readonly Service.SsoUserService _ssoUserService;
    private readonly ORM.DbContextBase _context;
    private readonly Snowflake _snowflake = Snowflake.GetInstance();
    private Service.ProductService _productService;
    private SedoDetailExtAppService _sedoDetailExtAppService;
    private BatchDetailAppService _batchDetailAppService;
    private SedoExtAppService _sedoExtAppService;

    public SedoOrderAppService(ORM.DbContextBase context)
    {
        _context = context;
        _sedoOrderService = new Service.SedoOrderService(context);
        _sedoOrderDetailService = new Service.SedoOrderDetailService(context);
        _sedoLogService = new Service.SedoOrderStatusLogService(context);
        _sedoOrderDraftService = new Service.SedoOrderDraftService(context);
        _sedoOrderDraftDetlService = new Service.SedoOrderDraftDetailService(context);
        _custEmpRelService = new CustomerEmployeeRelService(context);
        _custAddressService = new CustomerAddressService(context);
        _timelineService = new CustomerTimelineService(context);
        _empService = new Service.EmployeeService(context);
        _customerService = new Service.CustomerService(context);
        _branchService = new Service.BranchService(context);
        _lovValueService = new Service.LovValueService(context);
        _warehouseService = new Service.WarehouseService(context);
        _idAppService = new IdAppService(context);
        _omsOrderRoutingService = new Service.OmsOrderRoutingService(context);
        _icStockBalService = new Service.ICStockBalService(context);
        _productService = new Service.ProductService(context);
        _ssoUserService = new Service.SsoUserService(context);

        // These three services are resolved from the shared StoreRoom container rather than built
        // on the passed context, so they do not share this instance's DbContextBase.
        _sedoDetailExtAppService = StoreRoom.Default.GetService<SedoDetailExtAppService>();
        _batchDetailAppService = StoreRoom.Default.GetService<BatchDetailAppService>();
        _sedoExtAppService =StoreRoom.Default.GetService<SedoExtAppService>();
    }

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
        // Filters apply only when their condition field is set: non-empty Ids, non-null BillId or
        // CompanyId, and a BillNo that passes the IsNull check. With none set, every routing node
        // is returned.
        return (await _omsOrderRoutingService.GetEntitiesAsync(query =>
            {
                query = query.WhereIf(condition.Ids?.Count > 0, r => condition.Ids.Contains(r.Id));
                query = query.WhereIf(condition.BillId != null, r => r.BillId == condition.BillId.Value);
                query = query.WhereIf(!condition.BillNo.IsNull(), r => r.BillNo == condition.BillNo);
                query = query.WhereIf(condition.CompanyId != null, r => r.CompanyId == condition.CompanyId.Value);

                // Newest node first, so index 0 is the latest logistics status of the bill.
                return query.OrderByDescending(r => r.NodeOperationTime);
            }))
            .Select(r =>
            {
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


    /// <summary>
    /// 个人客户订单列表(Take/Skip 分页)
    /// </summary>
    /// <returns></returns>
    public async Task<List<SedoItemResult>> GetSedoListAsync(SedoOrderQueryCondition condition,
        QueryPageParams queryPage = null, CancellationToken cancellationToken = default)
    {
        return await _sedoOrderService.GetSedoListAsync(condition, queryPage);
    }


    /// <summary>
    /// 个人客户订单列表按日期分组
    /// </summary>
    /// <returns></returns>
    public async Task<List<SedoOrderItemDto>> GetOrderListAsync(SedoOrderQueryCondition condition,
        QueryPageParams queryPage = null, CancellationToken cancellationToken = default)
    {
        return await _sedoOrderService.GetOrderListAsync(condition, queryPage);
    }


    /// <summary>
    /// 个人客户订单列表按日期统计
    /// </summary>
    /// <returns></returns>
    public async Task<List<OrderDateSummaryDto>> GetDateSummaryAsync(SedoOrderQueryCondition condition,
        CancellationToken cancellationToken = default)
    {
        return await _sedoOrderService.GetDateSummaryAsync(condition);
    }

    /// <summary>
    /// 获取订单详情-编辑页面数据
    /// </summary>
    public async Task<SeDoEditRetDto> GetAsync(long id)
    {
        var result = await _sedoOrderService.GetSeDoEditRetDtoAsync(id);
        // FindByBillAsync takes a list of bill ids; only the first ext record is kept for this
        // single order, and a null query result leaves SedoExt null.
        result.SedoExt = await _sedoExtAppService.FindByBillAsync([id]).ContinueWith(task =>
        {
            var result = task.Result;
            if (result == null)
            {
                return null;
            }
            return result.FirstOrDefault();
        });
        result.SeDoPrintLogs = await _sedoLogService.GetSeDoPrintLogDtoListAsync(id);
        result.SeDoStatusLogs = await _sedoLogService.GetSeDoStatusLogDtoListAsync(id);
        result.SeDoDetls = await _sedoOrderDetailService.GetSeDoDetlEditRetDtoListBySedoIdsAsync([id]);
        // detailIds is null when the order has no detail list; it is still passed to both
        // detail-keyed queries below.
        var detailIds = result.SeDoDetls?.Select(detail => detail.Id).ToList();
        var detailExtList = await _sedoDetailExtAppService.QueryByDetailIdsAsync(detailIds)
            .ContinueWith(task =>
            {
                var result = task.Result;
                if (result == null)
                {
                    return null;
                }

                return result.ToDictionary(ext => ext.SedoDetailId);
            });

        var batchDetailsList = await _batchDetailAppService.QueryByDetailIdsAsync(detailIds!).ContinueWith(task =>
        {
            var result = task.Result;
            if (result == null)
            {
                return null;
            }

            // Grouping by BillDetailId and keying by the first element's id maps each detail id to
            // all of its batch rows; a group is never empty, so FirstOrDefault here does not
            // return null.
            return result.GroupBy(batch => batch.BillDetailId).ToDictionary(batch => batch.FirstOrDefault().BillDetailId);
        });

        if (result.SeDoDetls != null)
        {
            foreach (var item in result.SeDoDetls)
            {
                // detailExtList is null only when the ext query returned null; TryGetValue on it
                // would then throw. ToDictionary above also throws if two ext rows share a
                // SedoDetailId.
                item.DetailExt = detailExtList.TryGetValue(item.Id, out var ext) ? ext : null;
                // A detail with no batch rows gets null here, not an empty list.
                item.BatchDetails =
                    batchDetailsList.TryGetValue(item.Id, out var batchDetails) ?
                        batchDetails?.ToList() : null;
            }
        }

        // The channel type lookup runs only for a positive customer id, and a zero result keeps
        // whatever CustChannelTypeId the edit DTO already holds.
        if (result.CustId > 0)
        {
            // ExecuteScalarAsync with a "?" placeholder binds CustId as a parameter; a missing
            // customer row yields the default value 0.
            var channelTypeId = await _customerService.ExecuteScalarAsync<long>(
                $"select CustChannelTypeId from customer where Id = ?",
                [result.CustId]);
            if (channelTypeId > 0)
            {
                result.CustChannelTypeId = channelTypeId;
            }
        }

        //客户仓库详情
        var warehouseIds = result.SeDoDetls.Select(t => t.WareHouseId).Distinct().ToList();
        var warehouses = await _warehouseService.GetEntitiesByIdsAsync(warehouseIds);
        //商品照片
        var prodIds = result.SeDoDetls?.Select(t => t.ProdId).Distinct().ToList();
        (long ProdId, string PhotoPath)[] productPhotoPath = null;

        // Products are queried only for a non-empty id list; otherwise productPhotoPath stays null
        // and the photo step below is skipped for every detail.
        if (prodIds is { Count: > 0 })
        {
            productPhotoPath = await _productService.GetEntitiesAsync(prodIds).ContinueWith(task =>
            {
                var result = task.Result;
                if (result == null)
                {
                    return null;
                }

                return result.Select(p => (p.Id, p.PhotoPathUrl)).ToArray();
            });
        }

        result.SeDoDetls?.ForEach(detail =>
        {
            // Warehouse names are matched in memory, so a line whose warehouse row is absent gets
            // a null name instead of failing.
            var warehouse = warehouses.FirstOrDefault(t => t.Id == detail.WareHouseId);
            detail.WareHouseName = warehouse?.Name;
            // First, unlike FirstOrDefault, throws when a detail's ProdId has no product row, so
            // every ProdId in the lines must exist in the product table whenever any photos are
            // loaded.
            var photoPath = productPhotoPath?.First(p => p.ProdId == detail.ProdId).PhotoPath;
            // A product without a photo path leaves any existing ProdPhotoFullUrl on the detail
            // untouched.
            if (!string.IsNullOrEmpty(photoPath))
            {
                detail.ProdPhotoFullUrl = photoPath;
            }
        });

        //绑定客户服务对接人
        var custServiceEmpRels = await _custEmpRelService.GetEntitiesAsync(query =>
            query.Where(x => x.CustId == result.CustId));
        // Service contacts are all employee relations for the order's customer, returned in
        // whatever order the relation query yields.
        result.CustEmpRels = custServiceEmpRels.Select(x => new CustomerEmployeeRelCreateOrUpdateDto()
        {
            CustId = x.CustId,
            EmpId = x.EmpId,
            Id = x.Id,
            Remark = x.Remark
        }).ToList();

        //服务对接人信息
        var empIds = custServiceEmpRels.Select(x => x.EmpId).Distinct().ToList();
        var emps = await _empService.GetEntitiesByIdsAsync(empIds);
        // Relations whose employee record is not found keep only the ids and remark, without phone
        // or name fields.
        result.CustEmpRels.ForEach(item =>
        {
            if (item is null)
            {
                return;
            }

            var targetEmp = emps.FirstOrDefault(x => x.Id == item.EmpId);
            if (targetEmp is null)
            {
                return;
            }

            item.EmpTel = targetEmp.Telephone;
            item.EmpMobile = targetEmp.MobilePhone;
            // EmpCode is filled from the same MobilePhone value as EmpMobile.
            item.EmpCode = targetEmp.MobilePhone;
            item.EmpName = targetEmp.Name;
        });

        //绑定客户联系人
        var custAddrs = await _custAddressService.GetEntitiesAsync(query =>
            query.Where(x => x.CustId == result.CustId));
        // Contacts are built from the customer's address rows; Contactor fills both Contactor and
        // CustContactor, and Telephone fills both ContactTel and Telephone.
        result.CustContacts = custAddrs.Select(x => new CustomerContactCreateOrUpdateDto()
        {
            Address = x.Address,
            AddrTypeId = (long)x.AddressType,
            Contactor = x.Contactor,
            ContactTel = x.Telephone,
            CustContactor = x.Contactor,
            CustId = x.CustId,
            FullRegionId = x.FullRegionId,
            Id = x.Id,
            RegionId = x.RegionId,
            Telephone = x.Telephone,
        }).ToList();

        return result;
    }
}
