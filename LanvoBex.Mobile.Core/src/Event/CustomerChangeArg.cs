/*
 * Event arguments naming which customer changed and its business customer type, both fixed at
 * construction.
 */
using System;
using LanvoBex.Mobile.Data.Models.Customer;

namespace LanvoBex.Mobile.Core.Event
{
    public class CustomerChangeArg : EventArgs
    {
        public CustomerChangeArg(long customerId, BusinessCustomerType type)
        {
            CustomerId = customerId;
            Type = type;
        }

        public long CustomerId { get; }
        public BusinessCustomerType Type { get; }
    }
}
