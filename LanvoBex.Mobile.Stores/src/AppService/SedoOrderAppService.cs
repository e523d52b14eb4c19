/*
 * Serves sales order (销售单) data to callers by combining many entity services that are all built
 * over one shared DbContextBase. The list, date-summary and statistics methods pass their
 * conditions to SedoOrderService, with statistics mapped into SalesInfoDto rows. GetAsync builds a
 * full edit view. It loads the order header first, then its ext record, print and status logs, and
 * detail lines with their ext and batch records. It then fills in warehouse names, product photos,
 * the customer's channel type, employee relations and contact addresses.
 */
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.Common;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.OMS;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.Common;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Service;
using Newtonsoft.Json;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.OMS;
using LanvoBex.Mobile.Data.Request.PersonOrder;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.Common;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using Newtonsoft.Json;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.AppService
{
    /// <summary>
    /// 销售接口服务
    /// </summary>
    public partial class SedoOrderAppService
    {
        private readonly SedoOrderService _sedoOrderService;
        private readonly SedoOrderDetailService _sedoOrderDetailService;
        private readonly SedoOrderStatusLogService _sedoLogService;
        private readonly CustomerEmployeeRelService _custEmpRelService;
        private readonly CustomerAddressService _custAddressService;
        private readonly CustomerTimelineService _timelineService;
        private readonly EmployeeService _empService;
        private readonly SedoOrderDraftService _sedoOrderDraftService;
        private readonly SedoOrderDraftDetailService _sedoOrderDraftDetlService;
        private readonly CustomerService _customerService;
        private ProductService _productService;
        /// <summary>
        /// Unlike _productService, this property builds a new ProductService over the same context
        /// each time it is read.
        /// </summary>
        private ProductService ProductService => new ProductService(_context);
        private readonly BranchService _branchService;
        private readonly LovValueService _lovValueService;
        private readonly WarehouseService _warehouseService;
        private readonly OmsOrderRoutingService _omsOrderRoutingService;
        private readonly IdAppService _idAppService;
        private readonly ICStockBalService _icStockBalService;
        private readonly SsoUserService _ssoUserService;
        private readonly Snowflake _snowflake = Snowflake.GetInstance();
        private readonly DbContextBase _context;
        private readonly SedoDetailExtAppService _sedoDetailExtAppService;
        private readonly BatchDetailAppService _batchDetailAppService;
        private readonly SedoExtAppService _sedoExtAppService;
        /// <summary>
        /// The entity services receive the same context, so they work against one database session.
        /// The three app services are resolved from StoreRoom.Default, so that container must be
        /// able to supply them when this constructor runs.
        /// </summary>
        public SedoOrderAppService(DbContextBase context)
        {
            this._context = context;
            _sedoOrderService = new SedoOrderService(context);
            _sedoOrderDetailService = new SedoOrderDetailService(context);
            _sedoLogService = new SedoOrderStatusLogService(context);
            this._sedoOrderDraftService = new SedoOrderDraftService(context);
            this._sedoOrderDraftDetlService = new SedoOrderDraftDetailService(context);
            this._custEmpRelService = new CustomerEmployeeRelService(context);
            this._custAddressService = new CustomerAddressService(context);
            this._timelineService = new CustomerTimelineService(context);
            this._empService = new EmployeeService(context);

            this._customerService = new(context);
            _branchService = new BranchService(context);
            this._lovValueService = new LovValueService(context);
            this._warehouseService = new WarehouseService(context);
            this._idAppService = new IdAppService(context);
            this._omsOrderRoutingService = new OmsOrderRoutingService(context);
            this._icStockBalService = new ICStockBalService(context);
            this._productService = new ProductService(context);
            this._ssoUserService = new(context);
            _sedoDetailExtAppService= StoreRoom.Default.GetService<SedoDetailExtAppService>();
            this._batchDetailAppService = StoreRoom.Default.GetService<BatchDetailAppService>();
            this._sedoExtAppService= StoreRoom.Default.GetService<SedoExtAppService>();
        }

        /// <summary>
        /// 获取销售单列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="queryPage">分页参数</param>
        public async Task<List<SedoItemResult>> GetSedoListAsync(
            SedoOrderQueryCondition condition,
            QueryPageParams? queryPage = null,
            CancellationToken cancellationToken = default)
        {
            // The cancellationToken parameter is accepted here but is not passed to the service
            // call.
            return await _sedoOrderService.GetSedoListAsync(condition, queryPage);
        }

        /// <summary>
        /// 获取销售单订单列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="queryPage">分页参数</param>
        public async Task<List<SedoOrderItemDto>> GetOrderListAsync(
            SedoOrderQueryCondition condition,
            QueryPageParams? queryPage = null,
            CancellationToken cancellationToken = default)
        {
            return await _sedoOrderService.GetOrderListAsync(condition, queryPage);
        }

        /// <summary>
        /// 获取日期订单统计
        /// </summary>
        /// <param name="condition">查询条件</param>
        public async Task<List<OrderDateSummaryDto>> GetDateSummaryAsync(
            SedoOrderQueryCondition condition,
            CancellationToken cancellationToken = default)
        {
            return await _sedoOrderService.GetDateSummaryAsync(condition);
        }

        /// <summary>
        /// 获取销售单明细
        /// </summary>
        /// <param name="id">主键 id</param>
        public async Task<SeDoEditRetDto?> GetAsync(long id)
        {
            // When the header is not found, the method returns null before any further queries
            // run.
            var result = await _sedoOrderService.GetSeDoEditRetDtoAsync(id);
            if (result == null) return null;
            // The lookup takes a one-element id collection, and ContinueWith keeps only the first
            // ext record or null. Reading task.Result rethrows any failure of the lookup, wrapped
            // in an AggregateException.
            result.SedoExt=await _sedoExtAppService.FindByBillAsync([id])
                    .ContinueWith(task => task.Result?.FirstOrDefault());
            // Print logs and status logs both come from the status log service, keyed by the order
            // id.
            result.SeDoPrintLogs =await this._sedoLogService.GetSeDoPrintLogDtoListAsync(id);
            result.SeDoStatusLogs = await this._sedoLogService.GetSeDoStatusLogDtoListAsync(id);

            // The list-based detail query is reused with a single id.
            result!.SeDoDetls = await _sedoOrderDetailService.GetSeDoDetlEditRetDtoListBySedoIdsAsync(new List<long> { id });
            // detailIds is null when no detail list came back, and it is passed on unchanged to
            // both batch lookups.
            var detailIds = result.SeDoDetls?.Select(detail => detail.Id).ToList();
            // 批量查询销售详情ext
            var detailExtList = await _sedoDetailExtAppService.QueryByDetailIdsAsync(detailIds)
                .ContinueWith(task => task.Result?.ToDictionary(ext => ext.SedoDetailId));
            // 批量查询销售物批属
            var batchList = await _batchDetailAppService.QueryByDetailIdsAsync(detailIds)
                .ContinueWith(task => task.Result?.GroupBy(batch => batch.BillDetailId).ToDictionary(batch => batch.First().BillDetailId));


            if (result.SeDoDetls != null)
                foreach (var detail in result.SeDoDetls)
                {
                    // A detail with no matching entry gets null for its ext record and for its
                    // batch list.
                    detail.DetailExt = detailExtList.TryGetValue(detail.Id, out var ext) ? ext : null;
                    detail.BatchDetails = batchList.TryGetValue(detail.Id, out var batches) ? batches?.ToList() : null;
                }


            // The channel type is queried only for a positive customer id. The "?" placeholder
            // binds CustId as a parameter. A zero result leaves the existing CustChannelTypeId
            // unchanged.
            if (result.CustId > 0)
            {
                var channelTypeId = await _customerService.ExecuteScalarAsync<long>(
                    $"select CustChannelTypeId from customer where Id = ?",
                    result.CustId);
                if (channelTypeId > 0)
                {
                    result.CustChannelTypeId = channelTypeId;
                }
            }

            // Warehouses are fetched once for the distinct ids, then matched to each line in the
            // loop below.
            var warehouseIds = result.SeDoDetls.Select(t => t.WareHouseId).Distinct().ToList();
            var warehouses = await _warehouseService.GetEntitiesByIdsAsync(warehouseIds);

            var prodIds = result.SeDoDetls?.Select(t => t.ProdId).Distinct().ToList();
            (long ProductId, string PhotoPath)[] productPhotoPath = null;
            // When there are no product ids, productPhotoPath stays null and every photo lookup
            // below yields null.
            if (prodIds?.Any() == true)
            {
                productPhotoPath = await _productService.GetEntitiesAsync(prodIds)
                    .ContinueWith(task => task.Result?.Select(p => (p.Id, p.PhotoPathUrl)).ToArray());
            }

            result.SeDoDetls?.ForEach(detail =>
            {
                var warehouse = warehouses.FirstOrDefault(t => t.Id == detail.WareHouseId);
                detail.WareHouseName = warehouse?.Name;
                // 设置产品照片
                var photoPath = productPhotoPath?.FirstOrDefault(p => p.ProductId == detail.ProdId).PhotoPath;
                if (!string.IsNullOrEmpty(photoPath))
                {
                    detail.ProdPhotoFullUrl = photoPath;
                }
            });
            // Relations are loaded for the order's customer, copied into DTOs, and then enriched
            // with employee details.
            var custEmpRels = await _custEmpRelService.GetEntitiesAsync(query =>
                query.Where(x => x.CustId == result.CustId));
            result.CustEmpRels = custEmpRels.Select(x => new CustomerEmployeeRelCreateOrUpdateDto
            {
                CustId = x.CustId,
                EmpId = x.EmpId,
                Id = x.Id,
                Remark = x.Remark
            }).ToList();
            // Distinct employee ids are loaded in one batch call rather than once per relation.
            var empIds = custEmpRels.Select(x => x.EmpId).Distinct().ToList();
            var emps = await _empService.GetEntitiesByIdsAsync(empIds);

            result.CustEmpRels.ForEach(item =>
            {
                // Null items and relations whose employee was not found are skipped, which leaves
                // their employee fields unset.
                if (item == null)
                    return;
                var emp = emps.FirstOrDefault(x => x.Id == item.EmpId);
                if (emp == null)
                {
                    return;
                }
                item.EmpTel = emp.Telephone;
                item.EmpMobile = emp.MobilePhone;
                item.EmpCode = emp.Code;
                item.EmpName = emp.Name;
            });
            // Contacts are built from the customer's address rows. Contactor fills both Contactor
            // and CustContactor, Telephone fills both ContactTel and Telephone, and AddressType is
            // cast to long for AddrTypeId.
            var custContcts = await _custAddressService.GetEntitiesAsync(query =>
                query.Where(x => x.CustId == result.CustId));
            result.CustContacts = custContcts.Select(x => new CustomerContactCreateOrUpdateDto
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
                Telephone = x.Telephone
            }).ToList();
            return result;
        }

        /// <summary>
        /// 获取销售单统计信息
        /// </summary>
        public async Task<List<SalesInfoDto>?> GetSalesInfoAsync(SalesInfoQueryCondition condition)
        {
            var salesInfos = await _sedoOrderService.GetEntitiesAsync(query =>
            {
                // A null condition applies no filter, so every sales order is returned.
                if (condition!=null)
                {
                    // Each bound is null-checked inside its predicate, so a missing bound matches
                    // all rows, and both bounds are inclusive. For example, with BeginDate set and
                    // EndDate null, only DoBillDate >= BeginDate applies.
                    query = query
                    .Where(i => condition.BeginDate == null || i.DoBillDate >= condition.BeginDate)
                    .Where(i => condition.EndDate == null || i.DoBillDate <= condition.EndDate);
                }

                return query;
            });

            // Each entity maps to one DTO, with TotalAmount cast to double. When no orders match,
            // the result is an empty list.
            return salesInfos.Select(x => new SalesInfoDto
            {
                BillNo = x.BillNo,
                CustId = x.CustId,
                DoBillDate = x.DoBillDate,
                EmpId = x.EmpId,
                EmpName = x.EmpName,
                TotalAmount = (double)x.TotalAmount
            }).ToList();
        }

    }
}
