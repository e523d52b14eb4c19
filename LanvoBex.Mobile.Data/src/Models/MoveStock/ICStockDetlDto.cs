/*
 * Holds one line of an ICStockDto bill as plain data. It carries product identity and lot, a
 * quantity in a chosen unit, the id and factor of the minimum unit, and prices and amounts with
 * and without tax. It also has optional cost, weight and usable-quantity figures. The class has no
 * logic, so each total, factor and tax value is stored exactly as supplied, and nothing keeps them
 * consistent with each other.
 */
using LanvoBex.Mobile.Data.Models.Product;
using System;
using System.Collections.Generic;

namespace LanvoBex.Mobile.Data.Models.MoveStock
{
    public  class ICStockDetlDto
    {
        public Int64 Id { get; set; }

        public Int64 BillId { get; set; }

        public String BillNo { get; set; }
        public Int64 ProdId { get; set; }        
        public String ProdName { get; set; }        
        public String ProdCode { get; set; }

        public String SimpleName { get; set; }

        public String ProdSpec { get; set; }        
        public String ProdLotNo { get; set; }        
        public String PhotoPath { get; set; }        
        public String PhotoPathUrl { get; set; }        
        /// <summary>
        /// Quantity is decimal while MinUnitQty below is Int32, so only this field can hold a
        /// fractional count.
        /// </summary>
        public Decimal Quantity { get; set; }        
        public Int64 UnitId { get; set; }

        public UnitTypeEnum UnitType { get; set; }

        public Decimal MinFactor { get; set; }

        public Int64 MinUnitId { get; set; }
        public String UnitName { get; set; }        
        public Decimal Price { get; set; }        
        public Decimal Amount { get; set; }        
        public Int64 TaxRateId { get; set; }        
        public Decimal TaxRate { get; set; }        
        public Decimal NoTaxPrice { get; set; }        
        public Decimal NoTaxAmount { get; set; }        
        public Int32 MinUnitQty { get; set; }        
        public String MinUnitName { get; set; }        
        public Decimal Weight { get; set; }        
        public Decimal? ProdCost { get; set; }
        public DateTime? ProductionDate { get; set; }
        public Decimal? CostAmount { get; set; }        
        public Int32 SNo { get; set; }        
        public String Remark { get; set; }

        public string ProdMinBarCode { get; set; }

        public decimal? GrossWeight { get; set; }
 
        /// <summary>
        /// Typed as InventoryProductUnitItemDto rather than ProductUnitItemDto, and null until
        /// assigned.
        /// </summary>
        public List<InventoryProductUnitItemDto> Units { get; set; }

        public decimal? WgtFactor { get; set; }

        public decimal? UsableBaseQty { get; set; }
        public decimal? UsableAuxQty { get; set; }
        public decimal? UsableQty { get; set; }
    }
}
