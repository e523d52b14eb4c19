/*
 * Describes one unit of a product by unit id and name, factor, UnitType and a display name for
 * that type.
 */
using System;

namespace LanvoBex.Mobile.Data.Models.Product
{
    public class ProductUnitItemDto
    {
        public Int64 ProdId { get; set; }
        public Int64 UnitId { get; set; }

        public String UnitName { get; set; }

        public Decimal UnitFactor { get; set; }
        public UnitTypeEnum UnitType { get; set; }
        public string UnitTypeName { get; set; }
    }
}
