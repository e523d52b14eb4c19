namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Values start at 1, so a default of zero matches no address type.
    /// </summary>
    public enum CustomerAddressTypeEnum
    {
        ShopAddress = 1,
        DeliveryAddress = 2
    }
}
