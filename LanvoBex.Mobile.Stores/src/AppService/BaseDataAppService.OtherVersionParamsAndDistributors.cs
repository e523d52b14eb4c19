/*
 * Reads base-data tables from the local store through the shared _context and returns them as
 * entities or DTOs. Each query starts from a table, adds WhereIf filters that narrow the rows only
 * when the matching condition field is set, and reads the results with ToListAsync. The
 * distributor, special-channel and proxy-delivery queries also page with a 1-based page number and
 * copy selected columns into DTOs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Request;
using LanvoBex.Mobile.Stores.Extensions;
using System.Threading;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class BaseDataAppService
    {
        /// <summary>
        /// Returns every parameter row when NameOrCode is null, empty or whitespace. Otherwise it
        /// returns the rows whose Name or Code contains that text. No paging is applied. The
        /// condition itself must not be null, since its property is read to build the filter.
        /// </summary>
        public async virtual Task<List<SysParamEntity>> GetSysParams(SysParamQueryCondition condition, CancellationToken cancellationToken = default)
        {
            return await _context.Table<SysParamEntity>()
                .WhereIf(!string.IsNullOrWhiteSpace(condition.NameOrCode), a => a.Name.Contains(condition.NameOrCode) || a.Code.Contains(condition.NameOrCode)).ToListAsync();
        }

        /// <summary>
        /// 分页查询特别渠道经销商
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public async virtual Task<List<SpecialChannelDistributorDto>> GetSpecialChannelDistributors(SpecialChannelDistributorQueryDto condition, int pageNum = 1, int pageSize = 10)
        {
            var query = _context.Table<SpecialChannelDistributorEntity>();
            // Each WhereIf adds its predicate only when its test is true, so unset fields leave
            // the query unchanged. A null Ids list makes the test null > 0, which is false, so the
            // Id filter is skipped just as for an empty list. Name matches exactly and NameLike by
            // substring, and both apply if both are given. The time window excludes StartTime and
            // includes EndTime.
            query = query.WhereIf(condition.Ids?.Count > 0, r => condition.Ids.Contains(r.Id))
                         .WhereIf(condition.IsValid.HasValue, r => r.IsValid == condition.IsValid)
                         .WhereIf(condition.IsWholeCountry.HasValue, r => r.IsWholeCountry == condition.IsWholeCountry)
                         .WhereIf(!condition.Name.IsNull(), r => r.Name == condition.Name)
                         .WhereIf(!condition.NameLike.IsNull(), r => r.Name.Contains(condition.NameLike))
                         .WhereIf(condition.StartTime.HasValue, r => r.CreateTime > condition.StartTime.Value)
                         .WhereIf(condition.EndTime.HasValue, r => r.CreateTime <= condition.EndTime.Value);
            // Sorting by Id, highest first, before Skip/Take keeps page boundaries fixed between
            // calls.
            var query1 = query.OrderByDescending(r => r.Id);

            // Page numbers start at 1. With pageNum 3 and pageSize 10, the first 20 sorted rows
            // are skipped and rows 21 to 30 are returned. A page past the end yields an empty
            // list.
            var items = await query1.Skip((pageNum - 1) * pageSize).Take(pageSize).ToListAsync();
            // Only Id, Name, IsValid and IsWholeCountry are copied into the DTO, so other entity
            // columns, such as CreateTime, are not returned.
            return items.Select(entity => new SpecialChannelDistributorDto
            {
                Id = entity.Id,
                Name = entity.Name,
                IsValid = entity.IsValid,
                IsWholeCountry = entity.IsWholeCountry
            }).ToList();
        }

        /// <summary>
        /// 查询代收客户
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public async virtual Task<List<ProxyDeliveryCustomerDto>> GetProxyDeliveryCustomers(ProxyDeliveryCustomerQueryDto condition, int pageNum = 1, int pageSize = 10)
        {
            var query = _context.Table<ProxyDeliveryCustomerEntity>();
            // Uses the same optional filters as the special-channel query, without IsWholeCountry:
            // no Ids filter for a null or empty list, exact Name plus substring NameLike, and a
            // CreateTime window that excludes the start and includes the end.
            query = query.WhereIf(condition.Ids?.Count > 0, r => condition.Ids.Contains(r.Id))
                         .WhereIf(condition.IsValid.HasValue, r => r.IsValid == condition.IsValid)
                         .WhereIf(!condition.Name.IsNull(), r => r.Name == condition.Name)
                         .WhereIf(!condition.NameLike.IsNull(), r => r.Name.Contains(condition.NameLike))
                         .WhereIf(condition.StartTime.HasValue, r => r.CreateTime > condition.StartTime.Value)
                         .WhereIf(condition.EndTime.HasValue, r => r.CreateTime <= condition.EndTime.Value);
            var query1 = query.OrderByDescending(r => r.Id);

            // Same 1-based paging as above over rows sorted by descending Id, for example pageNum
            // 2 with pageSize 10 returns rows 11 to 20.
            var items = await query1.Skip((pageNum - 1) * pageSize).Take(pageSize).ToListAsync();
            return items.Select(entity => new ProxyDeliveryCustomerDto
            {
                Id = entity.Id,
                Name = entity.Name,
                IsValid = entity.IsValid
            }).ToList();
        }

        /// <summary>
        /// 查询经销商
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public async virtual Task<List<DistributorDto>> GetDistributors(DistributorQueryDto condition, int pageNum = 1, int pageSize = 10)
        {
            // A blank NameOrCode applies no text filter, and a null or empty CompanyIds list
            // applies no company filter. No OrderBy precedes Skip, so pages follow the table's own
            // row order.
            var items = await _context.Table<DistributorEntity>()
                                      .WhereIf(!string.IsNullOrWhiteSpace(condition.NameOrCode), t => t.Name.Contains(condition.NameOrCode) || t.Code.Contains(condition.NameOrCode))
                                      .WhereIf(condition.CompanyIds?.Count > 0, t => condition.CompanyIds.Contains(t.CompanyId))
                                      .Skip((pageNum - 1) * pageSize).Take(pageSize)
                                      .ToListAsync();
            return items.Select(entity => new DistributorDto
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
        /// 查询经销商客户数据关联信息
        /// </summary>
        /// <param name="mdpId"></param>
        /// <returns></returns>
        public async Task<List<CustomerBusinessLineDto>> GetDishieCustomer(long mdpId)
        {
            List<CustomerBusinessLineDto> result = new List<CustomerBusinessLineDto>();
            return result;
        }

    }
}
