using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Stores.Extensions
{
    public static class CustomerExtension
    {
        /// <summary>
        /// Only identity, contact and remark fields are carried over; the address text and region
        /// are dropped.
        /// </summary>
        public static CustomerContactDto ToContact(this CustomerAddressDto addressDto)
        {
            return new CustomerContactDto()
            {
                Id = addressDto.Id,
                CustId = addressDto.CustId,
                Contactor = addressDto.Contactor,
                Telephone = addressDto.Telephone,
                Remark = addressDto.Remark
            };
        }
    }
}
