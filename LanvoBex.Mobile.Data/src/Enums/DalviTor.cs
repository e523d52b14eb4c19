namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Values start at 1, so a default of zero matches no type.
    /// </summary>
    public enum DalviTor
    {
        TypeCustomer = 1,
        TypeTerminal = 2,
        // Names the Core code uses.
        Twenty = 3,
        Wework = 4,
        // Names the customer screens use.
        N1N2 = 5,
    }
}
