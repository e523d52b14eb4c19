/*
 * Converts a quantity in any of a product's units into base-unit and minimum-unit amounts.
 */
using LanvoBex.Mobile.Data.Models;
using System;

namespace LanvoBex.Mobile.Data.Extension
{
    public static class ProductExtensions
    {
        /// <summary>
        /// Returns (base, min). With MinFactor 12, 2 base units give (2, 24) and 30 min units give
        /// (2.5, 30); with AuxFactor 3, 6 aux units give (2, 24). A null product or an unmatched
        /// unit gives (0, 0).
        /// </summary>
        public static Tuple<decimal, decimal> CalculateQuantity(this IProduct product, decimal quantity, long unitId)
        {
            decimal baseQty = default;
            decimal minQty = default;
            if (product != null)
            {
                if (unitId == product.BaseUnitId)
                {
                    baseQty = quantity;
                    minQty = quantity * product.MinFactor;
                }
                else if (unitId == product.MinUnitId)
                {
                    minQty = quantity;
                    baseQty = quantity / product.MinFactor;
                }
                else if (unitId == product.AuxUnitId && product.AuxFactor > decimal.Zero)
                {
                    minQty = quantity * (product.MinFactor / product.AuxFactor);
                    baseQty = quantity / product.AuxFactor;
                }
            }

            // Only the base amount is rounded, to four decimal places.
            return Tuple.Create(Math.Round(baseQty, 4), minQty);
        }
    }
}
