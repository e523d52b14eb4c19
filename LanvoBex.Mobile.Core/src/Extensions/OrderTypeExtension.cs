/*
 * Maps an order type to its source system: only MissingControlOrder maps to Mis, and every other
 * type maps to New.
 */
using LanvoBex.Mobile.Data;
using LanvoBex.Mobile.Data.Enums;

namespace LanvoBex.Mobile.Core.Extensions
{
    public static class OrderTypeExtension
    {
        public static SourceSysTypeEnum ToSourceType(this OrderTypeEnum orderType)
        {
            if (orderType == OrderTypeEnum.MissingControlOrder)
            {
                return SourceSysTypeEnum.Mis;
            }

            return SourceSysTypeEnum.New;
        }
    }
}
