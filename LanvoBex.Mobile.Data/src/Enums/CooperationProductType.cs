namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Consume takes 2 implicitly from Restruant = 1, and HotelRestruant jumps to 5, so 3 and 4 are
    /// unused.
    /// </summary>
    public enum CooperationProductType
    {
        // 现渠
        Restruant = 1,
        // 特渠
        Consume,
        // 现渠宴
        HotelRestruant = 5,
        // Names the Core code uses.
        RestaurantType = Restruant,
        ConsumerGoods = Consume,
        餐饮店 = Restruant,
    }
}
