/*
 * One unit option for a product with its conversion factor. UnitTypeName is computed from UnitType
 * through GetDescription on every read.
 */
using LanvoBex.Mobile.Data.Models.Product;

namespace LanvoBex.Mobile.Data.Models.MoveStock
{
    public class InventoryProductUnitItemDto
    {
        public long ProdId { get; set; }
        public long UnitId { get; set; }
        public string UnitName { get; set; }
        public decimal UnitFactor { get; set; }
        public UnitTypeEnum UnitType { get; set; }
        public string UnitTypeName => UnitType.GetDescription();
    }
}
