using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Stores.Entity;

namespace LanvoBex.Mobile.Stores.Extensions
{
    public static class AddressExtension
    {
        /// <summary>
        /// The numeric address type is cast to the enum without a range check, so an unknown number
        /// passes through as is.
        /// </summary>
        public static CustomerAddressDto Dto(this CustomerAddressEntity entity)
        {
            return new()
            {
                Address = entity.Address,
                Contactor = entity.Contactor,
                CustId = entity.CustId,
                AddressType = (CustomerAddressTypeEnum)entity.AddressType,
                Telephone = entity.Telephone,
                RegionId = entity.RegionId,
                Id = entity.Id,
                Remark = entity.Remark
            };
        }
    }
}
