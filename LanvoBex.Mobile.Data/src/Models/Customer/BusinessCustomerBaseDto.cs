/*
 * Describes a business customer as a plain property bag behind IBusinessCustomerDto: address,
 * name, code, id and channel type id.
 */
using LanvoBex.Mobile.Data.Shared.Customer;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    public class BusinessCustomerBaseDto : IBusinessCustomerDto
    {
        public AddressInfo AddressInfo { get; set; }
        public string CustomerName { get; set; }
        public string CustomerCode { get; set; }
        public long CustomerId { get; set; }
        public long ChannelTypeId { get; set; }
    }
}
