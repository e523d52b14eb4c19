/*
 * Keeps a province, city and county selection in two forms: separate names and ids, and
 * slash-joined FullRegionName and FullRegionId strings. Inputs that bring joined strings, such as
 * customer records or the picker result, go through SplitRegionNameAndId to fill the separate
 * parts. Inputs that bring separate parts, such as a map location or a region list, go through
 * SetupFullNameId to rebuild the joined strings. The Put methods then copy the current state onto
 * a subsidiary customer's main contact or onto a commerce customer. Only FullRegionName raises
 * change notifications.
 */
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Customer.Subsidiary;
using LanvoBex.Mobile.Data.Models.KeyAccount.Commerce;
using LanvoBex.Mobile.Data.Shared.Customer;
using LanvoBex.Mobile.Core.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Subsidiary
{
    /// <summary>
    /// 区域数据模型
    /// </summary>
    public class CustomerAdminRegionModel : NotificationObject
    {
        private string _fullRegionName;
        /// <summary>
        /// 详细区域名称
        /// </summary>
        public string FullRegionName
        {
            get => _fullRegionName;
            set => SetProperty(ref _fullRegionName, value);
        }
        /// <summary>
        /// 详细区域Id
        /// </summary>
        public string FullRegionId { get; set; }
        /// <summary>
        /// 地区省/市/县Id
        /// </summary>
        public List<long> RegionIds { get; private set; } = new List<long>();
        /// <summary>
        /// 省名称
        /// </summary>
        public string ProvinceName
        {
            get;
            private set;
        }
        /// <summary>
        /// 市名称
        /// </summary>
        public string CityName
        {
            get;
            private set;
        }
        /// <summary>
        /// 县区名称
        /// </summary>
        public string CountyName
        {
            get;
            private set;
        }
        /// <summary>
        /// 省ID
        /// </summary>
        public long? ProvinceId
        {
            get;
            private set;
        }
        /// <summary>
        /// 市Id
        /// </summary>
        public long? CityId
        {
            get;
            private set;
        }
        /// <summary>
        /// 县区Id
        /// </summary>
        public long? CountyId
        {
            get;
            private set;
        }
        /// <summary>
        /// 地图选点定位之后
        /// </summary>
        /// <param name="locationInfo"></param>
        public void SetRegionFromMapLocation(AMapLocationInfo locationInfo)
        {
            // A map location brings names only. The ids are cleared, so SetupFullNameId builds an
            // empty FullRegionId, and names A, B and C give FullRegionName "A/B/C".
            ProvinceName = locationInfo?.Province;
            CityName = locationInfo?.City;
            CountyName = locationInfo?.District;
            ProvinceId = CityId = CountyId = null;
            FullRegionId = null;
            SetupFullNameId();
        }
        public void SetRegionFormSubsidiaryCustomer(SubsidiaryCustomerDto customer)
        {
            var custcontact = customer.GetMainCustContact();
            // The contact's own names are set first and are then overwritten by
            // SplitRegionNameAndId when FullRegionName is not blank. The ids keep their earlier
            // values when FullRegionId is blank.
            ProvinceName = custcontact?.ProvinceName;
            CityName = custcontact?.CityName;
            CountyName = custcontact?.CountyName;
            FullRegionId = custcontact?.FullRegionId;
            FullRegionName = custcontact?.FullRegionName;
            SplitRegionNameAndId();
        }
        public void SetRegionFromCommerceCustomer(CommerceCustomerDto customer)
        {
            // Only the joined strings are taken here. Any part whose joined string is blank keeps
            // its earlier value.
            FullRegionId = customer.FullRegionId;
            FullRegionName = customer.FullRegionName;
            SplitRegionNameAndId();
        }
        private void SplitRegionNameAndId()
        {
            // A blank or non-numeric segment becomes 0, not null. For example, "12/x/34" gives
            // ProvinceId 12, CityId 0 and CountyId 34.
            static long GetId(string value)
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    return 0;
                }
                if (!long.TryParse(value, out var result))
                {
                    return 0;
                }
                return result;
            }
            if (!string.IsNullOrWhiteSpace(FullRegionId))
            {
                // StringSplitOptions.None keeps empty segments, so positions stay aligned:
                // "12//34" still puts 34 in CountyId.
                var regionIds = FullRegionId.Split("/", StringSplitOptions.None);
                ProvinceId = GetId(regionIds.ItemAt(0));
                CityId = GetId(regionIds.ItemAt(1));
                CountyId = GetId(regionIds.ItemAt(2));
            }
            if (!string.IsNullOrWhiteSpace(FullRegionName))
            {
                var regionNames = FullRegionName.Split("/", StringSplitOptions.None);
                ProvinceName = regionNames.ItemAt(0);
                CityName = regionNames.ItemAt(1);
                CountyName = regionNames.ItemAt(2);
            }
        }
        /// <summary>
        /// 获取地区选择结果
        /// </summary>
        /// <param name="regions"></param>
        public void SetRegionFromRegionDto(List<RegionDto> regions)
        {
            // A null list changes nothing.
            if (regions == null)
            {
                return;
            }
            // Levels beyond the list length are left untouched. A two-entry list keeps the earlier
            // county name and id, and these then appear in the rebuilt joined strings.
            if (regions.Count > 0)
            {
                ProvinceName = regions[0].Name;
                ProvinceId = regions[0].Id;
            }
            if (regions.Count > 1)
            {
                CityName = regions[1].Name;
                CityId = regions[1].Id;
            }
            if (regions.Count > 2)
            {
                CountyName = regions[2].Name;
                CountyId = regions[2].Id;
            }
            SetupFullNameId();
        }
        /// <summary>
        /// 获取地区选择控件选择结果
        /// </summary>
        /// <param name="fullPath"></param>
        /// <param name="fullName"></param>
        public void SetRegionFromDataPickResult(string fullPath, string fullName)
        {
            // The picker returns the id path and the name path, and both are split into parts.
            FullRegionId = fullPath;
            FullRegionName = fullName;
            SplitRegionNameAndId();
        }
        /// <summary>
        /// 组装详细区域名称
        /// </summary>
        private void SetupFullNameId()
        {
            // Each non-empty name is appended, with a slash before city and county. An empty
            // province with city B and county C gives "/B/C".
            var regionNameBuilder = new System.Text.StringBuilder();
            if (!string.IsNullOrEmpty(ProvinceName))
            {
                regionNameBuilder.Append(ProvinceName);
            }
            if (!string.IsNullOrEmpty(CityName))
            {
                regionNameBuilder.Append("/").Append(CityName);
            }
            if (!string.IsNullOrEmpty(CountyName))
            {
                regionNameBuilder.Append("/").Append(CountyName);
            }
            FullRegionName = regionNameBuilder.ToString();
            var regionIdBuilder = new System.Text.StringBuilder();
            // Ids are tested for null, not zero, so a 0 from GetId is kept: ids 12, 0 and null
            // give "12/0".
            if (ProvinceId != null)
            {
                regionIdBuilder.Append(ProvinceId);
            }
            if (CityId != null)
            {
                regionIdBuilder.Append("/").Append(CityId);
            }
            if (CountyId != null)
            {
                regionIdBuilder.Append("/").Append(CountyId);
            }
            FullRegionId = regionIdBuilder.ToString();
        }
        public void PutRegionInfoSubsidiaryCustomer(SubsidiaryCustomerDto customer)
        {
            var custcontactDto = customer.GetMainCustContact();
            if (custcontactDto == null)
            {
                custcontactDto = new Custcontact
                {
                    AddrTypeId = CustContactType.Main
                };
            }
            // Only the joined strings and the three names are stored on the contact, not the
            // separate ids.
            custcontactDto.FullRegionId = FullRegionId;
            custcontactDto.FullRegionName = FullRegionName;
            custcontactDto.ProvinceName = ProvinceName;
            custcontactDto.CityName = CityName;
            custcontactDto.CountyName = CountyName;
        }

        public void PutRegionInfoCommerceCustomer(CommerceCustomerDto customer)
        {
            customer.FullRegionId = FullRegionId;
            customer.FullRegionName = FullRegionName;
            // RegionId takes the deepest level, the county id, which can be null or 0.
            customer.RegionId = CountyId;
        }
    }
}
