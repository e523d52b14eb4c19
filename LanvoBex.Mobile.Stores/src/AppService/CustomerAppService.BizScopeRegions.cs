/*
 * Builds region details for the customer's business scope: it reads every scope row, collects
 * their distinct CountryId values, and loads the matching region entities. Each region's
 * slash-separated path of ids and path of names are split into province, city and county fields,
 * one result per returned region.
 */
namespace LanvoBex.Mobile.Stores.AppService
{
    using LanvoBex.Mobile.Data.Models.Customer;
    using LanvoBex.Mobile.Stores.Entity;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    public partial class CustomerAppService
    {
        public async Task<List<RegionDetailResultDto>> GetMdpCustBizScopeRegionDetailAsync()
        {
            List<MdpCustBizScopeEntity> scopeList = await _dbContext.Table<MdpCustBizScopeEntity>().ToListAsync();
            // Returning early skips the region lookup when there are no scope rows.
            if (scopeList.Count == 0)
            {
                return new List<RegionDetailResultDto>();
            }
            // Distinct makes a country shared by several scope rows get looked up once.
            List<long> ids = scopeList.Select((MdpCustBizScopeEntity o) => o.CountryId).Distinct().ToList();
            List<RegionEntity> regionList = await _regionService.GetEntitiesByIdsAsync(ids);
            List<RegionDetailResultDto> list = new List<RegionDetailResultDto>();
            foreach (RegionEntity item in regionList)
            {
                RegionDetailResultDto regionDetailResultDto = new RegionDetailResultDto();
                string[] pathParts = item?.FullPath?.Trim()?.Split('/');
                string[] nameParts = item?.FullName?.Trim()?.Split('/');
                // The level count comes from the name segments, and the path is read at the same
                // positions, so both need matching numbers of numeric segments or indexing or
                // parsing throws; for example, path "11/1101" with two names fills province 11 and
                // city 1101.
                int levelCount = nameParts?.Length ?? 0;
                if (levelCount > 0)
                {
                    if (levelCount > 0)
                    {
                        regionDetailResultDto.ProvinceName = nameParts[0].Trim();
                        regionDetailResultDto.ProvinceId = int.Parse(pathParts[0].Trim());
                    }
                    if (levelCount > 1)
                    {
                        regionDetailResultDto.CityName = nameParts[1].Trim();
                        regionDetailResultDto.CityId = int.Parse(pathParts[1].Trim());
                    }
                    // Any segment past the third is ignored.
                    if (levelCount > 2)
                    {
                        regionDetailResultDto.CountyName = nameParts[2].Trim();
                        regionDetailResultDto.CountyId = int.Parse(pathParts[2].Trim());
                    }
                }
                // A region with no FullName still adds an entry with no fields set.
                list.Add(regionDetailResultDto);
            }
            return list;
        }
    }
}
