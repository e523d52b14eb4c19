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
        // Names the Core code uses. The bill classes that LovHelper looks bill types up by (the
        // server's BillType ids) are 销售订单 and 退单: the sale bills' names take 销售订单.
        Sedo = 销售订单,
        SalesBill = 销售订单,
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
        ThirdPartyFastOrder = 销售订单,
        // Names the bill screens use.
        Sale = SedoOrder,
        CUST_ORDER = SaleOrder,
        提单订单 = 销售订单,
        预订单 = SaleOrder,
        归属店补货 = VirtualOrder,
        国控店铺 = ThirdPartyFastOrder,
        VanSalesOrder = VanOrder,
        SubsidiaryOrder = VirtualOrder,
        SaleOutboundOrder = 销售订单,
        Person = 销售订单,
        Supplier = VanOrder,
        XXX = SaleOrder,
        WholesaleOrder = 销售订单,
        // Names the sale and purchase screens use.
        Cp = SaleOrder,
        CP = SaleOrder,
        FB = SaleOrder,
        RetailOrder = SaleOrder,
        FranchiseOrder = SaleOrder,
        拆箱单 = SaleOrder,
        Sales = SaleOrder,
        VanSaleOrder = VanOrder,
        Return = 退单,
        ReturnOrder = 退单,
        Inventory = 101,
        SpecialPrice = 102,
        外卖 = 103,
        拼桌点餐 = 104,
        // Names the customer screens use.
        FastBill = 销售订单,
        ThirdPartySedo = 销售订单,
        SalesOrderV2 = 销售订单,
        // Names the stock-transfer product list uses.
        VehicleOverload = VanTransfer,
        BorrowsTransferStock = VanTransferReturn,
        // Names the web product list uses.
        BillSale = SedoOrder,
        ExchangeGood = 17,
        DirectSales = 18,
        SubmitFurNetItem = 19,
    }
}
