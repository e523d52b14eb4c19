/*
 * Describes a region with province, city and county names and ids plus audit fields. The
 * parameterless constructor leaves every field at its default. The RegionDto constructor fills
 * only the county, city and province fields.
 */
using LanvoBex.Mobile.Data.Models.BaseData;
using System;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    public class RegionDetailResultDto
    {
        public RegionDetailResultDto()
        {

        }

        /// <summary>
        /// Splits region.FullName and region.FullPath on '/'. Segment 0 gives the province and
        /// segment 1 gives the city, while the county comes from region.Id and region.Name. For
        /// example, FullPath "11/1101/110105" gives ProvinceId 11 and CityId 1101. Both strings
        /// must be non-null, and the path segments must parse as long.
        /// </summary>
        public RegionDetailResultDto(RegionDto region)
        {
            var fullNames = region.FullName.Split('/');
            var fullPaths = region.FullPath.Split('/');
            CountyId = region.Id;
            CountyName = region.Name;
            ProvinceName = fullNames.ItemAt(0);
            ProvinceId = long.Parse(fullPaths.ItemAt(0));
            CityName = fullNames.ItemAt(1);
            CityId = long.Parse(fullPaths.ItemAt(1));
        }

        public long CompanyId { get; set; }

        public long RegionId { get; set; }

        public string Remark { get; set; }

        public string ProvinceName { get; set; }

        public string CityName { get; set; }

        public string CountyName { get; set; }

        public long CountyId { get; set; }

        public long CityId { get; set; }

        public long ProvinceId { get; set; }

        public bool IsValid { get; set; }

        public long CreateUserId { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        public long ModifyUserId { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime ModifyTime { get; set; }

        public string CreateUserName { get; set; }

        public string ModifyUserName { get; set; }

        public long Id { get; set; }
    }
}
