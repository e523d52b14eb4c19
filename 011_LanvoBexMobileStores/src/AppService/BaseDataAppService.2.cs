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
        /// 公共数据接口：查询LovValues
        /// </summary>
        public async Task<LovTypeResultDto> QueryLovValuesAsync(LovValuesQueryCondition input)
        {
            var list = await _lovValueService.GetEntitiesAsync(query =>
            {
                // Every value of the type is returned whether valid or not. IsValid is copied so
                // the caller can filter.
                return query.Where(x => x.LovTypeCode == input.LovTypeCode);
            });

            LovTypeResultDto output = new LovTypeResultDto();
            // If the service returns null, Items stays null rather than an empty list.
            output.Items = list?.Select(o => new LovTypeDto
            {
                LovTypeCode = o.LovTypeCode,
                Code = o.Code,
                IsValid = o.IsValid,
                Name = o.Name
            }).ToList();

            return output;
        }

        /// <summary>
        /// 单据类型
        /// </summary>
        /// <param name="typeQuery">类型查询条件（采购订单，客户订单，外来订单,内部订单）</param>
        public async Task<List<BillTypeDto>> QueryBillTypesAsync(BillTypeCondition typeQuery, CancellationToken cancellationToken = default)
        {
            var billTypesList = await _billTypeSubService.GetEntitiesAsync(query =>
            {
                return query.Where(r => r.MdpCode == typeQuery.MdpCode && r.BusinessCode == typeQuery.BusinessCode);
            });
            // The name override for BillTypeId 11 runs before OrderBy, so that row sorts under the
            // fixed name, not its stored one.
            return billTypesList
                .Select(r => new BillTypeDto
                {
                    Code = r.Code,
                    Id = r.Id,
                    IsValid = r.IsValid,
                    Name = r.BillTypeId == 11L ? "库存盘点" : r.Name
                }).OrderBy(r => r.Name).ToList();
        }

        /// <summary>
        /// 查询户头所属大区\省公司\办事处
        /// </summary>
        /// <exception cref="CaltaRo1Exception"></exception>
        public async Task<List<RegionLevelDto>> LookupBranchRegionsAsync(BranchRegionQueryDto condition)
        {
            //查询户头信息
            var branch = await _branchService.GetEntityAsync(condition.BranchId);
            // An unknown branch stops here, before any region is read.
            if (branch == null)
            {
                throw new CaltaRo1Exception($"户头{condition.BranchId}不存在");
            }
            // Levels 1 to 3 return from inside the switch. Any other level falls through to the
            // region query below.
            switch (condition.Level)
            {
                case 1:
                case 2:
                case 3:
                    {
                        List<RegionEntity> levelRegions = new List<RegionEntity>();
                        await _context.RunInTransactionAsync(conn =>
                        {
                        });

                        return levelRegions.Select(Convert).ToList();
                    }
            }
            //查询地区信息
            var regions = await _regionService.GetEntitiesAsync(query =>
            {
                // No filter is applied, so every region row is returned.
                return query;
            });

            return regions.Select(Convert).ToList();
        }

        /// <summary>
        /// 查询模糊地区
        /// </summary>
        public async Task<List<RegionLevelDto>> LookupRegionsAsync(RegionQueryDto condition, int pageSize = 100, int pageNum = 1)
        {
            var regions = await _regionService.GetEntitiesAsync(query =>
            {
                // Parent and level must both match exactly.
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
                // Builds the slash-joined path that must equal FullName exactly. Province "A",
                // city "B", no county gives "A/B". A county with no city gives "A/C".
                var fullName = provinceName + (cityName.IsNull() ? "" : "/" + cityName) + (countyName.IsNull() ? "" : "/" + countyName);
                query = query.Where(r => r.FullName == fullName);
                return query;
            });
            // Convert passes null through, so an unmatched name returns null rather than throwing.
            return Convert(region);
        }

        /// <summary>
        /// 查询卖家户头下收码二维码
        /// </summary>
        public async Task<ReceivedQRCodeDto> QueryReceivedQRCodeAsync(long branchId)
        {
            // With no valid receiving code the caller gets this empty dto, never null.
            var result = new ReceivedQRCodeDto();
            var codes = await _distributorReceivingCodeService.GetEntitiesAsync(query => query.Where(x => x.BranchId == branchId));
            // Only a code flagged valid is mapped.
            var receivingCode = await _distributorReceivingCodeService.GetEntityAsync(query => query.Where(x => x.BranchId == branchId && x.IsValid == true));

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
                // Only valid delivery types are offered.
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
                // Both type and validity must match, so IsValid false returns only invalid values.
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
        /// 查询自定义类型
        /// </summary>
        public async Task<List<BaseLookUpDto>> LookupCustomerDefinedTypeAsync(CustomerDefinedTypeQueryDto condition, int pageNum = 1, int pageSize = 30)
        {
            var customerDefinedTypes = await _customerDefinedTypeService.GetEntitiesAsync(query =>
            {
                // Contains is called on the input with the column as argument. A row matches when
                // its code or name is a substring of the input: input "AB12" matches code "B1".
                // Code is applied whenever it is not null, even when empty. Name and NameOrCode
                // are skipped when empty.
                query = query.WhereIf(condition.Code.IsNotNull(), r => condition.Code.Contains(r.Code))
                    .WhereIf(condition.Name.IsNotNullAndEmpty(), r => condition.Name.Contains(r.Name))
                    .WhereIf(condition.NameOrCode.IsNotNullAndEmpty(), r => condition.NameOrCode.Contains(r.Name) || condition.NameOrCode.Contains(r.Code));
                return query;
            });

            // A null result becomes an empty list.
            if (customerDefinedTypes == null) return new List<BaseLookUpDto>();
            return customerDefinedTypes.Select(r => new BaseLookUpDto
            {
                Code = r.Code,
                IsValid = r.IsValid,
                Id = r.Id,
                Name = r.Name
            }).ToList();
        }

        /// <summary>
        /// 查询省市区
        /// </summary>
        public async Task<List<RegionLevelDto>> GetCitiesAsync()
        {
            var regionEntities = await _regionService.GetEntitiesAsync(query =>
            {
                query = query.Where(r => r.Level == 2);
                return query;
            });
            return regionEntities.Select(Convert).ToList();
        }

        /// <summary>
        /// 行业查询
        /// </summary>
        public async Task<List<BaseLookUpDto>> LookupCustomerIndustryAsync(CustomerIndustryQueryDto condition, int pageNum = 1, int pageSize = 30)
        {
            var customerIndustry = await _customerIndustryService.GetEntitiesAsync(query =>
               {
                   // Only valid industries are returned. MdpId narrows results only when positive,
                   // so 0 or less means any. The text filters here skip only null; an empty string
                   // is still applied as a filter.
                   query = query.Where(r => r.IsValid)
                   .WhereIf(!condition.Name.IsNull(), r => condition.Name.Contains(r.Name))
                   .WhereIf(!condition.Code.IsNull(), r => condition.Code.Contains(r.Code))
                   .WhereIf(condition.MdpId > 0, r => r.MdpId == condition.MdpId)
                   .WhereIf(!condition.NameOrCode.IsNull(), r => condition.NameOrCode.Contains(r.Name) || condition.NameOrCode.Contains(r.Code));

                   return query;
               });
            return customerIndustry.Select(r => new BaseLookUpDto
            {
                Code = r.Code,
                Id = r.Id,
                IsValid = r.IsValid,
                Name = r.Name
            }).ToList();
        }

        /// <summary>
        /// 出入库类型  1：出库，2：入库 
        /// </summary>
        public async Task<List<BillTypeSubDto>> GetBillTypeSubsAsync(string code)
        {
            var billType = await _billTypeService.GetEntityAsync(query => query.Where(t => t.Code == code));
            // An unknown code returns an empty list and skips the sub-type query.
            if (billType == null)
            {
                return new List<BillTypeSubDto>();
            }
            var billTypeSubs = await _billTypeSubService.GetEntitiesAsync(query =>
                query.Where(t => t.BillTypeId == billType.Id));
            return billTypeSubs.Select(t => new BillTypeSubDto
            {
                Id = t.Id,
                Code = t.Code,
                Name = t.Name,
                BillTypeID = t.BillTypeId,
            }).ToList();
        }

        /// <summary>
        /// 查询特渠竞争对手户头下的经销商
        /// </summary>
        public async Task<List<BaseLookUpDto>> LookupSpecialChannelDistributorAsync(SpecialChannelDistributorQueryDto condition, int pageNum = 1, int pageSize = 30)
        {
            // Rows are read one page at a time, using pageNum as PageIndex and pageSize as
            // PageSize (default 30).
            var pageEntitys = (await _specialChannelDistributorService.GetEntitySetAsync(query =>
            {
                return query;
            }, new PageQuery { PageIndex = pageNum, PageSize = pageSize })).Entities;
            return pageEntitys.Select(r => new BaseLookUpDto
            {
                Code = r.Code,
                Id = r.Id,
                IsValid = r.IsValid,
                Name = r.Name
            }).ToList();
        }

        /// <summary>
        /// 查询代送货客户
        /// </summary>
        public async Task<List<BaseLookUpDto>> LookupProxyDeliveryCustomerAsync(ProxyDeliveryCustomerQueryDto condition, int pageNum = 1, int pageSize = 30)
        {
            // Paged the same way as the distributor lookup: pageNum becomes PageIndex and pageSize
            // becomes PageSize.
            var pageEntitys = (await _proxyDeliveryCustomerService.GetEntitySetAsync(query =>
            {
                return query;
            }, new PageQuery { PageIndex = pageNum, PageSize = pageSize })).Entities;
            return pageEntitys.Select(r => new BaseLookUpDto
            {
                Code = r.Code,
                Id = r.Id,
                IsValid = r.IsValid,
                Name = r.Name
            }).ToList();
        }

        /// <summary>
        /// Shared mapper for all region lookups: null in gives null out.
        /// </summary>
        private static RegionLevelDto Convert(RegionEntity entity)
        {
            if (entity == null) return null;
            return new RegionLevelDto
            {
                Id = entity.Id,
                Name = entity.Name,
                FullPath = entity.FullPath,
                FullName = entity.FullName,
                Level = entity.Level
            };
        }
    }
}
