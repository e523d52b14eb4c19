namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Values start at 1, so a default of zero matches no photo source.
    /// </summary>
    public enum MisControlCustPhotoType
    {
        AMap = 1,
        Local = 2,
        // Names the customer screens use.
        Missing = 3,
    }
}
