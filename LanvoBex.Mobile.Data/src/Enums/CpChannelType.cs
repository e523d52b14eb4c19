namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Only None is set; the rest count up from it, so Trandition is 1 through Special 4, and
    /// inserting a member shifts them.
    /// </summary>
    public enum CpChannelType
    {
        None = 0,
        Trandition,
        Morden,
        OnLine,
        Special,
        Dormancy = 5,
        // Names the Core code uses.
        Pharmacy = 6,
        // Small shops of the traditional channel (the sign-out photo rule).
        SmallShop = Trandition,
        // Names the customer screens use.
        Transition = Trandition,
        Bshop = 7,
        K卖场 = 8,
        中大卖场 = 9,
    }
}
