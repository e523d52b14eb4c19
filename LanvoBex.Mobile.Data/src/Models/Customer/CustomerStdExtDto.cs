/*
 * Links a customer to a standard customer record. It carries both sides' codes and names, a float
 * Matching value, the customer's distributor, contract, company, branch, channel and type ids, and
 * Welnoto and validity flags.
 */
namespace LanvoBex.Mobile.Data.Models.Customer
{
    public class CustomerStdExtDto
    {
        public long Id { get; set; }

        public long CustId { get; set; }

        public long StdCustId { get; set; }

        public string StdCustCode { get; set; }

        public string StdCustName { get; set; }

        public float Matching { get; set; }

        public long DistributorContractId { get; set; }

        public long CompanyId { get; set; }

        public long DistributorId { get; set; }

        public long BranchId { get; set; }

        public long CustChannelTypeId { get; set; }

        public long CustTypeId { get; set; }

        public string CustomerName { get; set; }

        public string CustomerCode { get; set; }

        public bool IsWelnoto { get; set; }

        public bool IsValid { get; set; }
    }
}
