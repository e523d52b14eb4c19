/*
 * Lookup methods for paged base-data screens, covering system parameters, customer industry types,
 * customer systems stored as system parameters, and customer types. Each method turns its optional
 * filter fields into id lists or SQL fragments, sometimes by first querying relation tables. It
 * then passes a predicate and a PageQuery to an entity service and maps the returned entities to
 * lookup DTOs. The industry-type and customer-type methods append to condition.Ids, so the
 * caller's condition object is changed by the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.ORM;

namespace LanvoBex.Mobile.Stores.AppService
{
    /// <summary>
    /// 基础数据应用服务类
    /// </summary>
    public partial class BaseDataAppService
    {
        #region -- 系统参数 --
        /// <summary>
        /// 按条件查询系统参数
        /// </summary>
        /// <returns></returns>
        public async Task<List<SysParamEntity>> GetSysParamsAsync(SysParamQueryCondition condition)
        {
            // Filters collect here and are applied one Where at a time, so every filter must hold
            // together; IsValid is always required.
            List<Expression<Func<SysParamEntity, bool>>> expressions = new() { t => t.IsValid };
            if (condition.KeyNames != null && condition.KeyNames.Count > 0)
            {
                expressions.Add(t => condition.KeyNames.Contains(t.KeyName));
            }
            if (condition.DistributorIds != null && condition.DistributorIds.Count > 0)
            {
                // Rows with DistributorId 0 also match, so shared rows come back alongside
                // distributor-specific ones; the company filter below treats CompanyId 0 the same
                // way.
                expressions.Add(t => condition.DistributorIds.Contains(t.DistributorId) || t.DistributorId == 0);
            }
            if (condition.CompanyId > 0)
            {
                expressions.Add(t => t.CompanyId == condition.CompanyId || t.CompanyId == 0);
            }
            return await _sysParamService.GetEntitiesAsync(q =>
            {
                foreach (var expression in expressions)
                {
                    // Where returns a new query, so q must be reassigned for the filters to chain.
                    q = q.Where(expression);
                }
                return q;
            });
        }
        #endregion

        #region -- 客户行业类型 --
        /// <summary>
        /// 分页查询客户行业类型基础数据（带过滤、分页）
        /// </summary>
        /// <returns></returns>
        public async Task<List<BaseLookUpDto>> PageServerCustomerIndustryTypeAsync(CustomerIndustryTypeQueryDto condition, int pageNum, int pageSize)
        {
            // Ids must be non-null before relation ids are appended to it.
            condition.Ids ??= new List<long>();
            #region -- 根据客户类型或客户渠道细分组类型定位客户行业 --
            if (condition.CustIndustryId > 0 || condition.CustTypeId > 0)
            {
                var custIndCustTypes = await _customerIndustryCustTypeRelService.GetEntitiesAsync(q => q.Where(e => e.IsValid && (condition.CustIndustryId <= 0 || e.CustIndustryId == condition.CustIndustryId) && (condition.CustTypeId <= 0 || e.CustTypeId == condition.CustTypeId)));
                var ids = custIndCustTypes.Select(e => e.CustIndustryTypeId);
                condition.Ids.AddRange(ids);
                // If no relation matches, adding 0 keeps Ids non-empty, so the Count <= 0 shortcut
                // below does not drop the id filter; the query then matches only Id 0 instead of
                // every row.
                if (!ids.Any()) condition.Ids.Add(0); //添加一个无效ID，防止多变成空列表
            }
            #endregion

            // Only CompanyId 0 rows are listed, and an empty Ids list means no id filter.
            EntitySet<CustomerIndustryTypeEntity> entitySet = await _customerIndustryTypeService.GetEntitySetAsync(q => q.Where(e => e.CompanyId == 0 && e.IsValid && (condition.Ids.Count <= 0 || condition.Ids.Contains(e.Id))), new PageQuery { PageIndex = pageNum, PageSize = pageSize });
            List<CustomerIndustryTypeEntity> entities = entitySet?.Entities;
            // Returns null when the service gives no entity set or no entity list.
            return entities?.Select(o => new BaseLookUpDto { Name = o.Name, IsValid = o.IsValid, Id = o.Id }).ToList();
        }
        #endregion

        #region -- 客户系统 --
        /// <summary>
        /// 分页查询客户系统基础数据（带过滤、分页）
        /// </summary>
        /// <returns></returns>
        public async Task<List<BaseLookUpDto>> PageServerCustomerSystemAsync(CustomerSystemQueryDto condition, int pageNum, int pageSize)
        {
            #region -- 批量构造或逻辑条件 --
            List<string> defKeyNames = new() { "PrdClient", "PrdSold", "PrdQO", "PrdCfm", "PrdBL", "PrdAc", "PrdMCfd" };
            // Each key name gets the flag 1 if condition.CustSysIds contains it and 0 otherwise,
            // so CustSysIds must not be null. For example, ["PrdSold"] gives PrdSold 1 and the
            // other six keys 0.
            var defCondDatas = defKeyNames.Select(e => new { Name = e, CustSysId = condition.CustSysIds.Contains(e) ? 1 : 0 }).ToList();
            StringBuilder condFilter = new();
            List<object> condParams = new();
            foreach (var item in defCondDatas)
            {
                // Each key adds one OR branch: the row has this key, and its distributor has a
                // valid module setting for the company whose M_<key> column equals the flag. The
                // three placeholders bind in the order name, company, flag, matching the three
                // Adds below.
                condFilter.Append($" OR t.KeyName=? AND t.DistributorId IN (SELECT DistributorId FROM T_Sys_ModuleSetting WHERE IsValid=1 AND CompanyId=? AND M_{item.Name}=?)");
                condParams.Add(item.Name);
                condParams.Add(condition.CompanyId);
                condParams.Add(item.CustSysId);
            }
            // 1=2 is false, so every branch can begin with OR. Rows whose key is none of the seven
            // pass without a module check. Their seven placeholders come after the loop's 21, so
            // the Adds below must keep this order.
            string condSubSql = "((1=2 " + condFilter.ToString() + ")" + " OR t.KeyName NOT IN (?,?,?,?,?,?,?))"; ;
            condParams.Add(defKeyNames[0]);
            condParams.Add(defKeyNames[1]);
            condParams.Add(defKeyNames[2]);
            condParams.Add(defKeyNames[3]);
            condParams.Add(defKeyNames[4]);
            condParams.Add(defKeyNames[5]);
            condParams.Add(defKeyNames[6]);
            #endregion
            EntitySet<SysParamEntity> entitySet = await _sysParamService.GetEntitySetAsync(q => { q.Sql = $"SELECT t.* FROM T_Sys_Param AS t WHERE t.IsValid=1 AND {condSubSql} ORDER BY t.DistributorId,t.IsValid DESC,t.KeyName,t.KeyValue LIMIT ? OFFSET ?"; q.SqlParams = condParams.ToArray(); }, new PageQuery { PageIndex = pageNum, PageSize = pageSize });
            List<SysParamEntity> entities = entitySet?.Entities;
            // The lookup name comes from KeyValue, not KeyName.
            return entities?.Select(o => new BaseLookUpDto { Name = o.KeyValue, IsValid = o.IsValid, Id = o.Id }).ToList();
        }
        #endregion

        #region -- 客户类型 --
        /// <summary>
        /// 分页查询客户类型基础数据（带过滤、分页）
        /// </summary>
        /// <returns></returns>
        public async Task<List<CustomerTypeLookupDto>> PageServerCustomerTypeAsync(CustomerTypeQueryDto condition, int pageNum, int pageSize)
        {
            #region -- 根据客户渠道细分组一级、二级定位客户渠道类型，再进一步定位客户类型
            if (condition.CustChn2Id > 0 || condition.CustChn1Id > 0)
            {
                // The second-level channel is matched by its own Id, and the first-level channel
                // by ParentId.
                List<CustomerChannelTypeEntity> cusTypeChns = await _customerChannelTypeService.GetEntitiesAsync(q => q.Where(e => e.IsValid && (condition.CustChn2Id <= 0 || e.Id == condition.CustChn2Id) && (condition.CustChn1Id <= 0 || e.ParentId == condition.CustChn1Id)));

                // If no channel matched, no relation can match either, and the 0 added below
                // applies.
                List<CustomerTypeChannelTypeRelEntity> custTypeChnRels = await _customerTypeChannelTypeRelService.GetEntitiesAsync(q => q.Where(e => e.IsValid && cusTypeChns.Select(e => e.Id).Contains(e.CustChannelTypeId)));
                var ids = custTypeChnRels.Select(e => e.CustTypeId);
                condition.Ids ??= new List<long>();
                condition.Ids.AddRange(ids);
                if (!ids.Any()) condition.Ids.Add(0); //添加一个无效ID，防止多变成空列表
            }
            #endregion

            #region -- 根据客户行业类型或客户渠道细分组类型定位客户类型 --
            // An empty sql1 turns off the raw clause in the final query.
            string sql1 = "";
            if (condition.CustIndId > 0 || condition.CustTypeGroupId > 0)
            {
                var custIndCustTypes = await _customerIndustryCustTypeRelService.GetEntitiesAsync(q => q.Where(e => e.IsValid && (condition.CustIndId <= 0 || e.CustIndustryId == condition.CustIndId) && (condition.CustTypeGroupId <= 0 || e.CustTypeId == condition.CustTypeGroupId)));
                List<long> ids = custIndCustTypes.Select(e => e.CustTypeId).ToList();
                if (ids.Count <= 0) ids.Add(0); //添加一个无效ID，防止多变成空列表
                // For example, ids [3, 7] gives "Id IN(3,7)".
                sql1 = "Id IN(" + string.Join(",", ids) + ")";
            }
            #endregion
            condition.Ids ??= new List<long>();
            // The channel-derived Ids and the industry-derived sql1 are ANDed, so a type must
            // satisfy both. A null KeyName disables the name filter; otherwise it does a substring
            // match.
            EntitySet<CustomerTypeEntity> entitySet = await _customerTypeService.GetEntitySetAsync(q => q.Where(e => e.CompanyId == 0 && e.IsValid && (condition.Ids.Count <= 0 || condition.Ids.Contains(e.Id)) && (condition.KeyName == null || (e.KeyName != null && e.KeyName.Contains(condition.KeyName))) && (sql1.Length <= 0 || Sql.Raw(sql1, null))), new PageQuery { PageIndex = pageNum, PageSize = pageSize });
            // CustGroupName is null when CustGroup is null.
            List<CustomerTypeLookupDto> customerTypes = entitySet?.Entities?.Select(o => new CustomerTypeLookupDto { KeyName = o.KeyName, Name = o.Name, CustGroupId = o.CustGroupId, CustGroupName = o.CustGroup?.Name, IsValid = o.IsValid, Id = o.Id }).ToList();
            return customerTypes;
        }
        #endregion
    }
}
