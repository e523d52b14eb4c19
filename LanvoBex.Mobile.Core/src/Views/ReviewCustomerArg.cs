/*
 * Holds distributor, branch and business-line ids plus branch and business-line names, all set
 * through properties after the empty constructor.
 */
namespace LanvoBex.Mobile.Core.Views
{
    public class ReviewCustomerArg
    {
        public long DistributorId { get; set; }
        public long BranchId { get; set; }
        public string BranchName { get; set; }
        public long BusinessLineId { get; set; }
        public string BusinessLineName { get; set; }

        public ReviewCustomerArg()
        {
        }
    }
}
