using System;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Sedo;

namespace LanvoBex.Mobile.Core.Services
{
    /// <summary>
    /// What changed in the cart: the line's key and the kind of change.
    /// </summary>
    public class CartItemChangedEventArgs : EventArgs
    {
        public CartItemChangedEventArgs(CartItemChangeType changeType, long productId = 0, OrderItemType itemType = default,
            SedoProductBindType bindType = default, long fullGiftId = 0)
        {
            ChangeType = changeType;
            ProductId = productId;
            ItemType = itemType;
            BindType = bindType;
            FullGiftId = fullGiftId;
        }

        public CartItemChangeType ChangeType { get; }

        public long ProductId { get; }

        public OrderItemType ItemType { get; }

        public SedoProductBindType BindType { get; }

        public long FullGiftId { get; }
    }
}
