/*
 * Customer-type lookup by channel type and business line, with ShowCount defaulting to false.
 */
namespace LanvoBex.Mobile.Data.Request.Customer
{
    public class CustomerTypeQueryCondition
    {
        public long CustChannelTypeId { get; set; }

        public long BussLineId { get; set; }

        public bool ShowCount { get; set; }
    }
}
