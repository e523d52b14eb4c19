/*
 * Narrows a paged customer-type lookup by turning the query's channel-type codes, channel-type id,
 * business line and industry into a set of customer-type ids. It returns an empty list as soon as
 * a filter matches nothing; otherwise the collected ids, or none if no filter applied, drive one
 * paged query mapped to lookup DTOs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Stores.Entity;
using LanvoBex.Mobile.Stores.Extensions;
using LanvoBex.Mobile.Stores.ORM;
using LanvoBex.Mobile.Stores.Service;

namespace LanvoBex.Mobile.Stores.AppService
{
    public partial class BaseDataAppService
    {
        public async Task<List<CustomerTypeLookupDto>> CustomerTypeListAsync(CustomerTypeQueryDto condition, int pageNum, int pageSize)
        {
            // The caller's condition object is changed in place, and this lets later steps append
            // ids without null checks.
            condition.CustChannelTypeIds ??= new List<long>();
            
            if (condition.CustChannelTypeCodes?.Count > 0)
            {
                var channelTypes= await _customerChannelTypeService.GetEntitiesAsync(q=>q.Where(x=>condition.CustChannelTypeCodes.Contains(x.Code)));
                condition.CustChannelTypeIds.AddRange(channelTypes?.Select(c => c.Id) ?? []);
                // The count includes ids the caller already supplied, so unmatched codes only end
                // the search when the list started empty.
                if (condition.CustChannelTypeIds.Count == 0)
                    return [];
            }

            if (condition.CustChannelTypeId != null)
            {
                condition.CustChannelTypeIds.Add(condition.CustChannelTypeId.Value);
                if (condition.CustChannelTypeId == 1)
                {
                    condition.CustomerTypeGroup = "1";
                }
            }
            condition.CustChannelTypeIds = condition.CustChannelTypeIds.Distinct().ToList();

            condition.Ids ??= [];
            if (condition.CustChannelTypeIds?.Count > 0 || condition.BussLineId != null)
            {
                // An empty channel-type list skips the channel filter and leaves only the
                // business-line match. Matching customer-type ids are appended to any ids the
                // caller gave.
                var channelTypeRel = await _customerTypeChannelTypeRelService.GetEntitiesAsync(q => q.Where(x =>
                    (condition.CustChannelTypeIds.Count == 0 || condition.CustChannelTypeIds.Contains(x.CustomerChannelTypeId)) && x.BussLineId == condition.BussLineId));
                condition.Ids.AddRange(channelTypeRel.Select(e => e.CustomerTypeId));
                if (condition.Ids.Count == 0)
                    return [];
            }

            if (condition.CustIndustryId > 0)
            {
                var industryCustTypeRel = await _customerIndustryCustTypeRelService.GetEntitiesAsync(q => q.Where(x => x.CustIndustryId == condition.CustIndustryId));
                var ids2 = industryCustTypeRel.Select(e => e.CustTypeId).ToList();
                if (ids2.Count == 0)
                    return [];
                // With no earlier ids, the industry ids are used as they are. Otherwise only ids
                // in both sets remain, e.g. {3,5} and {5,7} give {5}.
                condition.Ids = condition.Ids.Count == 0 ? ids2 : condition.Ids.Intersect(ids2).ToList();
                if (condition.Ids.Count == 0)
                    return [];
            }
            // An empty Ids list applies no id filter, so every customer type is paged.
            var result = await _customerTypeService.GetEntitySetAsync(q => q.Where(c => !condition.Ids.Any() || condition.Ids.Contains(c.Id)), new PageQuery { PageIndex = pageNum, PageSize = pageSize });
            // Yields null, not an empty list, when the service returns no set.
            return result?.Entities?.Select(x => new CustomerTypeLookupDto
            {
                Code = x.Code,
                Id = x.Id,
                IsValid = x.IsValid,
                MdpId = x.MdpId,
                Name = x.Name,
                SapCode = x.SapCode
            }).ToList();
        }
    }
}
