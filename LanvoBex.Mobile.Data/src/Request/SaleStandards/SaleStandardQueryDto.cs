/*
 * Queries sale standards for one standard customer, optionally narrowed by standard type and
 * collect type.
 */
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Data.Request.SaleStandards
{
    public class SaleStandardQueryDto
    {
        public long StandardCustomerId { get; set; }

        public SaleStandardType? StandardType { get; set; }

        public SaleStandardCollectType? CollectType { get; set; }
    }
}
