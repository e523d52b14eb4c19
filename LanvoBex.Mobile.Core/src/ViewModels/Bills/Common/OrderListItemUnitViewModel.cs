namespace LanvoBex.Mobile.Core.ViewModels.Bills.Common
{
    /// <summary>
    /// One unit of an order line on a confirm screen: quantity and price of that unit.
    /// </summary>
    public class OrderListItemUnitViewModel
    {
        public long UnitId { get; set; }

        public string UnitName { get; set; }

        public decimal Quantity { get; set; }

        public decimal Price { get; set; }

        public decimal Discounts { get; set; }
    }
}
