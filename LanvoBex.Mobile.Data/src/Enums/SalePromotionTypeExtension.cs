/*
 * True when type has every flag of compare set; zero always matches.
 */
namespace LanvoBex.Mobile.Data.Enums
{
    public static class SalePromotionTypeExtension
    {
        public static bool Contains(this SalesPromotionType type, SalesPromotionType compare)
        {
            return (type & compare) == compare;
        }
    }
}
