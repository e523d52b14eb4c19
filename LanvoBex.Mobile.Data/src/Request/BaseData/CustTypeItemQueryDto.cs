/*
 * Extends PageCondition with a channel type id and a terminal-only flag.
 */
namespace LanvoBex.Mobile.Data.Request.BaseData
{
    public class CustTypeItemQueryDto : PageCondition
    {
        public long CustChannelTypeId { get; set; }

        public bool IsOnlyTerminalCustomerType { get; set; }
    }
}
