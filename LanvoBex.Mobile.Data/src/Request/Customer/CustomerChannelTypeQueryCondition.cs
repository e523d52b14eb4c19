/*
 * Channel-type lookup keyed by one business line. BussLineId is 0 when unset.
 */
namespace LanvoBex.Mobile.Data.Request.Customer
{
    public class CustomerChannelTypeQueryCondition
    {
        public long BussLineId { get; set; }
    }
}
