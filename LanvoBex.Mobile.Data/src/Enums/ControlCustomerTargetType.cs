/*
 * Tells dealer customers (1) apart from standard-channel customers (2).
 */
namespace LanvoBex.Mobile.Data.Enums
{
    public enum ControlCustomerTargetType
    {
        // 经销商客户
        Cust = 1,
        // 标准渠道客户
        StdCust = 2
    }
}
