/*
 * Identifies a bill draft by customer, business line and distribution ids, with an optional source
 * system type and channel type id.
 */
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Request.Bills
{
    public class BillDraftQueryDto
    {
        public long CustId { get; set; }

        public long BussLineId { get; set; }

        public long DistributionId { get; set; }

        public SourceSysTypeEnum? SourceType { get; set; }
        public long? ChannelTypeId { get; set; }
    }
}
