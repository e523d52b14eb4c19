namespace LanvoBex.Mobile.Core.Models
{
    /// <summary>
    /// Names of the app's image resources that the function grids show (the platform looks them
    /// up by name).
    /// </summary>
    public static class DataResource
    {
        public const string Icon_promotion = nameof(Icon_promotion);
        public const string ICON_ACTIVATE_ZALNOTIX = nameof(ICON_ACTIVATE_ZALNOTIX);
        public const string Icon_InformationCollection = nameof(Icon_InformationCollection);
        public const string Icon_SalesStandard = nameof(Icon_SalesStandard);
        public const string ICON_CUSTOMER_COUPON = nameof(ICON_CUSTOMER_COUPON);
        public const string icon_shopQrcode = nameof(icon_shopQrcode);
    }
}
