/*
 * Arrays of ids for activities, contracts, branches, customer types and customers; each array is
 * null until assigned.
 */
namespace LanvoBex.Mobile.Data.Request.Activities
{
    public class MotivationCountQueryDto
    {
        public long[] ActivityIds { get; set; }
        public long[] DistributorContractIds { get; set; }
        public long[] BranchIds { get; set; }
        public long[] CustTypeIds { get; set; }
        public long[] CustIds { get; set; }
    }
}
