/*
 * Reads region, receiving-code, delivery-type and value-list records through the class's service
 * fields and turns them into DTOs for callers. Each method passes a lambda that narrows the
 * service's query, awaits the matching entities, and then maps them. Region lookups share the
 * Convert method for that mapping, and the others copy fields inline. The methods keep no state
 * between calls and can be called in any order.
 */
using LanvoBex.Mobile.Data.Models.Kv;
using LanvoBex.Mobile.Data.Models.Receive;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Data.Request.Customer.Cp;
using LanvoBex.Mobile.Data.Request.Kv;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SQLite;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Delivery;
using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class BaseDataAppService
    {

        /// <summary>
        /// 查询模糊地区
        /// </summary>
        public async Task<List<RegionLevelDto>> LookupRegionsAsync(RegionQueryDto condition, int pageSize = 100, int pageNum = 1)
        {
            // Both ParentId and Level must match exactly, so this returns the direct children of
            // one parent at one level, each mapped by Convert.
            var regions = await _regionService.GetEntitiesAsync(query =>
            {
                return query.Where(t => t.ParentId == condition.ParentId && t.Level == condition.Level);
            });

            return regions.Select(Convert).ToList();
        }

        /// <summary>
        /// 根据地区名字得到地区实体
        /// </summary>
        /// <param name="provinceName">省</param>
        /// <param name="cityName">市</param>
        /// <param name="countyName">区</param>
        public async Task<RegionLevelDto> QueryByRegionByNameAsync(string provinceName, string cityName = null, string countyName = null)
        {
            var region = await _regionService.GetEntityAsync(query =>
            {
                // Builds a slash-joined path and skips any part that IsNull rejects: ("P", "C",
                // "D") gives "P/C/D", ("P") gives "P", and ("P", null, "D") gives "P/D".
                var fullName = provinceName + (cityName.IsNull() ? "" : "/" + cityName) + (countyName.IsNull() ? "" : "/" + countyName);
                // Only an exact FullName match counts, so a partial name or a different separator
                // finds nothing.
                query = query.Where(r => r.FullName == fullName);
                return query;
            });
            return Convert(region);
        }

        /// <summary>
        /// 查询卖家户头下收码二维码
        /// </summary>
        public async Task<ReceivedQRCodeDto> QueryReceivedQRCodeAsync(long branchId)
        {
            // Starts from an empty DTO, so callers get a blank object rather than null when the
            // branch has no valid code.
            var result = new ReceivedQRCodeDto();
            var codes = await _distributorReceivingCodeService.GetEntitiesAsync(query => query.Where(x => x.BranchId == branchId));
            // Only a record that belongs to this branch and has IsValid set to true is used for
            // the result.
            var receivingCode = await _distributorReceivingCodeService.GetEntityAsync(query => query.Where(x => x.BranchId == branchId && x.IsValid == true));

            // Copies the valid record field by field, and Branch maps to BranchName.
            if (receivingCode != null)
                result = new ReceivedQRCodeDto
                {
                    BranchId = receivingCode.BranchId,
                    BranchName = receivingCode.Branch,
                    Code = receivingCode.Code,
                    CollectionCodePath = receivingCode.CollectionCodePath,
                    CreateTime = receivingCode.CreateTime,
                    FullCollectionCodePath = receivingCode.FullCollectionCodePath,
                    Id = receivingCode.Id,
                    IsValid = receivingCode.IsValid,
                    Name = receivingCode.Name,
                    Remark = receivingCode.Remark
                };

            return result;
        }

        /// <summary>
        /// 配送方式
        /// </summary>
        public async Task<List<DeliveryTypeDto>> GetDeliveryTypesAsync()
        {
            var deliveryTypeList = await _deliveryTypeService.GetEntitiesAsync(r =>
            {
                // Records with IsValid set to false are left out, so callers only see delivery
                // types that can be offered.
                return r.Where(e => e.IsValid);
            });

            return deliveryTypeList
                .Select(r => new DeliveryTypeDto
                {
                    Code = r.Code,
                    IsValid = r.IsValid,
                    Id = r.Id,
                    Name = r.Name
                }).ToList();
        }

        /// <summary>
        /// 查询销售类型
        /// </summary>
        /// <param name="typeQuery">过滤参数</param>
        public async Task<SaleTypeRetDto> QuerySaleTypesAsync(SaleTypeCondition typeQuery)
        {
            var lovValueList = await _lovValueService.GetEntitiesAsync(query =>
            {
                // IsValid is compared to the condition's value rather than fixed to true, so
                // callers can ask for invalid entries as well, and both fields must match.
                return query.Where(r => r.LovTypeCode == typeQuery.LovTypeCode && r.IsValid == typeQuery.IsValid);
            });

            return new SaleTypeRetDto
            {
                Items = lovValueList
                .Select(r => new SaleTypeDto
                {
                    Code = r.Code,
                    IsValid = r.IsValid,
                    Id = r.Id,
                    Name = r.Name
                }).ToList()
            };
        }

        /// <summary>
        /// 查询省市区
        /// </summary>
        public async Task<List<RegionLevelDto>> GetCitiesAsync()
        {
            var regionEntities = await _regionService.GetEntitiesAsync(query =>
            {
                // Takes every region at Level 2 from all parents, with no ParentId filter.
                query = query.Where(r => r.Level == 2);
                return query;
            });
            return regionEntities.Select(Convert).ToList();
        }
    }
}
