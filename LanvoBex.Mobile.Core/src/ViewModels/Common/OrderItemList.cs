/*
 * A list of order items of one type that also carries a title and the label for its add button.
 */
using System.Collections.Generic;
using LanvoBex.Mobile.Data.Models.Sedo;

namespace LanvoBex.Mobile.Core.ViewModels.Common
{
    public class OrderItemList<T>: List<T>,IOrderItemList
    {
        public string Title { get; set; }
        
        public OrderItemType PurchaseItemType { get; set; }

        public string ButtonText
        {
            get
            {
                // Product and gift types each get their own fixed add-button label, and any other
                // type gets an empty string.
                switch (PurchaseItemType)
                {
                    case OrderItemType.Product:
                        return "添加产品";
                    case OrderItemType.Gift:
                        return "添加赠品";
                    default:
                        return string.Empty;
                }
            }
        }
    }
}
