namespace LanvoBex.Mobile.Data.Shared.Customer
{
    /// <summary>
    /// 联系人角色
    /// </summary>
    public enum CustContactType
    {
        /// <summary>
        /// 无(不设置)
        /// </summary>
        None = 0,
        /// <summary>
        /// 主联系人
        /// </summary>
        MainContact = 1,
        /// <summary>
        /// 送货联系人
        /// </summary>
        DeliveryContact = 2,
        /// <summary>
        /// 工厂地址（与门店主地址同为地址类型 1）
        /// </summary>
        FactoryAddress = 1,
        /// <summary>
        /// 门店主地址（地址类型 1，即 CustomerAddressTypeEnum.ShopAddress）
        /// </summary>
        StorePrimary = 1,
        /// <summary>
        /// 门店邮寄地址（地址类型 3，联系人地址）
        /// </summary>
        StoreMailing = 3,
        // Names the Core code uses.
        DefaultContact = MainContact,
        Delivery = DeliveryContact,
        Store = StorePrimary,
        OtherContact = 4,
        Owner = 5,
        CustomerRegisterAddress = 6,
        // Names the bill screens use.
        Delivery_Addr = DeliveryContact,
        Registered = CustomerRegisterAddress,
        BillAddr = StoreMailing,
        // Names the sale and purchase screens use.
        DELIVERY = DeliveryContact,
        嘉鸿 = DeliveryContact,
        StoreAddress = StorePrimary,
        // Names the customer screens use.
        Main = MainContact,
        DeliveryAddress = DeliveryContact,
        Dispatch = DeliveryContact,
        Shipping = DeliveryContact,
        DetailAddress = MainContact,
        Express = 8,
        LegalPersonContactTelephone = 9,
        StoreContactTelephone = 10,
    }
}
