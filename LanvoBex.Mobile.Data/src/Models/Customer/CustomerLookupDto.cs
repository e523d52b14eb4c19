/*
 * A lookup entry for one customer that adds employee names, an address, and branch, distributor
 * and company ids.
 */
namespace LanvoBex.Mobile.Data.Models.Customer
{
    public class CustomerLookupDto : BaseLookUpDto
    {
        public string CustEmpNames { get; set; }

        public string CustAddr { get; set; }

        public long CompBranchId { get; set; }

        public long DistributorId { get; set; }

        public long CompanyId { get; set; }
    }
}
