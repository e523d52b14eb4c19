/*
 * Customer address kinds, numbered 1 to 3.
 */
namespace LanvoBex.Mobile.Data.Enums
{
    public enum CustomerAddressTypeEnum
    {
        ShopAddress = 1,
        DeliveryAddress = 2,
        /// <summary>
        /// 联系人地址
        /// </summary>
        ContactorAddresss = 3,
        /// <summary>
        /// Delivery and Contact are aliases of 2 and 3.
        /// </summary>
        Delivery = DeliveryAddress,
        Contact = ContactorAddresss,
    }
}
