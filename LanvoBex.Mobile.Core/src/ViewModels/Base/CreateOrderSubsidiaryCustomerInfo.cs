/*
 * Plain carrier of four ids: a subsidiary customer, its customer, a distributor branch and a
 * distributor.
 */
namespace LanvoBex.Mobile.Core.ViewModels.Base
{ 
    public class CreateOrderSubsidiaryCustomerInfo
    {
        public long SubsidiaryCustomerId { get; set; }

        public long CustomerId { get; set; }

        public long DistributorBranchId { get; set; }

        public long DistributorId { get; set; }
    }
}
