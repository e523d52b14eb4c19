/*
 * Describes one product line for the stock check: the product, its quantity in MinUnitQty with
 * unit type and unit name, and the warehouse to check.
 */
using LanvoBex.Mobile.Data.Models.Product;

namespace LanvoBex.Mobile.Data.Request.Bills
{
    public class CheckSedoOrderStockRequestDetail
    {
        public long ProdId { get; set; }

        public string ProdName { get; set; }

        public decimal MinUnitQty { get; set; }

        public UnitTypeEnum UnitType { get; set; }

        public string UnitName { get; set; }

        public long WareHouseId { get; set; }

        public string WareHouseName { get; set; }
    }
}
