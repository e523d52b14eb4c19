/*
 * Serves lookup data for the mobile store. Most methods open an async SQLite connection and build
 * a filter function, then apply it to two fresh table queries, one counted and one listed, with no
 * skip or take. Some methods throw when nothing matches; the others return whatever the query
 * yields. BillTypes fetches bill types over HTTP and keeps those whose Props flags fit the
 * requested type. BranchRegions uses a disposed synchronous connection and keeps only regions
 * whose path lies under a region from the branch's business scope, with GetGenericPath trimming
 * those scope paths to the requested level.
 */
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using LanvoBex.Mobile.Data.Request.Kv;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Stores.AppService
{
    /// <summary>
    /// 基础数据服务
    /// </summary>
    public partial class BaseDataAppService
    {
        /// <summary>
        /// 客户行业类型接口
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public async Task<PagedResultDto<CustomerIndustryTypeEntity>> CustomerIndustryTypes(CustomerIndustryTypeQueryDto condition)
        {
            PagedResultDto<CustomerIndustryTypeEntity> result;
            var conn = StoresDataBase.Current.DataBase().GetAsyncConnection();
            // The filter is a function, not a query, so it can be applied to two separate Table
            // queries for the count and the rows. Each WhereIf pairs a guard with a filter: Ids
            // needs at least one entry, MdpId must be positive, Name must not be blank, and
            // IsValid must have a value. Name matches as a substring of the row's name.
            Func<SQLite.AsyncTableQuery<CustomerIndustryTypeEntity>, SQLite.AsyncTableQuery<CustomerIndustryTypeEntity>> expression = q => q.WhereIf(condition.Ids?.Count > 0, o => condition.Ids.Contains(o.Id)).WhereIf(condition.MdpId > 0, o => o.MdpId == condition.MdpId).WhereIf(!string.IsNullOrWhiteSpace(condition.Name), o => o.Name.Contains(condition.Name)).WhereIf(condition.IsValid.HasValue, c => c.IsValid == condition.IsValid);
            result = new PagedResultDto<CustomerIndustryTypeEntity>
            {
                TotalCount = await expression(conn.Table<CustomerIndustryTypeEntity>()).CountAsync(),
                Data = await expression(conn.Table<CustomerIndustryTypeEntity>()).ToListAsync()
            };
            // An empty match throws, so callers must catch an exception rather than check for an
            // empty list.
            if (result.TotalCount == 0)
            {
                throw new Exception("客户行业类型不存在！");
            }
            return result;
        }

        /// <summary>
        /// 职员查询接口
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public async Task<PagedResultDto<EmployeeEntity>> Employees(EmployeeQueryDto condition)
        {
            PagedResultDto<EmployeeEntity> result;
            var conn = StoresDataBase.Current.DataBase().GetAsyncConnection();
            // NameOrCode matches when the text occurs in either Code or Name. It is guarded
            // separately from the Name and Code filters, so more than one of these can be set at
            // the same time.
            Func<SQLite.AsyncTableQuery<EmployeeEntity>, SQLite.AsyncTableQuery<EmployeeEntity>> expression = q => q.WhereIf(!string.IsNullOrWhiteSpace(condition.Name), o => o.Name.Contains(condition.Name)).WhereIf(!string.IsNullOrWhiteSpace(condition.Code), o => o.Code.Contains(condition.Code)).WhereIf(!string.IsNullOrWhiteSpace(condition.NameOrCode), o => o.Code.Contains(condition.NameOrCode) || o.Name.Contains(condition.NameOrCode)).WhereIf(condition.OrgDistributorIds?.Count > 0, o => condition.OrgDistributorIds.Contains(o.OrgDistributorId)).WhereIf(condition.Ids?.Count > 0, o => condition.Ids.Contains(o.Id)).WhereIf(condition.IsValid.HasValue, c => c.IsValid == condition.IsValid);
            result = new PagedResultDto<EmployeeEntity>
            {
                TotalCount = await expression(conn.Table<EmployeeEntity>()).CountAsync(),
                Data = await expression(conn.Table<EmployeeEntity>()).ToListAsync()
            };
            // As with industry types, a query with no matching employees throws instead of
            // returning an empty result.
            if (result.TotalCount == 0)
            {
                throw new Exception("职员不存在！");
            }
            return result;
        }

        /// <summary>
        /// 获取行业类型接口
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public async Task<PagedResultDto<LovValueEntity>> LovValues(LovValuesQueryCondition input)
        {
            // Unlike the other lookups, TotalCount is never assigned here. Only Data is filled.
            PagedResultDto<LovValueEntity> result = new PagedResultDto<LovValueEntity>();
            var conn = StoresDataBase.Current.DataBase().GetAsyncConnection();
            // The null-conditional chain lets a null input or null LovTypeCodes make the guard
            // false instead of throwing. An empty match returns an empty list without an error.
            Func<SQLite.AsyncTableQuery<LovValueEntity>, SQLite.AsyncTableQuery<LovValueEntity>> expression = query => query.WhereIf(input?.LovTypeCodes?.Count > 0, o => input.LovTypeCodes.Contains(o.LovTypeCode));
            result.Data = await expression(conn.Table<LovValueEntity>()).ToListAsync();
            return result;
        }

        /// <summary>
        /// 开票类型接口转换(调前台接口开票类型和props不具备通用性)
        /// </summary>
        /// <param name="typeQuery"></param>
        /// <returns></returns>
        /// <exception cref="BusinessException"></exception>
        public async Task<List<BillTypeDto>> BillTypes(BillTypeCondition typeQuery)
        {
            // Both DistributorId and Type are checked before any network call, so a missing
            // parameter never reaches the server.
            if (typeQuery.DistributorId == null)
            {
                throw new BusinessException($"缺少客户经销商参数DistributorId");
            }
            if (typeQuery.Type == null)
            {
                throw new BusinessException($"缺少开票类型Type参数");
            }
            HttpClient httpClient = MobileApp.CreateHttpClient();
            // The category key is fixed, and only the distributor ID varies in the query string.
            string json = await httpClient.GetStringAsync($"value_sets_values/queryByKey?categoryKeys=BD01A&distributorId={typeQuery.DistributorId}");
            BaseResponseDto<List<BillTypeDto>> resp =
                JsonConvert.DeserializeObject<BaseResponseDto<List<BillTypeDto>>>(json);
            // The server's Msg becomes the BusinessException message when the response reports
            // failure.
            if (!resp.IsSuccessStatusCode)
            {
                throw new BusinessException($"{resp.Msg}");
            }
            var _dtoList = resp.Data;
            // Each bill type maps to one Props flag. An item whose Props is null drops out,
            // because a null flag compared with true is false.
            if (typeQuery.Type == BillTypeENum.OneWay)
            {
                return _dtoList.Where(x => x.Props?.OneWay == true).ToList();
            }
            if (typeQuery.Type == BillTypeENum.Return)
            {
                return _dtoList.Where(x => x.Props?.Return == true).ToList();
            }
            if (typeQuery.Type == BillTypeENum.TwoWay)
            {
                return _dtoList.Where(x => x.Props?.TwoWay == true).ToList();
            }

            if (typeQuery.Type == BillTypeENum.Writeoff)
            {
                return _dtoList.Where(x => x.Props?.Writeoff == true).ToList();
            }

            // invoicing = writeoff || twoWay || oneWay
            if (typeQuery.Type == BillTypeENum.Invoicing)
            {
                // Invoicing is the union of three flags. For example, an item with only TwoWay set
                // to true is returned, while one with only Gift set to true is not.
                return _dtoList.Where(x => x.Props?.Writeoff == true || x.Props?.TwoWay == true || x.Props?.OneWay == true).ToList();
            }

            if (typeQuery.Type == BillTypeENum.Gift)
            {
                return _dtoList.Where(x => x.Props?.Gift == true).ToList();
            }
            else
            {
                // Any Type value not listed above yields an empty list, not an exception.
                return new List<BillTypeDto>();
            }
        }

        /// <summary>
        /// 国家/地区/省/市/区
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public async Task<PagedResultDto<RegionEntity>> Regions(BranchRegionQueryDto condition)
        {
            PagedResultDto<RegionEntity> result;
            var conn = StoresDataBase.Current.DataBase().GetAsyncConnection();
            // Regions must match both ParentId and Level exactly. No filter here is optional.
            Func<SQLite.AsyncTableQuery<RegionEntity>, SQLite.AsyncTableQuery<RegionEntity>> expression = query => query.Where(t => t.ParentId == condition.ParentId && t.Level == condition.Level);
            result = new PagedResultDto<RegionEntity>
            {
                TotalCount = await expression(conn.Table<RegionEntity>()).CountAsync(),
                Data = await expression(conn.Table<RegionEntity>()).ToListAsync()
            };
            if (result.TotalCount == 0)
            {
                // As in the other throwing lookups, an empty level under the parent throws instead
                // of returning an empty page.
                throw new Exception("lov地域信息不存在！");
            }
            return result;
        }

        /// <summary>
        /// 客户对应的经销商的省/市(市需包括下级客户适销范围中的市)
        /// </summary>
        /// <param name="branch"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public async Task<PagedResultDto<RegionEntity>> BranchRegions(BranchEntity branch, BranchRegionQueryDto condition)
        {
            PagedResultDto<RegionEntity> result;
            result = new PagedResultDto<RegionEntity>();
            // This method uses the database object itself inside a using block, with synchronous
            // helpers instead of the async connection.
            using (var conn = StoresDataBase.Current.DataBase())
            {
                // Distinct CountryId values from the scope rows of the branch's SrcMdpId are then
                // looked up as RegionEntity ids.
                List<long> validRegionIds = conn.GetScalars<MdpCustBizScopeEntity, long>(" CustMdpId = ?",
                    new List<object> { branch.SrcMdpId },
                    "DISTINCT(CountryId)");
                if (validRegionIds.Count == 0)
                {
                    // With no scope rows, the method returns before TotalCount is assigned at the
                    // end.
                    return result;
                }
                List<RegionEntity> validRegions = conn.GetEntitiesByIds<RegionEntity>(validRegionIds);
                // Each scope region's FullPath is cut to the requested level and deduplicated. For
                // example, "A/1234/5678" at level 1 becomes "A/1234", and two scope regions under
                // the same branch of the tree collapse into one entry.
                List<string> validFullPaths = validRegions.Select(t => GetGenericPath(t.FullPath, condition.Level)).Distinct().ToList();//去重
                result.Data = conn.GetEntities<RegionEntity>(query => query.Where(t => t.ParentId == condition.ParentId && t.Level == condition.Level));
                // The index advances only when a region is kept, because RemoveAt shifts the next
                // item into position i.
                for (int i = 0; i < result.Data.Count;)
                {
                    RegionEntity region = result.Data[i];
                    // A region is removed when no valid path equals its FullPath or is a parent of
                    // it. The appended "/" stops partial matches. With valid path "A/1234", region
                    // "A/1234" is kept, "A/1234/9" is kept, and "A/12345" is removed.
                    if (validFullPaths.All(t => !region.FullPath.Equals(t) && !region.FullPath.StartsWith(t + "/")))
                    {
                        result.Data.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }
            }

            // The count is taken after filtering, so it equals the number of regions actually
            // returned.
            result.TotalCount = result.Data.Count;
            return result;
        }

        /// <summary>
        /// Builds a prefix from the first path segment plus each of the next level segments.
        /// For example, "A/1234/5678" at level 1 gives "A/1234", and at level 2 gives
        /// "A/1234/5678". The path needs at least level + 1 segments, or the index throws.
        /// </summary>
        private static string GetGenericPath(string s, int level)
        {
            string[] segments = s.Split("/");
            string prefix = segments[0];
            // The loop runs from 1 to level inclusive. At level 0 it returns only the first
            // segment.
            for (int i = 1; i <= level; i++)
            {
                prefix += "/" + segments[i];
            }

            return prefix;
        }


        /// <summary>
        /// 客户类型接口
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public async Task<PagedResultDto<CustomerDefinedTypeEntity>> CustomerDefinedTypes(CustomerDefinedTypeQueryDto condition)
        {
            var conn = StoresDataBase.Current.DataBase().GetAsyncConnection();
            // These Contains checks run the other way from Employees: the row's Name or Code must
            // occur inside the condition's text. A condition of "ABC" therefore matches a row
            // whose Code is "AB".
            Func<SQLite.AsyncTableQuery<CustomerDefinedTypeEntity>, SQLite.AsyncTableQuery<CustomerDefinedTypeEntity>> expression = query =>
              query.WhereIf(!condition.Name.IsNull(), r => condition.Name.Contains(r.Name))
                .WhereIf(!condition.Code.IsNull(), r => condition.Code.Contains(r.Code))
                .WhereIf(!condition.NameOrCode.IsNull(), r => condition.NameOrCode.Contains(r.Name) || condition.NameOrCode.Contains(r.Code))
                .WhereIf(condition.DistributorIds?.Count > 0, r => condition.DistributorIds.Contains(r.DistributorId))
                .WhereIf(condition.Ids?.Count > 0, r => condition.Ids.Contains(r.Id))
                .WhereIf(condition.IsValid.HasValue, r => r.IsValid == condition.IsValid.Value);
            PagedResultDto<CustomerDefinedTypeEntity> result = new PagedResultDto<CustomerDefinedTypeEntity>()
            {
                TotalCount = await expression(conn.Table<CustomerDefinedTypeEntity>()).CountAsync(),
                Data = await expression(conn.Table<CustomerDefinedTypeEntity>()).ToListAsync()
            };

            // An empty result is returned as-is, with TotalCount 0 from the count query and no
            // exception.
            return result;
        }

        /// <summary>
        /// 特价券经销商范围查询
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public async Task<PagedResultDto<BranchEntity>> SpecialChannelDistributors(SpecialChannelDistributorQueryDto condition)
        {
            // SpecialChannelId is compared with each branch's SpecialChannel through Equals. Code
            // and name match as substrings when they are not blank.
            Func<SQLite.AsyncTableQuery<BranchEntity>, SQLite.AsyncTableQuery<BranchEntity>> expBranchAsync = query => query.WhereIf(condition.SpecialChannelId != null, b => condition.SpecialChannelId.Equals(b.SpecialChannel)).WhereIf(!string.IsNullOrWhiteSpace(condition.DistributorCode), b => b.Code.Contains(condition.DistributorCode)).WhereIf(!string.IsNullOrWhiteSpace(condition.DistributorName), b => b.Name.Contains(condition.DistributorName));


            // The connection is fetched after the filter is defined. The filter only runs when it
            // is applied to the tables below.
            var connBranchAsync = StoresDataBase.Current.DataBase().GetAsyncConnection();

            // Both queries apply the same filter. No empty check follows, so a match with no
            // branches returns a zero count and an empty list.
            return new PagedResultDto<BranchEntity>
            {
                TotalCount = await expBranchAsync(connBranchAsync.Table<BranchEntity>()).CountAsync(),
                Data = await expBranchAsync(connBranchAsync.Table<BranchEntity>()).ToListAsync()
            };
        }
    }
}
