/*
 * Links one customer id to one standard customer id.
 */
namespace LanvoBex.Mobile.Data.Request.Customer.Cp
{
    public class UpdateCustomerRelateReqDto
    {
        public long CustId { get; set; }

        public long StdCustId { get; set; }
    }
}
