/*
 * Holds two decimal stock figures, UsableTruchQty and UsableQtyWgt, both 0 unless set.
 */
using System;
using LanvoBex.Mobile.Data.Models.Product;
namespace LanvoBex.Mobile.Data.Models.Product
{
    public class ProductStockResult
    {       
        public Decimal UsableTruchQty { get; set; }

        public Decimal UsableQtyWgt { get; set; }
    }

}
