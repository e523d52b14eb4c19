/*
 * Static helper methods load reference data: customer type tiers, channel types, business lines,
 * branches, distributors, distributor contracts, companies, regions and market sale products. Each
 * method takes the service or context from the caller, throws if it is null, fills in the shared
 * default pager when none is given, builds a chain of optional filters and awaits the service's
 * GetEntitySetAsync. The optional filters are id lists and validity or other flags. Regions are
 * the one exception: they are read straight from the DbContextBase table into a plain list, with
 * no paging. The only shared state is the read-only default pager.
 */
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.Helpers
{
    /// <summary>
    /// 基础数据访问助手，
    /// 项目有多个页面需要访问这些基础数据的时候避免编写重复的代码。
    /// </summary>
    partial class BaseDataHelper
    {
        #region 私有实例变量

        /// <summary>
        /// 使用的默认分页参数
        /// </summary>
        private static readonly PageQuery _defaultPager = new PageQuery
        {
            PageIndex = 1,
            PageSize = int.MaxValue
        };
        #endregion
        #region 标准客户数据
        #endregion

        #region 客户小类

        /// <summary>
        /// 获取客户小类集合
        /// </summary>
        public static async Task<EntitySet<CustomerTinyTypeEntity>> GetCustomerTypeSetAsync(
            CustomerTinyTypeService customerTypeService,
            List<long> ids = null,
            List<long> custSmallTypeIds = null,
            bool? isValid = true,
            PageQuery pageQuery = null)
        {
            // Because the method is async, this exception is not raised at the call site; it is
            // stored in the returned task and surfaces when the caller awaits it.
            if (customerTypeService == null)
            {
                throw new ArgumentNullException(nameof(customerTypeService));
            }

            // A missing pager falls back to the shared default of page 1 with int.MaxValue rows,
            // so a single call returns every matching row; the same static instance goes to every
            // call that omits pageQuery.
            if (pageQuery == null) pageQuery = _defaultPager;

            // isValid defaults to true, so callers get only valid rows unless they pass false, or
            // null to drop the filter; the HasValue guard is what keeps isValid.Value, which would
            // throw on null, from being read. A null id list skips its filter, but an empty list
            // keeps it and Contains never matches, so passing new List<long>() yields an empty
            // set.
            var entity = await customerTypeService.GetEntitySetAsync(q => q
            .WhereIf(isValid.HasValue, o => o.IsValid == isValid.Value)
            .WhereIf(ids != null, o => ids.Contains(o.Id))
            .WhereIf(custSmallTypeIds != null, o => custSmallTypeIds.Contains(o.CustSmallTypeId))
            , pageQuery);

            // Only the set from the service is returned; this method adds nothing of its own to
            // the result.
            return entity;
        }
        #endregion

        #region 客户小分类

        /// <summary>
        /// 获取客户小类集合
        /// </summary>
        public static async Task<EntitySet<CustomerSmallTypeEntity>> GetCustomerSmallTypeSetAsync(
            CustomerSmallTypeService customerTypeService,
            List<long> ids = null,
            List<long> custTypeIds = null,
            bool? isValid = true,
            PageQuery pageQuery = null)
        {
            if (customerTypeService == null)
            {
                throw new ArgumentNullException(nameof(customerTypeService));
            }

            // Same default pager as the other helpers: one page large enough to hold every row.
            if (pageQuery == null) pageQuery = _defaultPager;

            // Same shape as the tiny-type query, but the parent filter matches CustTypeId rather
            // than CustSmallTypeId, even though the parameter is still named customerTypeService.
            var entity = await customerTypeService.GetEntitySetAsync(q => q
            .WhereIf(isValid.HasValue, o => o.IsValid == isValid.Value)
            .WhereIf(ids != null, o => ids.Contains(o.Id))
            .WhereIf(custTypeIds != null, o => custTypeIds.Contains(o.CustTypeId))
            , pageQuery);

            return entity;
        }
        #endregion

        #region 客户大类

        /// <summary>
        /// 获取客户大类集合
        /// </summary>
        public static async Task<EntitySet<CustomerTypeEntity>> GetCustomerTypeSetAsync(
            ICustomerTypeService customerTypeService,
            List<long> ids = null,
            bool? isValid = true,
            PageQuery pageQuery = null)
        {
            // This overload shares its name with the tiny-type method and is chosen when the
            // argument's static type is ICustomerTypeService rather than CustomerTinyTypeService.
            if (customerTypeService == null)
            {
                throw new ArgumentNullException(nameof(customerTypeService));
            }

            if (pageQuery == null) pageQuery = _defaultPager;

            // Only validity and Id filters exist at this level, so with all defaults every valid
            // customer type comes back.
            var entity = await customerTypeService.GetEntitySetAsync(q => q
            .WhereIf(isValid.HasValue, o => o.IsValid == isValid.Value)
            .WhereIf(ids != null, o => ids.Contains(o.Id))
            , pageQuery);

            return entity;
        }
        #endregion

        #region 客户渠道类型

        /// <summary>
        /// 获取客户渠道类型集合
        /// </summary>
        public static async Task<EntitySet<CustomerChannelTypeEntity>> GetCustomerChannelTypeSetAsync(
            ICustomerChannelTypeService customerChannelTypeService,
            List<long> ids = null,
            bool? isValid = true,
            PageQuery pageQuery = null)
        {
            if (customerChannelTypeService == null)
            {
                throw new ArgumentNullException(nameof(customerChannelTypeService));
            }

            if (pageQuery == null) pageQuery = _defaultPager;

            // As with customer types, passing isValid null together with ids null returns the
            // whole channel type table in one page.
            var entity = await customerChannelTypeService.GetEntitySetAsync(q => q
            .WhereIf(isValid.HasValue, o => o.IsValid == isValid.Value)
            .WhereIf(ids != null, o => ids.Contains(o.Id))
            , pageQuery);

            return entity;
        }
        #endregion

        #region 业务线

        /// <summary>
        /// 获取业务线集合
        /// </summary>
        public static async Task<EntitySet<BusinessLineEntity>> GetBusinessLineSetAsync(
            IBusinessLineService businessLineService,
            List<long> ids = null,
            List<long> companyIds = null,
            bool? isValid = true,
            bool? isWelnoto = true,
            PageQuery pageQuery = null)
        {
            if (businessLineService == null)
            {
                throw new ArgumentNullException(nameof(businessLineService));
            }

            // Both nullable flags are left as given; only pageQuery is replaced when missing.
            if (pageQuery == null) pageQuery = _defaultPager;

            // isWelnoto also defaults to true; pass null to drop that filter as well.
            var entity = await businessLineService.GetEntitySetAsync(q => q
            .WhereIf(isValid.HasValue, o => o.IsValid == isValid.Value)
            .WhereIf(isWelnoto.HasValue, o => o.IsWelnoto == isWelnoto.Value)
            .WhereIf(ids != null, o => ids.Contains(o.Id))
            .WhereIf(companyIds != null, o => companyIds.Contains(o.CompanyId))
            , pageQuery);

            // With isValid null and isWelnoto false, for example, both valid and invalid business
            // lines whose IsWelnoto is false come back.
            return entity;
        }
        #endregion

        #region 网点

        /// <summary>
        /// 获取网点集合
        /// </summary>
        public static async Task<EntitySet<BranchEntity>> GetBranchSetAsync(
            IBranchService branchService,
            List<long> ids = null,
            List<long> distributorIds = null,
            List<long> distributorContractIds = null,
            List<long> companyIds = null,
            bool? isValid = true,
            PageQuery pageQuery = null)
        {
            if (branchService == null)
            {
                throw new ArgumentNullException(nameof(branchService));
            }

            if (pageQuery == null) pageQuery = _defaultPager;

            // Up to five filters can apply together; supplying distributorIds {3} and companyIds
            // {1} keeps only valid branches that belong to distributor 3 and to company 1 at the
            // same time, not to either one.
            var entity = await branchService.GetEntitySetAsync(q => q
            .WhereIf(isValid.HasValue, o => o.IsValid == isValid.Value)
            .WhereIf(ids != null, o => ids.Contains(o.Id))
            .WhereIf(distributorIds != null, o => distributorIds.Contains(o.DistributorId))
            .WhereIf(distributorContractIds != null, o => distributorContractIds.Contains(o.DistributorContractId))
            .WhereIf(companyIds != null, o => companyIds.Contains(o.CompanyId))
            , pageQuery);

            // Duplicate ids in any list do not duplicate rows, since each list is only used for
            // Contains checks.
            return entity;
        }
        #endregion

        #region 经销商

        /// <summary>
        /// 获取经销商集合
        /// </summary>
        public static async Task<EntitySet<DistributorEntity>> GetDistributorSetAsync(
            IDistributorService distributorService,
            List<long> ids = null,
            List<long> distributorContractIds = null,
            List<long> companyIds = null,
            bool? isValid = true,
            PageQuery pageQuery = null)
        {
            if (distributorService == null)
            {
                throw new ArgumentNullException(nameof(distributorService));
            }

            if (pageQuery == null) pageQuery = _defaultPager;

            // Distributors can be narrowed by their own ids, by contract or by company; any list
            // left null places no limit on that column.
            var entity = await distributorService.GetEntitySetAsync(q => q
            .WhereIf(isValid.HasValue, o => o.IsValid == isValid.Value)
            .WhereIf(ids != null, o => ids.Contains(o.Id))
            .WhereIf(distributorContractIds != null, o => distributorContractIds.Contains(o.DistributorContractId))
            .WhereIf(companyIds != null, o => companyIds.Contains(o.CompanyId))
            , pageQuery);

            // The pager decides the size of the returned set; a caller passing its own PageQuery
            // gets just that page.
            return entity;
        }
        #endregion

        #region 经销商合同

        /// <summary>
        /// 获取经销商合同集合
        /// </summary>
        public static async Task<EntitySet<DistributorContractEntity>> GetDistributorContractSetAsync(
            IDistributorContractService distributorContractService,
            List<long> ids = null,
            List<long> companyIds = null,
            bool? isValid = true,
            PageQuery pageQuery = null)
        {
            if (distributorContractService == null)
            {
                throw new ArgumentNullException(nameof(distributorContractService));
            }

            if (pageQuery == null) pageQuery = _defaultPager;

            // Contracts filter only on Id and CompanyId besides validity.
            var entity = await distributorContractService.GetEntitySetAsync(q => q
            .WhereIf(isValid.HasValue, o => o.IsValid == isValid.Value)
            .WhereIf(ids != null, o => ids.Contains(o.Id))
            .WhereIf(companyIds != null, o => companyIds.Contains(o.CompanyId))
            , pageQuery);

            return entity;
        }
        #endregion

        #region 公司

        /// <summary>
        /// 获取公司集合
        /// </summary>
        public static async Task<EntitySet<CompanyEntity>> GetCompanySetAsync(
            ICompanyService companyService,
            List<long> ids = null,
            bool? isValid = true,
            PageQuery pageQuery = null)
        {
            // The null check must run before the lambda is built, since the service is the object
            // the query is sent through.
            if (companyService == null)
            {
                throw new ArgumentNullException(nameof(companyService));
            }

            if (pageQuery == null) pageQuery = _defaultPager;

            // With ids {5} and isValid null, this returns company 5 whether it is valid or not, or
            // an empty set if no such row exists.
            var entity = await companyService.GetEntitySetAsync(q => q
            .WhereIf(isValid.HasValue, o => o.IsValid == isValid.Value)
            .WhereIf(ids != null, o => ids.Contains(o.Id))
            , pageQuery);

            return entity;
        }
        #endregion

        #region 地区

        /// <summary>
        /// 获取地区集合
        /// </summary>
        public static async Task<List<RegionEntity>> GetRegionsAsync(
            DbContextBase context,
            List<long> ids = null,
            List<long> parentIds = null,
            bool? isValid = true)
        {
            // No pager parameter exists here, so this is the only check before querying.
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            // This reads the RegionEntity table through the context directly, with no pager, so
            // ToListAsync loads every match into a plain list. parentIds lets a caller fetch the
            // children of given regions: parentIds {10} returns valid regions whose ParentId is
            // 10. Here the validity filter comes last in the chain.
            var entity = await context.Table<RegionEntity>()
            .WhereIf(ids != null, t => ids.Contains(t.Id))
            .WhereIf(parentIds != null, t => parentIds.Contains(t.ParentId))
            .WhereIf(isValid.HasValue, t => t.IsValid == isValid.Value)
            .ToListAsync();

            // The list holds every match, so a wide query such as ids and parentIds both null with
            // isValid null loads the whole region table into memory.
            return entity;
        }
        #endregion

        #region 标准市场化销售商品

        /// <summary>
        /// 获取市场化销售商品
        /// </summary>
        public static async Task<EntitySet<StandardMarketSaleProdEntity>> GetStandardMarketSaleProdAsync(
            IStandardMarketSaleProdService marketSaleProdService,
            List<long> ids = null,
            bool? isValid = true,
            PageQuery pageQuery = null)
        {
            // Unlike its siblings, the method name drops the Set suffix, but it still returns an
            // EntitySet.
            if (marketSaleProdService == null)
            {
                throw new ArgumentNullException(nameof(marketSaleProdService));
            }

            if (pageQuery == null) pageQuery = _defaultPager;

            // Market sale products filter only on validity and Id, so the default call returns
            // every valid product in one page.
            var entity = await marketSaleProdService.GetEntitySetAsync(q => q
            .WhereIf(isValid.HasValue, o => o.IsValid == isValid.Value)
            .WhereIf(ids != null, o => ids.Contains(o.Id))
            , pageQuery);

            return entity;
        }
        #endregion
    }
}
