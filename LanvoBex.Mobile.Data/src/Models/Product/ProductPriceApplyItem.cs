/*
 * Groups price entries per product. ProductPriceApplyItem holds a product id and a list of
 * UnitPriceItem, each naming a unit by id, name and UnitType together with its price and
 * PriceType.
 */
using LanvoBex.Mobile.Data.Enums;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.Product
{
    public class ProductPriceApplyItem 
    {
        public Int64 ProdId { get; set; }

        public List<UnitPriceItem> Items { get; set; }
    }

    public class UnitPriceItem
    {
        public Int64 ProdId { get; set; }

        public Int64 ProdUnitId { get; set; }
        public decimal Price { get; set; }

        public PriceType PriceType { get; set; }

        public string UnitName { get; set; }

        public UnitTypeEnum UnitType { get; set; }
        public string UnitTypeName { get; set; }
    }
}
