/*
 * Sorts BusinessCustomerType values into two groups through two predicates, so callers can branch
 * on the group instead of on single values.
 */
using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Core.Extensions
{
    public static class BusinessCustomerTypeExtension
    {
        public static bool IsCpCustomer(this BusinessCustomerType type)
        {
            return type == BusinessCustomerType.ConsummerCustomer || type == BusinessCustomerType.Business;
        }

        /// <summary>
        /// Unknown counts in this group along with VipCustomer, Customer and Restaurant; every
        /// value not listed in the switch returns false.
        /// </summary>
        public static bool IsFbCustomer(this BusinessCustomerType type)
        {
            switch (type)
            {
                case BusinessCustomerType.Unknown:
                case BusinessCustomerType.VipCustomer:
                case BusinessCustomerType.Customer:
                case BusinessCustomerType.Restaurant:
                    return true;
                
                default:
                    return false;
            }
        }
    }
}
