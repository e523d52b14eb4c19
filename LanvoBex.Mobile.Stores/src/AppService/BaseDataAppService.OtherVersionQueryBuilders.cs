/*
 * Builds SQLite AsyncTableQuery filters over the base-data repositories: promotion activities,
 * customer channel types, the customer-type relations, customer types and system parameters. Each
 * method starts from a repository's Search() or a given query, chains Where and WhereIf clauses
 * built from a condition object, and returns the query without running it, so the caller decides
 * when to execute it. WhereIf receives a flag that is true only when the matching condition field
 * is supplied or positive. The methods share only the repository fields of this partial class and
 * do not depend on each other or on call order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using LanvoBex.Mobile.Common.Helpers;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Data.Shared;
using LanvoBex.Mobile.Stores.Entity;
using SQLite;
using LanvoBex.Mobile.Stores.Extensions;
namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class BaseDataAppService
    {
        /// <summary>
        /// 查询启用促销活动
        /// </summary>
        /// <param name="state">状态</param>
        /// <returns>启用促销活动列表</returns>
        private AsyncTableQuery<ActivityDetailEntity> SearchEnabledActivities(ActivityStatusEnum state, AsyncTableQuery<ActivityDetailEntity> query)
        {
            // The current time is read once so every time comparison in the query uses the same
            // instant.
            var now = DateTime.Now;
            // Because state holds one value, at most one of these three time filters is added. Any
            // other state adds no time filter and keeps only the validity check. Pending
            // activities are those with BeginDate at or after now.
            query = query.WhereIf(state == ActivityStatusEnum.待生效, r => r.BeginDate >= now);
            // For the published state, EndDate must fall within the last two calendar months:
            // after now.AddMonths(-2) and at or before now.
            query = query.WhereIf(state == ActivityStatusEnum.已发布, r => r.EndDate <= now && r.EndDate > now.AddMonths(-2));
            // For the in-progress state, now must lie between BeginDate and EndDate, with both
            // ends inclusive.
            query = query.WhereIf(state == ActivityStatusEnum.进行中, r => r.BeginDate <= now && r.EndDate >= now);
            return query.Where(o => o.IsValid);
        }
        
        #region 客户频道类型关系
        
        /// <summary>
        /// 按频道类型查询类型关系
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>多个类型关系</returns>
        private AsyncTableQuery<CustomerChannelTypeEntity> GetCustomerChannelTypesByChannelTypeCodes(CustomerTypeQueryDto condition)
        {
            // The code list is applied with no null or count guard, unlike the list filters in the
            // other methods.
            return _customerChannelTypeRepository.Search()
                .Where(o => o.IsValid)
                .Where(c => condition.CustChannelTypeCodes.Contains(c.Code));
        }

        #endregion

        #region 客户类型频道类型关系
        
                /// <summary>
                /// 查询客户类型频道类型关系
                /// </summary>
                /// <param name="condition">查询条件</param>
                /// <returns>客户类型频道类型关系</returns>
                private AsyncTableQuery<CustomerTypeChannelTypeRelEntity> QueryCustomerTypeChannelTypeRels(CustomerTypeQueryDto condition)
                {
                    // The channel-type id filter applies only for a non-empty list. The
                    // business-line filter applies only when BussLineId has a value.
                    return _customerTypeChannelTypeRelRepository.Search()
                            .Where(o => o.IsValid)
                            .WhereIf(condition.CustChannelTypeIds != null && condition.CustChannelTypeIds.Count > 0, 
                                o => condition.CustChannelTypeIds.Contains(o.CustChannelTypeId))
                            .WhereIf(condition.BussLineId.HasValue, o => o.BussLineId == condition.BussLineId);
                }
        
        #endregion
        
        #region 行业类型客户类型关系

        /// <summary>
        /// 按行业类型查询客户类型关系
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>多个客户类型的行业类型关系</returns>
        private AsyncTableQuery<CustomerIndustryCustTypeRelEntity> GetCustomerIndustryCustomerTypesByCustomerIndustryId(CustomerTypeQueryDto condition)
        {
            // The industry id is always compared, whatever its value.
            return _customerIndustryCustTypeRelRepository.Search()
                .Where(o => o.IsValid)
                .Where(o => o.CustIndustryId == condition.CustIndustryId);
        }

        #endregion
        
        #region 行业类型客户类型关系
        /// <summary>
        /// 查询行业类型客户类型关系
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>行业类型客户类型关系</returns>
        private AsyncTableQuery<CustomerIndustryCustTypeRelEntity> QueryCustomerIndustryCustTypeRels(CustomerIndustryTypeQueryDto condition)
        {
            // An id of zero or less skips its filter, so a condition with both ids at zero returns
            // every valid relation.
            return _customerIndustryCustTypeRelRepository.Search()
                .Where(o => o.IsValid)
                .WhereIf(condition.CustIndustryId > 0, o => o.CustIndustryId == condition.CustIndustryId)
                .WhereIf(condition.CustTypeId > 0, o => o.CustTypeId == condition.CustTypeId);
        }
        #endregion
        #region 客户类型查询(2022-01-13)

        /// <summary>
        /// 查询客户类型
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>客户类型</returns>
        private AsyncTableQuery<CustomerTypeEntity> QueryCustomerTypes(CustomerTypeQueryDto condition)
        {
            // No validity filter is added here unless condition.IsValid has a value, so by default
            // both valid and invalid customer types are returned.
            var query = _customerTypeRepository.Search();
            // NotLikeCodes excludes a type when the first three characters of its Code are in the
            // list, for example Code "ABC12" is compared as "ABC". NameOrCode matches a substring
            // of either the name or the code.
            return query
                .WhereIf(condition.Ids != null && condition.Ids.Count > 0, 
                    c => condition.Ids.Contains(c.Id))
                .WhereIf(condition.Names != null && condition.Names.Count > 0, 
                    c => condition.Names.Contains(c.Name))
                .WhereIf(!string.IsNullOrWhiteSpace(condition.NameOrCode), 
                    c => c.Name.Contains(condition.NameOrCode) || c.Code.Contains(condition.NameOrCode))
                .WhereIf(condition.NotLikeCodes != null && condition.NotLikeCodes.Count > 0,
                    c => !condition.NotLikeCodes.Contains(c.Code.Substring(0, 3)))
                .WhereIf(condition.IsValid.HasValue, c => c.IsValid == condition.IsValid)
                .WhereIf(!string.IsNullOrWhiteSpace(condition.Remark), c => c.Remark.Contains(condition.Remark))
                .WhereIf(!string.IsNullOrWhiteSpace(condition.CustomerTypeGroup), 
                    c => c.CustomerTypeGroup == condition.CustomerTypeGroup);
        }

        #endregion

        #region 系统参数
        
        /// <summary>
        /// 查询系统参数
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>系统参数</returns>
        private AsyncTableQuery<SysParamEntity> QuerySysParams(SysParamQueryCondition condition)
        {
            // Distributor ids and key names filter only for non-empty lists. The company filter
            // applies only for an id above zero.
            return _sysParamRepository.Search()
                .Where(o => o.IsValid)
                .WhereIf(condition.DistributorIds != null && condition.DistributorIds.Count > 0, 
                    o => condition.DistributorIds.Contains(o.DistributorId))
                .WhereIf(condition.CompanyId > 0, o => o.CompanyId == condition.CompanyId)
                .WhereIf(condition.KeyNames != null && condition.KeyNames.Count > 0,
                    o => condition.KeyNames.Contains(o.KeyName));
        }
        /// <summary>
        /// 根据查询条件查询系统参数表中的key_name和key_value（分销商userid，专卖店companyid）
        /// </summary>
        /// <param name="expressions">查询条件</param>
        private AsyncTableQuery<SysParamEntity> SearchSysParamByKeyNameAndKeyValue(
            List<Expression<Func<SysParamEntity, bool>>> expressions
        )
        {
            // Each expression is ANDed onto a fresh Search() in list order. An empty list returns
            // the unfiltered table with no validity check.
            return expressions.Aggregate(_sysParamRepository.Search(), (query, expression) => query.Where(expression));
        }
        #endregion
    }
}
