/*
 * Serves base-data lookups for organisations, customer channel types, branches, product lines and
 * employees from a local store. The constructor builds per-entity services over one shared
 * DbContextBase, and takes the company service and app scaffold from StoreRoom.Default. Each
 * lookup turns a query condition into an entity query or parameterised SQL and maps the rows into
 * DTOs. The scaffold supplies the current user's distributor and employee identity for the access
 * filters. Several lookups write into the condition object they receive, so a caller that reuses
 * one will see its lists changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.Interface;
using LanvoBex.Mobile.Stores.Service;
using LanvoBex.Mobile.Stores.ORM;
using Newtonsoft.Json.Linq;
using SQLite;
using System.Diagnostics.CodeAnalysis;
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Request.Sfa;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class BaseDataAppService
    {
        #region 初始化服务接口
        /// <summary>
        /// Every entity service field is built once in the constructor and never reassigned, so all
        /// of them read through the same context.
        /// </summary>
        private readonly IOrgService _orgService;

        private readonly ICustomerTypeService _customerTypeService;

        private readonly ICustomerChannelTypeService _customerChannelTypeService;

        private readonly ICustomerTypeChannelTypeRelService _customerTypeChannelTypeRelService;

        private readonly LovValueService _lovValueService;

        private readonly IEmployeeService _employeeService;

        private readonly CustomerIndustryTypeService _customerIndustryTypeService;

        private readonly CustomerIndustryCustTypeRelService _customerIndustryCustTypeRelService;

        private readonly IActivityDetailService _activityDetailService;

        private readonly SysParamService _sysParamService;

        private readonly IBranchService _branchService;

        private readonly BillTypeSubService _billTypeSubService;

        private readonly BillTypeService _billTypeService;

        private readonly IRegionService _regionService;

        private readonly DistributorReceivingCodeService _distributorReceivingCodeService;

        private readonly DeliveryTypeService _deliveryTypeService;

        private readonly CustomerDefinedTypeService _customerDefinedTypeService;

        private readonly CustomerIndustryService _customerIndustryService;

        private readonly DistributorContractService _distributorContractService;

        private readonly SpecialChannelDistributorService _specialChannelDistributorService;

        private readonly ProxyDeliveryCustomerService _proxyDeliveryCustomerService;

        /// <summary>
        /// Shared context handed to every service and used directly for transactional reads such as
        /// the channel-type lookup.
        /// </summary>
        private readonly DbContextBase _context;

        /// <summary>
        /// Source of the current user's distributor id, distributor type and own employee id, which
        /// the access filters below depend on.
        /// </summary>
        private readonly IAppScaffold _appScaffold;

        private readonly IStandardMarketSaleProdService _standardMarketSaleProdService;

        private readonly CompanyService _companyService;
        #endregion

        #region 构造方法
        /// <summary>
        /// Builds every service over the given context. The company service and app scaffold are
        /// not built from that context: they come from the StoreRoom.Default singleton, so it must
        /// already be set up when this class is created.
        /// </summary>
        public BaseDataAppService(DbContextBase context)
        {
            _context = context;
            _orgService = new OrgService(context);
            _customerTypeService = new CustomerTypeService(context);
            _customerChannelTypeService = new CustomerChannelTypeService(context);
            _customerTypeChannelTypeRelService = new CustomerTypeChannelTypeRelService(context);
            _lovValueService = new LovValueService(context);
            _employeeService = new EmployeeService(context);
            _customerIndustryTypeService = new CustomerIndustryTypeService(context);
            _customerIndustryCustTypeRelService = new CustomerIndustryCustTypeRelService(context);
            _activityDetailService = new ActivityDetailService(context);
            _sysParamService = new SysParamService(context);
            _branchService = new BranchService(context);
            _billTypeSubService = new BillTypeSubService(context);
            _billTypeService = new BillTypeService(context);
            _regionService = new RegionService(context);
            _distributorReceivingCodeService = new DistributorReceivingCodeService(context);
            _deliveryTypeService = new DeliveryTypeService(context);
            _customerDefinedTypeService = new CustomerDefinedTypeService(context);
            _customerIndustryService = new CustomerIndustryService(context);
            _distributorContractService = new DistributorContractService(context);
            _specialChannelDistributorService = new SpecialChannelDistributorService(context);
            _proxyDeliveryCustomerService = new ProxyDeliveryCustomerService(context);
            _standardMarketSaleProdService = new StandardMarketSaleProdService(context);
            _customerSystemService = new CustomerSystemService(context);

            // Resolved from the shared store rather than the passed context.
            _companyService = StoreRoom.Default.GetService<CompanyService>();
            _appScaffold = StoreRoom.Default.AppScaffold;
        }
        #endregion

        #region 查机构
        /// <summary>
        /// Returns one page of organisations, ordered by name, that either appear in condition.Ids
        /// or are linked to any distributor contract. Returns null if the service yields no entity
        /// set.
        /// </summary>
        public async Task<List<OrgDto>> LookupOrgAsync(OrgQueryCondition condition, int pageNum, int pageSize)
        {

            // Loads every distributor contract with an always-true filter and keeps its OrgId.
            // This makes contract-linked organisations always eligible, alongside the ids the
            // caller asked for.
            List<long> orgIds = (await _distributorContractService.GetEntitiesAsync(query => query.Where(r => true))).Select(r => r.OrgId).ToList();
            // Merges into the caller's own list when it has entries, so condition.Ids is changed
            // in place. For example, Ids [3] and contract orgs [3, 7] become [3, 3, 7] here and
            // [3, 7] after the Distinct below.
            if (condition.Ids?.Count > 0)
            {
                condition.Ids.AddRange(orgIds);
            }
            else
            {
                condition.Ids = orgIds;
            }
            // If neither the caller nor any contract supplies an id, this list is empty and the
            // Contains filter below matches no organisation.
            condition.Ids = condition.Ids.Distinct().ToList();
            EntitySet<OrgEntity> entitySet = await _orgService.GetEntitySetAsync(query =>
            {
                query = query.Where(o => condition.Ids.Contains(o.Id));

                // With OnlyAuth set, a distributor of type 1 and the one distributor id listed
                // here see all the organisations gathered above. Any other distributor only sees
                // organisations whose DistributorIds contains its own id.
                if (condition.OnlyAuth)
                {
                    string mydId = _appScaffold.GetDistributorId();
                    if (_appScaffold.GetDistributorType() == 1 || mydId == "211635158")
                    {
                        //只筛选配送商签的合同关联的组织架构即可
                    }
                    else
                    {
                        //二级商筛选
                        query = query.Where(r => r.DistributorIds.Contains(mydId));
                    }


                }


                // Ordering happens before the PageQuery is applied, so pages stay stable by name.
                query = query.OrderBy(o => o.Name);

                return query;
            }, new PageQuery { PageIndex = pageNum, PageSize = pageSize });

            List<OrgEntity> entities = entitySet?.Entities;
            return entities?.Select(o => new OrgDto
            {
                Code = o.Code,
                Name = o.Name,
                IsValid = o.IsValid,
                Id = o.Id
            })?.ToList();
        }
        #endregion

        /// <summary>
        /// 查询客户渠道分类
        /// </summary>
        /// <param name="custMdpId"></param>
        /// <returns></returns>
        public async Task<List<CustomerChannelTypeLookupDto>> LookupCustomerChannelTypeAsync(long custMdpId)
        {

            List<CustomerChannelTypeLookupDto> result = new List<CustomerChannelTypeLookupDto>();
            // The relation rows are read inside a transaction on the shared context. The result
            // list is filled in the callback and returned after the transaction completes.
            await _context.RunInTransactionAsync(connection =>
            {
                // The null third argument is passed through to the extension unchanged; rows come
                // back for the given customer and the current scaffold.
                List<CustomerChannelTypeBranchRelModel> entities = connection.GetCustomerChannelTypeBranchRelModel(_appScaffold, custMdpId, null);

                foreach (CustomerChannelTypeBranchRelModel entity in entities)
                {
                    if (result.Any(t => t.Id == entity.CustomerChannelTypeId && t.BussLineId == entity.BussLineId))
                    {
                        continue;
                    }

                    // IsValid is always set to true, because the source model carries no validity
                    // flag that is read here.
                    CustomerChannelTypeLookupDto dto = new CustomerChannelTypeLookupDto
                    {
                        Id = entity.CustomerChannelTypeId,
                        BussLineCode = entity.BussLineCode,
                        BussLineId = entity.BussLineId,
                        BussLineName = entity.BussLineName,
                        Code = entity.CustomerChannelTypeCode,
                        IsValid = true,
                        Name = entity.CustomerChannelTypeName
                    };
                    result.Add(dto);
                }

            });
            return result;
        }
        #region 查经销商

        /// <summary>
        /// Builds one parameterised SQL query over the branch table from whichever filters are set.
        /// With no filters and paging off, it returns every branch.
        /// </summary>
        public async Task<List<BranchLookupDto>> LookupBranchAsync(BranchQueryDto condition, int pageNum, int pageSize, bool paging = false)
        {
            StringBuilder sqlBuilder = new StringBuilder("select branch.* from branch  ");
            List<string> whereList = new List<string>();
            StringBuilder offsetBuilder = new StringBuilder();
            StringBuilder joinBuilder = new StringBuilder();
            // Parameters must stay in the same order as the ? placeholders. Each filter below
            // appends its clause and its values together, and the LIMIT/OFFSET values are added
            // last because that clause is appended to the SQL last.
            List<object> parameters = new List<object>();

            // This join keeps only branches whose company is flagged as composite.
            if (condition.IsFilterComposite)
            {
                joinBuilder.Append(" INNER JOIN company on company.IsComposite = 1 and branch.CompanyId = company.Id ");
            }
            if (condition.IsValid != null)
            {
                whereList.Add(" branch.IsValid = ? ");
                parameters.Add(condition.IsValid.Value ? 1 : 0);
            }
            // The trimmed text is matched as a substring of either the name or the code. It is
            // added twice because the clause has two placeholders.
            if (!condition.CodeName.IsNull())
            {
                string codename = condition.CodeName.Trim();
                whereList.Add(" (branch.Name LIKE ? OR branch.Code LIKE ?)");
                parameters.Add($"%{codename}%");
                parameters.Add($"%{codename}%");
            }
            if (condition.Ids?.Count > 0)
            {
                // One ? per id keeps the values bound rather than spliced into the SQL. The same
                // pattern is used for each IN and NOT IN list below.
                whereList.Add(" branch.Id IN (" + String.Join(",", condition.Ids.Select(_ => "?")) + ")");
                parameters.AddRange(condition.Ids.Cast<object>());
            }
            if (condition.DistributorIds?.Count > 0)
            {
                whereList.Add(" branch.DistributorId IN (" + String.Join(",", condition.DistributorIds.Select(_ => "?")) + ")");
                parameters.AddRange(condition.DistributorIds.Cast<object>());
            }
            if (condition.IgnoreDistributorIds?.Count > 0)
            {
                whereList.Add(" branch.DistributorId NOT IN (" + String.Join(",", condition.IgnoreDistributorIds.Select(_ => "?")) + ")");
                parameters.AddRange(condition.IgnoreDistributorIds.Cast<object>());
            }
            if (condition.CompanyIds?.Count > 0)
            {
                whereList.Add(" branch.CompanyId IN (" + String.Join(",", condition.CompanyIds.Select(_ => "?")) + ")");
                parameters.AddRange(condition.CompanyIds.Cast<object>());
            }
            if (condition.IgnoreCompanyIds?.Count > 0)
            {
                whereList.Add(" branch.CompanyId NOT IN (" + String.Join(",", condition.IgnoreCompanyIds.Select(_ => "?")) + ")");
                parameters.AddRange(condition.IgnoreCompanyIds.Cast<object>());
            }
            if (condition.ImportSapCodes?.Count > 0)
            {
                whereList.Add(" branch.SapCode IN (" + String.Join(",", condition.ImportSapCodes.Select(_ => "?")) + ")");
                parameters.AddRange(condition.ImportSapCodes.Cast<object>());
            }
            if (!condition.SapCode.IsNull())
            {
                string sapCode = condition.SapCode.Trim();
                whereList.Add(" branch.SapCode LIKE ?");
                parameters.Add($"%{sapCode}%");
            }
            if (condition.DistributorContractIds?.Count > 0)
            {
                whereList.Add(" branch.DistributorContractId IN (" + String.Join(",", condition.DistributorContractIds.Select(_ => "?")) + ")");
                parameters.AddRange(condition.DistributorContractIds.Cast<object>());
            }
            if (condition.OnlyA1Branch)
            {
                // A branch needs a non-empty Code to pass this filter.
                whereList.Add(" branch.Code IS NOT NULL AND branch.Code != ''");
            }

            if (condition.OnlySapBranch)
            {
                whereList.Add($" branch.MdpId > 0");
            }

            // Paging applies only when requested and both numbers are positive, and pages start at
            // 1. pageNum 3 with pageSize 20 binds LIMIT 20 OFFSET 40.
            if (paging && pageNum > 0 && pageSize > 0)
            {
                offsetBuilder.Append(" LIMIT ? OFFSET ? ");
                parameters.Add(pageSize);
                parameters.Add((pageNum - 1) * pageSize);
            }


            if (joinBuilder.Length > 0)
            {
                sqlBuilder.Append(joinBuilder.ToString());
            }
            if (whereList.Count > 0)
            {
                // Each clause begins with a space, so joining with "AND " gives well-formed text
                // such as "where  branch.IsValid = ? AND  branch.SapCode LIKE ?".
                sqlBuilder.Append("where ").Append(string.Join("AND ", whereList));
            }
            if (offsetBuilder.Length > 0)
            {
                sqlBuilder.Append(offsetBuilder.ToString());
            }
            List<BranchEntity> entities = await _branchService.QueryAsync<BranchEntity>(sqlBuilder.ToString(), parameters.ToArray());
            // MdpId in the DTO comes from the entity's SrcMdpId. IsBefValid is true only for a
            // valid branch converted from SAP whose own MdpId is not positive.
            return entities.Select(branch => new BranchLookupDto
            {
                Code = branch.Code,
                CompanyId = branch.CompanyId,
                DistributorContractId = branch.DistributorContractId,
                DistributorId = branch.DistributorId,
                Id = branch.Id,
                IsValid = branch.IsValid,
                MdpId = branch.SrcMdpId,
                Name = branch.Name,
                SapCode = branch.SapCode,
                IsBefValid = branch.IsValid && branch.IsCovertFromSap && !(branch.MdpId > 0),
                IsCovertFromSap = branch.IsCovertFromSap
            }).ToList();
        }
        #endregion

        #region 产品线查询
        /// <summary>
        /// 产品线查询
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public async Task<List<BaseLookUpDto>> LookupProductLineAsync(ProdlineQueryDto status)
        {
            // A null request or status counts as 0, which falls in the "before PRegistered" case
            // below.
            ActivityStatusEnum state = (ActivityStatusEnum)(status?.status ?? 0);
            var now = DateTime.Now;

            List<ActivityDetailEntity> list = await _activityDetailService.GetEntitiesAsync(query =>
            {
                // Keeps valid activity details in Executing status whose order window contains the
                // current time. For states before PRegistered, the current time must also be
                // before the temporary order start. From PRegistered on, it must only be before
                // the temporary order end.
                query = query
                            .Where(o => o.IsValid && o.Status == (int)ActivityStatusEnum.Executing
                                       && now >= o.PlaceOrderStartTime
                                       && now <= o.PlaceOrderEndTime
                                       && ((state < ActivityStatusEnum.PRegistered
                                            && now < o.PlaceOrderTempStartTime)
                                           || (state >= ActivityStatusEnum.PRegistered
                                               && now < o.PlaceOrderTempEndTime)));
                return query;
            });

            // Collapses the details to one entry per product line, naming it from the first detail
            // in each group.
            Dictionary<long, string> listG = list.GroupBy(o => o.ProdLineId)
                                  .ToDictionary(g => g.Key, g => g.FirstOrDefault()?.ProdLineName);

            return listG.Select(x => new BaseLookUpDto()
            {
                Id = x.Key,
                Name = x.Value,
            }).Distinct().ToList();
        }
        #endregion
        #region 客户类型查询
        #endregion
        #region 获取系统参数
        #endregion
        #region 查询客商业态类型

        #endregion

        #region 查员工
        /// <summary>
        /// Returns one page of employees filtered by organisation/distributor ids and explicit
        /// employee ids. The result depends on the current user's own employee record. Returns null
        /// if the service yields no entity set.
        /// </summary>
        public async Task<List<EmployeeLookupDto>> LookupEmployeeAsync(EmployeeQueryDto condition, int pageNum, int pageSize)
        {
            // Ensures the list exists so the filters below can call Count on it. The caller's
            // condition gains this list and any ids added to it.
            condition.OrgDistributorIds ??= new List<long>();
            if (condition.OrgDistributorId != null && condition.OrgDistributorId > 0)
            {
                condition.OrgDistributorIds.Add(condition.OrgDistributorId.Value);
            }

            // A branch id adds that branch's distributor to the org filter. An unknown branch id
            // is ignored without error.
            if (condition.BranchId != null && condition.BranchId.Value > 0)
            {
                BranchEntity branchInfo = await _branchService.GetEntityAsync(condition.BranchId.Value);
                if (branchInfo != null)
                {
                    condition.OrgDistributorIds.Add(branchInfo.DistributorId);
                }
            }

            if (condition.Ids?.Count > 0)
            {
                // Zero ids are dropped. If every id was zero, the list becomes empty rather than
                // null, so the id filter below then matches no employee.
                condition.Ids = condition.Ids.Where(r => r != 0).ToList();
            }
            EntitySet<EmployeeEntity> entitySet = await _employeeService.GetEntitySetAsync(query =>
            {
                var ownEmployeeId = _appScaffold.GetOwnEmployeeId();
                // Looks up the current user's own employee record by SapCode, running that query
                // synchronously inside the query builder before the main filter is chosen.
                var rlE = query.Where(o => o.SapCode == ownEmployeeId).ToListAsync().Result.FirstOrDefault();

                // For a user whose LovValue is one of these four codes, the result is limited to
                // one fixed employee id within the org filter, plus any explicitly requested ids.
                if (rlE != null && (rlE.LovValue == "30038105" || rlE.LovValue == "24234562" || rlE.LovValue == "6797366" || rlE.LovValue == "6797368"))
                {
                    return query.Where(o => ((condition.OrgDistributorIds.Count <= 0 || condition.OrgDistributorIds.Contains(o.OrgId)) && o.Id == 28913694) || (condition.Ids != null && condition.Ids.Contains(o.Id)));
                }
                else
                {
                    // For every other user, both filters must pass. An empty org list means no org
                    // restriction, and a null Ids means no id restriction.
                    return query.Where(o => (condition.OrgDistributorIds.Count <= 0 || condition.OrgDistributorIds.Contains(o.OrgId))
                                       && (condition.Ids == null || condition.Ids.Contains(o.Id)));
                }

            }, new PageQuery { PageIndex = pageNum, PageSize = pageSize });
            List<EmployeeEntity> list = entitySet?.Entities;
            return list?.Select(o => new EmployeeLookupDto
            {
                Code = o.Code,
                Name = o.Name,
                IsValid = o.IsValid,
                Id = o.Id,
                MobilePhone = o.MobilePhone,
                Remark = o.Remark
            })?.ToList();
        }

        #endregion
    }
}
