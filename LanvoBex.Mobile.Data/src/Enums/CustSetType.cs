namespace LanvoBex.Mobile.Data.Enums
{
    /// <summary>
    /// Company = 0 is the default, and None sits at 2 rather than 0.
    /// </summary>
    public enum CustSetType
    {
        Company = 0,
        Region = 1,
        None = 2,
        // Names the Core code uses.
        Branch = Company,
        City = Region,
    }
}
