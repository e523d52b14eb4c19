/*
 * One product line of a stock check, giving bill, minimum-unit, reality and usable quantities as
 * decimals, alongside product, unit and warehouse ids and names.
 */
using LanvoBex.Mobile.Data.Models.Product;

namespace LanvoBex.Mobile.Data.Models
{
    public class CheckSedoOrderStockResultDetail
    {
        public decimal BillQty { get; set; }
        public decimal MinUnitQty { get; set; }
        public long ProdId { get; set; }
        public string ProdName { get; set; }
        public decimal RealityQty { get; set; }
        public string Remark { get; set; }
        public string UnitName { get; set; }
        /// <summary>
        /// UnitTypeEnum comes from the imported Product models namespace, and UnitTypeName is a
        /// separate string field.
        /// </summary>
        public UnitTypeEnum UnitType { get; set; }
        public string UnitTypeName { get; set; }
        public decimal UsableQty { get; set; }
        public long WareHouseId { get; set; }
        public string WareHouseName { get; set; }
    }
}
