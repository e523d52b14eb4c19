/*
 * Holds a customer chosen for web sign-in, shaped to the business customer interface.
 */
namespace LanvoBex.Mobile.Data.Models.Visit
{
    using LanvoBex.Mobile.Data.Models.Customer;

    public class WebSignInCustDto : IBusinessCustomerDto
    {
        public AddressInfo AddressInfo { get; set; }
        /// <summary>
        /// Defaults to CpTerminalCustomer, so a new instance counts as that type unless it is set.
        /// </summary>
        public BusinessCustomerType CustomerType { get; set; } = BusinessCustomerType.CpTerminalCustomer;
        public string CustomerName { get; set; }
        public string CustomerCode { get; set; }
        public long CustomerId { get; set; }
        public long ChannelTypeId { get; set; }
        public long DistributorId { get; set; }
    }
}
