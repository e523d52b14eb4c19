using System.Collections.Generic;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Product;

namespace LanvoBex.Mobile.Core.Services
{
    /// <summary>
    /// One unit (box, pack, piece, ...) of a cart line with its quantity and price.
    /// </summary>
    public class CartItemUnit
    {
        public long UnitId { get; set; }

        public string UnitName { get; set; }

        public UnitTypeEnum UnitType { get; set; }

        /// <summary>How many of this unit make one base (outer pack) unit.</summary>
        public decimal Factor { get; set; }

        public decimal MinFactor { get; set; }

        public decimal AuxFactor { get; set; }

        public decimal WightFactor { get; set; }

        public string MinUnitName { get; set; }

        public decimal Quantity { get; set; }

        public decimal Price { get; set; }

        public PriceType PriceType { get; set; }

        public decimal Discounts { get; set; }

        public List<ProductUnitPriceItem> PriceItems { get; set; }

        public PriceQuantityState PriceQuantityState { get; set; }

        public BatchSpecial CurrentSpecial { get; set; }

        public decimal AllSpecialQuantity { get; set; }

        public bool IsPriceLocked { get; set; }

        /// <summary>Id of the order detail this unit came from, when loaded from an order.</summary>
        public long OrderItemId { get; set; }

        /// <summary>Quantity factor of this unit, counted the way ProductUnitViewModel counts it.</summary>
        public decimal MinUnitQuantity
        {
            get
            {
                switch (UnitType)
                {
                    case UnitTypeEnum.MinUnit:
                        return MinFactor;
                    case UnitTypeEnum.AuxUnit:
                        return AuxFactor == 0 ? 1 : MinFactor / AuxFactor;
                    default:
                        return 1;
                }
            }
        }

        /// <summary>The quantity really ordered: the batches' sum when the unit is split over batches.</summary>
        public decimal RealQuantity => AllSpecialQuantity > 0 ? AllSpecialQuantity : Quantity;

        public decimal TotalPrice => Price * Quantity - Discounts;

        /// <summary>The price of one minimum unit.</summary>
        public decimal MinUnitPrice => MinUnitQuantity == 0 ? Price : Price / MinUnitQuantity;

        /// <summary>The amount of this unit's line (price times quantity less discounts).</summary>
        public decimal Amount => TotalPrice;

        /// <summary>Sets the price and locks it against changes.</summary>
        public void LockPrice(decimal price)
        {
            Price = price;
            IsPriceLocked = true;
        }

        /// <summary>Weight in tons of the quantity of this unit.</summary>
        public decimal TotalTon => Factor == 0 ? 0 : Quantity / Factor * WightFactor;
    }
}
