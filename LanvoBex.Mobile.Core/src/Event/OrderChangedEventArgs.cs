/*
 * Event arguments identifying a changed order by its id and its customer id, both read-only after
 * construction.
 */
using System;
using System.Linq.Expressions;
using LanvoBex.Mobile.Data.Models.SaleOrder;

namespace LanvoBex.Mobile.Core.Event
{
    public class OrderChangedEventArgs : EventArgs
    {
        public OrderChangedEventArgs(long id, long customerId)
        {
            Id = id;
            CustomerId = customerId;
        }

        public long Id { get; }

        public long CustomerId { get; }
    }
}
