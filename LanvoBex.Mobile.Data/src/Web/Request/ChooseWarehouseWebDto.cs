/*
 * Warehouse choice input for one product, with its minimum factor and unit names; CurrWarehouseId
 * may be null.
 */
namespace LanvoBex.Mobile.Data.Web.Request
{
    public class ChooseWarehouseWebDto
    {
        public long? CurrWarehouseId { get; set; }
        public long ProductId { get; set; }
        public decimal MinFactor { get; set; }
        public string BaseUnitName { get; set; }
        public string MinUnitName { get; set; }
    }
}
