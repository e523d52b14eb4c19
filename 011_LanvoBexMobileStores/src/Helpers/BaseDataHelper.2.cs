using SQLite;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Service;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.Extensions;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System;

namespace LanvoBex.Mobile.Stores.Helpers
{
    /// <summary>
    /// Static read helpers over the local master-data tables. Every set query follows one rule: a
    /// null id list or null flag adds no filter, while an empty id list matches no rows.
    /// </summary>
    class BaseDataHelper
    {
        /// <summary>
        /// Page 1 with int.MaxValue rows returns every matching row in one page. This one instance
        /// is shared by every call that passes no pager, so it must not be modified.
        /// </summary>
        static readonly PageQuery _defaultPager = new PageQuery { PageIndex = 1, PageSize = int.MaxValue };

        /// <summary>
        /// 获取标准的客户数据
        /// 只能cn、ph
        /// </summary>
        /// <param name="customerService"></param>
        /// <param name="ids"></param>
        /// <param name="terminalIds"></param>
        /// <returns></returns>
        public static async Task<List<CustomerEntity>> GetStandardCustomerList(CustomerService customerService, List<long> ids, List<long> terminalIds = null)
        {
            // Terminal customers are added first and their standard customers after them, so
            // callers see them in that order.
            List<CustomerEntity> res = new List<CustomerEntity>();

            //cn、ph
            List<CustomerEntity> csT = await customerService.GetEntitiesByIdsAsync(terminalIds);
            // Only customers with Type 2 are kept, from both the terminal lookup and the standard
            // lookup.
            res.AddRange(csT.Where(o => o.Type == 2));

            //cn、ph的std
            if (ids == null)
            {
                ids = new List<long>();
            }
            // This appends to the caller's own ids list when one is passed, so that list keeps the
            // standard ids after the call. A terminal with no standard customer adds its StdCustId
            // default value here.
            ids.AddRange(csT?.Select(t => t.StdCustId));

            // Distinct keeps several terminals that share one standard customer from asking for
            // the same id more than once. A customer whose id is in both lists can still appear
            // twice in the result.
            List<CustomerEntity> csS = await customerService.GetEntitiesByIdsAsync(ids.Distinct().ToList());
            res.AddRange(csS.Where(o => o.Type == 2));

            return res;
        }

        /// <summary>
        /// 获取预设分类
        /// </summary>
        /// <param name="customerTypeService"></param>
        /// <param name="ids"></param>
        /// <param name="custSmallTypeIds"></param>
        /// <param name="isValid"></param>
        /// <param name="pageQuery"></param>
        /// <returns></returns>
        public static async Task<EntitySet<CustomerTinyTypeEntity>> GetCustomerTypeSetAsync(CustomerTinyTypeService customerTypeService, List<long> ids = null, List<long> custSmallTypeIds = null, bool? isValid = true, PageQuery pageQuery = null)
        {
            // Every set query rejects a null service with ArgumentNullException before building
            // any filter.
            if (customerTypeService == null)
            {
                throw new ArgumentNullException(nameof(customerTypeService));
            }

            // With no pager, the shared page-everything pager is used, so the result is not
            // truncated.
            if (pageQuery == null)
            {
                pageQuery = _defaultPager;
            }

            // isValid defaults to true, so only valid rows come back unless the caller passes null
            // to get valid and invalid rows together.
            return await customerTypeService.GetEntitySetAsync(q => q
                                                    .WhereIf(isValid.HasValue, o => o.IsValid == isValid.Value)
                                                    .WhereIf(ids != null, o => ids.Contains(o.Id))
                                                    .WhereIf(custSmallTypeIds != null, o => custSmallTypeIds.Contains(o.CustSmallTypeId)),
                                                pageQuery);
        }

        /// <summary>
        /// 获取预设分类
        /// </summary>
        /// <param name="customerTypeService"></param>
        /// <param name="ids"></param>
        /// <param name="custTypeIds"></param>
        /// <param name="isValid"></param>
        /// <param name="pageQuery"></param>
        /// <returns></returns>
        public static async Task<EntitySet<CustomerSmallTypeEntity>> GetCustomerSmallTypeSetAsync(CustomerSmallTypeService customerTypeService, List<long> ids = null, List<long> custTypeIds = null, bool? isValid = true, PageQuery pageQuery = null)
        {
            if (customerTypeService == null)
            {
                throw new ArgumentNullException(nameof(customerTypeService));
            }

            if (pageQuery == null)
            {
                pageQuery = _defaultPager;
            }

            // The custTypeIds filter matches on CustTypeId, the parent key of the small type, so
            // it selects all small types under the given types.
            return await customerTypeService.GetEntitySetAsync(q => q
                                                    .WhereIf(isValid.HasValue, o => o.IsValid == isValid.Value)
                                                    .WhereIf(ids != null, o => ids.Contains(o.Id))
                                                    .WhereIf(custTypeIds != null, o => custTypeIds.Contains(o.CustTypeId)),
                                                pageQuery);
        }
        /// <summary>
        /// 获取预设分类
        /// </summary>
        /// <param name="customerTypeService"></param>
        /// <param name="ids"></param>
        /// <param name="isValid"></param>
        /// <param name="pageQuery"></param>
        /// <returns></returns>
        public static async Task<EntitySet<CustomerTypeEntity>> GetCustomerTypeSetAsync(ICustomerTypeService customerTypeService, List<long> ids = null, bool? isValid = true, PageQuery pageQuery = null)
        {
            if (customerTypeService == null)
            {
                throw new ArgumentNullException(nameof(customerTypeService));
            }

            if (pageQuery == null)
            {
                pageQuery = _defaultPager;
            }

            // This overload is chosen by the service type, ICustomerTypeService, and has no
            // parent-id filter.
            return await customerTypeService.GetEntitySetAsync(q => q
                                                    .WhereIf(isValid.HasValue, o => o.IsValid == isValid.Value)
                                                    .WhereIf(ids != null, o => ids.Contains(o.Id)),
                                                pageQuery);
        }

        /// <summary>
        /// 获取预设渠道
        /// </summary>
        /// <param name="customerChannelTypeService"></param>
        /// <param name="ids"></param>
        /// <param name="isValid"></param>
        /// <param name="pageQuery"></param>
        /// <returns></returns>
        public static async Task<EntitySet<CustomerChannelTypeEntity>> GetCustomerChannelTypeSetAsync(ICustomerChannelTypeService customerChannelTypeService, List<long> ids = null, bool? isValid = true, PageQuery pageQuery = null)
        {
            if (customerChannelTypeService == null)
            {
                throw new ArgumentNullException(nameof(customerChannelTypeService));
            }

            if (pageQuery == null)
            {
                pageQuery = _defaultPager;
            }

            return await customerChannelTypeService.GetEntitySetAsync(q => q
                                                    .WhereIf(isValid.HasValue, o => o.IsValid == isValid.Value)
                                                    .WhereIf(ids != null, o => ids.Contains(o.Id)),
                                                pageQuery);
        }

        /// <summary>
        /// 获取预设的业务线
        /// </summary>
        /// <param name="businessLineService"></param>
        /// <param name="ids"></param>
        /// <param name="companyIds"></param>
        /// <param name="isValid"></param>
        /// <param name="isWelnoto"></param>
        /// <param name="pageQuery"></param>
        /// <returns></returns>
        public static async Task<EntitySet<BusinessLineEntity>> GetBusinessLineSetAsync(IBusinessLineService businessLineService, List<long> ids = null, List<long> companyIds = null, bool? isValid = true, bool? isWelnoto = true, PageQuery pageQuery = null)
        {
            if (businessLineService == null)
            {
                throw new ArgumentNullException(nameof(businessLineService));
            }

            if (pageQuery == null)
            {
                pageQuery = _defaultPager;
            }

            // isWelnoto defaults to true just like isValid, so callers must pass null to include
            // rows of either value.
            return await businessLineService.GetEntitySetAsync(q => q
                                                    .WhereIf(isValid.HasValue, o => o.IsValid == isValid.Value)
                                                    .WhereIf(isWelnoto.HasValue, o => o.IsWelnoto == isWelnoto.Value)
                                                    .WhereIf(ids != null, o => ids.Contains(o.Id))
                                                    .WhereIf(companyIds != null, o => companyIds.Contains(o.CompanyId)),
                                                pageQuery);
        }
        /// <summary>
        /// 获取预设的靠台
        /// </summary>
        /// <param name="branchService"></param>
        /// <param name="ids"></param>
        /// <param name="companyIds"></param>
        /// <param name="isValid"></param>
        /// <param name="pageQuery"></param>
        /// <returns></returns>
        public static async Task<EntitySet<BranchEntity>> GetBranchSetAsync(IBranchService branchService, List<long> ids = null, List<long> distributorIds = null, List<long> distributorContractIds = null, List<long> companyIds = null, bool? isValid = true, PageQuery pageQuery = null)
        {
            if (branchService == null)
            {
                throw new ArgumentNullException(nameof(branchService));
            }

            if (pageQuery == null)
            {
                pageQuery = _defaultPager;
            }

            // All the given filters are combined with AND, so a branch must match every non-null
            // list to be returned.
            return await branchService.GetEntitySetAsync(q => q
                                                    .WhereIf(isValid.HasValue, o => o.IsValid == isValid.Value)
                                                    .WhereIf(ids != null, o => ids.Contains(o.Id))
                                                    .WhereIf(distributorIds != null, o => distributorIds.Contains(o.DistributorId))
                                                    .WhereIf(distributorContractIds != null, o => distributorContractIds.Contains(o.DistributorContractId))
                                                    .WhereIf(companyIds != null, o => companyIds.Contains(o.CompanyId)),
                                                pageQuery);
        }

        /// <summary>
        /// 获取预设的经销商
        /// </summary>
        /// <param name="distributorService"></param>
        /// <param name="ids"></param>
        /// <param name="distributorContractIds"></param>
        /// <param name="companyIds"></param>
        /// <param name="isValid"></param>
        /// <param name="pageQuery"></param>
        /// <returns></returns>
        public static async Task<EntitySet<DistributorEntity>> GetDistributorSetAsync(IDistributorService distributorService, List<long> ids = null, List<long> distributorContractIds = null, List<long> companyIds = null, bool? isValid = true, PageQuery pageQuery = null)
        {
            if (distributorService == null)
            {
                throw new ArgumentNullException(nameof(distributorService));
            }

            if (pageQuery == null)
            {
                pageQuery = _defaultPager;
            }

            // A distributor is matched on its own DistributorContractId, so passing contract ids
            // returns only the distributors that carry one of those ids.
            return await distributorService.GetEntitySetAsync(q => q
                                                    .WhereIf(isValid.HasValue, o => o.IsValid == isValid.Value)
                                                    .WhereIf(ids != null, o => ids.Contains(o.Id))
                                                    .WhereIf(distributorContractIds != null, o => distributorContractIds.Contains(o.DistributorContractId))
                                                    .WhereIf(companyIds != null, o => companyIds.Contains(o.CompanyId)),
                                                pageQuery);
        }
        /// <summary>
        /// 获取预设的经销商供货关系
        /// </summary>
        /// <param name="distributorContractService"></param>
        /// <param name="ids"></param>
        /// <param name="companyIds"></param>
        /// <param name="isValid"></param>
        /// <param name="pageQuery"></param>
        /// <returns></returns>
        public static async Task<EntitySet<DistributorContractEntity>> GetDistributorContractSetAsync(IDistributorContractService distributorContractService, List<long> ids = null, List<long> companyIds = null, bool? isValid = true, PageQuery pageQuery = null)
        {
            if (distributorContractService == null)
            {
                throw new ArgumentNullException(nameof(distributorContractService));
            }

            if (pageQuery == null)
            {
                pageQuery = _defaultPager;
            }

            // Only id, company and validity filters apply to supply contracts.
            return await distributorContractService.GetEntitySetAsync(q => q
                                                    .WhereIf(isValid.HasValue, o => o.IsValid == isValid.Value)
                                                    .WhereIf(ids != null, o => ids.Contains(o.Id))
                                                    .WhereIf(companyIds != null, o => companyIds.Contains(o.CompanyId)),
                                                pageQuery);
        }

        /// <summary>
        /// 获取预设的公司
        /// </summary>
        /// <param name="companyService"></param>
        /// <param name="ids"></param>
        /// <param name="isValid"></param>
        /// <param name="pageQuery"></param>
        /// <returns></returns>
        public static async Task<EntitySet<CompanyEntity>> GetCompanySetAsync(ICompanyService companyService, List<long> ids = null, bool? isValid = true, PageQuery pageQuery = null)
        {
            if (companyService == null)
            {
                throw new ArgumentNullException(nameof(companyService));
            }

            if (pageQuery == null)
            {
                pageQuery = _defaultPager;
            }

            return await companyService.GetEntitySetAsync(q => q
                                                    .WhereIf(isValid.HasValue, o => o.IsValid == isValid.Value)
                                                    .WhereIf(ids != null, o => ids.Contains(o.Id)),
                                                pageQuery);
        }

        /// <summary>
        /// 按条件从地区数据表获取地区集合
        /// </summary>
        /// <param name="context"></param>
        /// <param name="ids"></param>
        /// <param name="parentIds"></param>
        /// <param name="isValid"></param>
        /// <returns></returns>
        public static async Task<List<RegionEntity>> GetRegionsAsync(DbContextBase context, List<long> ids = null, List<long> parentIds = null, bool? isValid = true)
        {
            // Unlike the set queries, this returns a plain list with no paging.
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            // Rows are read from the RegionEntity table of the given context. The filters run in
            // the query, not in memory.
            return await context.Table<RegionEntity>()
                                .WhereIf(ids != null, t => ids.Contains(t.Id))
                                .WhereIf(isValid.HasValue, t => t.IsValid == isValid.Value)
                                .ToListAsync();
        }

        /// <summary>
        /// Finds the most detailed valid region whose FullName matches the province, the province
        /// and city, or the province, city and county. The parts are joined with "/", for example
        /// "P/C/X", "P/C" and "P".
        /// </summary>
        public static RegionEntity GetHighLevelRegionByName(SQLiteConnection connect, string provinceName, string cityName, string countyName)
        {
            // The candidates run from most to least detailed, but the result order comes from
            // Level, not from this list.
            List<string> fullAdds = new List<string>();
            // A null name is concatenated as an empty string, so a missing county still gives a
            // full string ending in "/", which matches only a region stored under that exact name.
            string all = provinceName + "/" + cityName + "/" + countyName;
            fullAdds.Add(all);

            // This is the province and city pair, for example "P/C".
            string street = provinceName + "/" + cityName;
            fullAdds.Add(street);

            // A province-only name matches when neither longer candidate is found in the table.
            string area = provinceName;
            fullAdds.Add(area);

            //使用邻近匹配，
            var dbList = connect.Where<RegionEntity>(t => t.IsValid == true && fullAdds.Contains(t.FullName)).ToList();

            if (dbList == null)
            {
                return null;
            }
            // Sorting by Level in descending order puts the deepest matching region first. For
            // example, a county at level 3 comes before its city at level 2 and its province at
            // level 1.
            var entity = dbList.OrderByDescending(o => o.Level);

            if (entity == null)
            {
                return null;
            }
            // If nothing matched, the sequence is empty and the method returns null. If two rows
            // share the top level, the row returned is whichever one the database gave first.
            return entity.FirstOrDefault();
        }
    }
}
