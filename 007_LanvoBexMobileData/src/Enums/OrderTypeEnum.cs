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
        SaleOrder=5
    }
}
