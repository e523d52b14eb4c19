namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// The only member is -1, for an unknown type; no other value is named.
    /// </summary>
    public enum MissingControlCustomerType
    {
        /// <summary>
        /// 未知
        /// </summary>
        Unkown = -1,
        // Names the Core code uses.
        MisControl = 1,
    }
}
