/*
 * Two kinds of FR rule: product-level (1) and order-level (2).
 */
namespace LanvoBex.Mobile.Data.Enums
{
    public enum FRRuleTypeEnum
    {
        ProductFR =1,
        OrderFR =2,
    }
}
