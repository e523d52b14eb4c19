/*
 * Driver search: search text, distributor and company on top of PageCondition paging.
 */
namespace LanvoBex.Mobile.Data.Request.Bills
{
    public class DriverQueryDto : PageCondition
    {
        public string SearchText { get; set; }

        public long DistributorId { get; set; }

        public long CompanyId { get; set; }
    }
}
