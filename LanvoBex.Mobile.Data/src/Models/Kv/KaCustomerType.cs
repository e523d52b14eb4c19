namespace LanvoBex.Mobile.Data.Models.Kv
{
    /// <summary>
    /// Values 1 to 5 are the same as KA through Commerce in EmployeeCustomerType.
    /// </summary>
    public enum KaCustomerType
    {
        /// <summary>
        /// 常规KA客户
        /// </summary>
        KeyAccount = 1,

        /// <summary>
        /// 调味品客户
        /// </summary>
        Condiment = 2,

        /// <summary>
        /// 特渠
        /// </summary>
        Hotel = 3,

        /// <summary>
        /// 分支机构
        /// </summary>
        Subsidiary = 4,

        /// <summary>
        /// 电商
        /// </summary>
        ECommerce = 5,

        // Names the Core code uses.
        NotStart = 0,
        Kv = KeyAccount,
        KaLikeRoomCard = Condiment,
        KaHotel = Hotel,
        HotelAndWestern = Hotel,
        Commerce = ECommerce,
        KaTerminal = 6,
        FoodTerminal = 7,
        Market = 8,
        Dealer = 9,
        Retail = 10
    }
}
