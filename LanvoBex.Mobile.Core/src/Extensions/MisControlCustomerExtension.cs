/*
 * Maps MisControl customer DTOs into the models the screens bind to. The first Map fills a map
 * item view model, turning a null id and null coordinates into zero and taking the first photo's
 * URL. The second Map builds a related-customer model with a fixed business line.
 */
using System.Linq;
using LanvoBex.Mobile.Core.Models.Customer.Cp;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer.Cp;

namespace LanvoBex.Mobile.Core.Extensions
{
    public static class MisControlCustomerExtension
    {
        public static MisControlItemViewModel Map(this MisControlCustomerDto dto)
        {
            // Every item is marked with the MisControl customer type, whatever its source system.
            // IsChecked defaults to false, and Photo is null when there are no photos.
            return new MisControlItemViewModel
            {
                AddressName = dto.Address,
                CustomerType = MissingControlCustomerType.MisControl,
                CustomerTypeName = dto.Type,
                CustomerId = dto.Id ?? 0,
                Latitude = dto.Latitude ?? 0,
                Longitude = dto.Longitude ?? 0,
                Name = dto.Name,
                IsChecked = dto.IsChecked ?? false,
                Photo = dto.AmapCustomerPhotos?.FirstOrDefault()?.PhotoUrl,
                SourceType = dto.SourceSysType,
                SourceTypeName = dto.SourceSysTypeName,
            };
        }

        /// <summary>
        /// Only the Zalnotix flag gets a default here: a null value becomes false.
        /// </summary>
        public static MisControlRelateCustModel Map(this ListItemDto dto)
        {
            // CustomerTypeId is cast straight to CpCustomerType, and the business line is always
            // MisControlCustomerMap.
            return new MisControlRelateCustModel
            {
                CustomerId = dto.Id,
                CustomerName = dto.Name,
                ChannelType = dto.CustChannelTypeId,
                CustomerType = (CpCustomerType) dto.CustomerTypeId,
                CustomerCode = dto.Code,
                Address = dto.Address,
                BusinessLine = BusinessLineEnum.MisControlCustomerMap,
                CustomerTypeName = dto.CustTypeName,
                IsZalnotixActived = dto.IsRelFcCust ?? false,
                Latitude = dto.Latitude,
                Longitude = dto.Longitude,
                PhotoPath = dto.PhotoPath,
                StdCustId = dto.StdCustId,
                AmapCustomerStatus = dto.AmapCustomerStatus
            };
        }
    }
}
