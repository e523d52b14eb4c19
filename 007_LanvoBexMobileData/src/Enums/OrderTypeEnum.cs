namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// SedoOrder = 7 is listed before SaleOrder = 5 and value 6 has no member; the values matter,
    /// not the order.
    /// </summary>
    public enum OrderTypeEnum
    {
        VirtualOrder = 1,
        VanOrder = 2,
        VanTransfer = 3,
        VanTransferReturn = 4,
        SedoOrder=7,
        SaleOrder=5,
        // Names the Core code uses.
        Sedo = SedoOrder,
        SalesBill = SedoOrder,
        Order = SaleOrder,
        SalesOrder = SaleOrder,
        SO = SaleOrder,
        销售订单 = SaleOrder,
        MissSale = VanOrder,
        VL = VanOrder,
        退单 = 8,
        SR = 退单,
        SA = 9,
        PrimarySales = 10,
        Gift = 11,
        MissingControlOrder = 12,
    }
}
