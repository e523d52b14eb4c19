using LanvoBex.Mobile.Data.Models.Sedo;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Stores.Extensions
{
    public static class OrderItemTypeExtension
    {
        static List<OrderItemType> _normalItemTypes;

        public static bool IsNormalType(this OrderItemType itemType)
        {
            return NormalItemTypes.Contains(itemType);
        }

        /// <summary>
        /// 如果是“正常菜-菜品” 类型，将 菜品进行类型（单品和子菜分离，还原原有类型，例如：单品，子菜）
        /// </summary>
        /// <param name="itemType"></param>
        /// <returns></returns>
        public static OrderItemType ConvertTypeIfNormal(this OrderItemType itemType)
        {
            // Every normal type, including accessories, seasoning, container fees and gifts,
            // collapses to ProductSku; others are returned unchanged.
            if (!itemType.IsNormalType()) { return itemType; }

            return OrderItemType.ProductSku;
        }

        public static List<OrderItemType> NormalItemTypes
        {
            get
            {
                // The list is built lazily on first use without locking and is shared, so callers
                // must not change it.
                if (_normalItemTypes == null)
                {
                    _normalItemTypes = new List<OrderItemType>() {
                        OrderItemType.ProductSku,
                        OrderItemType.Accessories,
                         OrderItemType.KitchenContainerFee,
                         OrderItemType.Seasoning,
                        OrderItemType.Gift
                    };
                }
                return _normalItemTypes;
            }
        }
    }
}
