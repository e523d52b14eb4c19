/*
 * Event payloads for removing, changing and adding order lines, each tagged with an OrderItemType.
 * Constructors are internal, so only this assembly creates them, and values are fixed at
 * construction.
 */
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Data.Models.Sedo;
using System;

namespace LanvoBex.Mobile.Core.Views.Bills.Common
{
    public class DeleteProductArg : EventArgs
    {
        /// <summary>
        /// Identifies the product by id alone, while ModifyProductArg carries the whole summary
        /// model.
        /// </summary>
        internal DeleteProductArg(long productId, OrderItemType orderItemType)
        {
            ProductId = productId;
            OrderItemType = orderItemType;
        }

        public long ProductId { get; }

        public OrderItemType OrderItemType { get; }
    }

    public class ModifyProductArg : EventArgs
    {
        internal ModifyProductArg(ProductSummaryItemModel product, OrderItemType orderItemType)
        {
            Product = product;
            OrderItemType = orderItemType;
        }

        public ProductSummaryItemModel Product { get; }

        public OrderItemType OrderItemType { get; }
    }

    public class AddProductArg : EventArgs
    {
        /// <summary>
        /// Carries no product, only the item type the addition targets.
        /// </summary>
        internal AddProductArg(OrderItemType orderItemType)
        {
            OrderItemType = orderItemType;
        }

        public OrderItemType OrderItemType { get; }
    }
}
