/*
 * Lookup and query methods for base data such as customer systems, branches, customer types,
 * system parameters, regions, bill types and distributors. Most methods turn an optional-field
 * condition object into chained filters with WhereIf, which adds a predicate only when its first
 * argument is true, then run the query through an entity service or straight on the SQLite context
 * and project the rows to DTOs. Several lookups first resolve ids through relation tables, write
 * them back into the condition, and return an empty list early when that step finds nothing. Raw
 * connection work runs inside RunInTransactionAsync and hands its result out through a local
 * captured by the lambda. Region lookups use Cat to cut paths and Convert to map entities.
 */
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;

using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Delivery;
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Models.Receive;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using LanvoBex.Mobile.Data.Request.Kv;
using LanvoBex.Mobile.Data.Request.Sfa;
using LanvoBex.Mobile.Stores.Dto;
using LanvoBex.Mobile.Stores.Interface;
using Newtonsoft.Json.Linq;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class BaseDataAppService
    {
        private readonly BranchBusinessLineRelService _branchBusinessLineRelService;
        /// <summary>
        /// Paged source for LookupCustomerSystemAsync.
        /// </summary>
        private readonly CustomerSystemService _customerSystemService;
        private readonly IAppScaffold appScaffold;

        /// <summary>
        /// Returns one page of customer systems as lookup DTOs, or null when the service returns no
        /// page or no entity list.
        /// </summary>
        public async Task<List<BaseLookUpDto>> LookupCustomerSystemAsync(CustomerSystemQueryDto condition, int pageNum,
            int pageSize)
        {
            // Ids is replaced with an empty list when null, so the condition object comes back
            // with a non-null Ids.
            condition.Ids ??= new List<long>();
            // Each WhereIf is skipped when its field is unset, so an empty condition pages through
            // every customer system; NameOrCode matches a substring of either the code or the
            // name.
            var pageInfo = await _customerSystemService.GetEntitySetAsync(q => q
                .WhereIf((condition.Ids?.Count ?? 0) > 0, o => condition.Ids.Contains(o.Id))
                .WhereIf(!string.IsNullOrWhiteSpace(condition.Name), o => o.Name.Contains(condition.Name))
                .WhereIf(!string.IsNullOrWhiteSpace(condition.Code), o => o.Code.Contains(condition.Code))
                .WhereIf(!string.IsNullOrWhiteSpace(condition.NameOrCode),
                    o => o.Code.Contains(condition.NameOrCode) || o.Name.Contains(condition.NameOrCode))
                .WhereIf(condition.IsECommerce.HasValue, c => c.IsECommerce == condition.IsECommerce)
                .WhereIf(condition.IsValid.HasValue, c => c.IsValid == condition.IsValid), new PageQuery()
            {
                PageIndex = pageNum, PageSize = pageSize
            });
            return pageInfo?.Entities?.Select(o => new BaseLookUpDto
            {
                Code = o.Code,
                Name = o.Name,
                IsValid = o.IsValid,
                Id = o.Id
            }).ToList();
        }

        /// <summary>
        /// pageNum and pageSize are not passed to the service, so every matching branch is
        /// returned.
        /// </summary>
        public async Task<List<BranchLookupDto>> LookupBranchAsync(BranchQueryDto condition, int pageNum, int pageSize)
        {
            // In the projection, MdpId is filled from SrcMdpId, and IsBefValid is true only for a
            // valid branch converted from SAP whose own MdpId is not positive.
            return (await _branchService.GetEntitiesAsync(query =>
            {
                // Each block below adds a Where, and chained Wheres combine with AND, so every
                // supplied filter must hold.
                if (condition.IsValid.HasValue)
                {
                    query = query.Where(t => t.IsValid == condition.IsValid.Value);
                }

                if (!condition.CodeName.IsNull())
                {
                    // Trimmed before matching, so a search of " A1 " matches names or codes
                    // containing "A1".
                    string codename = condition.CodeName.Trim();
                    query = query.Where(t => t.Name.Contains(codename) || t.Code.Contains(codename));
                }

                if (condition.Ids?.Count > 0)
                {
                    query = query.Where(t => condition.Ids.Contains(t.Id));
                }
                
                if (condition.DistributorIds?.Count>0)
                {
                    query = query.Where(t =>condition.DistributorIds.Contains(t.DistributorId));
                }
                if (condition.IgnoreDistributorIds?.Count>0)
                {
                    query = query.Where(t =>!condition.IgnoreDistributorIds.Contains(t.DistributorId));
                }
                if (condition.CompanyIds?.Count>0)
                {
                    query = query.Where(t =>condition.CompanyIds.Contains(t.CompanyId));
                }
                if (condition.IgnoreCompanyIds?.Count>0)
                {
                    query = query.Where(t =>!condition.IgnoreCompanyIds.Contains(t.CompanyId));
                }

                if (condition?.ImportSapCodes?.Count > 0)
                {
                    query = query.Where(t => condition.ImportSapCodes.Contains(t.SapCode));
                }

                if (!condition.SapCode.IsNull())
                {
                    string sapcode = condition.SapCode.Trim();
                    query = query.Where(t => t.SapCode.Contains(sapcode));
                }

                if (condition.DistributorContractIds?.Count > 0)
                {
                    query = query.Where(t => condition.DistributorContractIds.Contains(t.DistributorContractId));
                }

                // OnlyA1Branch keeps only branches whose Code is not blank.
                if (condition.OnlyA1Branch == true)
                {
                    query = query.Where(t => !string.IsNullOrWhiteSpace(t.Code));
                }

                if (condition.OnlySapBranch == true)
                {
                    // OnlySapBranch keeps only branches with a positive MdpId.
                    query = query.Where(t => t.MdpId > 0);
                }

                return query;
            })).Select(branch => new BranchLookupDto
            {
                Code = branch.Code,
                CompanyId = branch.CompanyId,
                DistributorContractId = branch.DistributorContractId,
                DistributorId = branch.DistributorId,
                Id = branch.Id,
                IsValid = branch.IsValid,
                MdpId = branch.SrcMdpId ,
                Name = branch.Name,
                SapCode = branch.SapCode,
                IsBefValid = branch.IsValid && branch.IsCovertFromSap && !(branch.MdpId > 0L),
                IsCovertFromSap = branch.IsCovertFromSap,
            }).ToList();
        }

        /// <summary>
        /// Resolves channel types, business line and industry into a set of customer type ids, then
        /// pages customer types filtered by that set and the remaining fields. The condition is
        /// modified in place: CustChannelTypeIds and Ids gain the resolved ids, so reusing the same
        /// object carries them into the next call.
        /// </summary>
        public async Task<List<CustomerTypeLookupDto>> LookupCustomerTypeAsync(CustomerTypeQueryDto condition,
            int pageNum, int pageSize)
        {
            // Channel type codes are looked up among valid channel types and their ids appended to
            // any ids the caller already gave.
            condition.CustChannelTypeIds ??= new List<long>();
            if ((condition.CustChannelTypeCodes?.Count ?? 0) > 0)
            {
                var channelTypeIds = (await _customerChannelTypeService.GetEntitiesAsync(q => q
                    .Where(o => o.IsValid).Where(c => condition.CustChannelTypeCodes.Contains(c.Code))))?.Select(c => c.Id);
                condition.CustChannelTypeIds.AddRange(channelTypeIds ?? Array.Empty<long>());
                // When codes were given and no ids exist even after the lookup, no type can match,
                // so the method returns an empty list instead of falling through to an unfiltered
                // query.
                if (condition.CustChannelTypeIds.Count == 0)
                {
                    return new List<CustomerTypeLookupDto>();
                }
            }

            // A single CustChannelTypeId is folded into the list, and Distinct removes a repeat of
            // an id that also came from a code.
            if (condition.CustChannelTypeId != null)
            {
                condition.CustChannelTypeIds.Add(condition.CustChannelTypeId.Value);
            }

            condition.CustChannelTypeIds = condition.CustChannelTypeIds.Distinct().ToList();
            condition.Ids ??= new List<long>();

            if (condition.CustChannelTypeIds?.Count > 0 || condition.BussLineId != null)
            {
                var ids = (await _customerTypeChannelTypeRelService.GetEntitiesAsync(q => q
                    .Where(o => o.IsValid)
                    .WhereIf((condition.CustChannelTypeIds?.Count ?? 0) > 0,
                        o => condition.CustChannelTypeIds.Contains(o.CustChannelTypeId)).WhereIf(
                        condition.BussLineId != null,
                        o => o.BussLineId == condition.BussLineId)))?.Select(e => e.CustomerTypeId) ??
                          Array.Empty<long>();

                condition.Ids.AddRange(ids);
                // An empty Ids here means neither the caller nor the relation gave a type, so
                // nothing can match.
                if (condition.Ids.Count == 0)
                {
                    return new List<CustomerTypeLookupDto>();
                }
            }

            // Only a positive industry id takes part; zero or negative leaves the set as it is.
            if (condition.CustIndustryId > 0)
            {
                var custTypeIds = (await _customerIndustryCustTypeRelService.GetEntitiesAsync(
                    q => q.Where(o => o.IsValid).Where(o => o.CustIndustryId == condition.CustIndustryId)))
                    ?.Select(e => e.CustTypeId)?.ToList() ?? new List<long>();

                if (custTypeIds.Count == 0) return new List<CustomerTypeLookupDto>();
                // Industry narrows the candidate ids by intersection; if Ids was empty before this
                // step, the industry's type ids become the filter, and an empty intersection
                // returns no types.
                condition.Ids = condition.Ids.Count == 0 ? custTypeIds : condition.Ids.Intersect(custTypeIds).ToList();
                if (condition.Ids.Count == 0) return new List<CustomerTypeLookupDto>();
            }

            // NotLikeCodes excludes types whose first three code characters appear in the list;
            // Remark and NameOrCode match by substring.
            var pageInfo = await (_customerTypeService.GetEntitySetAsync(q => q
                .WhereIf((condition.Ids?.Count ?? 0) > 0, o => condition.Ids.Contains(o.Id))
                .WhereIf((condition.Names?.Count ?? 0) > 0, o => condition.Names.Contains(o.Name))
                .WhereIf(!string.IsNullOrWhiteSpace(condition.NameOrCode),
                    c => c.Name.Contains(condition.NameOrCode) || c.Code.Contains(condition.NameOrCode))
                .WhereIf((condition.NotLikeCodes?.Count ?? 0) > 0,
                    c => !condition.NotLikeCodes.Contains(c.Code.Substring(0, 3)))
                .WhereIf(condition.IsValid.HasValue, c => c.IsValid == condition.IsValid).WhereIf(
                    !string.IsNullOrWhiteSpace(condition.Remark), c => c.Remark.Contains(condition.Remark)),
                new PageQuery()
                {
                    PageIndex = pageNum, PageSize = pageSize
                }));

            var list = pageInfo?.Entities?.Select(x => new CustomerTypeLookupDto
            {
                Code = x.Code,
                Id = x.Id,
                IsValid = x.IsValid,
                MdpId = x.MdpId,
                Name = x.Name
            }).ToList();

            return list;
        }

        /// <summary>
        /// Returns one JSON object per valid parameter row. Unlike GetSystemParametersAsync, the
        /// distributor and company filters here do not also admit rows with id 0.
        /// </summary>
        public async Task<List<JObject>> GetSystemParametersJsonAsync(SysParamQueryCondition condition,
            CancellationToken cancellationToken = default)
        {
            var list = (await _sysParamService.GetEntitiesAsync(q => q
                .Where(o => o.IsValid)
                .WhereIf((condition.DistributorIds?.Count ?? 0) > 0,
                    o => condition.DistributorIds.Contains(o.DistributorId))
                .WhereIf(condition.CompanyId > 0, o => o.CompanyId == condition.CompanyId)
                .WhereIf((condition.KeyNames?.Count ?? 0) > 0, o => condition.KeyNames.Contains(o.KeyName))))?.Select(
                x =>
                {
                    // Each object carries Type "0", CompanyId, DistributorId and one property
                    // named by the row's KeyName holding KeyValue, so a key name equal to one of
                    // those three names makes JObject.Add throw for the duplicate property.
                    var jObj = new JObject();
                    jObj.Add("Type", "0");
                    jObj.Add("CompanyId", x.CompanyId);
                    jObj.Add("DistributorId", x.DistributorId);
                    jObj.Add(x.KeyName, x.KeyValue);
                    return jObj;
                }).ToList();
            return list;
        }

        /// <summary>
        /// Returns valid parameter rows matching the key names, where the distributor and company
        /// filters also admit rows whose id is 0.
        /// </summary>
        public async Task<List<SysParamEntity>> GetSystemParametersAsync(SysParamQueryCondition condition,
            CancellationToken cancellationToken = default)
        {
            // Predicates are gathered in a list and applied later as chained Where calls, which
            // combine with AND.
            var queryConditions = new List<System.Linq.Expressions.Expression<Func<SysParamEntity, bool>>>();

            queryConditions.Add(t => t.IsValid);

            if (condition.KeyNames != null && condition.KeyNames.Count > 0)
            {
                queryConditions.Add(t => condition.KeyNames.Contains(t.KeyName));
            }

            if (condition.DistributorIds != null && condition.DistributorIds.Any())
            {
                // A row with DistributorId 0 passes whatever distributors are asked for; for
                // distributors [3, 8] rows with 3, 8 or 0 are returned.
                queryConditions.Add(t => condition.DistributorIds.Contains(t.DistributorId) || t.DistributorId == 0);
            }

            if (condition.CompanyId > 0)
            {
                // Likewise a row with CompanyId 0 passes any positive CompanyId filter.
                queryConditions.Add(t => t.CompanyId == condition.CompanyId || t.CompanyId == 0);
            }

            // Aggregate starts from the incoming query and wraps it in one Where per collected
            // predicate.
            var entities = await _sysParamService.GetEntitiesAsync(query =>
                queryConditions.Aggregate(query, (current, expression) => current.Where(expression)));

            return entities;
        }

        /// <summary>
        /// Pages customer industry types, narrowed first by industry or customer type through the
        /// relation table. Resolved ids are appended to condition.Ids in place.
        /// </summary>
        public async Task<List<BaseLookUpDto>> LookupCustomerIndustryTypeAsync(CustomerIndustryTypeQueryDto condition,
            int pageNum, int pageSize)
        {
            condition.Ids ??= new List<long>();
            // Ids from the relation rows are added to the type id filter; when neither the caller
            // nor a relation gives one, no type matches.
            if (condition.CustIndustryId > 0 || condition.CustTypeId > 0)
            {
                // Relation rows give CustIndustryTypeId values; either filter applies only when
                // its id is positive.
                var ids = (await _customerIndustryCustTypeRelService.GetEntitiesAsync(q => q
                    .Where(o => o.IsValid).WhereIf(condition.CustIndustryId > 0,
                        o => o.CustIndustryId == condition.CustIndustryId).WhereIf(
                        condition.CustTypeId > 0,
                        o => o.CustTypeId == condition.CustTypeId)))?.Select(e => e.CustIndustryTypeId) ??
                          Array.Empty<long>();

                condition.Ids.AddRange(ids);
                if (condition.Ids.Count == 0) return new List<BaseLookUpDto>();
            }

            var pageInfo = await (_customerIndustryTypeService.GetEntitySetAsync(q => q
                .WhereIf((condition.Ids?.Count ?? 0) > 0, o => condition.Ids.Contains(o.Id))
                .WhereIf(condition.MdpId > 0, o => o.MdpId == condition.MdpId)
                .WhereIf(!string.IsNullOrWhiteSpace(condition.Name), o => o.Name.Contains(condition.Name))
                .WhereIf(condition.IsValid.HasValue, c => c.IsValid == condition.IsValid), new PageQuery()
            {
                PageIndex = pageNum, PageSize = pageSize
            }));

            var list = pageInfo?.Entities?.Select(o => new BaseLookUpDto
            {
                Name = o.Name,
                IsValid = o.IsValid,
                Id = o.Id,
            }).ToList();

            return list;
        }

        /// <summary>
        /// Returns LOV values for the given type codes, or every LOV value when input is null or
        /// has no codes; Items is null when the service returns null.
        /// </summary>
        public async Task<LovTypeResultDto> QueryLovValuesAsync(LovValuesQueryCondition input)
        {
            // Validity is not filtered, so invalid values come back with IsValid false.
            var list = await _lovValueService.GetEntitiesAsync(q => q.WhereIf((input?.LovTypeCodes?.Count ?? 0) > 0,
                o => input.LovTypeCodes.Contains(o.LovTypeCode)));

            return new LovTypeResultDto
            {
                Items = list?.Select(o => new LovTypeDto
                {
                    LovTypeCode = o.LovTypeCode,
                    Code = o.Code,
                    IsValid = o.IsValid,
                    Name = o.Name,
                }).ToList()
            };
        }

        /// <summary>
        /// Lists bill type sub rows whose IsValid equals the requested value, optionally limited to
        /// the given bill type ids, sorted by name.
        /// </summary>
        public async Task<List<BillTypeDto>> QueryBillTypesAsync(BillTypeCondition typeQuery,
            CancellationToken cancellationToken = default)
        {
            // In the projection rows with BillTypeId 11 get a fixed label as Name, and sorting
            // runs after that replacement, so the label decides their place in the order.
            var list = (await _billTypeSubService.GetEntitiesAsync(query =>
            {
                query = query.Where(r => r.IsValid == typeQuery.IsValid);
                query = query.WhereIf(typeQuery.BillTypeIds is { Length: > 0 },
                    r => typeQuery.BillTypeIds.Contains(r.BillTypeId));
                return query;
            })).Select(r => new BillTypeDto()
            {
                Code = r.Code,
                Id = r.Id,
                IsValid = r.IsValid,
                Name = r.BillTypeId == 11L ? "库存盘点" : r.Name
            }).OrderBy(r=>r.Name).ToList();
            return list;
        }

        /// <summary>
        /// Lists regions at the requested level under ParentId. For levels 1 to 3 the list is
        /// limited to regions lying on the paths of the branch's business scope; other levels
        /// return every child region. Throws when the branch does not exist.
        /// </summary>
        public async Task<List<RegionLevelDto>> LookupBranchRegionsAsync(BranchRegionQueryDto condition)
        {
            var branch = await _branchService.GetEntityAsync(condition.BranchId);
            if (branch == null)
            {
                throw new CaltaRo1Exception($"户头{condition.BranchId}不存在");
            }

            if (condition.Level >= 1 && condition.Level <= 3) //获取说需省或者市或者区
            {
                // Assigned inside the transaction lambda and read after the await; it stays empty
                // when the scope has no countries.
                var regions = new List<RegionEntity>();

                await _context.RunInTransactionAsync(conn =>
                {
                    // Distinct country ids come from the scope rows of the branch's SrcMdpId.
                    var ids = conn.GetScalars<MdpCustBizScopeEntity, long>(" CustMdpId = ?",
                        new List<object>() {branch.SrcMdpId}, "DISTINCT(CountryId)")
                        .ToList();
                    // No scope countries means no region passes, and the method returns the empty
                    // list.
                    if (ids.Count == 0)
                    {
                        return;
                    }

                    //获取设置主数据的国家
                    var fullPaths =
                        conn.GetEntitiesByIds<RegionEntity>(ids, null)
                            .Select(t => Cat(t.FullPath, condition.Level)).Distinct().ToList();
                    // Before this, each country region's FullPath is cut to Level segments and
                    // deduplicated; for example "1/20/300" at level 2 gives "1/20".
                    regions =
                        conn.GetEntities<RegionEntity>(query => query.Where(t =>
                            t.ParentId == condition.ParentId && t.Level == condition.Level));
                    // The index advances only when a region is kept, because RemoveAt shifts the
                    // next element into slot i.
                    for (int i = 0; i < regions.Count;)
                    {
                        var region = regions[i];
                        // A region is kept when its FullPath equals a prefix or lies under it;
                        // with prefix "1/20", "1/20" and "1/20/300" are kept, while "1/200" is
                        // dropped because the test uses "1/20/".
                        if (fullPaths.All(t =>
                                !(region.FullPath.Equals(t) || region.FullPath.StartsWith(t + "/"))))
                        {
                            regions.RemoveAt(i);
                        }
                        else
                        {
                            i = i + 1;
                        }
                    }
                });

                //将结果转换一下
                return regions.Select(Convert).ToList();
            }

            // Levels outside 1 to 3 skip the scope filter.
            return (await _regionService.GetEntitiesAsync(query => query.Where(t =>
                t.ParentId == condition.ParentId && t.Level == condition.Level))).Select(Convert).ToList();
        }

        /// <summary>
        /// Returns every matching customer defined type; pageNum and pageSize are not used, and an
        /// empty list is returned when the service returns null.
        /// </summary>
        public async Task<List<BaseLookUpDto>> LookupCustomerDefinedTypeAsync(CustomerDefinedTypeQueryDto condition,
            int pageNum = 1, int pageSize = 30)
        {
            var pageInfo = await _customerDefinedTypeService.GetEntitiesAsync(query =>
            {
                query = query.WhereIf(!condition.Name.IsNull(), r => condition.Name.Contains(r.Name));
                query = query.WhereIf(!condition.Code.IsNull(), r => condition.Code.Contains(r.Code));
                query = query.WhereIf(!condition.NameOrCode.IsNull(),
                    r => condition.NameOrCode.Contains(r.Name) || condition.NameOrCode.Contains(r.Code));
                query = query.WhereIf(condition.DistributorIds?.Count > 0,
                    r => condition.DistributorIds.Contains(r.DistributorId));
                query = query.WhereIf(condition.Ids?.Count > 0, r => condition.Ids.Contains(r.Id));
                query = query.WhereIf(condition.IsValid != null, r => r.IsValid == condition.IsValid.Value);
                return query;
            });

            return pageInfo == null
                ? new List<BaseLookUpDto>()
                : (pageInfo)?.Select(r => new BaseLookUpDto
                {
                    Code = r.Code,
                    IsValid = r.IsValid,
                    Id = r.Id,
                    Name = r.Name
                }).ToList();
        }

        /// <summary>
        /// Maps a region entity to its DTO; null maps to null.
        /// </summary>
        private static RegionLevelDto Convert(RegionEntity entity)
        {
            if (entity == null)
            {
                return null;
            }

            return new RegionLevelDto
            {
                Id = entity.Id,
                Name = entity.Name,
                FullPath = entity.FullPath,
                FullName = entity.FullName,
                Level = entity.Level
            };
        }

        /// <summary>
        /// Returns valid customer industries matching the given fields, or null when the service
        /// returns null; pageNum and pageSize are not used.
        /// </summary>
        public async Task<List<BaseLookUpDto>> LookupCustomerIndustryAsync(CustomerIndustryQueryDto condition,
            int pageNum = 1, int pageSize = 30)
        {
            var pageInfo = await _customerIndustryService.GetEntitiesAsync(query =>
            {
                query = query.Where(r => r.IsValid);
                query = query.WhereIf(!condition.Name.IsNull(), r => condition.Name.Contains(r.Name));
                query = query.WhereIf(!condition.Code.IsNull(), r => condition.Code.Contains(r.Code));
                // A positive MdpId filters by exact match; zero or negative skips the filter.
                query = query.WhereIf(!(condition.MdpId <= 0), r => r.MdpId == condition.MdpId);
                query = query.WhereIf(!condition.NameOrCode.IsNull(),
                    r => condition.NameOrCode.Contains(r.Name) || condition.NameOrCode.Contains(r.Code));
                return query;
            });

            return pageInfo?.Select(r => new BaseLookUpDto()
            {
                Code = r.Code,
                Id = r.Id,
                IsValid = r.IsValid,
                Name = r.Name
            }).ToList();
        }

        /// <summary>
        /// Finds the bill type by exact code and returns its sub rows; an unknown code gives an
        /// empty list, and sub rows are not filtered by validity.
        /// </summary>
        public async Task<List<BillTypeSubDto>> GetBillTypeSubsAsync(string code)
        {
            var billType = await _billTypeService.GetEntityAsync(query => query.Where(t => t.Code == code));
            if (billType == null)
            {
                return new List<BillTypeSubDto>();
            }

            var list = (await _billTypeSubService.GetEntitiesAsync(query => query.Where(t => t.BillTypeId == billType.Id)))?.Select(t => new BillTypeSubDto()
            {
                Id = t.Id,
                Code = t.Code,
                Name = t.Name,
                BillTypeID = t.BillTypeId
            }).ToList();
            return list;
        }

        /// <summary>
        /// Pages special channel distributors, newest id first. Name matches exactly and NameLike
        /// by substring, and both can apply at once.
        /// </summary>
        public async Task<List<BaseLookUpDto>> LookupSpecialChannelDistributorAsync(
            SpecialChannelDistributorQueryDto condition, int pageNum = 1, int pageSize = 30)
        {
            var list = (await _specialChannelDistributorService.GetEntitySetAsync(query =>
            {
                query = query.WhereIf(condition.Ids?.Count > 0, r => condition.Ids.Contains(r.Id));
                query = query.WhereIf((bool?) condition.IsValid != null, r => r.IsValid == condition.IsValid);
                query = query.WhereIf((bool?) condition.IsWholeCountry != null,
                    r => r.IsWholeCountry == condition.IsWholeCountry);
                query = query.WhereIf(!condition.Name.IsNull(), r => r.Name == condition.Name);
                query = query.WhereIf(!condition.NameLike.IsNull(), r => r.Name.Contains(condition.NameLike));
                // StartTime is exclusive and EndTime inclusive, so back-to-back ranges that share
                // a boundary do not return a row twice.
                query = query.WhereIf(condition.StartTime != null, r => r.CreateTime > condition.StartTime.Value);
                query = query.WhereIf(condition.EndTime != null, r => r.CreateTime <= condition.EndTime.Value);
                // Ordering is applied before paging, so each page is a stable slice in descending
                // id order.
                return query.OrderByDescending(r => r.Id);
            }, new PageQuery()
            {
                PageIndex = pageNum,
                PageSize = pageSize
            }))?.Entities?.Select(r => new BaseLookUpDto()
            {
                Code = r.Code,
                Id = r.Id,
                IsValid = r.IsValid,
                Name = r.Name
            }).ToList();
            return list;
        }

        /// <summary>
        /// Same paging, ordering and time bounds as LookupSpecialChannelDistributorAsync, for proxy
        /// delivery customers.
        /// </summary>
        public async Task<List<BaseLookUpDto>> LookupProxyDeliveryCustomerAsync(
            ProxyDeliveryCustomerQueryDto condition, int pageNum = 1, int pageSize = 30)
        {
            var list = (await _proxyDeliveryCustomerService.GetEntitySetAsync(query =>
            {
                query = query.WhereIf(condition.Ids?.Count > 0, r => condition.Ids.Contains(r.Id));
                query = query.WhereIf(condition.IsValid != null, r => r.IsValid == condition.IsValid);
                query = query.WhereIf(!condition.Name.IsNull(), r => r.Name == condition.Name);
                query = query.WhereIf(!condition.NameLike.IsNull(), r => r.Name.Contains(condition.NameLike));
                query = query.WhereIf(condition.StartTime != null, r => r.CreateTime > condition.StartTime.Value);
                query = query.WhereIf(condition.EndTime != null, r => r.CreateTime <= condition.EndTime.Value);
                return query.OrderByDescending(r => r.Id);
            }, new PageQuery()
            {
                PageIndex = pageNum,
                PageSize = pageSize
            }))?.Entities?.Select(r => new BaseLookUpDto()
            {
                Code = r.Code,
                Id = r.Id,
                IsValid = r.IsValid,
                Name = r.Name
            }).ToList();
            return list;
        }

        /// <summary>
        /// Skips (pageNum - 1) * pageSize rows, so page 3 of 30 skips 60 and takes up to 30.
        /// </summary>
        public async Task<List<DistributorDto>> GetDistributorsAsync(DistributorQueryDto condition, int pageNum = 1,
            int pageSize = 30)
        {
            // Reads one page of the distributor table filtered by text and company.
            return (await _context.Table<DistributorEntity>()
                .WhereIf(!string.IsNullOrWhiteSpace(condition.NameOrCode),
                    t => t.Name.Contains(condition.NameOrCode) || t.Code.Contains(condition.NameOrCode))
                .WhereIf(condition.CompanyIds?.Count > 0,
                    t => condition.CompanyIds.Contains(t.CompanyId)).Skip((pageNum - 1) * pageSize).Take(pageSize).ToListAsync())
                .Select(entity => new DistributorDto
                {
                    Id = entity.Id,
                    Name = entity.Name,
                    Code = entity.Code,
                    CompanyId = entity.CompanyId,
                    DistributorContractId = entity.DistributorContractId,
                    IsValid = entity.IsValid,
                    IsTob = entity.IsTob,
                    IsOms = entity.IsOms
                }).ToList();
        }

        /// <summary>
        /// Reads one distributor by id with a raw SQL select whose column aliases match the DTO
        /// properties; returns null when no row has that id.
        /// </summary>
        public async Task<DistributorDto> QueryDistributorAsync(long distributorId, CancellationToken cancellationToken = default)
        {
            var select =
                $"select " +
                $"Id as Id," +
                $"Name as Name," +
                $"Code as Code," +
                $"CompanyId as CompanyId," +
                $"DistributorContractId as DistributorContractId," +
                $"IsTob as IsTob," +
                $"IsValid as IsValid," +
                $"IsBatch as IsBatch," +
                $"IsOms as IsOms" +
                $" from distributor where Id is ?";

            DistributorDto result = null;

            // The query runs on the transaction's connection and its first row is handed out
            // through result.
            await _context.RunInTransactionAsync(_ =>
            {
                result = _.Query<DistributorDto>(select, distributorId).FirstOrDefault();
            });

            return result;
        }

        /// <summary>
        /// Lists valid business lines linked to the given MdpId through branch relation rows, with
        /// both reads on one connection inside one transaction.
        /// </summary>
        public async Task<List<CustomerBusinessLineDto>> QueryBusinessLineByMdpIdAsync(long mdpId, CancellationToken cancellationToken = default)
        {
            List<CustomerBusinessLineDto> result = null;
            await _context.RunInTransactionAsync(conn =>
            {
                var businssLineIds = conn.Table<BranchBusinessLineRelEntity>().Where(rel => rel.CustMdpId == mdpId)
                    .Select(rel => rel.BussLineId).ToArray();
                // No relation rows gives an empty list without querying business lines.
                if (businssLineIds.Length == 0)
                {
                    result = new List<CustomerBusinessLineDto>();
                    return;
                }

                result = conn.Table<BusinessLineEntity>()
                    .Where(b => b.IsValid)
                    .Where(b => businssLineIds.Contains(b.Id))
                    .Select(b => new CustomerBusinessLineDto()
                    {
                        Name = b.Name,
                        Code = b.Code,
                        Id = b.Id,
                        MdpId = b.MdpId
                    }).ToList();
            });

            return result;
        }

        /// <summary>
        /// Loads channel type rows for one MdpId and business line through the connection helper
        /// and maps them to lookup DTOs.
        /// </summary>
        public async Task<List<CustomerChannelTypeLookupDto>> QueryChannelByBusinessLineAsync(long mdpId,
            long businessLineId, CancellationToken cancellationToken = default)
        {
            List<CustomerChannelTypeLookupDto> result = null;
            await _context.RunInTransactionAsync(conn =>
            {
                var list =conn.GetCustomerChannelTypeBranchRelModel(_appScaffold,mdpId, new List<long> {businessLineId});

                // The customer channel type fields become the DTO's Code, Id and Name; the
                // business line fields keep their names.
                result = list.Select(c => new CustomerChannelTypeLookupDto()
                {
                   
                    BussLineCode = c.BussLineCode,
                    BussLineId = c.BussLineId,
                    BussLineName = c.BussLineName,
                    Code = c.CustomerChannelTypeCode,
                    Id = c.CustomerChannelTypeId,
                    Name = c.CustomerChannelTypeName
                }).ToList();
            });
            return result;
        }

        /// <summary>
        /// Keeps the first count segments of a slash-separated path; "1/20/300" with count 2 gives
        /// "1/20", a count above the segment count returns the whole path, and count 0 gives an
        /// empty string.
        /// </summary>
        internal static string Cat(string path, int count)
        {
            // A null path throws here, since Split is called on it.
            string[] paths = path.Split('/');
            return string.Join("/", paths.Take(count));
        }
    }
}
