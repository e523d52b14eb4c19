/*
 * Serves base-data lookups from the local store by overriding BaseDataService and forwarding most
 * calls to one BaseDataAppService. That app service is resolved from StoreRoom.Default when the
 * object is built. Three calls go to the base class instead: customer-system lookups flagged
 * FromRemote, branch lookups whose condition sets IsFilterComposite, and every business-line
 * lookup. Most methods return the app service's result unchanged. System parameters are reshaped
 * either into flat DTOs or into one key/value dictionary per company and distributor pair. Branch
 * results get a name prefix when IsBefValid is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Stores;
using LanvoBex.Mobile.Stores.AppService;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Service;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Delivery;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Models.Receive;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using LanvoBex.Mobile.Data.Request.Kv;
using LanvoBex.Mobile.Data.Request.Query;
using LanvoBex.Mobile.Data.Request.Sfa;
using LanvoBex.Mobile.Stores.ORM;
using Newtonsoft.Json.Linq;
using SQLite;

namespace LanvoBex.Mobile.Service.Implements.Local
{
    public class LocalBaseDataService : BaseDataService
    {
        /// <summary>
        /// Assigned once in the constructor and never reassigned, so every forwarding method shares
        /// the same app service instance.
        /// </summary>
        private readonly BaseDataAppService _baseDataAppService;

        public LocalBaseDataService()
        {
            // Construction reads StoreRoom.Default, so the store must be set up with a
            // BaseDataAppService before this service is created.
            _baseDataAppService = StoreRoom.Default.GetService<BaseDataAppService>();
        }

        public override async Task<List<OrgDto>> LookupOrgAsync(OrgQueryCondition condition, QueryPageParams pageParams)
        {
            // Only PageNum and PageSize are taken from pageParams, and they are read directly, so
            // pageParams must not be null.
            return await _baseDataAppService.LookupOrgAsync(condition, pageParams.PageNum, pageParams.PageSize);
        }

        public override async Task<List<CustomerChannelTypeLookupDto>> LookupCustomerChannelTypeAsync(long custMdpId)
        {
            return await _baseDataAppService.LookupCustomerChannelTypeAsync(custMdpId);
        }

        #region 客户相关

        public override async Task<List<BaseLookUpDto>> LookupCustomerSystemAsync(CustomerSystemQueryDto condition,
            int pageNum = 1, int pageSize = 30)
        {
            // FromRemote is read without a null check, so condition must be non-null on this path.
            // When it is true, the whole request goes to the base class with the same paging
            // values.
            if (condition.FromRemote)
            {
                //这个时候就一定会有网络，要不然没法新增客户
                return await base.LookupCustomerSystemAsync(condition, pageNum, pageSize);
            }
            // The local path resolves the store's app service separately rather than using the
            // shared field.
            return await StoreRoom.Default.GetService<BaseDataAppService>()
                .LookupCustomerSystemAsync(condition, pageNum, pageSize);
        }

        public override async Task<List<CustomerTypeLookupDto>> LookupCustomerTypeAsync(CustomerTypeQueryDto condition,
            int pageNum = 1, int pageSize = 30)
        {
            return await _baseDataAppService.LookupCustomerTypeAsync(condition, pageNum, pageSize);
        }

        public override async Task<List<EmployeeLookupDto>> LookupEmployeeAsync(EmployeeQueryDto condition,
            int pageNum = 1, int pageSize = 30)
        {
            return await _baseDataAppService.LookupEmployeeAsync(condition, pageNum, pageSize);
        }

        public override async Task<List<BaseLookUpDto>> LookupCustomerIndustryTypeAsync(
            CustomerIndustryTypeQueryDto condition, int pageNum = 1, int pageSize = 30)
        {
            return await _baseDataAppService.LookupCustomerIndustryTypeAsync(condition, pageNum, pageSize);
        }

        #endregion

        #region LOV

        public override async Task<LovTypeResultDto> QueryLovValuesAsync(LovValuesQueryCondition input,
            CancellationToken cancellationToken = default)
        {
            return await _baseDataAppService.QueryLovValuesAsync(input);
        }

        public override Task<List<BaseLookUpDto>> LookupProductLineAsync(ProdlineQueryDto status)
        {
            return _baseDataAppService.LookupProductLineAsync(status);
        }

        #endregion

        #region SysParam相关

        public override async Task<List<JObject>> GetSystemParametersJsonAsync(SysParamQueryCondition condition, CancellationToken cancellationToken = default)
        {
            return await _baseDataAppService.GetSystemParametersJsonAsync(condition, cancellationToken);
        }

        /// <summary>
        /// Unlike GetSystemParametersAsync, this keeps one row per stored parameter and does no
        /// grouping.
        /// </summary>
        public override async Task<List<SystemRetDto>> GetSystemParametersCustomerSharingAsync(SysParamQueryCondition condition)
        {
            var entities = await _baseDataAppService.GetSystemParametersAsync(condition);
            // Each entity becomes a SystemRetDto with only CompanyId, DistributorId, KeyName and
            // KeyValue copied. Duplicate keys therefore stay as separate entries, and an empty
            // source gives an empty list.
            var result = entities.Select(x => new SystemRetDto()
            {
                CompanyId = x.CompanyId,
                DistributorId = x.DistributorId,
                KeyName = x.KeyName,
                KeyValue = x.KeyValue
            }).ToList();
            return result;
        }

        public override async Task<List<Dictionary<string, object>>> GetSystemParametersAsync(SysParamQueryCondition condition)
        {
            var entities = await _baseDataAppService.GetSystemParametersAsync(condition);

            // Rows are grouped by the (CompanyId, DistributorId) pair, and each group becomes a
            // dictionary from KeyName to the boxed KeyValue. For example, rows (1,2,A,x),
            // (1,2,B,y) and (1,3,A,z) give {A:x, B:y} and {A:z}. Two rows in one group with the
            // same KeyName make ToDictionary throw ArgumentException.
            var result = entities.GroupBy(entity => new { entity.CompanyId, entity.DistributorId }).Select(g => new
            {
                g.Key.CompanyId,
                g.Key.DistributorId,
                Items = g.ToDictionary(t => t.KeyName, t => (object)t.KeyValue)
            });
            // The company and distributor ids are dropped, so callers only get the dictionaries.
            // They come in the order in which each pair first appears in the source, because
            // GroupBy keeps that order.
            return result.Select(t => t.Items).ToList();
        }

        #endregion

        #region 单别

        public override async Task<List<BillTypeDto>> QueryBillTypesAsync(BillTypeCondition typeQuery,
            CancellationToken cancellationToken = default)
        {
            return await _baseDataAppService.QueryBillTypesAsync(typeQuery, cancellationToken);
        }

        #endregion

        #region 省市区 & Branch

        public override async Task<List<RegionLevelDto>> LookupBranchRegionsAsync(BranchRegionQueryDto condition)
        {
            return await _baseDataAppService.LookupBranchRegionsAsync(condition);
        }

        /// <summary>
        /// The paging parameters here are pageSize then pageNum, the reverse of the other lookups,
        /// with a default size of 100. Positional callers must pass the size first.
        /// </summary>
        public override async Task<List<RegionLevelDto>> LookupRegionsAsync(RegionQueryDto condition,
            int pageSize = 100, int pageNum = 1)
        {
            // Arguments are passed on in the same size-then-number order the app service method
            // takes here.
            return await _baseDataAppService.LookupRegionsAsync(condition, pageSize, pageNum);
        }

        public override async Task<List<BranchLookupDto>> LookupBranchAsync(BranchQueryDto condition, int pageNum = 1
            , int pageSize = 30, bool paging = false)
        {
            // A null condition counts as not composite and goes to the local query. A composite
            // filter goes to the base class with paging forced to false, whatever the caller
            // passed.
            if (condition?.IsFilterComposite ?? false)
            {
                return await base.LookupBranchAsync(condition, pageNum, pageSize, false);
            }
            
            var items = await _baseDataAppService.LookupBranchAsync(condition, pageNum, pageSize, paging);

            // Matching items are changed in place before the list is returned. For example, a
            // branch named North with IsBefValid true comes back as [预禁用]North. Items without the
            // flag are left unchanged.
            foreach (var item in items.Where(item => item.IsBefValid))
            {
                item.Name = "[预禁用]" + item.Name;
            }

            return items;
        }

        public override Task<List<CustomerBusinessLineDto>> LookupBusinessLineAsync(
            BusinessLineQueryCondition condition, int pageNum = 1, int pageSize = 30)
        {
            // This override only calls the base class, so business lines are not read from the
            // local app service the way the other lookups are.
            return base.LookupBusinessLineAsync(condition, pageNum, pageSize);
        }

        /// <summary>
        /// City and county default to null, so a caller can look up a region by province name
        /// alone.
        /// </summary>
        public override Task<RegionLevelDto> QueryByRegionByNameAsync(string provinceName, string cityName = null, string countyName = null)
        {
            return _baseDataAppService.QueryByRegionByNameAsync(provinceName, cityName, countyName);
        }

        public override async Task<ReceivedQRCodeDto> QueryReceivedQRCodeAsync(long branchId)
        {
            return await _baseDataAppService.QueryReceivedQRCodeAsync(branchId);
        }

        /// <summary>
        /// 查询送货类别字典
        /// </summary>
        /// <returns></returns>
        public override Task<List<DeliveryTypeDto>> GetDeliveryTypesAsync()
        {
            return _baseDataAppService.GetDeliveryTypesAsync();
        }

        #endregion

        #region TypeRet相关

        public override Task<SaleTypeRetDto> QuerySaleTypesAsync(SaleTypeCondition typeQuery)
        {
            return _baseDataAppService.QuerySaleTypesAsync(typeQuery);
        }

        public override Task<List<SaleTypeDto>> QuerySaleTypesWithSysParamAsyncAsync(
            SaleTypeWithSysParamReqDto dto,
            CancellationToken cancellationToken = default)
        {
            return _baseDataAppService.QuerySaleTypesWithSysParamAsyncAsync(dto, cancellationToken);
        }

        public override Task<List<BaseLookUpDto>> LookupCustomerDefinedTypeAsync(CustomerDefinedTypeQueryDto condition,
            int pageNum = 1, int pageSize = 30)
        {
            return _baseDataAppService.LookupCustomerDefinedTypeAsync(condition, pageNum, pageSize);
        }

        public override Task<List<RegionLevelDto>> GetCitiesAsync()
        {
            return _baseDataAppService.GetCitiesAsync();
        }

        public override Task<List<BaseLookUpDto>> LookupCustomerIndustryAsync(CustomerIndustryQueryDto condition,
            int pageNum = 1, int pageSize = 30)
        {
            return _baseDataAppService.LookupCustomerIndustryAsync(condition, pageNum, pageSize);
        }

        public override async Task<List<BillTypeSubDto>> GetBillTypeSubsAsync(string code)
        {
            // 获取单号规则
            return await _baseDataAppService.GetBillTypeSubsAsync(code);
        }

        #endregion

        #region 1760007 [ BM ] [ SFA ] [ 單代設置 ]

        
        /// <summary>
        /// 查询单代经销商
        /// </summary>
        /// <param name="condition">过滤有效信息</param>
        /// <returns></returns>
        public override async Task<List<BaseLookUpDto>> LookupSpecialChannelDistributorAsync(SpecialChannelDistributorQueryDto condition, int pageNum = 1, int pageSize = 30)
        {
            return await _baseDataAppService.LookupSpecialChannelDistributorAsync(condition, pageNum, pageSize);
        }


        /// <summary>
        /// 单代送货客户
        /// </summary>
        /// <param name="condition">过滤有效信息</param>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public override async Task<List<BaseLookUpDto>> LookupProxyDeliveryCustomerAsync(ProxyDeliveryCustomerQueryDto condition, int pageNum = 1, int pageSize = 30)
        {
            return await _baseDataAppService.LookupProxyDeliveryCustomerAsync(condition, pageNum, pageSize);
        }

        /// <summary>
        /// 经销商服务
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public override async Task<List<DistributorDto>> GetDistributorsAsync(DistributorQueryDto condition, int pageNum = 1, int pageSize = 30)
        {
            // Like the special-channel and proxy-delivery lookups above, this passes condition and
            // paging straight through, with the same defaults of page 1 and 30 rows.
            return await _baseDataAppService.GetDistributorsAsync(condition, pageNum, pageSize);
        }

        /// <summary>
        /// 通过经销商id 查询经销商名称 13949
        /// </summary>
        /// <param name="distributorId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override Task<DistributorDto> QueryDistributorAsync(long distributorId, CancellationToken cancellationToken = default)
        {
            // 通过经销商id 查询经销商名称
            return _baseDataAppService.QueryDistributorAsync(distributorId, cancellationToken);
        }

        /// <summary>
        /// 选择经销商 查询 经销商对应的业务类型
        /// </summary>
        /// <param name="mdpId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override Task<List<CustomerBusinessLineDto>> QueryBusinessLineByMdpIdAsync(long mdpId, CancellationToken cancellationToken = default)
        {
            // The mdpId is passed on unchanged. The result type is the same
            // CustomerBusinessLineDto list that LookupBusinessLineAsync returns.
            return _baseDataAppService.QueryBusinessLineByMdpIdAsync(mdpId, cancellationToken);
        }

        /// <summary>
        /// 通过业务类型id 查询渠道类型
        /// </summary>
        /// <param name="mdpId"></param>
        /// <param name="businessLineId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override Task<List<CustomerChannelTypeLookupDto>> QueryChannelTypeByBusinessLineIdAsync(long mdpId, long businessLineId, CancellationToken cancellationToken = default)
        {
            // This forwards to the app service's QueryChannelByBusinessLineAsync, whose name
            // differs from this override's. Both ids and the token are passed in the same order.
            return _baseDataAppService.QueryChannelByBusinessLineAsync(mdpId, businessLineId, cancellationToken);
        }
        #endregion
    }
}
